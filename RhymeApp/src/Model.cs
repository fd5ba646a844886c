/*
 * Keeps the state that the screens share. Favourites live in shared preferences as one JSON string
 * and the latest word as a plain string. LoadFavourites must run before the first toggleFavourite;
 * otherwise the toggle commits a list without the saved favourites and overwrites them.
 * SaveLatestWord needs RhymeData to be set, and adding a favourite also needs CurrentEntry.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Newtonsoft.Json;

namespace RhymeApp
{
    /// <summary>
    /// The app's data: the shown rhymes, the latest word and the favourites, kept in the shared
    /// preferences "RhymeApp".
    /// </summary>
    public class Model
    {
        public RhymeObject Rhyme { get; private set; } = new RhymeObject();
        public RhymeResult RhymeData { get; set; }
        public RhymeEntry CurrentEntry { get; set; }
        public int ActiveSyllable { get; set; }
        public Favourite SelectedFavourite { get; set; }
        public string LatestWord { get; private set; }
        public List<Favourite> Favourites { get; private set; } = new List<Favourite>();

        static ISharedPreferences Preferences(Context context)
        {
            return context.GetSharedPreferences("RhymeApp", FileCreationMode.Private);
        }

        public void LoadLatestWord(Context context)
        {
            // When no word has been saved yet, the latest word is "rhyme".
            LatestWord = Preferences(context).GetString("latestWord", "rhyme");
        }

        public void SaveLatestWord(Context context)
        {
            Preferences(context).Edit().PutString("latestWord", RhymeData.Word).Commit();
        }

        public void LoadFavourites(Context context)
        {
            Favourites = JsonConvert.DeserializeObject<List<Favourite>>(Preferences(context).GetString("favourites", "[]"));
        }

        // Removes the favourites of the rhyme, or adds one for the current word, type and syllable
        public void toggleFavourite(Context context, string rhyme)
        {
            // Matching is by rhyme text alone, so toggling a rhyme removes it even when it was
            // saved for another word or type. Every toggle writes the whole list back.
            if (ContainsFavourite(rhyme))
                Favourites.RemoveAll(f => f.Rhyme == rhyme);
            else
                Favourites.Add(new Favourite { Word = RhymeData.Word, Type = CurrentEntry.Name, Syllable = ActiveSyllable, Rhyme = rhyme });
            Preferences(context).Edit().PutString("favourites", JsonConvert.SerializeObject(Favourites)).Commit();
        }

        public bool ContainsFavourite(string rhyme)
        {
            return Favourites.Any(f => f.Rhyme == rhyme);
        }
    }
}
