/*
 * Sets up a fresh app environment for each test. It creates a temporary data folder through
 * ANDROID_DATA and a local HTTP rhyme server on a free loopback port, and it clears Host.Printed.
 * Start creates the app, points its rhyme model at that server, launches and waits for the first
 * download. The view helpers read from Host.Top, and Dispose closes every screen, stops the server
 * and deletes the folder. Parallel tests are disabled for the assembly because Host, Host.Printed
 * and the environment variable are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RhymeApp.Tests
{
    /// <summary>
    /// Starts the app through the host stand-in, with its own data folder and a rhyme server that
    /// answers Data/WORD.json, or a page that is no JSON for a word without one.
    /// </summary>
    sealed class Phone : IDisposable
    {
        readonly HttpListener server = new HttpListener();
        readonly string data = Directory.CreateTempSubdirectory().FullName;
        /// <summary>
        /// Each requested word in arrival order, including null when the query has none. It is
        /// locked because the server task writes it.
        /// </summary>
        public readonly List<string> Requested = new List<string>();
        public readonly string Url;
        /// <summary>
        /// Set by Start; Load and the view helpers depend on it, so Start must be called first.
        /// </summary>
        public RhymeApplication Application;

        public Phone()
        {
            // Set before any app is created so the app's data goes under this test's folder.
            Environment.SetEnvironmentVariable("ANDROID_DATA", data);
            Url = "http://127.0.0.1:" + FreePort() + "/";
            server.Prefixes.Add(Url);
            server.Start();
            // Runs the server loop in the background while the test drives the app.
            Task.Run(Serve);
            lock (Host.Printed)
                Host.Printed.Clear();
        }

        // A port on this machine that nothing listens on.
        public static int FreePort()
        {
            // Port 0 lets the system pick an unused port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            // Stopped again so that HttpListener can bind the port.
            probe.Stop();
            return port;
        }

        async Task Serve()
        {
            while (server.IsListening)
            {
                HttpListenerContext context;
                // GetContextAsync throws once the listener is stopped, which ends the loop after
                // Dispose.
                try { context = await server.GetContextAsync(); }
                catch (Exception) { return; }
                var word = context.Request.QueryString["word"];
                lock (Requested)
                    Requested.Add(word);
                var file = Path.Combine(AppContext.BaseDirectory, "Data", word + ".json");
                // For example, word=cat is answered with Data/cat.json from the test output folder
                // if it exists; otherwise the body is "<html>busy</html>".
                var body = Encoding.UTF8.GetBytes(File.Exists(file) ? File.ReadAllText(file) : "<html>busy</html>");
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        }

        // A new start of the app: the Application, then the main screen, which loads the latest word.
        public MainActivity Start()
        {
            Application = (RhymeApplication)Host.CreateApplication(typeof(MainActivity).Assembly);
            // Set before Launch so that the first download already goes to the local server.
            Application.model.Rhyme.ServerUrl = Url + "rhymes";
            // Start therefore returns only after the download triggered by launching has ended.
            Load(() => Host.Launch());
            return (MainActivity)Host.Top;
        }

        // Runs the action and waits until the download it starts has ended.
        public void Load(Action action)
        {
            using (var ended = new ManualResetEventSlim())
            {
                // The handler is added before the action runs, so an end raised during the action
                // is not missed; the wait gives up after ten seconds.
                EventHandler<EmptyEventArgs> done = (sender, e) => ended.Set();
                Application.model.Rhyme.DownloadEnded += done;
                action();
                Assert.True(ended.Wait(10000), "the download did not end");
                Application.model.Rhyme.DownloadEnded -= done;
            }
        }

        public T View<T>(int id) where T : View
        {
            // Searches only the screen currently on top.
            return Host.Top.FindViewById<T>(id);
        }

        public void Search(string word)
        {
            View<EditText>(Resource.Id.edit_text).Text = word;
            Load(() => View<ImageButton>(Resource.Id.search).PerformClick());
        }

        public string Heading { get { return View<TextView>(Resource.Id.rhymeHeading).Text; } }

        public List<string> Rhymes()
        {
            var adapter = (RhymeAdapter)View<ListView>(Resource.Id.rhymeList).Adapter;
            // Reads every adapter item by index, in list order.
            return Enumerable.Range(0, adapter.Count).Select(adapter.GetItem).ToList();
        }

        public View Row(int listId, int row)
        {
            var list = View<ListView>(listId);
            // Passing null as the recycled view makes the adapter build a fresh row.
            return list.Adapter.GetView(row, null, list);
        }

        public void TapInRow(int row, int id)
        {
            Row(Resource.Id.rhymeList, row).FindViewById<View>(id).PerformClick();
        }

        public List<string> Printed(string prefix)
        {
            // Takes the same lock as the constructor's clearing of the list.
            lock (Host.Printed)
                return Host.Printed.Where(line => line.StartsWith(prefix)).ToList();
        }

        // Closes every screen, as the user leaving the app.
        public void Quit()
        {
            // Each Back closes the top screen until none is left.
            while (Host.Top != null)
                Host.Back();
        }

        public void Dispose()
        {
            // Screens are closed before the server stops and before their data folder is deleted
            // recursively.
            Quit();
            server.Stop();
            Directory.Delete(data, true);
        }
    }
}
