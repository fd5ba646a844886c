// Stand-in for Mono.Android's JNI layer (Android.Runtime, Java.Lang): the members that the
// analytics binding calls, run against the Java VM stand-in in JavaVm.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using JavaVm;

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	public struct JValue {
		internal IntPtr l;
		internal bool z;
		public JValue (IntPtr handle) { l = handle; z = false; }
		public JValue (IJavaObject value) : this (value == null ? IntPtr.Zero : value.Handle) {}
		public JValue (bool value) { l = IntPtr.Zero; z = value; }
	}

	public static class JNIEnv {
		public static IntPtr FindClass (string name) => Vm.ClassHandle (Vm.FindClass (name));

		public static IntPtr FindClass (string name, ref IntPtr cache)
		{
			if (cache == IntPtr.Zero)
				cache = FindClass (name);
			return cache;
		}

		public static IntPtr GetMethodID (IntPtr klass, string name, string sig) => Vm.HandleOf (new Method ((JavaClass) Vm.Deref (klass), name, sig));
		public static IntPtr GetStaticMethodID (IntPtr klass, string name, string sig) => GetMethodID (klass, name, sig);

		public static IntPtr CallObjectMethod (IntPtr obj, IntPtr method, params JValue[] args) => Vm.HandleOf (Vm.Call (obj, method, args));
		public static void CallVoidMethod (IntPtr obj, IntPtr method, params JValue[] args) => Vm.Call (obj, method, args);
		public static bool CallBooleanMethod (IntPtr obj, IntPtr method, params JValue[] args) => (bool) Vm.Call (obj, method, args);
		public static long CallLongMethod (IntPtr obj, IntPtr method, params JValue[] args) => (long) Vm.Call (obj, method, args);
		// A nonvirtual call runs the method of the bound Java class; the stand-in's Java classes are
		// not subclassed from C#, so it reaches the same method as the virtual call.
		public static IntPtr CallNonvirtualObjectMethod (IntPtr obj, IntPtr klass, IntPtr method, params JValue[] args) => CallObjectMethod (obj, method, args);
		public static void CallNonvirtualVoidMethod (IntPtr obj, IntPtr klass, IntPtr method, params JValue[] args) => CallVoidMethod (obj, method, args);
		public static bool CallNonvirtualBooleanMethod (IntPtr obj, IntPtr klass, IntPtr method, params JValue[] args) => CallBooleanMethod (obj, method, args);
		/// <summary>
		/// The class handle is ignored and the call goes out with a zero object, where JNI runs the
		/// static method on the class it is given.
		/// </summary>
		public static IntPtr CallStaticObjectMethod (IntPtr klass, IntPtr method, params JValue[] args) => CallObjectMethod (IntPtr.Zero, method, args);

		public static IntPtr NewString (string value) => Vm.HandleOf (value);
		/// <summary>
		/// The transfer argument is ignored, unlike Xamarin.Android, which deletes the local
		/// reference after reading the string when given TransferLocalRef.
		/// </summary>
		public static string GetString (IntPtr handle, JniHandleOwnership transfer) => (string) Vm.Deref (handle);
		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		// Every Java object keeps one handle for its life, so references need no bookkeeping.
		public static IntPtr NewGlobalRef (IntPtr handle) => handle;
		public static void DeleteLocalRef (IntPtr handle) {}
		public static void DeleteGlobalRef (IntPtr handle) {}

		public static IntPtr GetObjectClass (IntPtr handle) => Vm.ClassHandle (Vm.ClassOf (Vm.Deref (handle)));
		public static bool IsInstanceOf (IntPtr handle, IntPtr klass) => Vm.IsInstanceOf (Vm.Deref (handle), (JavaClass) Vm.Deref (klass));
		public static string GetClassNameFromInstance (IntPtr handle) => Vm.ClassOf (Vm.Deref (handle)).Name.Replace ('/', '.');
	}

	public static class JNINativeWrapper {
		/// <summary>
		/// Returns the delegate unchanged, unlike Xamarin.Android, which wraps it so that a managed
		/// exception thrown during a call from Java is handed to the Android runtime rather than
		/// crossing into Java.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JavaDictionary<K, V> {
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> items) => items == null ? IntPtr.Zero : Vm.HandleOf (new Dictionary<K, V> (items));
		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => (IDictionary<K, V>) Vm.Deref (handle);
	}

	public static class JavaList<T> where T : class, IJavaObject {
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) =>
			handle == IntPtr.Zero ? null : ((System.Collections.IEnumerable) Vm.Deref (handle)).Cast<object> ()
				.Select (item => Java.Lang.Object.GetObject<T> (Vm.HandleOf (item), JniHandleOwnership.DoNotTransfer)).ToList ();
	}

	public static class TypeManager {
		static readonly Dictionary<string, Converter<string, Type>> lookups = new Dictionary<string, Converter<string, Type>> ();

		// packages [i] lists the packages whose classes lookups [i] maps.
		public static void RegisterPackages (string[][] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.lookups)
				for (int i = 0; i < packages.Length; i++)
					foreach (var package in packages [i])
						TypeManager.lookups [package] = lookups [i];
		}

		// Each mapping is "java/Name:Managed.Name"; a nested managed type is written Outer/Inner.
		public static string LookupTypeMapping (string[] mappings, string javaType) =>
			mappings.Select (m => m.Split (':')).Where (m => m [0] == javaType).Select (m => m [1].Replace ('/', '+')).FirstOrDefault ();

		// The managed type that the registered lookup of the class's package gives, or null.
		public static Type GetJavaToManagedType (string className)
		{
			var slash = className.LastIndexOf ('/');
			Converter<string, Type> lookup;
			lock (lookups)
				if (slash < 0 || !lookups.TryGetValue (className.Substring (0, slash), out lookup))
					return null;
			return lookup (className);
		}
	}
}

namespace Java.Lang {
	using Android.Runtime;

	public class Object : IJavaObject {
		// A Java object made in C# (an activity, a callback) is its own Java object.
		public Object () { Handle = Vm.HandleOf (this); }

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			Handle = handle == IntPtr.Zero ? Vm.HandleOf (this) : handle;
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => typeof (Object);

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => Vm.GetObject<T> (handle);

		public void Dispose () => Dispose (true);

		protected virtual void Dispose (bool disposing) => Vm.ForgetPeer (Handle, this);
	}

	public class Throwable : Object {
		protected Throwable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public sealed class Long : Object {
		readonly long value;
		public Long (long value) { this.value = value; }
		public override string ToString () => value.ToString ();
	}
}
