// Stand-in for the Java side of Google's analytics library (the jar that GoogleAnalyticsBinding binds):
// com.google.analytics.tracking.android's GoogleAnalytics, Tracker and EasyTracker. Each hit is
// printed as one line, which Host keeps for tests; nothing is sent anywhere.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;

namespace JavaVm.com.google.analytics.tracking.android {

	public class GoogleAnalytics {
		static readonly object gate = new object ();
		static GoogleAnalytics instance;
		readonly Dictionary<string, Tracker> trackers = new Dictionary<string, Tracker> ();
		Tracker defaultTracker;
		bool optOut, debug;
		internal int sent;

		/// <summary>
		/// The context argument is ignored here, while the library's getInstance uses it to set up
		/// its single instance.
		/// </summary>
		public static GoogleAnalytics getInstance (object context)
		{
			lock (gate)
				return instance ??= new GoogleAnalytics ();
		}

		public Tracker getTracker (string trackingId)
		{
			lock (trackers) {
				if (!trackers.TryGetValue (trackingId, out var tracker))
					trackers [trackingId] = tracker = new Tracker (this, trackingId);
				defaultTracker ??= tracker;
				return tracker;
			}
		}

		public Tracker getDefaultTracker () => defaultTracker;
		public void setDefaultTracker (Tracker tracker) => defaultTracker = tracker;

		public void closeTracker (Tracker tracker)
		{
			lock (trackers) {
				trackers.Remove (tracker.trackingId);
				if (defaultTracker == tracker)
					defaultTracker = null;
			}
		}

		public void setAppOptOut (bool optOut) => this.optOut = optOut;
		public void requestAppOptOut (object callback) => Vm.Call (callback, "reportAppOptOut", "(Z)V", optOut);
		public void setDebug (bool debug) => this.debug = debug;
		public bool isDebugEnabled () => debug;

		public void sendHit (IDictionary<string, string> hit)
		{
			if (optOut)
				return;
			Interlocked.Increment (ref sent);
			Host.Print ("analytics: " + string.Join (" ", hit.Select (p => p.Key + "=" + p.Value)));
		}

		public interface AppOptOutCallback {
			void reportAppOptOut (bool optOut);
		}
	}

	public class Tracker {
		readonly GoogleAnalytics analytics;
		internal readonly string trackingId;

		internal Tracker (GoogleAnalytics analytics, string trackingId)
		{
			this.analytics = analytics;
			this.trackingId = trackingId;
		}

		internal void send (string hitType, params (string Key, string Value)[] fields)
		{
			var hit = new Dictionary<string, string> { ["hitType"] = hitType, ["trackingId"] = trackingId };
			foreach (var field in fields.Where (f => f.Value != null))
				hit [field.Key] = field.Value;
			analytics.sendHit (hit);
		}

		public void trackEvent (string category, string action, string label, object value) =>
			send ("event", ("category", category), ("action", action), ("label", label), ("value", value?.ToString ()));
	}

	public class EasyTracker {
		static readonly EasyTracker instance = new EasyTracker ();
		Context context;
		int dispatched;

		public static EasyTracker getInstance () => instance;

		public void setContext (object context)
		{
			this.context = (Context) context;
			getTracker ();
		}

		// The tracker of the app's string resource ga_trackingId.
		public static Tracker getTracker ()
		{
			var context = instance.context;
			if (context == null)
				return null;
			var id = context.Resources.GetIdentifier ("ga_trackingId", "string", context.PackageName);
			return GoogleAnalytics.getInstance (context).getTracker (context.GetString (id));
		}

		public void activityStart (object activity)
		{
			if (context == null)
				setContext (activity);
			getTracker ().send ("appview", ("description", activity.GetType ().FullName));
		}

		public void activityStop (object activity) => dispatch ();

		/// <summary>
		/// Only prints how many hits were counted since the previous dispatch. The library's
		/// dispatch sends its queued hits, which this stub never holds.
		/// </summary>
		public void dispatch ()
		{
			var analytics = GoogleAnalytics.getInstance (context);
			Host.Print ("analytics: dispatched " + (analytics.sent - dispatched) + " hits");
			dispatched = analytics.sent;
		}
	}
}
