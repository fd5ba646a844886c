using System.Linq;
using System.Threading;
using Android.App;
using Android.Widget;
using Xunit;

namespace RhymeApp.Tests
{
    public class AppTests
    {
        /// <summary>
        /// The cast needs T to be exactly the adapter's element type (string for rhyme types, int
        /// for syllable counts), or it throws InvalidCastException; each item then goes through
        /// ToString, so the counts 1 and 2 compare as "1" and "2".
        /// </summary>
        static string[] Items<T>(AdapterView view)
        {
            var adapter = (ArrayAdapter<T>)view.Adapter;
            return Enumerable.Range(0, adapter.Count).Select(i => adapter.GetItem(i).ToString()).ToArray();
        }

        /// <summary>
        /// Reads the image resource of the favourite button in the given row of the rhyme list;
        /// callers compare it with Android's BtnStarBigOn and BtnStarBigOff ids to tell whether
        /// that rhyme is a favourite.
        /// </summary>
        static int Star(Phone phone, int row)
        {
            return phone.Row(Resource.Id.rhymeList, row).FindViewById<ImageButton>(Resource.Id.favButton).ImageResource;
        }

        [Fact]
        public void Search_ShowsTheRhymesOfTheWordsSyllableCountByType()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("cat");
                Assert.Equal("cat - 1 Syllable(s)", phone.Heading);
                Assert.Equal(new[] { "Perfect", "Near" }, Items<string>(phone.View<Spinner>(Resource.Id.rhymeTypes)));
                Assert.Equal("Same sounds from the last stressed vowel", phone.View<TextView>(Resource.Id.description).Text);
                // The syllable list offers each count that has rhymes, 1 and 2 for cat, while the
                // heading shows the count being viewed, here 1.
                Assert.Equal(new[] { "1", "2" }, Items<int>(phone.View<ListView>(Resource.Id.syllableList)));
                Assert.Equal(new[] { "bat", "hat" }, phone.Rhymes());
            }
        }

        [Fact]
        public void Search_StepsDownToTheHighestSyllableCountWithRhymesOfTheFirstTypeThatHasThem()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("gravity");
                // For gravity the heading shows 2 and only Perfect is offered as a type, so a type
                // with no rhymes for the word is left out of the spinner.
                Assert.Equal("gravity - 2 Syllable(s)", phone.Heading);
                Assert.Equal(new[] { "levy" }, phone.Rhymes());
                Assert.Equal(new[] { "Perfect" }, Items<string>(phone.View<Spinner>(Resource.Id.rhymeTypes)));
            }
        }

        [Fact]
        public void Search_ToastsTheServersMessageOrThatTheServerCouldNotBeReached()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("qzxv");
                Assert.Equal("toast: \"qzxv\" is not in the dictionary", phone.Printed("toast:").Last());
                phone.Search("cat");
                phone.Search("garbled");
                Assert.Equal("toast: Could not connect to server", phone.Printed("toast:").Last());
                phone.Application.model.Rhyme.ServerUrl = "http://127.0.0.1:" + Phone.FreePort() + "/rhymes";
                phone.Search("hat");
                // Three connection toasts in all are expected by this point, and the heading still
                // reads cat, so a failed load leaves the last good result on screen.
                Assert.Equal(3, phone.Printed("toast: Could not connect").Count);
                Assert.Equal("cat - 1 Syllable(s)", phone.Heading);
            }
        }

        [Fact]
        public void TappingASyllable_ShowsTheRhymesOfThatCount()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("cat");
                // Row 1 of the syllable list holds the count 2, so the item click switches the
                // heading to 2 syllables and the rhymes to that count's words.
                phone.View<ListView>(Resource.Id.syllableList).PerformItemClick(phone.Row(Resource.Id.syllableList, 1), 1, 1);
                Assert.Equal("cat - 2 Syllable(s)", phone.Heading);
                Assert.Equal(new[] { "combat", "doormat" }, phone.Rhymes());
            }
        }

        [Fact]
        public void SelectingARhymeType_ShowsItsFirstSyllableCountUnlessWithin500msOfALoad()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("cat");
                var types = phone.View<Spinner>(Resource.Id.rhymeTypes);
                // Waiting 600 ms lets the 500 ms window after the cat load pass, so the selection
                // below is acted on.
                Thread.Sleep(600);
                types.SetSelection(1);
                Assert.Equal("cat - 2 Syllable(s)", phone.Heading);
                Assert.Equal(new[] { "gambit", "habit" }, phone.Rhymes());
                Assert.Equal("Same vowels, other consonants", phone.View<TextView>(Resource.Id.description).Text);
                // This selection comes right after the load started by the previous one, so the
                // rhymes are expected to stay gambit and habit.
                types.SetSelection(0);
                Assert.Equal(new[] { "gambit", "habit" }, phone.Rhymes());
            }
        }

        [Fact]
        public void TappingARhyme_SearchesIt()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("cat");
                // Row 1 of the cat rhymes is hat; tapping its text puts hat in the edit box and
                // requests it, so the tap is wrapped in phone.Load like the other actions here
                // that start a load.
                phone.Load(() => phone.TapInRow(1, Resource.Id.rhymeText));
                Assert.Equal("hat", phone.View<EditText>(Resource.Id.edit_text).Text);
                Assert.Equal("hat", phone.Requested.Last());
            }
        }

        [Fact]
        public void TheStar_TogglesAFavouriteThatIsKeptAfterANewStart()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("cat");
                var star = phone.Row(Resource.Id.rhymeList, 0).FindViewById<ImageButton>(Resource.Id.favButton);
                star.PerformClick();
                Assert.Equal(Android.Resource.Drawable.BtnStarBigOn, star.ImageResource);
                // Quitting and starting again builds the screen anew; the star of row 0 (bat) is
                // still lit afterwards, so the favourite outlives the restart, and tapping it once
                // more turns it off.
                phone.Quit();
                phone.Start();
                Assert.Equal(Android.Resource.Drawable.BtnStarBigOn, Star(phone, 0));
                phone.TapInRow(0, Resource.Id.favButton);
                Assert.Equal(Android.Resource.Drawable.BtnStarBigOff, Star(phone, 0));
            }
        }

        [Fact]
        public void Speak_SaysTheWordAPauseThenTheRhyme()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("cat");
                phone.TapInRow(1, Resource.Id.speakButton);
                // Tapping the speak button of row 1 speaks the searched word, a 500 ms silence,
                // then the rhyme of that row, in that order.
                Assert.Equal(new[] { "speech: cat", "speech: (silence 500 ms)", "speech: hat" }, phone.Printed("speech:"));
            }
        }

        [Fact]
        public void PickingAFavourite_ShowsItsWordTypeAndSyllableScrolledToIt_AndBackChangesNothing()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("cat");
                Thread.Sleep(600);
                phone.View<Spinner>(Resource.Id.rhymeTypes).SetSelection(1);
                // With the Near type selected, row 1 is habit, which becomes the favourite picked
                // later from the favourites screen.
                phone.TapInRow(1, Resource.Id.favButton);
                phone.Search("gravity");

                Host.SelectMenuItem(Resource.Id.action_favourites);
                // Going back from the favourites screen without a pick must leave the main screen
                // on its gravity result.
                Host.Back();
                Assert.IsType<MainActivity>(Host.Top);
                Assert.Equal("gravity - 2 Syllable(s)", phone.Heading);

                Host.SelectMenuItem(Resource.Id.action_favourites);
                Assert.IsType<FavouritesActivity>(Host.Top);
                phone.Load(() => phone.View<ListView>(Resource.Id.list).PerformItemClick(phone.Row(Resource.Id.list, 0), 0, 0));
                Assert.IsType<MainActivity>(Host.Top);
                Assert.Equal("cat - 2 Syllable(s)", phone.Heading);
                Assert.Equal(1, phone.View<Spinner>(Resource.Id.rhymeTypes).SelectedItemPosition);
                Assert.Equal(new[] { "gambit", "habit" }, phone.Rhymes());
                // Row 1 is habit's place in the Near list, so picking the favourite scrolls the
                // list to the starred rhyme.
                Assert.Equal(1, phone.View<ListView>(Resource.Id.rhymeList).ScrolledTo);

                // A favourite picked while the server is down still applies to the next load,
                // whose data lacks its type "Near".
                Host.SelectMenuItem(Resource.Id.action_favourites);
                phone.Application.model.Rhyme.ServerUrl = "http://127.0.0.1:" + Phone.FreePort() + "/rhymes";
                phone.Load(() => phone.View<ListView>(Resource.Id.list).PerformItemClick(phone.Row(Resource.Id.list, 0), 0, 0));
                phone.Application.model.Rhyme.ServerUrl = phone.Url + "rhymes";
                phone.Search("gravity");
                // The result matches a plain search of gravity (2 syllables, levy), so a pending
                // favourite whose type the loaded data lacks gives way to the usual choice rather
                // than failing.
                Assert.Equal("gravity - 2 Syllable(s)", phone.Heading);
                Assert.Equal(new[] { "levy" }, phone.Rhymes());
            }
        }

        [Fact]
        public void ANewStart_ShowsAndLoadsTheLatestWord()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                // On the first start, before any search, the app requests the word rhyme.
                Assert.Equal(new[] { "rhyme" }, phone.Requested);
                phone.Search("cat");
                phone.Quit();
                phone.Start();
                Assert.Equal("cat", phone.Requested.Last());
                Assert.Equal("cat - 1 Syllable(s)", phone.Heading);
            }
        }

        [Fact]
        public void EveryEighthSuccessfulLoad_ShowsTheInterstitial()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                for (int i = 0; i < 7; i++)
                    phone.Search("cat");
                // Seven successful cat searches and a failed qzxv search show no ad yet; the cat
                // search after them shows exactly one.
                phone.Search("qzxv");
                Assert.Empty(phone.Printed("ad:"));
                phone.Search("cat");
                Assert.Equal(new[] { "ad: interstitial shown" }, phone.Printed("ad:"));
            }
        }

        [Fact]
        public void TheApp_ReportsItsStartEachLoadAndItsStop()
        {
            using (var phone = new Phone())
            {
                phone.Start();
                phone.Search("cat");
                phone.Quit();
                // Only the cat search gives a Loaded event; the start adds one appview hit, and
                // quitting dispatches the two hits.
                Assert.Equal(new[] {
                    "analytics: hitType=appview trackingId=UA-00000000-1 description=RhymeApp.MainActivity",
                    "analytics: hitType=event trackingId=UA-00000000-1 category=Rhyme action=Loaded label=cat",
                    "analytics: dispatched 2 hits" }, phone.Printed("analytics:"));
            }
        }
    }
}
