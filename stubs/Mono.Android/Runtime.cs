// Stand-in for Mono.Android's Android.Runtime and Java.Interop peer plumbing: attributes, handles, member lookups and type mapping,
// each doing its work through JNIEnv against the real JVM.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Constructor)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) => Name = name;
		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}
		public string Name { get; }
		public string? Signature { get; }
		public string? Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject {
		IntPtr Handle { get; }
	}

	[StructLayout (LayoutKind.Explicit)]
	public struct JValue {
		[FieldOffset (0)] IntPtr l;
		public JValue (IntPtr value) => l = value;
	}

	public static class JNINativeWrapper {
		/// <summary>
		/// Returns the delegate unchanged, whereas Mono.Android's JNINativeWrapper.CreateDelegate
		/// wraps it so that a managed exception thrown during a call from Java is caught and passed
		/// to the Android runtime instead of unwinding through native frames.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
	}
}

namespace Java.Interop {
	using Android.Runtime;

	public interface IJavaPeerable {
		JniObjectReference PeerReference { get; }
	}

	public readonly struct JniObjectReference {
		public JniObjectReference (IntPtr handle) => Handle = handle;
		public IntPtr Handle { get; }
	}

	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue {
		[FieldOffset (0)] IntPtr l;
		[FieldOffset (0)] int i;
		public JniArgumentValue (IntPtr value) => l = value;
		public JniArgumentValue (int value) => i = value;
	}

	public sealed class JniType {
		internal JniType (string name) => PeerReference = new JniObjectReference (JNIEnv.FindClass (name));
		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers {
		readonly string name;
		JniType? type;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			name = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			StaticFields = new JniStaticFields (this);
		}

		public Type ManagedPeerType { get; }
		public JniType JniPeerType => type ??= new JniType (name);
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }

		internal IntPtr Class => JniPeerType.PeerReference.Handle;

		// A member id is spelt "name.signature"; each is looked up once.
		readonly ConcurrentDictionary<string, IntPtr> ids = new ();
		internal IntPtr Id (string encodedMember, Func<IntPtr, string, string, IntPtr> lookup) => ids.GetOrAdd (encodedMember, m => {
			int dot = m.IndexOf ('.');
			return lookup (Class, m.Substring (0, dot), m.Substring (dot + 1));
		});
	}

	public sealed unsafe class JniInstanceMethods {
		readonly JniPeerMembers members;
		internal JniInstanceMethods (JniPeerMembers members) => this.members = members;

		IntPtr Id (string encodedMember) => members.Id (encodedMember, JNIEnv.GetMethodID);
		static IntPtr Self (IJavaPeerable self) => self.PeerReference.Handle;

		public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
			new JniObjectReference (JNIEnv.AllocObject (members.Class));

		public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) =>
			JNIEnv.CallNonvirtualVoidMethod (Self (self), members.Class, Id ("<init>." + constructorSignature), (JValue*) parameters);

		public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
			new JniObjectReference (JNIEnv.CallNonvirtualObjectMethod (Self (self), members.Class, Id (encodedMember), (JValue*) parameters));

		public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
			JNIEnv.CallNonvirtualBooleanMethod (Self (self), members.Class, Id (encodedMember), (JValue*) parameters);

		public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
			JNIEnv.CallNonvirtualIntMethod (Self (self), members.Class, Id (encodedMember), (JValue*) parameters);

		public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
			JNIEnv.CallNonvirtualVoidMethod (Self (self), members.Class, Id (encodedMember), (JValue*) parameters);

		public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
			new JniObjectReference (JNIEnv.CallObjectMethod (Self (self), Id (encodedMember), (JValue*) parameters));

		public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
			JNIEnv.CallBooleanMethod (Self (self), Id (encodedMember), (JValue*) parameters);

		public int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
			JNIEnv.CallIntMethod (Self (self), Id (encodedMember), (JValue*) parameters);

		public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
			JNIEnv.CallVoidMethod (Self (self), Id (encodedMember), (JValue*) parameters);
	}

	public sealed unsafe class JniStaticMethods {
		readonly JniPeerMembers members;
		internal JniStaticMethods (JniPeerMembers members) => this.members = members;

		public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) =>
			new JniObjectReference (JNIEnv.CallStaticObjectMethod (members.Class, members.Id (encodedMember, JNIEnv.GetStaticMethodID), (JValue*) parameters));
	}

	public sealed class JniStaticFields {
		readonly JniPeerMembers members;
		internal JniStaticFields (JniPeerMembers members) => this.members = members;

		public JniObjectReference GetObjectValue (string encodedMember) =>
			new JniObjectReference (JNIEnv.GetStaticObjectField (members.Class, members.Id (encodedMember, JNIEnv.GetStaticFieldID)));
	}

	// Java class name -> C# type: the packages registered by each assembly's __TypeRegistrations first,
	// then the [Register] names of the loaded assemblies' peer classes.
	public static class TypeManager {
		static readonly Dictionary<string, List<Converter<string, Type?>>> packages = new ();
		static readonly Dictionary<string, Type> registered = new ();
		static readonly HashSet<Assembly> scanned = new ();

		public static void RegisterPackages (string[] packages, Converter<string, Type?>[] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++) {
					if (!TypeManager.packages.TryGetValue (packages [i], out var list))
						TypeManager.packages.Add (packages [i], list = new ());
					list.Add (lookups [i]);
				}
		}

		public static string? LookupTypeMapping (string[] mappings, string javaType) =>
			mappings.Where (m => m.StartsWith (javaType + ":", StringComparison.Ordinal)).Select (m => m.Substring (javaType.Length + 1)).FirstOrDefault ();

		internal static Type? GetJavaToManagedType (string javaClass)
		{
			lock (packages) {
				int slash = javaClass.LastIndexOf ('/');
				if (packages.TryGetValue (slash < 0 ? "" : javaClass.Substring (0, slash), out var lookups))
					foreach (var lookup in lookups)
						if (lookup (javaClass) is Type found)
							return found;
				var peers = typeof (Java.Lang.Object).Assembly;
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ().Where (scanned.Add).Where (a => a == peers || a.GetReferencedAssemblies ().Any (r => r.Name == peers.GetName ().Name)))
					foreach (var type in assembly.GetTypes ().Where (t => t.IsClass && typeof (Java.Lang.Object).IsAssignableFrom (t)))
						if (type.GetCustomAttribute<RegisterAttribute> (false) is { } register)
							registered.TryAdd (register.Name, type);
				return registered.GetValueOrDefault (javaClass);
			}
		}
	}
}
