// Stand-in for Mono.Android's Java.Lang.Object and the java.lang / java.util peers the binding uses: each peer holds a global
// reference to its Java object; GetObject finds the C# peer type whose [Register] names the object's class or a superclass.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {

	[Register ("java/lang/Object", DoNotGenerateAcw=true)]
	public class Object : IJavaObject, IJavaPeerable, IDisposable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
		IntPtr handle;

		public Object (IntPtr handle, JniHandleOwnership transfer) => SetHandle (handle, transfer);

		// A C# class implementing Java interfaces: its Java side is a java.lang.reflect.Proxy whose calls reach the C# members.
		public unsafe Object ()
		{
			// Only the C# type's interfaces that carry [Register] end up on the proxy. A C#
			// subclass of a Java class gets no Java subclass here. Mono.Android instead generates
			// a Java callable wrapper that extends the Java base class, so overridden class
			// methods are reachable from Java there but not here.
			var interfaces = GetType ().GetInterfaces ().Select (i => i.GetCustomAttribute<RegisterAttribute> (false)?.Name).OfType<string> ().ToArray ();
			var array = JNIEnv.NewObjectArray (interfaces.Length, JNIEnv.FindClass ("java/lang/Class"));
			for (int i = 0; i < interfaces.Length; i++)
				JNIEnv.SetObjectArrayElement (array, i, JNIEnv.FindClass (interfaces [i]));
			var handler = JNIEnv.FindClass ("mono/android/ProxyHandler");
			var args = stackalloc JValue [] { new JValue (GCHandle.ToIntPtr (GCHandle.Alloc (this))), new JValue (array) };
			SetHandle (JNIEnv.CallStaticObjectMethod (handler, JNIEnv.GetStaticMethodID (handler, "create", "(J[Ljava/lang/Class;)Ljava/lang/Object;"), args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (array);
		}

		public IntPtr Handle => handle;
		JniObjectReference IJavaPeerable.PeerReference => new JniObjectReference (handle);

		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return;
			handle = JNIEnv.NewGlobalRef (value);
			JNIEnv.Release (value, transfer);
		}

		public void Dispose () => Dispose (true);

		protected virtual void Dispose (bool disposing)
		{
			if (handle != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (handle);
			handle = IntPtr.Zero;
		}

		public override unsafe bool Equals (object? obj)
		{
			if (obj is not Object other)
				return false;
			var args = stackalloc JValue [] { new JValue (other.handle) };
			return _members.InstanceMethods.InvokeAbstractBooleanMethod ("equals.(Ljava/lang/Object;)Z", this, (JniArgumentValue*) args);
		}

		public override unsafe int GetHashCode () => _members.InstanceMethods.InvokeAbstractInt32Method ("hashCode.()I", this, null);

		public override unsafe string? ToString () =>
			JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("toString.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

		public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			(T?) GetObject (handle, transfer, typeof (T));

		public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			GetObject<T> (handle, transfer);

		/// <summary>
		/// No peer is reused: every call makes a new C# instance, even for a Java proxy made by the
		/// parameterless constructor. Mono.Android instead returns the C# object already registered
		/// for that Java object. The peer type is the first class, walking from the object's own
		/// class up through its superclasses, whose registered C# type is assignable to the
		/// requested type. If there is none, an interface falls back to the invoker named in its
		/// [Register], and a class to itself.
		/// </summary>
		internal static object? GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			Type? peer = null;
			var kls = JNIEnv.GetObjectClass (handle);
			while (peer == null && kls != IntPtr.Zero) {
				var found = TypeManager.GetJavaToManagedType (JNIEnv.ClassName (kls).Replace ('.', '/'));
				if (found != null && type.IsAssignableFrom (found))
					peer = found;
				var super = JNIEnv.GetSuperclass (kls);
				JNIEnv.DeleteLocalRef (kls);
				kls = super;
			}
			if (kls != IntPtr.Zero)
				JNIEnv.DeleteLocalRef (kls);
			peer ??= type.IsInterface ? type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> ()!.Connector!, true)! : type;
			return Activator.CreateInstance (peer, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);
		}

		internal static unsafe void RegisterProxyHandler () =>
			JNIEnv.RegisterNatives (JNIEnv.FindClass ("mono/android/ProxyHandler"), "invoke", "(JLjava/lang/String;[Ljava/lang/Object;)Ljava/lang/Object;",
				(IntPtr) (delegate* unmanaged<IntPtr, IntPtr, long, IntPtr, IntPtr, IntPtr>) &Invoke);

		// ProxyHandler.invoke: calls the C# member whose [Register] name matches; a C# exception is rethrown in Java.
		[UnmanagedCallersOnly]
		static IntPtr Invoke (IntPtr env, IntPtr kls, long peer, IntPtr name, IntPtr args)
		{
			JNIEnv.Env = env;
			try {
				var target = GCHandle.FromIntPtr ((IntPtr) peer).Target!;
				var method = JNIEnv.GetString (name, JniHandleOwnership.DoNotTransfer);
				int count = JNIEnv.GetArrayLength (args);
				var member = target.GetType ().GetInterfaces ().Select (i => target.GetType ().GetInterfaceMap (i))
					.SelectMany (map => map.InterfaceMethods.Zip (map.TargetMethods))
					.First (m => m.First.GetCustomAttribute<RegisterAttribute> ()?.Name == method && m.First.GetParameters ().Length == count).Second;
				var values = member.GetParameters ().Select ((p, i) => JavaConvert.FromLocal (JNIEnv.GetObjectArrayElement (args, i), p.ParameterType)).ToArray ();
				return JavaConvert.ToLocal (member.Invoke (target, values));
			} catch (Exception e) {
				JNIEnv.ThrowNew ("java/lang/RuntimeException", (e as TargetInvocationException)?.InnerException?.Message ?? e.Message);
				return IntPtr.Zero;
			}
		}
	}

	/// <summary>
	/// Throwable here is a plain Exception holding only the Java throwable's toString text, with no
	/// handle, cause or Java stack trace. Mono.Android's Java.Lang.Throwable is also a peer of the
	/// Java object. A catch block here cannot reach the Java exception or its class.
	/// </summary>
	public class Throwable : Exception {
		public Throwable (string? message) : base (message) {}
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw=true)]
	public class Enum : Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Enum", typeof (Enum));
		public override JniPeerMembers JniPeerMembers => _members;
		protected internal Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw=true)]
	public sealed class Boolean : Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Boolean", typeof (Boolean));
		public override JniPeerMembers JniPeerMembers => _members;
		internal Boolean (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("booleanValue", "()Z", "")]
		public unsafe bool BooleanValue () => _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("booleanValue.()Z", this, null);
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw=true)]
	public sealed class Integer : Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Integer", typeof (Integer));
		public override JniPeerMembers JniPeerMembers => _members;
		internal Integer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(I)V", "")]
		public unsafe Integer (int value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			SetHandle (_members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args).Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
		}

		[Register ("intValue", "()I", "")]
		public unsafe int IntValue () => _members.InstanceMethods.InvokeNonvirtualInt32Method ("intValue.()I", this, null);
	}

	public static class JavaSystem {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/System", typeof (JavaSystem));

		[Register ("setProperty", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string? SetProperty (string name, string value)
		{
			IntPtr native_name = JNIEnv.NewString (name), native_value = JNIEnv.NewString (value);
			try {
				var __args = stackalloc JniArgumentValue [] { new JniArgumentValue (native_name), new JniArgumentValue (native_value) };
				var __rm = _members.StaticMethods.InvokeObjectMethod ("setProperty.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
}

namespace Java.Util {

	[Register ("java/util/UUID", DoNotGenerateAcw=true)]
	public sealed class UUID : Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/util/UUID", typeof (UUID));
		public override JniPeerMembers JniPeerMembers => _members;
		internal UUID (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("fromString", "(Ljava/lang/String;)Ljava/util/UUID;", "")]
		public static unsafe UUID? FromString (string? name)
		{
			var native_name = JNIEnv.NewString (name);
			try {
				var __args = stackalloc JniArgumentValue [] { new JniArgumentValue (native_name) };
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromString.(Ljava/lang/String;)Ljava/util/UUID;", __args);
				return Java.Lang.Object.GetObject<UUID> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}
	}
}
