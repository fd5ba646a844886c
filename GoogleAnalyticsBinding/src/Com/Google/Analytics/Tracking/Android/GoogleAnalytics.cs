/*
 * Binds the Java GoogleAnalytics class to managed code through JNI. Each Java method gets a
 * managed member that looks up its JNI method ID on first use, caches it, and then calls into
 * Java. Each overridable member also has a static n_ callback and a lazily built delegate, so that
 * Java can reach a managed subclass's override. Objects cross the boundary wrapped or unwrapped by
 * Java.Lang.Object.GetObject, and any temporary local references made for arguments are deleted
 * after the call. GetInstance is the static way to obtain a wrapped instance, and the nested
 * invoker lets Java objects implementing AppOptOutCallback be used through IAppOptOutCallback.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Google.Analytics.Tracking.Android {
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/GoogleAnalytics", DoNotGenerateAcw=true)]
	public class GoogleAnalytics : global::Java.Lang.Object, global::Com.Google.Analytics.Tracking.Android.ITrackerHandler {
		/// <summary>
		/// Holds the JNI class reference once it has been found; passed by ref so FindClass can
		/// store it and reuse it instead of searching again. It is declared new to hide the base
		/// class member of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// The Java class used for every GetMethodID and GetStaticMethodID lookup in this type, and
		/// returned as ThresholdClass.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/GoogleAnalytics", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose own implementation is targeted by the nonvirtual calls made
		/// when the managed object is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each instance member compares GetType() with this value. If they are equal, the object
		/// is exactly this binding type and a normal virtual JNI call is made. For a managed
		/// subclass they differ, and the call goes nonvirtually to ThresholdClass, so Java does not
		/// dispatch back into the managed override and recurse.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (GoogleAnalytics); }
		}

		/// <summary>
		/// Wraps an existing Java reference, with transfer telling whether the wrapper takes over
		/// that reference. Instances are obtained from GetInstance or from GetObject, not built
		/// from scratch.
		/// </summary>
		protected GoogleAnalytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached so the marshalling delegate for getDefaultTracker is built at most once.
		/// </summary>
		static Delegate cb_getDefaultTracker;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on the DefaultTracker getter. The
		/// runtime asks for this delegate when it registers native methods for a managed subclass,
		/// so a Java call to getDefaultTracker lands in n_GetDefaultTracker.
		/// </summary>
		static Delegate GetGetDefaultTrackerHandler ()
		{
			if (cb_getDefaultTracker == null)
				cb_getDefaultTracker = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultTracker);
			return cb_getDefaultTracker;
		}

		/// <summary>
		/// Java-to-managed entry: finds the managed peer of the Java object, reads DefaultTracker
		/// (which may be a managed override), and returns a new local reference for Java to
		/// receive.
		/// </summary>
		static IntPtr n_GetDefaultTracker (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the incoming reference belongs to the JNI caller, and
			// the wrapper must not release it.
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultTracker);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setDefaultTracker override path, built once by the handler
		/// below.
		/// </summary>
		static Delegate cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the DefaultTracker setter's Register attribute, used only when a managed
		/// subclass overrides the setter.
		/// </summary>
		static Delegate GetSetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_Handler ()
		{
			if (cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ == null)
				cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_);
			return cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
		}

		/// <summary>
		/// Unwraps both the receiving object and the Tracker argument without taking ownership,
		/// then assigns through the property so a managed override runs.
		/// </summary>
		static void n_SetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Analytics.Tracking.Android.Tracker p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DefaultTracker = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// JNI method IDs for the two accessors; each stays zero until its accessor first runs.
		/// </summary>
		static IntPtr id_getDefaultTracker;
		static IntPtr id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
		/// <summary>
		/// Maps onto the Java getter/setter pair getDefaultTracker and setDefaultTracker.
		/// </summary>
		public virtual unsafe global::Com.Google.Analytics.Tracking.Android.Tracker DefaultTracker {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getDefaultTracker' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDefaultTracker", "()Lcom/google/analytics/tracking/android/Tracker;", "GetGetDefaultTrackerHandler")]
			get {
				// The method ID is resolved on first use only and then reused for every later call
				// on any instance.
				if (id_getDefaultTracker == IntPtr.Zero)
					id_getDefaultTracker = JNIEnv.GetMethodID (class_ref, "getDefaultTracker", "()Lcom/google/analytics/tracking/android/Tracker;");
				// For example, on a plain GoogleAnalytics wrapper GetType() equals ThresholdType
				// and CallObjectMethod dispatches normally. The returned local reference is handed
				// to GetObject with TransferLocalRef, so the wrapper takes it over.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallObjectMethod (Handle, id_getDefaultTracker), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getDefaultTracker), JniHandleOwnership.TransferLocalRef);
			}
			// The setter's own registration, whose connector supplies the delegate used when a
			// subclass overrides it.
			[global::Android.Runtime.Register ("setDefaultTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V", "GetSetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_Handler")]
			set {
				// Looks up setDefaultTracker the first time the setter runs.
				if (id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ == IntPtr.Zero)
					id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNIEnv.GetMethodID (class_ref, "setDefaultTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V");
				// JValue(value) passes the wrapper's Java handle. The same virtual-or-nonvirtual
				// choice as the getter prevents a subclass override from being re-entered.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (value));
			}
		}

		/// <summary>
		/// Cached delegate for the isDebugEnabled override path.
		/// </summary>
		static Delegate cb_isDebugEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the IsDebugEnabled getter's Register attribute.
		/// </summary>
		static Delegate GetIsDebugEnabledHandler ()
		{
			if (cb_isDebugEnabled == null)
				cb_isDebugEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDebugEnabled);
			return cb_isDebugEnabled;
		}

		/// <summary>
		/// The boolean crosses JNI directly, so no wrapping is needed on the return path.
		/// </summary>
		static bool n_IsDebugEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDebugEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for isDebugEnabled, zero until first read.
		/// </summary>
		static IntPtr id_isDebugEnabled;
		/// <summary>
		/// Reads the Java isDebugEnabled flag; SetDebug is the matching call that writes it.
		/// </summary>
		public virtual unsafe bool IsDebugEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='isDebugEnabled' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isDebugEnabled", "()Z", "GetIsDebugEnabledHandler")]
			get {
				// Looked up once with the signature ()Z, which describes a method taking no
				// arguments and returning boolean.
				if (id_isDebugEnabled == IntPtr.Zero)
					id_isDebugEnabled = JNIEnv.GetMethodID (class_ref, "isDebugEnabled", "()Z");
				// The boolean comes back as a value, so there is no local reference to release.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isDebugEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, id_isDebugEnabled);
			}
		}

		/// <summary>
		/// Cached delegate for the closeTracker override path.
		/// </summary>
		static Delegate cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by CloseTracker's Register attribute.
		/// </summary>
		static Delegate GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler ()
		{
			if (cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == null)
				cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_);
			return cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		}

		/// <summary>
		/// Unwraps the object and its Tracker argument without taking ownership, then calls the
		/// possibly overridden CloseTracker.
		/// </summary>
		static void n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Analytics.Tracking.Android.Tracker p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CloseTracker (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for closeTracker, filled on the first call.
		/// </summary>
		static IntPtr id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='closeTracker' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.Tracker']]"
		[global::Android.Runtime.Register ("closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V", "GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler")]
		public virtual unsafe void CloseTracker (global::Com.Google.Analytics.Tracking.Android.Tracker p0)
		{
			// Resolves closeTracker with the signature for one Tracker argument and no return
			// value.
			if (id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == IntPtr.Zero)
				id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNIEnv.GetMethodID (class_ref, "closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V");
			// The Tracker is passed by its handle through JValue; dispatch follows the same
			// ThresholdType rule as the other members.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (p0));
		}

		/// <summary>
		/// Static method ID for getInstance, cached across all calls.
		/// </summary>
		static IntPtr id_getInstance_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getInstance", "(Landroid/content/Context;)Lcom/google/analytics/tracking/android/GoogleAnalytics;", "")]
		public static unsafe global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics GetInstance (global::Android.Content.Context p0)
		{
			// Uses GetStaticMethodID because getInstance is static in Java. The empty connector in
			// the Register attribute means there is no override path.
			if (id_getInstance_Landroid_content_Context_ == IntPtr.Zero)
				id_getInstance_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;)Lcom/google/analytics/tracking/android/GoogleAnalytics;");
			// A static call has no virtual dispatch, so no ThresholdType check is needed. The
			// returned local reference is taken over by the wrapper through TransferLocalRef.
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __ret = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the getTracker override path.
		/// </summary>
		static Delegate cb_getTracker_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by GetTracker's Register attribute.
		/// </summary>
		static Delegate GetGetTracker_Ljava_lang_String_Handler ()
		{
			if (cb_getTracker_Ljava_lang_String_ == null)
				cb_getTracker_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTracker_Ljava_lang_String_);
			return cb_getTracker_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string to a managed string, calls the possibly overridden
		/// GetTracker, and returns the result as a new local reference.
		/// </summary>
		static IntPtr n_GetTracker_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the Java string reference owned by the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetTracker (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getTracker, filled on the first call.
		/// </summary>
		static IntPtr id_getTracker_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getTracker' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getTracker", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;", "GetGetTracker_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Google.Analytics.Tracking.Android.Tracker GetTracker (string p0)
		{
			if (id_getTracker_Ljava_lang_String_ == IntPtr.Zero)
				id_getTracker_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTracker", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;");
			// Creates a Java string as a local reference; it has to be released by hand after the
			// call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Set in either branch below before native_p0 is released.
			global::Com.Google.Analytics.Tracking.Android.Tracker __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallObjectMethod (Handle, id_getTracker_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getTracker_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Frees the temporary string reference. Without this, repeated calls from a thread
			// that does not return to Java would keep adding to the JNI local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the requestAppOptOut override path.
		/// </summary>
		static Delegate cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by RequestAppOptOut's Register attribute.
		/// </summary>
		static Delegate GetRequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_Handler ()
		{
			if (cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ == null)
				cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_);
			return cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_;
		}

		/// <summary>
		/// Unwraps the callback argument as IAppOptOutCallback before calling the possibly
		/// overridden managed method.
		/// </summary>
		static void n_RequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			// A purely Java callback object comes back wrapped by IAppOptOutCallbackInvoker, the
			// type named in the interface's Register attribute.
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics.IAppOptOutCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics.IAppOptOutCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RequestAppOptOut (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for requestAppOptOut; its signature names the nested Java type through the $
		/// separator.
		/// </summary>
		static IntPtr id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='requestAppOptOut' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.GoogleAnalytics.AppOptOutCallback']]"
		[global::Android.Runtime.Register ("requestAppOptOut", "(Lcom/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback;)V", "GetRequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_Handler")]
		public virtual unsafe void RequestAppOptOut (global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics.IAppOptOutCallback p0)
		{
			// Resolved on the first call only.
			if (id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ == IntPtr.Zero)
				id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ = JNIEnv.GetMethodID (class_ref, "requestAppOptOut", "(Lcom/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback;)V");
			// The callback is passed by its Java handle, so it must be backed by a Java object.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_, new JValue (p0));
		}

		/// <summary>
		/// Cached delegate for the sendHit override path.
		/// </summary>
		static Delegate cb_sendHit_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by SendHit's Register attribute.
		/// </summary>
		static Delegate GetSendHit_Ljava_util_Map_Handler ()
		{
			if (cb_sendHit_Ljava_util_Map_ == null)
				cb_sendHit_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendHit_Ljava_util_Map_);
			return cb_sendHit_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the incoming java.util.Map handle as an IDictionary&lt;string, string&gt; for the
		/// managed override, without taking ownership of the reference.
		/// </summary>
		static void n_SendHit_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendHit (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for sendHit, filled on the first call.
		/// </summary>
		static IntPtr id_sendHit_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='sendHit' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[global::Android.Runtime.Register ("sendHit", "(Ljava/util/Map;)V", "GetSendHit_Ljava_util_Map_Handler")]
		public virtual unsafe void SendHit (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			if (id_sendHit_Ljava_util_Map_ == IntPtr.Zero)
				id_sendHit_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "sendHit", "(Ljava/util/Map;)V");
			// Converts the managed dictionary into a java.util.Map local reference. For instance,
			// a two-entry dictionary reaches Java as a Map holding those two key/value pairs.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_sendHit_Ljava_util_Map_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_sendHit_Ljava_util_Map_, new JValue (native_p0));
			// Releases the map reference after whichever branch ran, for the same local-table
			// reason as in GetTracker.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Cached delegate for the setAppOptOut override path.
		/// </summary>
		static Delegate cb_setAppOptOut_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by SetAppOptOut's Register attribute.
		/// </summary>
		static Delegate GetSetAppOptOut_ZHandler ()
		{
			if (cb_setAppOptOut_Z == null)
				cb_setAppOptOut_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAppOptOut_Z);
			return cb_setAppOptOut_Z;
		}

		/// <summary>
		/// The bool arrives as a plain value and is forwarded unchanged.
		/// </summary>
		static void n_SetAppOptOut_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAppOptOut (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setAppOptOut, looked up with the signature (Z)V.
		/// </summary>
		static IntPtr id_setAppOptOut_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setAppOptOut' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setAppOptOut", "(Z)V", "GetSetAppOptOut_ZHandler")]
		public virtual unsafe void SetAppOptOut (bool p0)
		{
			// Resolved once and reused for every later call.
			if (id_setAppOptOut_Z == IntPtr.Zero)
				id_setAppOptOut_Z = JNIEnv.GetMethodID (class_ref, "setAppOptOut", "(Z)V");
			// The bool is passed by value in a JValue; there is no reference to release afterward.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setAppOptOut_Z, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setAppOptOut_Z, new JValue (p0));
		}

		/// <summary>
		/// Cached delegate for the setDebug override path.
		/// </summary>
		static Delegate cb_setDebug_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by SetDebug's Register attribute.
		/// </summary>
		static Delegate GetSetDebug_ZHandler ()
		{
			if (cb_setDebug_Z == null)
				cb_setDebug_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDebug_Z);
			return cb_setDebug_Z;
		}

		/// <summary>
		/// Forwards the bool from Java to the possibly overridden managed SetDebug.
		/// </summary>
		static void n_SetDebug_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDebug (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setDebug, zero until the first call.
		/// </summary>
		static IntPtr id_setDebug_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setDebug", "(Z)V", "GetSetDebug_ZHandler")]
		public virtual unsafe void SetDebug (bool p0)
		{
			// Looked up with the same (Z)V signature as setAppOptOut.
			if (id_setDebug_Z == IntPtr.Zero)
				id_setDebug_Z = JNIEnv.GetMethodID (class_ref, "setDebug", "(Z)V");
			// Same dispatch rule as the other members; the flag is read back through
			// IsDebugEnabled.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDebug_Z, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setDebug_Z, new JValue (p0));
		}

		/// <summary>
		/// Wraps a Java object that implements AppOptOutCallback so managed code can call it
		/// through IAppOptOutCallback. The interface's Register attribute points here, so GetObject
		/// builds this type for such handles.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback", DoNotGenerateAcw=true)]
		internal class IAppOptOutCallbackInvoker : global::Java.Lang.Object, global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics.IAppOptOutCallback {
			/// <summary>
			/// The interface's class, found once when the type is initialized and used only by
			/// Validate for its instance check.
			/// </summary>
			static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback");
			/// <summary>
			/// A per-instance global reference to the concrete class of the wrapped object, used
			/// for the method ID lookup and as ThresholdClass.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Hides the base GetObject so callers get the result typed as the interface.
			/// </summary>
			public static new global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics.IAppOptOutCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics.IAppOptOutCallback> (handle, transfer);
			}

			/// <summary>
			/// Runs from the constructor initializer, before the base constructor, so a handle of
			/// the wrong type throws InvalidCastException before any wrapper is built. The message
			/// names the handle's actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.GoogleAnalytics.AppOptOutCallback"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes it so a second Dispose does not delete
			/// it again, then lets the base class release the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Each instance gets its own class reference because different Java implementations of
			/// the interface have different concrete classes.
			/// </summary>
			public IAppOptOutCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which only lives until the current JNI
				// frame ends.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// Promoted to a global reference so it stays valid for the wrapper's lifetime;
				// Dispose releases it.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Returns the wrapped object's concrete class rather than a shared static one.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			/// <summary>
			/// Reports the invoker type itself.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (GoogleAnalytics.IAppOptOutCallbackInvoker); }
			}

			/// <summary>
			/// Cached delegate for reportAppOptOut, used when Java calls into a managed
			/// implementation of the interface.
			/// </summary>
			static Delegate cb_reportAppOptOut_Z;
#pragma warning disable 0169
			/// <summary>
			/// Connector named by the interface method's Register attribute, including this
			/// invoker's assembly-qualified type.
			/// </summary>
			static Delegate GetReportAppOptOut_ZHandler ()
			{
				if (cb_reportAppOptOut_Z == null)
					cb_reportAppOptOut_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ReportAppOptOut_Z);
				return cb_reportAppOptOut_Z;
			}

			/// <summary>
			/// Looks up the managed implementation behind the Java object and forwards the bool to
			/// it.
			/// </summary>
			static void n_ReportAppOptOut_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics.IAppOptOutCallback __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics.IAppOptOutCallback> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.ReportAppOptOut (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field, unlike the static IDs above, because it is resolved against this
			/// instance's own class_ref.
			/// </summary>
			IntPtr id_reportAppOptOut_Z;
			public unsafe void ReportAppOptOut (bool p0)
			{
				if (id_reportAppOptOut_Z == IntPtr.Zero)
					id_reportAppOptOut_Z = JNIEnv.GetMethodID (class_ref, "reportAppOptOut", "(Z)V");
				// Always a virtual call with no ThresholdType check, so the implementation in the
				// wrapped object's Java class runs.
				JNIEnv.CallVoidMethod  (Handle, id_reportAppOptOut_Z, new JValue (p0));
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics$AppOptOutCallback']"
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback", "", "Com.Google.Analytics.Tracking.Android.GoogleAnalytics/IAppOptOutCallbackInvoker")]
		public interface IAppOptOutCallback : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics$AppOptOutCallback']/method[@name='reportAppOptOut' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("reportAppOptOut", "(Z)V", "GetReportAppOptOut_ZHandler:Com.Google.Analytics.Tracking.Android.GoogleAnalytics/IAppOptOutCallbackInvoker, GoogleAnalyticsBinding")]
			void ReportAppOptOut (bool p0);

		}
	}
}
