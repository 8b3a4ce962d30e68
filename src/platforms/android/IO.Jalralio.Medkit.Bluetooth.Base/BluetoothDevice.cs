/*
 * Wraps a Java object holding a device address, name, advertisment data map, Integer signal value
 * and BondState, so .NET code can create one and read its values over JNI. The public constructor
 * turns each .NET argument into a JNI value, creates the Java object and binds this wrapper to it.
 * The getters then call the Java accessors nonvirtually on Handle against class_ref. Each
 * accessor's method ID is resolved on first use and cached in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace IO.Jalralio.Medkit.Bluetooth.Base {
    
    
    [global::Android.Runtime.Register("io/jalralio/medkit/bluetooth/base/BluetoothDevice", DoNotGenerateAcw=true)]
    public sealed partial class BluetoothDevice : global::Java.Lang.Object {
        
        /// <summary>
        /// JNI class handle of the Java class, read from _members and used by every getter.
        /// </summary>
        internal static new nint class_ref {
            get {
                return BluetoothDevice._members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {return _members;}
        }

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
        /// Used by the runtime, for example by the companion's FromMac or the bonded-devices set,
        /// to wrap an existing Java reference.
        /// </summary>
        internal BluetoothDevice (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Lookup table for the Java class; the constructor id below is resolved through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("io/jalralio/medkit/bluetooth/base/BluetoothDevice", typeof (BluetoothDevice));
        /// <java-name>
        /// &lt;init&gt;
        /// </java-name>
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/lang/Integer;Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;)V", "")]
        public unsafe BluetoothDevice (string? address, string? name, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? advertismentData, global::Java.Lang.Integer? rssi, global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState? bondState) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Base was given IntPtr.Zero, so Handle is normally zero here; when a Java object is
            // already attached, none is created.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // All three values are JNI local references created here, which is why finally deletes
            // each of them.
            IntPtr native_address = JNIEnv.NewString (address);
            IntPtr native_name = JNIEnv.NewString (name);
            IntPtr native_advertismentData = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (advertismentData);
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
                __args [0] = new JniArgumentValue (native_address);
                __args [1] = new JniArgumentValue (native_name);
                __args [2] = new JniArgumentValue (native_advertismentData);
                // rssi and bondState are already Java objects, so their handles are passed as they
                // are, or zero for null; the order of __args must match the five parameters in the
                // constructor signature.
                __args [3] = new JniArgumentValue ((rssi == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rssi).Handle);
                __args [4] = new JniArgumentValue ((bondState == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) bondState).Handle);
                // StartCreateInstance yields the Java reference, SetHandle binds this wrapper to
                // it, and only then does FinishCreateInstance complete construction, so the Java
                // object has its managed peer before construction ends.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/lang/Integer;Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;)V", ((global::Java.Lang.Object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/lang/Integer;Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;)V", this, __args);
            } finally {
                // The local references are released whether construction succeeds or throws, so
                // creating many devices does not fill the JNI local reference table.
                JNIEnv.DeleteLocalRef (native_address);
                JNIEnv.DeleteLocalRef (native_name);
                JNIEnv.DeleteLocalRef (native_advertismentData);
                // KeepAlive holds the managed wrappers until after the JNI calls, so their handles
                // stay valid while the Java constructor reads them.
                global::System.GC.KeepAlive (advertismentData);
                global::System.GC.KeepAlive (rssi);
                global::System.GC.KeepAlive (bondState);
            }
        }

        
        /// <summary>
        /// Method ID for getAddress, resolved against class_ref on first read and reused; the other
        /// getters cache theirs the same way.
        /// </summary>
        static IntPtr id_getAddress;
        /// <java-name>
        /// getAddress
        /// </java-name>
        public unsafe string? Address {
            [global::Android.Runtime.Register ("getAddress", "()Ljava/lang/String;", "")]
            get {
                if (id_getAddress == IntPtr.Zero)
                    id_getAddress = JNIEnv.GetMethodID (class_ref, "getAddress", "()Ljava/lang/String;");
                // GetString turns the returned Java string into a .NET string and releases the
                // local reference, giving null when Java returns null.
                return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, class_ref, id_getAddress), JniHandleOwnership.TransferLocalRef);
            }
        }

        
        static IntPtr id_getAdvertismentData;
        /// <java-name>
        /// getAdvertismentData
        /// </java-name>
        public unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? AdvertismentData {
            [global::Android.Runtime.Register ("getAdvertismentData", "()Ljava/util/Map;", "")]
            get {
                if (id_getAdvertismentData == IntPtr.Zero)
                    id_getAdvertismentData = JNIEnv.GetMethodID (class_ref, "getAdvertismentData", "()Ljava/util/Map;");
                // The returned java.util.Map is wrapped as an IDictionary that takes over the
                // local reference; its values stay Java objects, so callers cast them to the
                // wrapper type they expect.
                return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, class_ref, id_getAdvertismentData), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        
        static IntPtr id_getName;
        /// <java-name>
        /// getName
        /// </java-name>
        public unsafe string? Name {
            [global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "")]
            get {
                if (id_getName == IntPtr.Zero)
                    id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
                // Same path as Address, calling getName instead.
                return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, class_ref, id_getName), JniHandleOwnership.TransferLocalRef);
            }
        }

        
        static IntPtr id_getRssi;
        /// <java-name>
        /// getRssi
        /// </java-name>
        public unsafe global::Java.Lang.Integer? Rssi {
            [global::Android.Runtime.Register ("getRssi", "()Ljava/lang/Integer;", "")]
            get {
                if (id_getRssi == IntPtr.Zero)
                    id_getRssi = JNIEnv.GetMethodID (class_ref, "getRssi", "()Ljava/lang/Integer;");
                // Rssi stays a boxed Java Integer rather than an int, so a missing value arrives
                // as null and callers read the int themselves.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod (Handle, class_ref, id_getRssi), JniHandleOwnership.TransferLocalRef);
            }
        }

        
        static IntPtr id_getBondState;
        /// <java-name>
        /// getBondState
        /// </java-name>
        [global::Android.Runtime.Register ("getBondState", "()Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;", "")]
        public unsafe global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState? GetBondState ()
        {
            if (id_getBondState == IntPtr.Zero)
                id_getBondState = JNIEnv.GetMethodID (class_ref, "getBondState", "()Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;");
            // A method rather than a property; it returns the BondState wrapper for the Java
            // result, or null when the Java side returns null.
            return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState> (JNIEnv.CallNonvirtualObjectMethod (Handle, class_ref, id_getBondState), JniHandleOwnership.TransferLocalRef);
        }
        
    }
}
