/*
 * Binds the Java class Tracker so C# can call its trackEvent, and so Java calls of trackEvent can
 * reach a C# override. TrackEvent goes from C# to Java: it caches the JNI method ID, turns the
 * three strings into local references, calls the Java method and frees those references. The n_
 * handler goes from Java to C#. The runtime finds it through the connector named in TrackEvent's
 * Register attribute, turns the JNI handles back into C# values and calls the virtual TrackEvent.
 * class_ref, the method ID and the handler delegate are static caches that are filled on first
 * use.
 */
using System;
using Android.Runtime;

namespace Com.Google.Analytics.Tracking.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Tracker']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Tracker", DoNotGenerateAcw=true)]
	public class Tracker : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// JNIEnv.FindClass looks the class up only while java_class_handle is still zero, and it
		/// keeps the result there through the ref argument.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/Tracker", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Tracker); }
		}

		protected Tracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
#pragma warning disable 0169
		static Delegate GetTrackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_Handler ()
		{
			if (cb_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ == null)
				cb_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_);
			return cb_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
		}

		static void n_TrackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			// DoNotTransfer is used because these handles belong to the calling Java frame, so the
			// C# values take no ownership of them.
			global::Com.Google.Analytics.Tracking.Android.Tracker __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Long p3 = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.TrackEvent (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Tracker']/method[@name='trackEvent' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Long']]"
		[global::Android.Runtime.Register ("trackEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)V", "GetTrackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_Handler")]
		public virtual unsafe void TrackEvent (string p0, string p1, string p2, global::Java.Lang.Long p3)
		{
			if (id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ == IntPtr.Zero)
				id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "trackEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Only an object whose type is exactly Tracker calls virtually. A C# subclass that
			// overrides TrackEvent and calls base.TrackEvent has another type, so its call goes
			// non-virtually to Tracker's own Java code. A virtual call would come back through the
			// n_ handler into the override and recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
			// Only the strings made above are freed here; p3's handle belongs to its Long object.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}
}
