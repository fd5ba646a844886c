// Stand-in for the Java VM behind JNI: a table of handles to Java objects, Java classes found by
// name among the C# classes of this namespace (java/a/B$C is JavaVm.java.a.B.C), and calls both
// ways: from C# through method IDs, and from Java into C# objects through the connector of the
// member's [Register] attribute, as Android's runtime calls the binding's n_ handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace JavaVm {

	public sealed record JavaClass (string Name, Type Type);

	sealed record Method (JavaClass Class, string Name, string Signature);

	public static class Vm {
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<IntPtr, IJavaObject> peers = new Dictionary<IntPtr, IJavaObject> ();
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass> ();
		static long next;

		public static IntPtr HandleOf (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			lock (gate) {
				if (!handles.TryGetValue (value, out var handle)) {
					handle = new IntPtr (++next);
					handles [value] = handle;
					objects [handle] = value;
				}
				return handle;
			}
		}

		public static object Deref (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				return objects.TryGetValue (handle, out var value) ? value : throw new ArgumentException ("invalid JNI handle " + handle);
		}

		public static JavaClass FindClass (string name)
		{
			lock (gate) {
				if (!classes.TryGetValue (name, out var klass)) {
					var type = typeof (Vm).Assembly.GetType ("JavaVm." + name.Replace ('/', '.').Replace ('$', '+'))
						?? throw new TypeLoadException ("java.lang.NoClassDefFoundError: " + name);
					classes [name] = klass = new JavaClass (name, type);
				}
				return klass;
			}
		}

		public static IntPtr ClassHandle (JavaClass klass) => HandleOf (klass);

		public static JavaClass ClassOf (object value)
		{
			var type = value.GetType ();
			if (type.Namespace != null && type.Namespace.StartsWith ("JavaVm.", StringComparison.Ordinal))
				return FindClass (type.FullName.Substring ("JavaVm.".Length).Replace ('.', '/').Replace ('+', '$'));
			var name = JavaNames (type).FirstOrDefault () ?? type.FullName;
			lock (gate) {
				if (!classes.TryGetValue (name, out var klass))
					classes [name] = klass = new JavaClass (name, type);
				return klass;
			}
		}

		// The Java names a C# type answers to: its own [Register], its bases' and its interfaces'.
		static IEnumerable<string> JavaNames (Type type) =>
			Bases (type).Concat (type.GetInterfaces ())
				.Select (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name).Where (n => n != null);

		static IEnumerable<Type> Bases (Type type)
		{
			for (; type != null; type = type.BaseType)
				yield return type;
		}

		public static bool IsInstanceOf (object value, JavaClass klass) =>
			klass.Type.IsInstanceOfType (value) || JavaNames (value.GetType ()).Contains (klass.Name);

		public static T GetObject<T> (IntPtr handle) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				if (peers.TryGetValue (handle, out var peer) && peer is T known)
					return known;
			var value = Deref (handle);
			if (value is T self)
				return self;
			var type = TypeManager.GetJavaToManagedType (ClassOf (value).Name);
			if (type == null || !typeof (T).IsAssignableFrom (type))
				type = typeof (T);
			if (type.IsInterface)
				type = type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> ().Connector.Replace ('/', '+'), true);
			var made = (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
			lock (gate)
				peers [handle] = made;
			return made;
		}

		public static void ForgetPeer (IntPtr handle, IJavaObject peer)
		{
			lock (gate)
				if (peers.TryGetValue (handle, out var known) && known == peer)
					peers.Remove (handle);
		}

		// A call from C# through a method ID: the JValues become the Java arguments that the
		// method's signature names (Z a boolean, anything else an object handle).
		internal static object Call (IntPtr obj, IntPtr methodId, JValue[] args)
		{
			var method = (Method) Deref (methodId);
			var kinds = ParameterKinds (method.Signature).ToArray ();
			var values = args.Select ((a, i) => kinds [i] == 'Z' ? (object) a.z : Deref (a.l)).ToArray ();
			var target = Deref (obj);
			return target == null
				? Invoke (method.Class.Type, null, method.Name, values)
				: Call (target, method.Name, method.Signature, values);
		}

		static IEnumerable<char> ParameterKinds (string signature)
		{
			for (int i = 1; signature [i] != ')'; i++) {
				char kind = signature [i];
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				yield return kind == '[' ? 'L' : kind;
			}
		}

		// A Java call of a method on an object: a Java class's method runs directly; a C# object's
		// runs through the handler that its [Register] connector names, with JNI arguments.
		public static object Call (object target, string name, string signature, params object[] args)
		{
			if (!(target is IJavaObject))
				return Invoke (target.GetType (), target, name, args);
			var type = target.GetType ();
			var (member, register) = Bases (type).Concat (type.GetInterfaces ())
				.SelectMany (t => t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Select (m => (m, r: m.GetCustomAttribute<RegisterAttribute> ()))
				.First (p => p.r != null && p.r.Name == name && p.r.Signature == signature);
			var connector = register.Connector.Split (':');
			var handlerType = connector.Length > 1 ? Type.GetType (connector [1].Replace ('/', '+'), true) : member.DeclaringType;
			var handler = (Delegate) handlerType.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, null);
			var jniArgs = new object[] { IntPtr.Zero, HandleOf (target) }.Concat (args.Select (a => a is bool ? a : HandleOf (a)));
			var result = handler.DynamicInvoke (jniArgs.ToArray ());
			return result is IntPtr handle ? Deref (handle) : result;
		}

		static object Invoke (Type type, object target, string name, object[] args)
		{
			var method = type.GetMethods ().First (m => m.Name == name && m.GetParameters ().Length == args.Length && m.IsStatic == (target == null));
			try {
				return method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
		}
	}
}
