/*
 * Wraps the Java BluetoothUtils class, which is created with an Android Context and implements
 * IBluetoothUtils. Through it .NET code can read whether Bluetooth is available, enabled or
 * discovering, list bonded devices and required permissions, bond or connect a device, and get
 * Kotlin Flow objects for state, discovery and scanning. Each member forwards one Java method
 * through _members using a "name.signature" id. Returned Java sets and flows are wrapped, not
 * converted element by element. Some calls dispatch virtually and others nonvirtually against this
 * class, but all reach the same bound Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace IO.Jalralio.Medkit.Bluetooth.Base {
    
    
    /// <summary>
    /// Created from .NET with a Context, or by the runtime through the internal constructor when a
    /// Java reference is wrapped.
    /// </summary>
    [global::Android.Runtime.Register("io/jalralio/medkit/bluetooth/base/BluetoothUtils", DoNotGenerateAcw=true)]
    public sealed class BluetoothUtils : global::Java.Lang.Object, global::IO.Jalralio.Medkit.Bluetooth.Base.IBluetoothUtils {

        /// <summary>
        /// JNI class handle of BluetoothUtils, read from _members.
        /// </summary>
        internal static new nint class_ref {
            get {
                return BluetoothUtils._members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the base Java.Lang.Object this type's member table, so its lookups resolve against
        /// BluetoothUtils.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {return _members;}
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report the bound Java class and managed type to the
        /// base class, both taken from _members.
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
        /// Used by the runtime to wrap an existing Java BluetoothUtils reference.
        /// </summary>
        internal BluetoothUtils (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Lookup table for the Java class; every member below resolves its method through it by
        /// id.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("io/jalralio/medkit/bluetooth/base/BluetoothUtils", typeof (BluetoothUtils));
        /// <java-name>
        /// &lt;init&gt;
        /// </java-name>
        [global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe BluetoothUtils (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Base was given IntPtr.Zero, so Handle is normally zero; an already attached Java
            // object means no new one is created.
            if (Handle != global::System.IntPtr.Zero)
                return;

            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                // The Context's own handle is passed, or zero for a null context, and the Java
                // constructor receives it as an android.content.Context.
                __args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                // StartCreateInstance yields the Java reference, SetHandle binds this wrapper to
                // it, and FinishCreateInstance completes construction; the handle must be set
                // between the two calls.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((global::Java.Lang.Object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
            } finally {
                // Keeps the Context wrapper alive until the JNI call has used its handle.
                global::System.GC.KeepAlive (context);
            }
        }


        public unsafe global::System.Collections.Generic.ICollection<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice> BondedDevices
        {
            [global::Android.Runtime.Register ("getBondedDevices", "()Ljava/util/Set;", "")]
            get {
                // The id names a no-argument method returning java.util.Set; passing null for the
                // arguments means none are sent.
                const string __id = "getBondedDevices.()Ljava/util/Set;";
                // InvokeAbstractObjectMethod dispatches virtually on the Java object's runtime
                // class instead of calling this class's method directly.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // JavaSet wraps the returned Set as an ICollection of BluetoothDevice wrappers and
                // takes over its local reference.
                return global::Android.Runtime.JavaSet<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        public unsafe bool IsBluetoothAvailable
        {
            [global::Android.Runtime.Register ("isBluetoothAvailable", "()Z", "")]
            get {
                // In JNI signatures Z is boolean, so "()Z" is a no-argument method returning
                // boolean, and the result needs no conversion.
                const string __id = "isBluetoothAvailable.()Z";
                var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        public unsafe bool IsBluetoothEnabled
        {
            [global::Android.Runtime.Register ("isBluetoothEnabled", "()Z", "")]
            get {
                const string __id = "isBluetoothEnabled.()Z";
                // A nonvirtual call runs the BluetoothUtils implementation of isBluetoothEnabled
                // directly, even if the object's Java class overrides it.
                var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        public unsafe bool IsDiscovering
        {
            [global::Android.Runtime.Register ("isDiscovering", "()Z", "")]
            get {
                const string __id = "isDiscovering.()Z";
                // Same nonvirtual boolean call as IsBluetoothEnabled, for isDiscovering.
                var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        public unsafe global::System.Collections.Generic.ICollection<string> RequiredPermissions
        {
            [global::Android.Runtime.Register ("getRequiredPermissions", "()Ljava/util/Set;", "")]
            get {
                const string __id = "getRequiredPermissions.()Ljava/util/Set;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // The permission names stay Java strings inside a JavaSet wrapper and are turned
                // into .NET strings as they are read.
                return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [global::Android.Runtime.Register ("bondDevice", "(Lio/jalralio/medkit/bluetooth/base/BluetoothDevice;)Z", "")]
        public unsafe bool BondDevice (global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice? device)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The device's handle is passed, or zero when device is null; KeepAlive in finally
                // keeps the wrapper alive until the call returns.
                __args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("bondDevice.(Lio/jalralio/medkit/bluetooth/base/BluetoothDevice;)Z", this, __args);
                return __rm;
            } finally {
                global::System.GC.KeepAlive (device);
            }
        }

        [global::Android.Runtime.Register ("connectDevice", "(Ljava/lang/String;)Lkotlinx/coroutines/flow/Flow;", "")]
        public unsafe global::Xamarin.KotlinX.Coroutines.Flow.IFlow ConnectDevice (string? address)
        {
            // The address is a JNI local reference, deleted in finally even when connectDevice
            // throws.
            IntPtr native_address = JNIEnv.NewString (address);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_address);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("connectDevice.(Ljava/lang/String;)Lkotlinx/coroutines/flow/Flow;", this, __args);
                // Only the Flow object is obtained and wrapped as IFlow; it is not collected here.
                return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.Flow.IFlow> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                JNIEnv.DeleteLocalRef (native_address);
            }
        }

        [global::Android.Runtime.Register ("getAndroidDevice", "(Ljava/lang/String;)Landroid/bluetooth/BluetoothDevice;", "")]
        public unsafe global::Android.Bluetooth.BluetoothDevice? GetAndroidDevice (string? address)
        {
            IntPtr native_address = JNIEnv.NewString (address);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_address);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAndroidDevice.(Ljava/lang/String;)Landroid/bluetooth/BluetoothDevice;", this, __args);
                // Returns the platform android.bluetooth.BluetoothDevice, not this library's
                // BluetoothDevice wrapper, or null when the Java side returns null.
                return global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_address);
            }
        }

        [global::Android.Runtime.Register ("observeBluetoothState", "()Lkotlinx/coroutines/flow/Flow;", "")]
        public unsafe global::Xamarin.KotlinX.Coroutines.Flow.IFlow ObserveBluetoothState()
        {
            // No arguments, so null is passed for the argument pointer; the IFlow wrapper takes
            // over the returned reference.
            const string __id = "observeBluetoothState.()Lkotlinx/coroutines/flow/Flow;";

                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.Flow.IFlow> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        [global::Android.Runtime.Register ("observeDiscovery", "()Lkotlinx/coroutines/flow/Flow;", "")]
        public unsafe global::Xamarin.KotlinX.Coroutines.Flow.IFlow ObserveDiscovery()
        {
            const string __id = "observeDiscovery.()Lkotlinx/coroutines/flow/Flow;";

                // Nonvirtual like ObserveBluetoothState; the flow is returned without being
                // collected.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.Flow.IFlow> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        [global::Android.Runtime.Register ("scanForDevices", "()Lkotlinx/coroutines/flow/Flow;", "")]
        public unsafe global::Xamarin.KotlinX.Coroutines.Flow.IFlow ScanForDevices()
        {
            const string __id = "scanForDevices.()Lkotlinx/coroutines/flow/Flow;";

                // Dispatched virtually, like getBondedDevices, while the two observe methods are
                // called nonvirtually.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.Flow.IFlow> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        [global::Android.Runtime.Register ("toggleBluetooth", "()V", "")]
        public unsafe void ToggleBluetooth()
        {
            const string __id = "toggleBluetooth.()V";

                // A void Java call; a Java exception it throws is raised in .NET as a managed
                // exception.
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
        }
    }
}
