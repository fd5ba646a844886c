/*
 * Builds each row anew, wiring its text, star and speak button to MainActivity handlers. The
 * star's picture always comes from the activity's current favourites.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;

namespace RhymeApp
{
    /// <summary>
    /// Rhyme list rows: the rhyme (tap: search it), its favourite star and a speak button.
    /// </summary>
    public class RhymeAdapter : ArrayAdapter<string>
    {
        private readonly MainActivity activity;

        public RhymeAdapter(MainActivity activity, List<string> rhymes) : base(activity, Resource.Layout.rhyme_item, rhymes)
        {
            this.activity = activity;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var rhyme = GetItem(position);
            // convertView is not reused, so each row gets fresh Click handlers instead of stacking
            // new ones on a recycled view.
            var view = activity.LayoutInflater.Inflate(Resource.Layout.rhyme_item, parent, false);

            var text = view.FindViewById<TextView>(Resource.Id.rhymeText);
            text.Text = rhyme;
            text.Click += delegate { activity.RhymeItemClicked(rhyme); };

            var favButton = view.FindViewById<ImageButton>(Resource.Id.favButton);
            ShowStar(favButton, rhyme);
            favButton.Click += delegate
            {
                activity.RhymeFavItemClicked(rhyme);
                // After the toggle, the star is redrawn by asking the activity again rather than
                // flipping it, so it matches the stored favourites.
                ShowStar(favButton, rhyme);
            };

            view.FindViewById<ImageButton>(Resource.Id.speakButton).Click += delegate { activity.RhymeSpeechItemClicked(rhyme); };
            return view;
        }

        void ShowStar(ImageButton favButton, string rhyme)
        {
            favButton.SetImageResource(activity.CheckFavourite(rhyme) ? Android.Resource.Drawable.BtnStarBigOn : Android.Resource.Drawable.BtnStarBigOff);
        }
    }
}
