/*
 * Fetches rhymes in the background. LoadRhymes raises DownloadBegan on the caller's thread, builds
 * the query URL and downloads on a thread-pool thread. Download blocks there until the answer
 * arrives. RhymeData.Received then raises NoNewData for a null result or NewRhymeData for a parsed
 * one, and DownloadEnded follows. All three of these events are raised on the pool thread, so
 * handlers that touch views must move their work to the UI thread.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RhymeApp
{
    public class EmptyEventArgs : EventArgs
    {
    }

    public class NewRhymeDataEventArgs : EventArgs
    {
        public NewRhymeDataEventArgs(RhymeResult latestData)
        {
            LatestData = latestData;
        }

        public RhymeResult LatestData { get; private set; }
    }

    /// <summary>
    /// Tells of each answer that the rhyme server gives.
    /// </summary>
    public class RhymeData
    {
        public RhymeResult LatestData { get; private set; }
        public event EventHandler<NewRhymeDataEventArgs> NewRhymeData;
        public event EventHandler<EmptyEventArgs> NoNewData;

        /// <summary>
        /// A null result leaves LatestData as it was.
        /// </summary>
        internal void Received(RhymeResult result)
        {
            if (result == null)
            {
                if (NoNewData != null)
                    NoNewData(this, new EmptyEventArgs());
                return;
            }
            LatestData = result;
            if (NewRhymeData != null)
                NewRhymeData(this, new NewRhymeDataEventArgs(result));
        }
    }

    /// <summary>
    /// Downloads the rhymes of a word from the rhyme server.
    /// </summary>
    public class RhymeObject
    {
        /// <summary>
        /// One static client is shared by every RhymeObject.
        /// </summary>
        static readonly HttpClient client = new HttpClient();

        public string ServerUrl { get; set; } = "http://localhost:5151/rhymes";
        public RhymeData RhymeData { get; private set; } = new RhymeData();
        public event EventHandler<EmptyEventArgs> DownloadBegan;
        public event EventHandler<EmptyEventArgs> DownloadEnded;

        public void LoadRhymes(string word)
        {
            if (DownloadBegan != null)
                DownloadBegan(this, new EmptyEventArgs());
            // For example, "sea shell" gives ServerUrl + "?word=sea%20shell", and a null word
            // gives an empty one.
            var url = ServerUrl + "?word=" + Uri.EscapeDataString(word ?? "");
            Task.Run(() =>
            {
                try
                {
                    RhymeData.Received(Download(url));
                }
                finally
                {
                    // DownloadEnded is raised even when Received or one of its handlers throws.
                    if (DownloadEnded != null)
                        DownloadEnded(this, new EmptyEventArgs());
                }
            });
        }

        // Null when the server can't be reached or answers no JSON
        static RhymeResult Download(string url)
        {
            try
            {
                // An empty or "null" body also gives null. TaskCanceledException is what
                // HttpClient throws on timeout.
                return JsonConvert.DeserializeObject<RhymeResult>(client.GetStringAsync(url).GetAwaiter().GetResult());
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is JsonException)
            {
                return null;
            }
        }
    }
}
