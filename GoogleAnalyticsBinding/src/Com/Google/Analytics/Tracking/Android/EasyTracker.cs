/*
 * Wraps a Java tracking class so managed code can reach its static singleton and tracker accessors
 * and its instance methods through JNI. Each member looks up its JNI method ID on first use,
 * caches it in a static field, and calls into Java against the class handle from class_ref. Each
 * instance method also has a static n_ callback and a handler getter that builds its delegate
 * once. When Java calls that method on an object with a managed subclass, the call is routed to
 * the managed virtual override. Instance calls go through Handle, so the wrapper must be bound to
 * a live Java object.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Com.Google.Analytics.Tracking.Android {
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/EasyTracker", DoNotGenerateAcw=true)]
	public class EasyTracker : global::Java.Lang.Object {

		/// <summary>
		/// Cached class reference filled by JNIEnv.FindClass through the ref argument; it stays
		/// zero until class_ref is first read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first read and returns the cached handle afterwards, so every
		/// method ID lookup below shares one class lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/EasyTracker", ref java_class_handle);
			}
		}

		/// <summary>
		/// Passed as the class argument of CallNonvirtualVoidMethod, which pins a call to this
		/// class's Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each instance method to tell a plain wrapper from a managed
		/// subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (EasyTracker); }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java reference; transfer says whether this
		/// wrapper takes over that reference.
		/// </summary>
		protected EasyTracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Zero until Instance is first read, then reused so the static method lookup happens once.
		/// </summary>
		static IntPtr id_getInstance;
		public static unsafe EasyTracker Instance {
			[global::Android.Runtime.Register ("getInstance", "()Lcom/google/analytics/tracking/android/EasyTracker;", "GetGetInstanceHandler")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/google/analytics/tracking/android/EasyTracker;");
				// TransferLocalRef gives ownership of the local reference returned by the static
				// call to the wrapper lookup.
				return GetObject<Com.Google.Analytics.Tracking.Android.EasyTracker> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getTracker;
		/// <summary>
		/// Follows the same lazy lookup and ownership transfer as Instance, but returns a Tracker
		/// wrapper.
		/// </summary>
		public static unsafe Com.Google.Analytics.Tracking.Android.Tracker Tracker {
			[global::Android.Runtime.Register ("getTracker", "()Lcom/google/analytics/tracking/android/Tracker;", "GetGetTrackerHandler")]
			get {
				if (id_getTracker == IntPtr.Zero)
					id_getTracker = JNIEnv.GetStaticMethodID (class_ref, "getTracker", "()Lcom/google/analytics/tracking/android/Tracker;");
				return GetObject<Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getTracker), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate built on first request and handed to the runtime when a Java-side activityStart
		/// must reach a managed override.
		/// </summary>
		static Delegate cb_activityStart_Landroid_app_Activity_;
#pragma warning disable 0169
		/// <summary>
		/// Reached only by the name in the Register attribute on ActivityStart, which is why
		/// warning 0169 is silenced around it.
		/// </summary>
		static Delegate GetActivityStart_Landroid_app_Activity_Handler ()
		{
			if (cb_activityStart_Landroid_app_Activity_ == null)
				cb_activityStart_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ActivityStart_Landroid_app_Activity_);
			return cb_activityStart_Landroid_app_Activity_;
		}

		/// <summary>
		/// Java calls this with the JNI environment, the receiving object and the Activity.
		/// DoNotTransfer leaves both references with the caller, and the call goes through the
		/// virtual ActivityStart so a managed override runs.
		/// </summary>
		static void n_ActivityStart_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.EasyTracker __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.EasyTracker> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ActivityStart (p0);
		}
#pragma warning restore 0169

		static IntPtr id_activityStart_Landroid_app_Activity_;
		[global::Android.Runtime.Register ("activityStart", "(Landroid/app/Activity;)V", "GetActivityStart_Landroid_app_Activity_Handler")]
		public unsafe virtual void ActivityStart (global::Android.App.Activity p0)
		{
			if (id_activityStart_Landroid_app_Activity_ == IntPtr.Zero)
				id_activityStart_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "activityStart", "(Landroid/app/Activity;)V");
			// An exact EasyTracker uses a virtual call and lets Java pick the implementation. A
			// managed subclass uses a nonvirtual call to this class's code, because a virtual call
			// would route back through n_ActivityStart into the override and recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_activityStart_Landroid_app_Activity_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_activityStart_Landroid_app_Activity_, new JValue (p0));
		}

		/// <summary>
		/// Cached delegate for activityStop, built the same way as the activityStart one.
		/// </summary>
		static Delegate cb_activityStop_Landroid_app_Activity_;
#pragma warning disable 0169
		static Delegate GetActivityStop_Landroid_app_Activity_Handler ()
		{
			if (cb_activityStop_Landroid_app_Activity_ == null)
				cb_activityStop_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ActivityStop_Landroid_app_Activity_);
			return cb_activityStop_Landroid_app_Activity_;
		}

		/// <summary>
		/// Same routing as n_ActivityStart_Landroid_app_Activity_, but ends in ActivityStop.
		/// </summary>
		static void n_ActivityStop_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.EasyTracker __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.EasyTracker> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ActivityStop (p0);
		}
#pragma warning restore 0169

		static IntPtr id_activityStop_Landroid_app_Activity_;
		[global::Android.Runtime.Register ("activityStop", "(Landroid/app/Activity;)V", "GetActivityStop_Landroid_app_Activity_Handler")]
		public unsafe virtual void ActivityStop (global::Android.App.Activity p0)
		{
			if (id_activityStop_Landroid_app_Activity_ == IntPtr.Zero)
				id_activityStop_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "activityStop", "(Landroid/app/Activity;)V");
			// Same choice between virtual and nonvirtual call as in ActivityStart, for the same
			// reason.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_activityStop_Landroid_app_Activity_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_activityStop_Landroid_app_Activity_, new JValue (p0));
		}

		/// <summary>
		/// dispatch takes no argument, so its delegate has only the environment and receiver
		/// parameters.
		/// </summary>
		static Delegate cb_dispatch;
#pragma warning disable 0169
		static Delegate GetDispatchHandler ()
		{
			if (cb_dispatch == null)
				cb_dispatch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Dispatch);
			return cb_dispatch;
		}

		/// <summary>
		/// Wraps the receiver without taking its reference and calls the virtual Dispatch.
		/// </summary>
		static void n_Dispatch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Analytics.Tracking.Android.EasyTracker __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.EasyTracker> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Dispatch ();
		}
#pragma warning restore 0169

		static IntPtr id_dispatch;
		[global::Android.Runtime.Register ("dispatch", "()V", "GetDispatchHandler")]
		public unsafe virtual void Dispatch ()
		{
			if (id_dispatch == IntPtr.Zero)
				id_dispatch = JNIEnv.GetMethodID (class_ref, "dispatch", "()V");
			// A subclass gets the nonvirtual call so that Java does not route the call back into
			// its override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_dispatch);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_dispatch);
		}

		static Delegate cb_setContext_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetContext; it creates the delegate once and then
		/// returns the cached one.
		/// </summary>
		static Delegate GetSetContext_Landroid_content_Context_Handler ()
		{
			if (cb_setContext_Landroid_content_Context_ == null)
				cb_setContext_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetContext_Landroid_content_Context_);
			return cb_setContext_Landroid_content_Context_;
		}

		/// <summary>
		/// The Context argument is wrapped with DoNotTransfer, like the Activity in the activity
		/// callbacks.
		/// </summary>
		static void n_SetContext_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.EasyTracker __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.EasyTracker> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetContext (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setContext_Landroid_content_Context_;
		[global::Android.Runtime.Register ("setContext", "(Landroid/content/Context;)V", "GetSetContext_Landroid_content_Context_Handler")]
		public unsafe virtual void SetContext (global::Android.Content.Context p0)
		{
			if (id_setContext_Landroid_content_Context_ == IntPtr.Zero)
				id_setContext_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "setContext", "(Landroid/content/Context;)V");
			// The Context handle is passed as the single JValue argument; the virtual or
			// nonvirtual choice follows the rule used by the other instance methods.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setContext_Landroid_content_Context_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setContext_Landroid_content_Context_, new JValue (p0));
		}
	}
}
