// Stand-in for the phone: starts the app through the Android host stand-in and reads one command
// a line from standard input (screen, type ID TEXT, click ID, tap LIST ROW [ID], select SPINNER
// ROW, menu ID, back, sleep MS, quit); after each it waits while the progress indicator shows.
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;

static class Device {
	static void Main ()
	{
		Host.CreateApplication (typeof (RhymeApp.MainActivity).Assembly);
		Host.Launch ();
		WhileBusy ();
		string line;
		while (Host.Top != null && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
			WhileBusy ();
		}
		while (Host.Top != null)
			Host.Back ();
	}

	static void WhileBusy ()
	{
		var clock = Stopwatch.StartNew ();
		while (Host.Top?.ProgressVisible == true && clock.ElapsedMilliseconds < 10000)
			Thread.Sleep (20);
	}

	static int Id (string name)
	{
		var id = Host.Application.Resources.GetIdentifier (name, "id", Host.PackageName);
		return id != 0 ? id : throw new ArgumentException ("no id " + name);
	}

	static View Find (string name) => Host.Top.FindViewById<View> (Id (name)) ?? throw new ArgumentException ("no view " + name + " on this screen");

	static void Run (string[] words)
	{
		switch (words.Length == 0 ? "" : words [0]) {
		case "screen":
			Console.WriteLine ("== " + Host.Top.GetType ().GetCustomAttribute<ActivityAttribute> ().Label + " ==");
			Show (Host.Top.ContentView);
			break;
		case "type":
			((TextView) Find (words [1])).Text = string.Join (" ", words.Skip (2));
			break;
		case "click":
			Find (words [1]).PerformClick ();
			break;
		case "tap":
			var list = (AdapterView) Find (words [1]);
			int row = int.Parse (words [2]);
			// The row is built anew from the adapter for each tap, whereas on a phone the tap
			// lands on the row view already on screen; a handler that changes the tapped view
			// changes only this copy.
			var view = list.Adapter.GetView (row, null, list);
			if (words.Length > 3)
				view.FindViewById<View> (Id (words [3])).PerformClick ();
			else
				list.PerformItemClick (view, row, row);
			break;
		case "select":
			((Spinner) Find (words [1])).SetSelection (int.Parse (words [2]));
			break;
		case "menu":
			if (!Host.SelectMenuItem (Id (words [1])))
				Console.WriteLine ("error: no menu item " + words [1]);
			break;
		case "back":
			Host.Back ();
			break;
		case "sleep":
			Thread.Sleep (int.Parse (words [1]));
			break;
		default:
			Console.WriteLine ("commands: screen, type ID TEXT, click ID, tap LIST ROW [ID], select SPINNER ROW, menu ID, back, sleep MS, quit");
			break;
		}
	}

	// Each view that has an id, with its text, image, items or rows.
	static void Show (View view)
	{
		if (view.Id != -1)
			Console.WriteLine (Host.Application.Resources.GetResourceEntryName (view.Id) + ": " + Describe (view));
		if (view is ListView list)
			for (int row = 0; row < list.Adapter.Count; row++)
				Console.WriteLine ("  " + row + ": " + Describe (list.Adapter.GetView (row, null, list)));
		else if (view is ViewGroup group && !(view is AdapterView))
			for (int i = 0; i < group.ChildCount; i++)
				Show (group.GetChildAt (i));
	}

	static string Describe (View view)
	{
		switch (view) {
		case Spinner spinner:
			return string.Join (", ", Enumerable.Range (0, spinner.Adapter.Count).Select (i =>
				(i == spinner.SelectedItemPosition ? "[" : "") + Describe (spinner.Adapter.GetView (i, null, spinner)) + (i == spinner.SelectedItemPosition ? "]" : "")));
		case ListView list:
			return list.Adapter.Count + " rows, scrolled to row " + list.ScrolledTo;
		case TextView text:
			return text.Text;
		case ImageView image:
			return "(" + Host.Application.Resources.GetResourceEntryName (image.ImageResource) + ")";
		case ViewGroup group:
			return string.Join (" | ", Enumerable.Range (0, group.ChildCount).Select (i => Describe (group.GetChildAt (i))));
		default:
			return "";
		}
	}
}
