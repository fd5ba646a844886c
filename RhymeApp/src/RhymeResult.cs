using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace RhymeApp
{
    /// <summary>
    /// The rhyme server's answer for one word.
    /// </summary>
    public class RhymeResult
    {
        public bool Success { get; set; }
        public RhymeError Error { get; set; }
        public string Word { get; set; }
        public int Syllables { get; set; }
        public List<RhymeType> rhymeTypes { get; set; }
        // Rhyme type name to its entry
        public Dictionary<string, RhymeEntry> rhymes { get; set; }

        // The entry of the first rhyme type that has rhymes
        [JsonIgnore]
        public RhymeEntry Default
        {
            get { return rhymeTypes.Where(t => rhymes.ContainsKey(t.Name)).Select(t => rhymes[t.Name]).FirstOrDefault(); }
        }
    }

    public class RhymeError
    {
        public string Message { get; set; }
    }

    public class RhymeType
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class RhymeEntry
    {
        public string Name { get; set; }
        // Syllable count to its rhymes, in the server's order
        public Dictionary<int, List<string>> Rhymes { get; set; }
    }

    public class Favourite
    {
        public string Word { get; set; }
        public string Type { get; set; }
        public int Syllable { get; set; }
        public string Rhyme { get; set; }
    }
}
