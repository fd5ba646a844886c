/*
 * Exposes the Java interface TrackerHandler as ITrackerHandler, with a closeTracker method and a
 * sendHit method that takes a string map. The invoker wraps a Java implementation: its constructor
 * validates the handle and keeps a global class reference, and each C# call resolves its method ID
 * on first use. For Java calling a C# implementation, each method has a lazily built delegate
 * whose n_ function wraps the JNI arguments as C# objects before calling the interface method.
 * Maps cross as JavaDictionary handles in both directions.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Google.Analytics.Tracking.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='TrackerHandler']"
	[Register ("com/google/analytics/tracking/android/TrackerHandler", "", "Com.Google.Analytics.Tracking.Android.ITrackerHandlerInvoker")]
	public partial interface ITrackerHandler : IJavaObject, IDisposable {
		
		[Register ("closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V", "GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler:Com.Google.Analytics.Tracking.Android.ITrackerHandlerInvoker, GoogleAnalyticsBinding")]
		void CloseTracker (Tracker p0);
		
		/// <summary>
		/// The handler name must match GetSendHit_Ljava_util_Map_Handler below, which the runtime
		/// locates by this string.
		/// </summary>
		[Register ("sendHit", "(Ljava/util/Map;)V", "GetSendHit_Ljava_util_Map_Handler:Com.Google.Analytics.Tracking.Android.ITrackerHandlerInvoker, GoogleAnalyticsBinding")]
		void SendHit (IDictionary<string, string> p0);
		
	}
	
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/TrackerHandler", DoNotGenerateAcw=true)]
	internal class ITrackerHandlerInvoker : global::Java.Lang.Object, ITrackerHandler {
		/// <summary>
		/// Looked up once when the type initializes; Validate checks instances against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/analytics/tracking/android/TrackerHandler");
		/// <summary>
		/// Holds the instance's own class, not the interface, so GetMethodID finds the
		/// implementation's methods.
		/// </summary>
		IntPtr class_ref;
		
		
		public static new ITrackerHandler GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ITrackerHandler> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException naming the actual Java class when the handle does not
		/// implement TrackerHandler.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.TrackerHandler"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference before base disposal; zeroing it keeps a repeated
		/// Dispose from deleting it twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITrackerHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is released right after it is made global, so each
			// constructor leaves no local references behind.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ITrackerHandlerInvoker); }
		}

		static Delegate cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate statically on first call so every later registration reuses it and
		/// it is not collected.
		/// </summary>
		static Delegate GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler ()
		{
			if (cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == null)
				cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_);
			return cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		}

		/// <summary>
		/// Neither handle is owned here; the Java caller keeps its references to the handler and
		/// the Tracker.
		/// </summary>
		static void n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.ITrackerHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ITrackerHandler> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Analytics.Tracking.Android.Tracker p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CloseTracker (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached per instance because different implementing classes can give different IDs.
		/// </summary>
		IntPtr id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		public unsafe void CloseTracker (Tracker p0)
		{
			if (id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == IntPtr.Zero)
				id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNIEnv.GetMethodID (class_ref, "closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V");
			// The Tracker's handle goes straight into the JValue, so no reference is created or
			// freed, unlike SendHit.
			JNIEnv.CallVoidMethod  (Handle, id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (p0));
		}

		static Delegate cb_sendHit_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as the closeTracker handler, with a separate delegate field.
		/// </summary>
		static Delegate GetSendHit_Ljava_util_Map_Handler ()
		{
			if (cb_sendHit_Ljava_util_Map_ == null)
				cb_sendHit_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendHit_Ljava_util_Map_);
			return cb_sendHit_Ljava_util_Map_;
		}

		static void n_SendHit_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.ITrackerHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ITrackerHandler> (native__this, JniHandleOwnership.DoNotTransfer);
			// The map handle is read without taking ownership, so the Java caller keeps its
			// reference.
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendHit (p0);
		}
#pragma warning restore 0169

		IntPtr id_sendHit_Ljava_util_Map_;
		public unsafe void SendHit (IDictionary<string, string> p0)
		{
			if (id_sendHit_Ljava_util_Map_ == IntPtr.Zero)
				id_sendHit_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "sendHit", "(Ljava/util/Map;)V");
			// ToLocalJniHandle yields a local reference for the dictionary, which is deleted right
			// after the call so repeated hits do not pile up local references.
			IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod  (Handle, id_sendHit_Ljava_util_Map_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
	
}
