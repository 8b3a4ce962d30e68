/*
 * Wraps the Java enum BluetoothStatus, whose four constants OFF, ON, TURNING_OFF and TURNING_ON
 * are read as static fields through _members. Entries, ValueOf and Values call the enum's own
 * static methods over JNI, using class_ref and cached method IDs. Each returned local reference is
 * handed to a managed wrapper that takes ownership of it.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace IO.Jalralio.Medkit.Bluetooth.Base {
    
    
    /// <summary>
    /// Instances come only from the Java side; the internal constructor is how the runtime wraps a
    /// Java reference.
    /// </summary>
    [global::Android.Runtime.Register("io/jalralio/medkit/bluetooth/base/BluetoothStatus", DoNotGenerateAcw=true)]
    public sealed class BluetoothStatus : global::Java.Lang.Enum {
        
        /// <summary>
        /// These constant properties are declared non-nullable; the id is the field name and JNI
        /// type joined by a dot, here OFF of type BluetoothStatus.
        /// </summary>
        [global::Android.Runtime.Register ("OFF")]
        public static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus Off {
            get {
                const string __id = "OFF.Lio/jalralio/medkit/bluetooth/base/BluetoothStatus;";
                var __v = _members.StaticFields.GetObjectValue (__id);
                // GetObject takes over the local reference from the field read; each property read
                // performs a new JNI field read.
                return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }
        
        [global::Android.Runtime.Register ("ON")]
        public static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus On {
            get {
                const string __id = "ON.Lio/jalralio/medkit/bluetooth/base/BluetoothStatus;";
                var __v = _members.StaticFields.GetObjectValue (__id);
                return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }
        
        [global::Android.Runtime.Register ("TURNING_OFF")]
        public static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus TurningOff {
            get {
                // The id uses the Java field name TURNING_OFF, underscore included, not the .NET
                // name TurningOff; TurningOn follows the same rule.
                const string __id = "TURNING_OFF.Lio/jalralio/medkit/bluetooth/base/BluetoothStatus;";
                var __v = _members.StaticFields.GetObjectValue (__id);
                return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }
        
        [global::Android.Runtime.Register ("TURNING_ON")]
        public static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus TurningOn {
            get {
                const string __id = "TURNING_ON.Lio/jalralio/medkit/bluetooth/base/BluetoothStatus;";
                var __v = _members.StaticFields.GetObjectValue (__id);
                return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }
        
        /// <summary>
        /// JNI class handle of the enum, read from _members; Entries and Values pass it to their
        /// JNIEnv calls.
        /// </summary>
        internal static new nint class_ref {
            get {
                return BluetoothStatus._members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the base Java.Lang.Object this type's member table, so its lookups resolve against
        /// BluetoothStatus.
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
        /// Called by the runtime when a Java BluetoothStatus reference reaches .NET.
        /// </summary>
        internal BluetoothStatus (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Lookup table for the Java enum, resolving the "name.signature" ids used by the constants
        /// and ValueOf.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("io/jalralio/medkit/bluetooth/base/BluetoothStatus", typeof (BluetoothStatus));
        /// <summary>
        /// Method ID for the static getEntries, looked up on first read and reused afterwards.
        /// </summary>
        static IntPtr id_getEntries;
        public static unsafe global::Kotlin.Enums.IEnumEntries? Entries {
            [global::Android.Runtime.Register ("getEntries", "()Lkotlin/enums/EnumEntries;", "")]
            get {
                if (id_getEntries == IntPtr.Zero)
                    id_getEntries = JNIEnv.GetStaticMethodID (class_ref, "getEntries", "()Lkotlin/enums/EnumEntries;");
                // Wraps the Kotlin EnumEntries list of the four constants as IEnumEntries and
                // hands it the call's local reference.
                return global::Java.Lang.Object.GetObject<global::Kotlin.Enums.IEnumEntries> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getEntries), JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/jalralio/medkit/bluetooth/base/BluetoothStatus;", "")]
        public unsafe static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus? ValueOf (string? value)
        {
            // The Java string is a local reference, deleted in finally whether or not valueOf
            // succeeds.
            IntPtr native_value = JNIEnv.NewString (value);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_value);
                // Java's Enum.valueOf matches the exact name, so ValueOf("TURNING_ON") yields
                // TurningOn, while "TurningOn" or "on" makes the Java side throw instead of
                // returning null.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/jalralio/medkit/bluetooth/base/BluetoothStatus;", __args);
                return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        /// <summary>
        /// Method ID for the static values, cached like id_getEntries.
        /// </summary>
        static IntPtr id_values;
        [global::Android.Runtime.Register ("values", "()[Lio/jalralio/medkit/bluetooth/base/BluetoothStatus;", "")]
        public unsafe static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus[]? Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lio/jalralio/medkit/bluetooth/base/BluetoothStatus;");
            // Converts the Java array from values() into a managed BluetoothStatus[] and takes
            // over the local reference; each call gets a new array from Java.
            return (global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus[]?) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothStatus));
        }
        
    }
}
