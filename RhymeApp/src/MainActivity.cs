/*
 * Runs the main rhyme lookup screen: a search box, a syllable list, a rhyme-type dropdown and a
 * rhyme list, all fed by a model shared through the application object. Searches, rhyme taps and
 * favourite selections each call model.Rhyme.LoadRhymes. Results arrive through NewRhymeData,
 * which stores them in the model, chooses the current rhyme entry and calls load to refresh the
 * types, syllables and rhymes. Widget updates are posted with RunOnUiThread so the model's events
 * can be raised from any thread. Download events toggle the title-bar spinner, every eighth
 * successful load shows a loaded interstitial, and OnDestroy detaches the handlers that OnCreate
 * attached to the shared model.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Speech.Tts;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Com.Google.Analytics.Tracking.Android;
using Android.Gms.Ads;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.App;

namespace RhymeApp
{
    [Activity(Label = "Pocket Rhyme", MainLauncher = true)]
    public class MainActivity : ActionBarActivity, TextToSpeech.IOnInitListener
    {
        private TextToSpeech speech;
        /// <summary>
        /// Counts successful rhyme loads; each multiple of 8 triggers an attempt to show the
        /// interstitial.
        /// </summary>
        private int shown = 0;

        private InterstitialAd interstitial;

        private RhymeAdapter rhymeAdapter;
        private ArrayAdapter<int> syllableAdapter;
        private ArrayAdapter<string> typeAdapter;

        private EditText editText;
        private ListView rhymeList;
        private ListView syllableList;
        private Spinner rhymeTypes;

        private TextView heading;
        private TextView description;

        Toast errorToast;

        private Model model;
        /// <summary>
        /// Time of the last load in milliseconds; loadRhymeType ignores spinner selections that
        /// arrive within 500 ms of it.
        /// </summary>
        private long lastLoadTime;
        /// <summary>
        /// The download handlers are kept in fields so OnDestroy can unsubscribe the same delegate
        /// instances from the model, which outlives this activity.
        /// </summary>
        private EventHandler<EmptyEventArgs> downloadBegan;
        private EventHandler<EmptyEventArgs> downloadEnded;

        /// <summary>
        /// Text-to-speech initialisation callback; the status is not inspected here.
        /// </summary>
        public void OnInit(OperationResult status)
        {

        }
        // Launched when the application first opens
        protected override void OnCreate(Bundle bundle)
        {
            // Window features must be requested before the content view is set, so this comes
            // before SetContentView.
            RequestWindowFeature(WindowFeatures.IndeterminateProgress);
            base.OnCreate(bundle);
            EasyTracker.Instance
            .ActivityStart(this);


            SetContentView(Resource.Layout.Main);
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            // Load model which contains all the logic and data. Models are used in MVC architecture
            model = ((RhymeApplication)Application).model;
            // Load the latest word
            model.LoadFavourites(this);
            // LatestWord is read further down to fill the search box and start the first load.
            model.LoadLatestWord(this);
            // When model receives new data from server
            model.Rhyme.RhymeData.NewRhymeData += NewRhymeData;

            model.Rhyme.RhymeData.NoNewData += NoNewData;

            // The delegate is stored in the field and subscribed in one expression, keeping a
            // reference for removal.
            model.Rhyme.DownloadBegan += downloadBegan = delegate(object sender, EmptyEventArgs data)
            {
                RunOnUiThread(() =>
                    {
                        SetProgressBarIndeterminateVisibility(true);
                    });
            };
            model.Rhyme.DownloadEnded += downloadEnded = delegate(object sender, EmptyEventArgs data)
            {
                RunOnUiThread(() =>
                    {
                        SetProgressBarIndeterminateVisibility(false);
                    });
            };

            // Heading to display word and syllables
            heading = FindViewById<TextView>(Resource.Id.rhymeHeading);
            // Description of word
            description = FindViewById<TextView>(Resource.Id.description);

            // Main edit box initialise
            var button = FindViewById<ImageButton>(Resource.Id.search);
            editText = FindViewById<EditText>(Resource.Id.edit_text);
            // Listener on search button
            button.Click += (object sender, EventArgs e) => 
            {
                // Close the keyboard after search
                InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                // Hides the soft keyboard so the results are visible after a search.
                inputMethodManager.HideSoftInputFromWindow(editText.WindowToken, HideSoftInputFlags.None);
                // Get the word
                var word = editText.Text;
                // Request new data from server using RhymeObject
                model.Rhyme.LoadRhymes(word);
            };

            // Rhyme list - uses custom rhyme adapter
            rhymeAdapter = new RhymeAdapter(this, new List<string>());

            // The syllable counts are shown through their text form, which the item click handler
            // parses back into an int.
            syllableAdapter = new ArrayAdapter<int>(this, Resource.Layout.syllable_item);
            // New text view for types
            typeAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem);
            // Initialise 
            rhymeList = FindViewById<ListView>(Resource.Id.rhymeList);
            rhymeList.Adapter = rhymeAdapter;
            // Syllable bullet list
            syllableList = FindViewById<ListView>(Resource.Id.syllableList);
            syllableList.Adapter = syllableAdapter;
            syllableList.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs e)
                    {
                        // The row text is the syllable count; passing a null rhyme makes
                        // showSyllable scroll the list to the top.
                        var item = (e.View as TextView).Text;
                        var syllable = int.Parse(item);
                        showSyllable(syllable, null);
                    };

            // Rhyme types dropdown list
            rhymeTypes = FindViewById<Spinner>(Resource.Id.rhymeTypes);
            rhymeTypes.Adapter = typeAdapter;
            // Selecting a type replaces the current entry and reloads, subject to the 500 ms guard
            // in loadRhymeType.
            rhymeTypes.ItemSelected += rhymeTypeListener;

            // Load the latest word
            editText.Text = model.LatestWord;
            // lastLoadTime is set right after this, so a spinner selection event fired while the
            // screen first settles is ignored.
            model.Rhyme.LoadRhymes(model.LatestWord);
            lastLoadTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            speech = new TextToSpeech(this, this);
            // A rate of 1.0 is normal speed, so 0.66 speaks about a third slower.
            speech.SetSpeechRate(0.66f);

            interstitial = new InterstitialAd(this);
            interstitial.AdUnitId = "YOUR_AD_UNIT_ID";

            // Create ad request.
            AdRequest adRequest = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();

            // Begin loading your interstitial.
            interstitial.LoadAd(adRequest);

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            // The layout's toolbar takes the place of the action bar, so the options menu is
            // inflated into it.
            SetSupportActionBar(toolbar);
        }

        void DisplayInterstitial()
        {
            // If no ad has loaded yet, this turn is skipped and the next chance comes eight loads
            // later.
            if (interstitial.IsLoaded) 
            {
                interstitial.Show();
            }
        }

        void rhymeTypeListener(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The row text is the rhyme type name, which is also the key into RhymeData.rhymes.
            loadRhymeType((e.View as TextView).Text);
        }

        void NoNewData(object sender, EmptyEventArgs data)
        {
            RunOnUiThread(() =>
                {
                    // The previous toast is cancelled so repeated failures replace the message
                    // instead of queuing.
                    if (errorToast != null)
                        errorToast.Cancel();
                    errorToast = Toast.MakeText(this, "Could not connect to server", ToastLength.Short);
                    errorToast.Show();
                });
        }
        void NewRhymeData(object sender, NewRhymeDataEventArgs data)
        {
            // Success data is stored and loaded on the calling thread; only the widget work inside
            // load's helpers is posted to the UI thread.
            if (data.LatestData.Success)
            {
                shown++;
            	// For example, the 8th, 16th and 24th successful loads reach this branch.
            	if (shown % 8 == 0) {
					RunOnUiThread(DisplayInterstitial);
				}
                // RhymeData and CurrentEntry must be set before load, which reads both.
                model.RhymeData = data.LatestData;
                // Track
                Tracker tracker = GoogleAnalytics.GetInstance(this).DefaultTracker;
                tracker.TrackEvent("Rhyme", "Loaded", model.RhymeData.Word, null);
                model.SaveLatestWord(this);

                // When arriving from a favourite, the favourite's rhyme type is used if the new
                // data has it.
                if (model.SelectedFavourite != null && model.RhymeData.rhymes.ContainsKey(model.SelectedFavourite.Type))
                    model.CurrentEntry = model.RhymeData.rhymes[model.SelectedFavourite.Type];
                else
                    model.CurrentEntry = model.RhymeData.Default;
                // Load everything
                load();
            }
            else 
            {
                RunOnUiThread(() =>
                    {
                        if (errorToast != null)
                            errorToast.Cancel();
                        errorToast = Toast.MakeText(this, data.LatestData.Error.Message, ToastLength.Short);
                        errorToast.Show();
                    });
            }
        }

        /// <summary>
        /// A tapped rhyme becomes the new search word and triggers a fresh load.
        /// </summary>
        public void RhymeItemClicked(string rhymeValue) 
        {
            editText.Text = rhymeValue;
            model.Rhyme.LoadRhymes(rhymeValue);
        }

        public void RhymeFavItemClicked(string rhymeValue)
        {
            model.toggleFavourite(this, rhymeValue);

        }

        public void RhymeSpeechItemClicked(string rhymeValue)
        {
            RunOnUiThread(() =>
                {
                    // Flush drops any pending speech, then the searched word, a half-second pause
                    // and the tapped rhyme are queued in order.
                    speech.Speak(model.RhymeData.Word, QueueMode.Flush, null);
                    speech.PlaySilence(500, QueueMode.Add, null);
                    speech.Speak(rhymeValue, QueueMode.Add, null);
                });
        }

        public bool CheckFavourite(string rhymeValue)
        {
            return model.ContainsFavourite(rhymeValue);
        }

        /// <summary>
        /// Resets lastLoadTime, so the spinner selection that loadRhymeTypes sets is ignored by the
        /// 500 ms guard.
        /// </summary>
        public void load(){
            lastLoadTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            showRhymes();
            loadRhymeTypes();

            var syllable = model.RhymeData.Syllables;
            // Steps down to the largest syllable count the entry has; with Syllables 3 and keys
            // {1, 2} this gives 2. It stops at 1 even if that key is missing, and showSyllable
            // then falls back to the first key.
            while (!model.CurrentEntry.Rhymes.ContainsKey(syllable) && syllable > 1)
            {
                syllable--;
            }
            // Coming from the favourites screen - show the favourite's syllable and rhyme
            string rhyme = null;
            if (model.SelectedFavourite != null)
            {
                rhyme = model.SelectedFavourite.Rhyme;
                // A favourite's own syllable and rhyme override the computed syllable, so the list
                // opens where the favourite was saved.
                syllable = model.SelectedFavourite.Syllable;
            }
            showSyllable(syllable, rhyme);
            // Cleared so later loads do not reuse the favourite's type, syllable or scroll target.
            model.SelectedFavourite = null;
        }

        void showRhymes()
        {
            RunOnUiThread(() =>
                {
                    editText.Text = model.RhymeData.Word;
                    
                    // Clearing first keeps each syllable from appearing more than once when the
                    // list is rebuilt.
                    syllableAdapter.Clear();
                    // Add to syllables
                    foreach (var syllable in model.CurrentEntry.Rhymes.Keys)
                    {
                        syllableAdapter.Add(syllable);
                    }
                });
        }

        void loadRhymeType(string rhymeType)
        {
            // Writes the milliseconds since the last load to the console.
            Console.WriteLine(DateTime.Now.Ticks/TimeSpan.TicksPerMillisecond - lastLoadTime);
            // Selections within 500 ms of a load come from the screen settling or from
            // programmatic selection, not from the user, so they are dropped.
            if (DateTime.Now.Ticks/TimeSpan.TicksPerMillisecond - lastLoadTime  < 500)
            {
                return;
            }
            // The name comes from the spinner, which loadRhymeTypes fills only with types present
            // in rhymes.
            model.CurrentEntry = model.RhymeData.rhymes[rhymeType];
            load();
        }

        // Load rhyme types and set active tab
        void loadRhymeTypes()
        {
            // Only types with an entry in rhymes are listed, and activePos is the current entry's
            // index in that filtered list, defaulting to 0.
            var rhymeTypeList = new List<string>();
            var activePos = 0;
            foreach (var rhymeType in model.RhymeData.rhymeTypes)
            {
                if (model.RhymeData.rhymes.ContainsKey(rhymeType.Name))
                {
                    rhymeTypeList.Add(rhymeType.Name);
                    if(rhymeType.Name == model.CurrentEntry.Name)
                        activePos = rhymeTypeList.Count-1;
                }
            }
            RunOnUiThread(() =>
                {
                    if (model.RhymeData.rhymeTypes != null && model.RhymeData.rhymeTypes.Count > 0)
                    {
                        // Shows the description of the type whose name matches the current entry.
                        description.Text = model.RhymeData.rhymeTypes.Find((t) => (t.Name == model.CurrentEntry.Name)).Description;
                    }

                    typeAdapter.Clear();
                    // Add to rhyme types
                    foreach (var rt in rhymeTypeList)
                    {
                        typeAdapter.Add(rt);
                    }

                    // The listener is detached while the selection is set in code, so setting it
                    // does not call loadRhymeType and reload in a loop.
                    rhymeTypes.ItemSelected -= rhymeTypeListener;
                    rhymeTypes.SetSelection(activePos, false);
                    rhymeTypes.ItemSelected += rhymeTypeListener;
                });
        }

        /// <summary>
        /// Shows the syllable lists, populates it with rhymes
        /// </summary>
        /// <param name="syllable">Syllable.</param>
        /// <param name="rhyme">Rhyme to scroll to, or null.</param>
        void showSyllable(int syllable, string rhyme)
        {
            // Set before posting; the posted code may replace it if the entry has no rhymes for
            // this count.
            model.ActiveSyllable = syllable;
            RunOnUiThread(() =>
                {
                    // Clear existing rhymes
                    rhymeAdapter.Clear();
                    // Falls back to the entry's first syllable key, which requires the entry to
                    // hold at least one key.
                    if(!model.CurrentEntry.Rhymes.ContainsKey(model.ActiveSyllable))
                        model.ActiveSyllable = model.CurrentEntry.Rhymes.Keys.First();
                    // Add new ones - dependent on syllable
                    foreach (var rhymeItem in model.CurrentEntry.Rhymes[model.ActiveSyllable])
                    {
                        rhymeAdapter.Add(rhymeItem);
                    }
                    // Scroll to the given rhyme, otherwise to the top
                    int pos = 0;
                    if (rhyme != null)
                    {
                        int index = 0;
                        foreach (var rhymeItem in model.CurrentEntry.Rhymes[model.ActiveSyllable])
                        {
                            // Finds the first matching rhyme; if none matches, pos stays 0 and the
                            // list scrolls to the top.
                            if (rhymeItem.Equals(rhyme))
                            {
                                pos = index;
                                break;
                            }
                            index++;
                        }
                    }

                    // Smooth scrolling needs API level 8, and Eclair MR1 is level 7, so older
                    // devices jump straight to the row.
                    if (Build.VERSION.SdkInt <= BuildVersionCodes.EclairMr1)
                    {
                        rhymeList.SetSelection(pos);
                    }
                    else
                    {
                        rhymeList.SmoothScrollToPosition(pos);
                    }

                    syllableAdapter.Clear();
                    // Add to syllables
                    foreach (var rsyllable in model.CurrentEntry.Rhymes.Keys)
                    {
                        syllableAdapter.Add(rsyllable);
                    }


                    // For example, a word "cat" with one syllable gives the heading "cat - 1
                    // Syllable(s)".
                    heading.Text = model.RhymeData.Word + " - " + model.ActiveSyllable + " Syllable(s)";
                });
        }

        // MENU STUFF
        public override bool OnCreateOptionsMenu(IMenu menu) {
            MenuInflater.Inflate(Resource.Menu.main, menu);
            return true;
        }

        public override bool OnOptionsItemSelected (IMenuItem item) {
            switch (item.ItemId)
            {
                case Resource.Id.action_favourites:
                    // Intent to favourites list
                    var intent = new Intent(this, typeof(FavouritesActivity));
                    // Request code 1 is passed, but OnActivityResult checks neither the code nor
                    // the result.
                    StartActivityForResult(intent, 1);
                    return true;
                default:
                    return base.OnOptionsItemSelected (item);
            }
        }

        /// <summary>
        /// Result of favourites screen
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            // Redraws the existing rhyme rows whenever this activity gets a result back.
            rhymeAdapter.NotifyDataSetChanged();
            if (model.SelectedFavourite != null)
            {
                // The word of a favourite selected in the model is loaded, and NewRhymeData and
                // load then use that favourite's type, syllable and rhyme.
                model.Rhyme.LoadRhymes(model.SelectedFavourite.Word);
            }
        }
        protected override void OnDestroy()
        {
            // The handlers subscribed in OnCreate are detached from the shared model, and the
            // speech engine is released.
            model.Rhyme.RhymeData.NewRhymeData -= NewRhymeData;
            model.Rhyme.RhymeData.NoNewData -= NoNewData;
            model.Rhyme.DownloadBegan -= downloadBegan;
            model.Rhyme.DownloadEnded -= downloadEnded;
            // Releases the text-to-speech engine created in OnCreate.
            speech.Shutdown();
            EasyTracker.Instance.ActivityStop(this);
            base.OnDestroy();
        }
    }
}
