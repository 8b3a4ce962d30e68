// Stand-in for Mono.Android's Android.Runtime.JNIEnv: real JNI calls into HotSpot (libjvm.so of JDK 17) loaded in this process.
// On first use it creates the VM with every *.jar beside the program on the class path, then attaches each calling thread.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Android.Runtime {

	public static unsafe class JNIEnv {
		[StructLayout (LayoutKind.Sequential, Size = 16)] struct JavaVMOption { public IntPtr optionString; }
		struct JavaVMInitArgs { public int version, nOptions; public JavaVMOption* options; public byte ignoreUnrecognized; }

		static IntPtr vm;
		[ThreadStatic] static IntPtr env;
		static readonly ConcurrentDictionary<string, IntPtr> classes = new ();

		/// <summary>
		/// Each thread keeps its own JNIEnv pointer in env. The first caller overall creates the VM
		/// under the lock and takes the creating thread's pointer. Every other thread is attached
		/// as a daemon the first time it asks, then reuses its pointer. On Android the VM already
		/// exists when managed code runs, and JNIEnv never creates one.
		/// </summary>
		internal static IntPtr Env {
			get {
				if (env != IntPtr.Zero)
					return env;
				lock (classes)
					if (vm == IntPtr.Zero)
						return Start ();
				IntPtr e;
				var attach = (delegate* unmanaged<IntPtr, IntPtr*, IntPtr, int>) (*(IntPtr**) vm) [7]; // AttachCurrentThreadAsDaemon
				if (attach (vm, &e, IntPtr.Zero) != 0)
					throw new InvalidOperationException ("AttachCurrentThread failed");
				return env = e;
			}
			set => env = value;
		}

		/// <summary>
		/// When JAVA_HOME is missing or empty, the JDK home is taken as two directories above the
		/// resolved java found on PATH: a link to /opt/jdk/bin/java gives /opt/jdk. A PATH without
		/// java throws InvalidOperationException from First. The class path is every .jar in the
		/// program's directory, so a class found in no such jar fails in FindClass. Registering the
		/// proxy callback and each assembly's packages calls through JNI, so both must follow the
		/// VM's creation.
		/// </summary>
		static IntPtr Start ()
		{
			var home = Environment.GetEnvironmentVariable ("JAVA_HOME");
			if (string.IsNullOrEmpty (home)) {
				var java = (Environment.GetEnvironmentVariable ("PATH") ?? "").Split (':').Select (d => Path.Combine (d, "java")).First (File.Exists);
				home = Path.GetDirectoryName (Path.GetDirectoryName (new FileInfo (java).ResolveLinkTarget (true)?.FullName ?? java));
			}
			var create = (delegate* unmanaged<IntPtr*, IntPtr*, JavaVMInitArgs*, int>) NativeLibrary.GetExport (
				NativeLibrary.Load (Path.Combine (home!, "lib", "server", "libjvm.so")), "JNI_CreateJavaVM");
			var options = stackalloc JavaVMOption [2];
			options [0].optionString = Marshal.StringToCoTaskMemUTF8 ("-Djava.class.path=" + string.Join (':', Directory.GetFiles (AppContext.BaseDirectory, "*.jar")));
			options [1].optionString = Marshal.StringToCoTaskMemUTF8 ("-Xrs");
			var args = new JavaVMInitArgs { version = 0x00010008, nOptions = 2, options = options };
			IntPtr jvm, e;
			if (create (&jvm, &e, &args) != 0)
				throw new InvalidOperationException ("JNI_CreateJavaVM failed");
			vm = jvm;
			env = e;
			Java.Lang.Object.RegisterProxyHandler ();
			AppDomain.CurrentDomain.AssemblyLoad += (_, loaded) => RegisterPackages (loaded.LoadedAssembly);
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ())
				RegisterPackages (assembly);
			return e;
		}

		static void RegisterPackages (Assembly assembly) =>
			assembly.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages")?.Invoke (null, null);

		static IntPtr Fn (int index) => (*(IntPtr**) Env) [index];

		static byte[] Utf8 (string s) => Encoding.UTF8.GetBytes (s + "\0");

		// A pending Java exception becomes a Java.Lang.Throwable carrying what the Java throwable says.
		static T Check<T> (T result)
		{
			var e = Env;
			var thrown = ((delegate* unmanaged<IntPtr, IntPtr>) Fn (15)) (e);
			if (thrown == IntPtr.Zero)
				return result;
			((delegate* unmanaged<IntPtr, void>) Fn (17)) (e);
			var message = GetString (CallObjectMethod (thrown, GetMethodID (FindClass ("java/lang/Throwable"), "toString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			DeleteLocalRef (thrown);
			throw new Java.Lang.Throwable (message);
		}

		internal static IntPtr FindClass (string name) => classes.GetOrAdd (name, n => {
			fixed (byte* p = Utf8 (n)) {
				var local = Check (((delegate* unmanaged<IntPtr, byte*, IntPtr>) Fn (6)) (Env, p));
				var global = NewGlobalRef (local);
				DeleteLocalRef (local);
				return global;
			}
		});

		static IntPtr MemberId (int index, IntPtr kls, string name, string sig)
		{
			fixed (byte* n = Utf8 (name))
			fixed (byte* s = Utf8 (sig))
				return Check (((delegate* unmanaged<IntPtr, IntPtr, byte*, byte*, IntPtr>) Fn (index)) (Env, kls, n, s));
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => MemberId (33, kls, name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => MemberId (113, kls, name, signature);
		internal static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => MemberId (144, kls, name, signature);

		public static IntPtr GetObjectClass (IntPtr jobject) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn (31)) (Env, jobject);
		internal static IntPtr GetSuperclass (IntPtr kls) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn (10)) (Env, kls);
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte>) Fn (32)) (Env, obj, clazz) != 0;
		public static IntPtr NewGlobalRef (IntPtr jobject) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn (21)) (Env, jobject);
		public static void DeleteGlobalRef (IntPtr jobject) => ((delegate* unmanaged<IntPtr, IntPtr, void>) Fn (22)) (Env, jobject);
		public static void DeleteLocalRef (IntPtr jobject) => ((delegate* unmanaged<IntPtr, IntPtr, void>) Fn (23)) (Env, jobject);
		internal static IntPtr NewLocalRef (IntPtr jobject) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn (25)) (Env, jobject);
		internal static IntPtr AllocObject (IntPtr kls) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn (27)) (Env, kls));
		internal static IntPtr NewObject (IntPtr kls, IntPtr ctor, JValue* args) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) Fn (30)) (Env, kls, ctor, args));

		internal static void Release (IntPtr handle, JniHandleOwnership transfer)
		{
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (handle);
			else if (transfer == JniHandleOwnership.TransferGlobalRef)
				DeleteGlobalRef (handle);
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => CallObjectMethod (jobject, jmethod, null);
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) Fn (36)) (Env, jobject, jmethod, parms));
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => CallBooleanMethod (jobject, jmethod, null);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, byte>) Fn (39)) (Env, jobject, jmethod, parms)) != 0;
		internal static int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, int>) Fn (51)) (Env, jobject, jmethod, parms));
		internal static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, void>) Fn (63)) (Env, jobject, jmethod, parms);
			Check (0);
		}
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => CallNonvirtualObjectMethod (jobject, jclass, jmethod, null);
		internal static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) Fn (66)) (Env, jobject, jclass, jmethod, parms));
		internal static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, byte>) Fn (69)) (Env, jobject, jclass, jmethod, parms)) != 0;
		internal static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, int>) Fn (81)) (Env, jobject, jclass, jmethod, parms));
		internal static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, void>) Fn (93)) (Env, jobject, jclass, jmethod, parms);
			Check (0);
		}
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => CallStaticObjectMethod (jclass, jmethod, null);
		internal static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) Fn (116)) (Env, jclass, jmethod, parms));
		internal static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr>) Fn (145)) (Env, jclass, jfieldID));

		internal static string ClassName (IntPtr kls) =>
			GetString (CallObjectMethod (kls, GetMethodID (FindClass ("java/lang/Class"), "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef)!;

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			var kls = GetObjectClass (jobject);
			try {
				return ClassName (kls);
			} finally {
				DeleteLocalRef (kls);
			}
		}

		public static IntPtr ToLocalJniHandle (IJavaObject? value) => value == null || value.Handle == IntPtr.Zero ? IntPtr.Zero : NewLocalRef (value.Handle);

		public static IntPtr NewString (string? text)
		{
			if (text == null)
				return IntPtr.Zero;
			fixed (char* p = text)
				return Check (((delegate* unmanaged<IntPtr, char*, int, IntPtr>) Fn (163)) (Env, p, text.Length));
		}

		public static string? GetString (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return null;
			var chars = new char [((delegate* unmanaged<IntPtr, IntPtr, int>) Fn (164)) (Env, value)];
			fixed (char* p = chars)
				((delegate* unmanaged<IntPtr, IntPtr, int, int, char*, void>) Fn (220)) (Env, value, 0, chars.Length, p);
			Release (value, transfer);
			return new string (chars);
		}

		internal static int GetArrayLength (IntPtr array) => ((delegate* unmanaged<IntPtr, IntPtr, int>) Fn (171)) (Env, array);
		internal static IntPtr NewObjectArray (int length, IntPtr elementClass) => Check (((delegate* unmanaged<IntPtr, int, IntPtr, IntPtr, IntPtr>) Fn (172)) (Env, length, elementClass, IntPtr.Zero));
		internal static IntPtr GetObjectArrayElement (IntPtr array, int index) => Check (((delegate* unmanaged<IntPtr, IntPtr, int, IntPtr>) Fn (173)) (Env, array, index));
		internal static void SetObjectArrayElement (IntPtr array, int index, IntPtr value)
		{
			((delegate* unmanaged<IntPtr, IntPtr, int, IntPtr, void>) Fn (174)) (Env, array, index, value);
			Check (0);
		}

		public static IntPtr NewArray (byte[]? array)
		{
			if (array == null)
				return IntPtr.Zero;
			var result = Check (((delegate* unmanaged<IntPtr, int, IntPtr>) Fn (176)) (Env, array.Length));
			fixed (byte* p = array)
				((delegate* unmanaged<IntPtr, IntPtr, int, int, byte*, void>) Fn (208)) (Env, result, 0, array.Length, p);
			return result;
		}

		public static void CopyArray (IntPtr src, byte[] dest)
		{
			fixed (byte* p = dest)
				((delegate* unmanaged<IntPtr, IntPtr, int, int, byte*, void>) Fn (200)) (Env, src, 0, dest.Length, p);
			Check (0);
		}

		public static Array? GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (array_ptr == IntPtr.Zero)
				return null;
			var result = Array.CreateInstance (element_type, GetArrayLength (array_ptr));
			// Only byte arrays are copied in one step as primitives. Any other element type is
			// read element by element as objects through FromLocal. An int or other primitive
			// array is therefore not converted here the way Mono.Android's GetArray converts it.
			if (result is byte[] bytes)
				CopyArray (array_ptr, bytes);
			else
				for (int i = 0; i < result.Length; i++)
					result.SetValue (JavaConvert.FromLocal (GetObjectArrayElement (array_ptr, i), element_type), i);
			Release (array_ptr, transfer);
			return result;
		}

		internal static void ThrowNew (string className, string message)
		{
			fixed (byte* p = Utf8 (message))
				((delegate* unmanaged<IntPtr, IntPtr, byte*, int>) Fn (14)) (Env, FindClass (className), p);
		}

		internal static void RegisterNatives (IntPtr kls, string name, string signature, IntPtr function)
		{
			fixed (byte* n = Utf8 (name))
			fixed (byte* s = Utf8 (signature)) {
				var method = stackalloc IntPtr [] { (IntPtr) n, (IntPtr) s, function };
				Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr*, int, int>) Fn (215)) (Env, kls, method, 1));
			}
		}
	}
}
