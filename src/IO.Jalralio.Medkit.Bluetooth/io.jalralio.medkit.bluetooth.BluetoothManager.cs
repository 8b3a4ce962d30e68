/*
 * Wraps a Java BluetoothManager object so managed code can call it through JNI. Each member
 * invokes a Java method through the shared _members table, naming it by the name-and-signature
 * string in its __id, and turns the returned JNI reference into a managed object, list or
 * primitive. Wrapped arguments are passed by their Handle. Strings become temporary Java strings
 * that are deleted after the call, and GC.KeepAlive holds each wrapped argument until Java
 * returns. The public constructor creates a new Java object, while the internal one adopts a
 * reference that already exists.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IO.Jalralio.Medkit.Bluetooth {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.jalralio.medkit.bluetooth']/class[@name='BluetoothManager']"
	[global::Android.Runtime.Register ("io/jalralio/medkit/bluetooth/BluetoothManager", DoNotGenerateAcw=true)]
	public sealed class BluetoothManager : global::Java.Lang.Object {
		/// <summary>
		/// Binds this wrapper to the Java class by its JNI name. The constructor and every property
		/// and method below resolve Java members through it by exact signature strings, so a
		/// signature that does not match the Java class fails when that member is used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/jalralio/medkit/bluetooth/BluetoothManager", typeof (BluetoothManager));

		/// <summary>
		/// JNI handle of the Java class itself, taken from _members; it refers to the class, not to
		/// an instance.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the same member table, so calls the base class makes
		/// resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "MemberList.Instance and XAPeerMembers.JniPeerType is already annotated.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2111", Justification = "MemberList.Instance and XAPeerMembers.JniPeerType is already annotated.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and which managed
		/// type this wrapper stands for.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts a Java object that already exists, such as one returned from a Java call;
		/// transfer decides whether this wrapper takes ownership of the given reference.
		/// </summary>
		internal BluetoothManager (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.jalralio.medkit.bluetooth']/class[@name='BluetoothManager']/constructor[@name='BluetoothManager' and count(parameter)=1 and parameter[1][@type='io.jalralio.medkit.api.utils.PlatformConfig']]"
		[global::Android.Runtime.Register (".ctor", "(Lio/jalralio/medkit/api/utils/PlatformConfig;)V", "")]
		public unsafe BluetoothManager (global::IO.Jalralio.Medkit.Api.Utils.PlatformConfig? platformConfig) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given a zero handle, so a non-zero Handle here means a Java
			// object is already attached, and creating a second one is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One JNI argument slot on the stack for platformConfig; a null config is sent as
				// a null Java reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((platformConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) platformConfig).Handle);
				// StartCreateInstance allocates the Java object for this instance's runtime type.
				// SetHandle binds it and takes over the local reference, and only then does
				// FinishCreateInstance run the Java constructor, because that call needs this
				// wrapper to already hold the handle.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lio/jalralio/medkit/api/utils/PlatformConfig;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lio/jalralio/medkit/api/utils/PlatformConfig;)V", this, __args);
			} finally {
				// Keeps platformConfig reachable until the JNI call has finished, so its Java peer
				// is not collected while only its raw handle is in use.
				global::System.GC.KeepAlive (platformConfig);
			}
		}

		public unsafe global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils BluetoothUtils {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth']/class[@name='BluetoothManager']/method[@name='getBluetoothUtils' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getBluetoothUtils", "()Lio/jalralio/medkit/bluetooth/base/IBluetoothUtils;", "")]
			get {
				// Calls getBluetoothUtils with no arguments and wraps the result as
				// IBluetoothUtils; TransferLocalRef lets the wrapper take over and release the
				// returned local reference.
				const string __id = "getBluetoothUtils.()Lio/jalralio/medkit/bluetooth/base/IBluetoothUtils;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::IO.Jalralio.Medkit.Api.Utils.PlatformConfig PlatformConfig {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth']/class[@name='BluetoothManager']/method[@name='getPlatformConfig' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPlatformConfig", "()Lio/jalralio/medkit/api/utils/PlatformConfig;", "")]
			get {
				// Same pattern as BluetoothUtils, calling getPlatformConfig.
				const string __id = "getPlatformConfig.()Lio/jalralio/medkit/api/utils/PlatformConfig;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Api.Utils.PlatformConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth']/class[@name='BluetoothManager']/method[@name='bondDevice' and count(parameter)=1 and parameter[1][@type='io.jalralio.medkit.bluetooth.base.BluetoothDevice']]"
		[global::Android.Runtime.Register ("bondDevice", "(Lio/jalralio/medkit/bluetooth/base/BluetoothDevice;)Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? BondDevice (global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice? device) {
			// The Java method returns a boxed java.lang.Boolean, so the result is a
			// Java.Lang.Boolean that may be null rather than a C# bool, and callers must check for
			// null before reading it.
			const string __id = "bondDevice.(Lio/jalralio/medkit/bluetooth/base/BluetoothDevice;)Ljava/lang/Boolean;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (device);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth']/class[@name='BluetoothManager']/method[@name='checkIsBonded' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("checkIsBonded", "(Ljava/lang/String;)Z", "")]
		public unsafe bool CheckIsBonded (string? address) {
			// Unlike BondDevice, this maps to a primitive boolean, so the value from
			// InvokeNonvirtualBooleanMethod is returned directly with no wrapping.
			const string __id = "checkIsBonded.(Ljava/lang/String;)Z";
			// The address goes to Java as a new local string reference, which the finally block
			// deletes even if the call throws, so repeated calls do not build up local references.
			var native_address = global::Android.Runtime.JNIEnv.NewString (address);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_address);
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_address);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth']/class[@name='BluetoothManager']/method[@name='fetchPairedDevices' and count(parameter)=0]"
		[global::Android.Runtime.Register ("fetchPairedDevices", "()Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice>? FetchPairedDevices () {
			// Wraps the returned java.util.List as an IList of BluetoothDevice and takes over its
			// local reference.
			const string __id = "fetchPairedDevices.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaList<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth']/class[@name='BluetoothManager']/method[@name='getBleConnection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getBleConnection", "(Ljava/lang/String;)Lkotlinx/coroutines/flow/Flow;", "")]
		public unsafe global::Xamarin.KotlinX.Coroutines.Flow.IFlow? GetBleConnection (string? address) {
			// Returns a Kotlin Flow. Its element type is not part of the JNI signature, so the
			// caller collects it through the KotlinX coroutines API and converts each element
			// itself.
			const string __id = "getBleConnection.(Ljava/lang/String;)Lkotlinx/coroutines/flow/Flow;";
			var native_address = global::Android.Runtime.JNIEnv.NewString (address);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_address);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.Flow.IFlow> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_address);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth']/class[@name='BluetoothManager']/method[@name='scanForDevices' and count(parameter)=0]"
		[global::Android.Runtime.Register ("scanForDevices", "()Lkotlinx/coroutines/flow/Flow;", "")]
		public unsafe global::Xamarin.KotlinX.Coroutines.Flow.IFlow? ScanForDevices () {
			// Same Flow handling as GetBleConnection, with no arguments to marshal.
			const string __id = "scanForDevices.()Lkotlinx/coroutines/flow/Flow;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.Flow.IFlow> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
