/*
 * Builds each row as "rhyme (word)" from the shared model's favourites. A tap stores the chosen
 * one as SelectedFavourite, sets the result to Ok and closes the screen.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;

namespace RhymeApp
{
    /// <summary>
    /// Lists the favourites; the one tapped is handed back to the main screen.
    /// </summary>
    [Activity(Label = "Favourites")]
    public class FavouritesActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.favourites);

            var model = ((RhymeApplication)Application).model;
            var list = FindViewById<ListView>(Resource.Id.list);
            list.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1,
                model.Favourites.Select(f => f.Rhyme + " (" + f.Word + ")").ToList());
            list.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs e)
            {
                // e.Position indexes Favourites directly because the rows were built from that
                // list in the same order.
                model.SelectedFavourite = model.Favourites[e.Position];
                SetResult(Result.Ok);
                Finish();
            };
        }
    }
}
