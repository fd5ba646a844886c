// Stand-in for the Android framework's application side (Android.App, Android.Content,
// Android.OS): activities, the application, contexts, resources and shared preferences, and
// Host, which does what Android does at launch and between screens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.App {

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute {
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute {}

	public enum Result { Canceled = 0, Ok = -1 }

	public class Application : Context {
		public Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		public virtual void OnCreate () {}
	}

	public class Activity : Context {
		internal readonly Menu menu = new Menu ();
		internal View content;
		internal int requestCode = -1;
		internal Result result = Result.Canceled;

		public Application Application { get; internal set; }
		public ScreenOrientation RequestedOrientation { get; set; }
		public bool ProgressVisible { get; private set; }
		public LayoutInflater LayoutInflater => new LayoutInflater (this);
		public MenuInflater MenuInflater => new MenuInflater (this);

		protected internal virtual void OnCreate (Bundle savedInstanceState) {}
		protected internal virtual void OnDestroy () {}
		protected internal virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) {}
		public virtual bool OnCreateOptionsMenu (IMenu menu) => false;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;

		/// <summary>
		/// Always returns true and is never checked against the content view. Android returns
		/// whether the feature is supported and throws once content has been set.
		/// </summary>
		public bool RequestWindowFeature (WindowFeatures featureId) => true;
		public void SetContentView (int layoutResID) => content = LayoutInflater.Inflate (layoutResID, null, false);
		public View ContentView => content;
		public T FindViewById<T> (int id) where T : View => content?.FindViewById<T> (id);
		/// <summary>
		/// Runs the action at once on the calling thread, whereas Android posts it to the UI thread
		/// when it is called from another thread.
		/// </summary>
		public void RunOnUiThread (Action action) => action ();
		public void SetProgressBarIndeterminateVisibility (bool visible) => ProgressVisible = visible;
		/// <summary>
		/// Creates and starts the new screen before returning, whereas Android starts it later,
		/// after the caller's current callback ends.
		/// </summary>
		public void StartActivityForResult (Intent intent, int requestCode) => Host.Start (intent.Component, requestCode);
		public void SetResult (Result resultCode) => result = resultCode;
		public void Finish () => Host.Finish (this);
	}

	// What Android does at launch and between screens, and what the stand-in prints.
	public static class Host {
		static readonly List<Activity> screens = new List<Activity> ();
		public static readonly List<string> Printed = new List<string> ();

		public static Assembly App { get; private set; }
		public static Application Application { get; private set; }
		public static string PackageName { get; private set; }
		public static Activity Top { get { lock (screens) return screens.LastOrDefault (); } }

		public static void Print (string line)
		{
			lock (Printed) {
				Printed.Add (line);
				Console.WriteLine (line);
			}
		}

		// Creates the app's [Application] through its (IntPtr, JniHandleOwnership) constructor.
		public static Application CreateApplication (Assembly app)
		{
			App = app;
			PackageName = (string) XElement.Load (Path.Combine (Path.GetDirectoryName (app.Location), "Properties", "AndroidManifest.xml")).Attribute ("package");
			foreach (var assembly in app.GetReferencedAssemblies ().Select (Assembly.Load).Prepend (app))
				assembly.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages").Invoke (null, null);
			var type = app.GetTypes ().First (t => t.IsDefined (typeof (ApplicationAttribute)));
			Application = (Application) Activator.CreateInstance (type, new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer });
			Application.OnCreate ();
			return Application;
		}

		public static Activity Launch () => Start (App.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true), -1);

		internal static Activity Start (Type type, int requestCode)
		{
			var activity = (Activity) Activator.CreateInstance (type);
			activity.Application = Application;
			activity.requestCode = requestCode;
			lock (screens)
				screens.Add (activity);
			activity.OnCreate (null);
			activity.OnCreateOptionsMenu (activity.menu);
			return activity;
		}

		public static bool SelectMenuItem (int id)
		{
			var item = Top.menu.FindItem (id);
			return item != null && Top.OnOptionsItemSelected (item);
		}

		public static void Back () => Top?.Finish ();

		internal static void Finish (Activity activity)
		{
			Activity below;
			lock (screens) {
				screens.Remove (activity);
				below = screens.LastOrDefault ();
			}
			// Hands the result to the screen below at once and before OnDestroy, whereas Android
			// delivers it as that screen returns to the front.
			if (below != null && activity.requestCode >= 0)
				below.OnActivityResult (activity.requestCode, activity.result, null);
			activity.OnDestroy ();
		}
	}
}

namespace Android.Content {
	using Android.App;
	using Android.Content.Res;

