/*
 * Wraps a Java object that implements IBluetoothUtils so managed code can call it, and lets Java
 * call into a managed implementation of the same interface. In the managed-to-Java direction, each
 * member looks up its JNI method ID once and caches it in an instance field. It then invokes the
 * method on Handle and converts the returned reference. In the Java-to-managed direction, the
 * static Get…Handler methods build one cached delegate each, pointing at an n_ method. That method
 * resolves the managed peer, calls the interface member and turns the result back into a JNI local
 * reference. The constructor validates the handle and keeps a global reference to the object's
 * runtime class. Every method-ID lookup uses that class, and Dispose releases it.
 */
using Android.Runtime;
using IO.Jalralio.Medkit.Bluetooth.Base;
using Java.Interop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.KotlinX.Coroutines.Flow;

namespace IO.Jalralio.Medkit.Bluetooth.Base {
	/// <summary>
	/// DoNotGenerateAcw means no Java-side wrapper class is produced for this type; it only wraps
	/// Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("io/jalralio/medkit/bluetooth/base/IBluetoothUtils", DoNotGenerateAcw=true)]
	internal class IBluetoothUtilsInvoker : global::Java.Lang.Object, global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils {

		/// <summary>
		/// Zero means the method ID has not been looked up yet. It is resolved against class_ref,
		/// the concrete class of this wrapped object, and reused on later calls.
		/// </summary>
		IntPtr id_getBondedDevices;
		public System.Collections.Generic.ICollection<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice> BondedDevices {
			get {
				if (id_getBondedDevices == IntPtr.Zero)
					id_getBondedDevices = JNIEnv.GetMethodID (class_ref, "getBondedDevices", "()Ljava/util/Set;");
				// TransferLocalRef hands the returned local reference to the JavaSet wrapper, so
				// this code does not delete it.
				return global::Android.Runtime.JavaSet<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBondedDevices), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_isBluetoothAvailable;
		public bool IsBluetoothAvailable {
			get {
				if (id_isBluetoothAvailable == IntPtr.Zero)
					id_isBluetoothAvailable = JNIEnv.GetMethodID (class_ref, "isBluetoothAvailable", "()Z");
				// No argument array is needed because the signature ()Z takes no parameters.
				return JNIEnv.CallBooleanMethod (Handle, id_isBluetoothAvailable);
			}
		}

		IntPtr id_getRequiredPermissions;
		public System.Collections.Generic.ICollection<string> RequiredPermissions {
			get {
				if (id_getRequiredPermissions == IntPtr.Zero)
					id_getRequiredPermissions = JNIEnv.GetMethodID (class_ref, "getRequiredPermissions", "()Ljava/util/Set;");
				// This works like BondedDevices, but the set's elements are converted to managed
				// strings.
				return global::Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getRequiredPermissions), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_bondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_;
		public unsafe bool BondDevice (global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice? device)
		{
			if (id_bondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_ == IntPtr.Zero)
				id_bondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_ = JNIEnv.GetMethodID (class_ref, "bondDevice", "(Lio/jalralio/medkit/bluetooth/base/BluetoothDevice;)Z");
			// The method has exactly one parameter, so a one-slot argument buffer on the stack is
			// enough. It is only valid for the duration of this call.
			JValue* __args = stackalloc JValue [1];
			// A null device is passed to Java as a null reference (IntPtr.Zero) rather than
			// throwing.
			__args [0] = new JValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
			var __rm = JNIEnv.CallBooleanMethod (Handle, id_bondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_, __args);
			return __rm;
		}

		IntPtr id_scanForDevices;
		public global::Xamarin.KotlinX.Coroutines.Flow.IFlow ScanForDevices ()
		{
			if (id_scanForDevices == IntPtr.Zero)
				id_scanForDevices = JNIEnv.GetMethodID (class_ref, "scanForDevices", "()Lkotlinx/coroutines/flow/Flow;");
			// The null-forgiving operator only silences the nullable warning. If Java returns
			// null, the result can still be null at run time.
			return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.Flow.IFlow> (JNIEnv.CallObjectMethod (Handle, id_scanForDevices), JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Shared by all instances. It is built on the first request and reused, so repeated
		/// registrations get the same delegate.
		/// </summary>
		static Delegate? cb_getBondedDevices;
#pragma warning disable 0169
		static Delegate GetGetBondedDevicesHandler ()
		{
			if (cb_getBondedDevices == null)
				cb_getBondedDevices = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBondedDevices);
			return cb_getBondedDevices;
		}

		/// <summary>
		/// The managed peer is looked up with DoNotTransfer because the JNI caller still owns
		/// native__this. The managed set is converted to a new local reference, which becomes the
		/// return value to Java.
		/// </summary>
		static IntPtr n_GetBondedDevices (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils __this = global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaSet<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice>.ToLocalJniHandle (__this.BondedDevices);
		}
#pragma warning restore 0169

		static Delegate? cb_isBluetoothAvailable;
#pragma warning disable 0169
		static Delegate GetIsBluetoothAvailableHandler ()
		{
			if (cb_isBluetoothAvailable == null)
				cb_isBluetoothAvailable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsBluetoothAvailable);
			return cb_isBluetoothAvailable;
		}

		/// <summary>
		/// Returns the managed implementation's answer directly, since a bool maps onto the JNI
		/// boolean with no conversion object.
		/// </summary>
		static bool n_IsBluetoothAvailable (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils __this = global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsBluetoothAvailable;
		}
#pragma warning restore 0169

		static Delegate? cb_getRequiredPermissions;
#pragma warning disable 0169
		static Delegate GetGetRequiredPermissionsHandler ()
		{
			if (cb_getRequiredPermissions == null)
				cb_getRequiredPermissions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRequiredPermissions);
			return cb_getRequiredPermissions;
		}

		/// <summary>
		/// This mirrors n_GetBondedDevices, but the result is a set of strings.
		/// </summary>
		static IntPtr n_GetRequiredPermissions (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils __this = global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.RequiredPermissions);
		}
#pragma warning restore 0169

