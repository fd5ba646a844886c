/*
 * Wraps the Java class IAnalyticsService$Stub and its nested Proxy as C# types with no members of
 * their own. This lets a handle to either Java object be given a C# peer.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Gms.Analytics.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.analytics.internal']/class[@name='IAnalyticsService.Stub']"
	[global::Android.Runtime.Register ("com/google/android/gms/analytics/internal/IAnalyticsService$Stub", DoNotGenerateAcw=true)]
	public class AnalyticsServiceStub : global::Java.Lang.Object {

		/// <summary>
		/// The runtime uses this to wrap an existing Java object; transfer says whether the wrapper
		/// takes over the reference.
		/// </summary>
		protected AnalyticsServiceStub (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.analytics.internal']/class[@name='IAnalyticsService.Stub.Proxy']"
		[global::Android.Runtime.Register ("com/google/android/gms/analytics/internal/IAnalyticsService$Stub$Proxy", DoNotGenerateAcw=true)]
		public class Proxy : global::Java.Lang.Object {

			protected Proxy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
