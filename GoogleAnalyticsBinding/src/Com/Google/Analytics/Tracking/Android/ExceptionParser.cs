/*
 * Exposes the Java interface com.google.analytics.tracking.android.ExceptionParser to C# as
 * IExceptionParser, with an invoker class that wraps a Java object implementing it. Calls run both
 * ways. C# callers reach Java through GetDescription, which looks up the Java method once and
 * passes a new Java string plus the Throwable. Java callers reach a C# implementation through the
 * registered handler, which wraps n_GetDescription... in a delegate. The invoker checks the
 * handle's class before construction and holds a global reference to the object's class until
 * Dispose.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Google.Analytics.Tracking.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ExceptionParser']"
	[Register ("com/google/analytics/tracking/android/ExceptionParser", "", "Com.Google.Analytics.Tracking.Android.IExceptionParserInvoker")]
	public partial interface IExceptionParser : IJavaObject, IDisposable {
		
		/// <summary>
		/// The third argument names the handler method and the type the runtime uses to get the
		/// Java-to-C# callback, so renaming that method or the invoker breaks the lookup.
		/// </summary>
		[Register ("getDescription", "(Ljava/lang/String;Ljava/lang/Throwable;)Ljava/lang/String;", "GetGetDescription_Ljava_lang_String_Ljava_lang_Throwable_Handler:Com.Google.Analytics.Tracking.Android.IExceptionParserInvoker, GoogleAnalyticsBinding")]
		string GetDescription (string p0, Java.Lang.Throwable p1);
		
	}
	
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/ExceptionParser", DoNotGenerateAcw=true)]
	internal class IExceptionParserInvoker : global::Java.Lang.Object, IExceptionParser {
		/// <summary>
		/// Resolved in the type initializer; Validate uses it to check that a handle implements the
		/// interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/analytics/tracking/android/ExceptionParser");
		/// <summary>
		/// Global reference to the wrapped object's runtime class, which may be an implementing
		/// class rather than the interface; method IDs are looked up on it.
		/// </summary>
		IntPtr class_ref;
		
		
		public static new IExceptionParser GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IExceptionParser> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so a handle of the wrong class throws
		/// InvalidCastException before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.ExceptionParser"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the class reference at most once; zeroing it makes a second Dispose skip the
			// delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IExceptionParserInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference valid only in the current JNI frame, so it
			// is promoted to a global reference and the local one freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IExceptionParserInvoker); }
		}

		static Delegate cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
#pragma warning disable 0169
		/// <summary>
		/// Created on first request and kept in a static field, so the delegate stays reachable
		/// while Java holds the callback.
		/// </summary>
		static Delegate GetGetDescription_Ljava_lang_String_Ljava_lang_Throwable_Handler ()
		{
			if (cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ == null)
				cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetDescription_Ljava_lang_String_Ljava_lang_Throwable_);
			return cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Java-side entry: wraps receiver and arguments without taking their handles, calls the C#
		/// implementation, and returns its result as a new Java string.
		/// </summary>
		static IntPtr n_GetDescription_Ljava_lang_String_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Google.Analytics.Tracking.Android.IExceptionParser __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.IExceptionParser> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetDescription (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per instance, because it is looked up on this instance's class_ref.
		/// </summary>
		IntPtr id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
		public unsafe string GetDescription (string p0, Java.Lang.Throwable p1)
		{
			if (id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "getDescription", "(Ljava/lang/String;Ljava/lang/Throwable;)Ljava/lang/String;");
			// The argument string is a local reference freed after the call; the result's local
			// reference is handed to GetString, which takes ownership of it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
	
}