	public enum FileCreationMode { Private = 0 }

	public class Context : Java.Lang.Object {
		public const string InputMethodService = "input_method";

		public Context () {}
		public Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public Resources Resources => new Resources ();
		public string PackageName => Host.PackageName;
		public string GetString (int resId) => Resources.GetString (resId);
		public Java.Lang.Object GetSystemService (string name) => name == InputMethodService ? new InputMethodManager () : null;
		public ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Named (name);
	}

	public class Intent : Java.Lang.Object {
		public Intent (Context packageContext, Type type) { Component = type; }
		internal Type Component { get; }
	}

	public interface ISharedPreferences {
		string GetString (string key, string defValue);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor {
		ISharedPreferencesEditor PutString (string key, string value);
		bool Commit ();
	}

	// One XML file per preferences name under $ANDROID_DATA/shared_prefs, as Android keeps them.
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor {
		readonly string path;
		readonly Dictionary<string, string> edits = new Dictionary<string, string> ();

		SharedPreferences (string path) { this.path = path; }

		internal static SharedPreferences Named (string name)
		{
			var data = Environment.GetEnvironmentVariable ("ANDROID_DATA") ?? Path.Combine (Path.GetTempPath (), "android_data");
			return new SharedPreferences (Path.Combine (data, "shared_prefs", name + ".xml"));
		}

		Dictionary<string, string> Read () => File.Exists (path)
			? XElement.Load (path).Elements ("string").ToDictionary (e => (string) e.Attribute ("name"), e => e.Value)
			: new Dictionary<string, string> ();

		public string GetString (string key, string defValue) => Read ().TryGetValue (key, out var value) ? value : defValue;
		public ISharedPreferencesEditor Edit () => new SharedPreferences (path);

		public ISharedPreferencesEditor PutString (string key, string value)
		{
			edits [key] = value;
			return this;
		}

		public bool Commit ()
		{
			var values = Read ();
			foreach (var edit in edits)
				values [edit.Key] = edit.Value;
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			new XElement ("map", values.Select (v => new XElement ("string", new XAttribute ("name", v.Key), v.Value))).Save (path);
			// Always returns true here, and a failed write throws. Android's commit returns false
			// instead.
			return true;
		}
	}
}

namespace Android.Content.Res {
	using Android.App;

	// The app's resources: ids are the constants of its Resource class (the framework's are
	// Android.Resource), texts come from Resources/values/*.xml in the app's output folder.
	public class Resources : Java.Lang.Object {
		static Type Kinds (bool framework) => framework ? typeof (Android.Resource) : Host.App.GetTypes ().First (t => t.Name == "Resource" && !t.IsNested);

		static string Pascal (string name) => string.Concat (name.Split ('_').Select (p => p.Length == 0 ? p : char.ToUpperInvariant (p [0]) + p.Substring (1)));

		public int GetIdentifier (string name, string defType, string defPackage)
		{
			var framework = defPackage == "android";
			var field = Kinds (framework).GetNestedType (Pascal (defType))?.GetField (framework ? Pascal (name) : name);
			return field == null ? 0 : (int) field.GetRawConstantValue ();
		}

		// "@+id/x", "@string/x", "@android:drawable/x" to its id.
		internal int Resolve (string reference)
		{
			var parts = reference.TrimStart ('@', '+').Split (':', '/');
			return parts.Length == 3 ? GetIdentifier (parts [2], parts [1], parts [0]) : GetIdentifier (parts [1], parts [0], null);
		}

		public string GetResourceEntryName (int resid) =>
			new[] { false, true }.SelectMany (f => Kinds (f).GetNestedTypes ()).SelectMany (k => k.GetFields ())
				.FirstOrDefault (f => f.IsLiteral && (int) f.GetRawConstantValue () == resid)?.Name;

		internal static string Folder => Path.Combine (Path.GetDirectoryName (Host.App.Location), "Resources");

		public string GetString (int id) =>
			Directory.GetFiles (Path.Combine (Folder, "values"), "*.xml").SelectMany (f => XElement.Load (f).Elements ("string"))
				.First (e => (string) e.Attribute ("name") == GetResourceEntryName (id)).Value;
	}
}

namespace Android.Content.PM {
	public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.OS {
	public class Bundle : Java.Lang.Object {}

	public interface IBinder {}

	public enum BuildVersionCodes { EclairMr1 = 7, Kitkat = 19 }

	public static class Build {
		public static class VERSION {
			/// <summary>
			/// Always reports KitKat in this stub, whereas Android reports the device's API level.
			/// </summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Kitkat;
		}
	}
}