		static Delegate? cb_bondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_;
#pragma warning disable 0169
		static Delegate GetBondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_Handler ()
		{
			if (cb_bondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_ == null)
				cb_bondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_BondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_);
			return cb_bondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_;
		}

		/// <summary>
		/// Marshalling the result as a one-byte value matches the size of a JNI jboolean.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute (global::System.Runtime.InteropServices.UnmanagedType.I1)]
		static bool n_BondDevice_Lio_jalralio_medkit_bluetooth_base_BluetoothDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device)
		{
			global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils __this = global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The device is declared nullable because Java may pass a null reference. In that case
			// the managed implementation receives null.
			global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice? device = global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice> (native_device, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.BondDevice (device);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate? cb_scanForDevices;
#pragma warning disable 0169
		static Delegate GetScanForDevicesHandler ()
		{
			if (cb_scanForDevices == null)
				cb_scanForDevices = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ScanForDevices);
			return cb_scanForDevices;
		}

		/// <summary>
		/// The Flow returned by the managed implementation is turned into a local JNI reference so
		/// Java can take ownership of it.
		/// </summary>
		static IntPtr n_ScanForDevices (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils __this = global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ScanForDevices ());
		}
#pragma warning restore 0169

		/// <summary>
		/// This is a global reference to the runtime class of the wrapped object. It is owned by
		/// this instance, created in the constructor and deleted in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// This is the interface class itself, not the object's concrete class. Validate uses it
		/// for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hides the base GetObject so callers get the result typed as IBluetoothUtils without
		/// casting.
		/// </summary>
		public static new IBluetoothUtils GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBluetoothUtils> (handle, transfer)!;
		}

		/// <summary>
		/// Runs before the base constructor. A handle whose Java object does not implement the
		/// interface throws InvalidCastException, and the message includes its actual Java class
		/// name.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'io.jalralio.medkit.bluetooth.base.IBluetoothUtils'.");
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after deleting it means a second Dispose skips DeleteGlobalRef instead
		/// of freeing the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs in the base-constructor argument, so an incompatible handle throws before
		/// any state is set up.
		/// </summary>
		public IBluetoothUtilsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which stops being valid once the current
			// JNI frame ends. It is therefore promoted to a global reference for the object's
			// lifetime, and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Describes the Java interface type and links it to this managed type. java_class_ref and
		/// ThresholdType both read from it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("io/jalralio/medkit/bluetooth/base/IBluetoothUtils", typeof (IBluetoothUtilsInvoker));
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Uses the concrete runtime class rather than the interface, matching the class
			// against which every method ID here is resolved.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
