/*
 * Tests the analytics bindings through an app started by Host. They cover EasyTracker recording
 * activity starts and events, trackers from GoogleAnalytics sending hits until closed, and opt-out
 * keeping hits from being printed while being reported to a callback. They also check that the
 * debug flag round-trips and that starting the app registers the Java-to-managed type mappings.
 * Each test but the last runs inside a Phone, which clears Host.Printed first, so the assertions
 * on "analytics:" lines see only that test's output.
 */
using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using Com.Google.Analytics.Tracking.Android;
using Com.Google.Android.Gms.Analytics.Internal;
using Xunit;

namespace RhymeApp.Tests
{
    public class BindingTests
    {
        /// <summary>
        /// Keeps every value passed to ReportAppOptOut in call order, so a test can assert the
        /// whole sequence of reports. It derives from Java.Lang.Object so it can be passed where
        /// the binding expects the Java callback interface.
        /// </summary>
        sealed class OptOutCallback : Java.Lang.Object, GoogleAnalytics.IAppOptOutCallback
        {
            public readonly List<bool> Reports = new List<bool>();

            public void ReportAppOptOut(bool p0)
            {
                Reports.Add(p0);
            }
        }

        /// <summary>
        /// Creates the application from the assembly holding MainActivity; unlike Phone.Start it
        /// neither sets the rhyme server URL nor launches a screen.
        /// </summary>
        static Application Start()
        {
            return Host.CreateApplication(typeof(MainActivity).Assembly);
        }

        [Fact]
        public void EasyTracker_TracksActivitiesWithTheAppsTrackingId()
        {
            using (var phone = new Phone())
            {
                var easyTracker = EasyTracker.Instance;
                easyTracker.SetContext(Start());
                // Dispatching before any activity is tracked is expected to print "dispatched 0
                // hits" as the first line.
                easyTracker.Dispatch();
                var activity = new FavouritesActivity();
                easyTracker.ActivityStart(activity);
                EasyTracker.Tracker.TrackEvent("Test", "Tracked", "easy", null);
                // The expected output ends with "dispatched 2 hits", counting the appview hit from
                // ActivityStart and the event hit.
                easyTracker.ActivityStop(activity);
                Assert.Equal(new[] {
                    "analytics: dispatched 0 hits",
                    "analytics: hitType=appview trackingId=UA-00000000-1 description=RhymeApp.FavouritesActivity",
                    "analytics: hitType=event trackingId=UA-00000000-1 category=Test action=Tracked label=easy",
                    "analytics: dispatched 2 hits" }, phone.Printed("analytics:"));
            }
        }

        [Fact]
        public void Trackers_SendEventsAndHitsUntilClosed()
        {
            using (var phone = new Phone())
            {
                var analytics = GoogleAnalytics.GetInstance(Start());
                var tracker = analytics.GetTracker("UA-12345-6");
                // The same tracking ID must give back the same tracker instance.
                Assert.Same(tracker, analytics.GetTracker("UA-12345-6"));
                analytics.DefaultTracker = tracker;
                Assert.Same(tracker, analytics.DefaultTracker);
                // The value goes in as a Java Long and is expected to print as value=3.
                tracker.TrackEvent("Rhyme", "Loaded", "cat", new Java.Lang.Long(3));
                ITrackerHandler handler = analytics;
                // A hit sent through ITrackerHandler is expected to print only the fields given in
                // the map.
                handler.SendHit(new Dictionary<string, string> { { "hitType", "timing" } });
                handler.CloseTracker(tracker);
                // Closing the tracker that is the default also clears DefaultTracker.
                Assert.Null(analytics.DefaultTracker);
                Assert.Equal(new[] {
                    "analytics: hitType=event trackingId=UA-12345-6 category=Rhyme action=Loaded label=cat value=3",
                    "analytics: hitType=timing" }, phone.Printed("analytics:"));
            }
        }

        [Fact]
        public void OptOut_KeepsNoHitsAndIsReportedToTheCallback_AndDebugIsKept()
        {
            using (var phone = new Phone())
            {
                var analytics = GoogleAnalytics.GetInstance(Start());
                var callback = new OptOutCallback();
                analytics.SetAppOptOut(true);
                analytics.RequestAppOptOut(callback);
                analytics.SendHit(new Dictionary<string, string> { { "hitType", "event" } });
                analytics.SetAppOptOut(false);
                analytics.RequestAppOptOut(callback);
                Assert.Equal(new[] { true, false }, callback.Reports);
                // Nothing is printed for the event hit sent while opted out.
                Assert.Empty(phone.Printed("analytics:"));
                analytics.SetDebug(true);
                Assert.True(analytics.IsDebugEnabled);
                analytics.SetDebug(false);
                Assert.False(analytics.IsDebugEnabled);
            }
        }

        [Fact]
        public void Start_RegistersTheBindingsTypeMappings()
        {
            Start();
            // Nested Java classes are looked up by names joined with "$".
            Assert.Equal(typeof(AnalyticsServiceStub), TypeManager.GetJavaToManagedType("com/google/android/gms/analytics/internal/IAnalyticsService$Stub"));
            Assert.Equal(typeof(AnalyticsServiceStub.Proxy), TypeManager.GetJavaToManagedType("com/google/android/gms/analytics/internal/IAnalyticsService$Stub$Proxy"));
        }
    }
}
