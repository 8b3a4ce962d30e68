/*
 * Wraps the Java enum BondState, nested in BluetoothDevice, so .NET code can read its three
 * constants and call its static values, valueOf and Kotlin entries members over JNI. Each member
 * goes through the shared _members lookup table or the class_ref handle taken from it. Each
 * returned local reference is passed on with TransferLocalRef, so the resulting wrapper takes it
 * over and releases it. The only mutable state is the pair of lazily cached method IDs.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace IO.Jalralio.Medkit.Bluetooth.Base {
    
    
    public partial class BluetoothDevice {
        
        /// <summary>
        /// Instances come only from the Java side, through the internal constructor; .NET code gets
        /// them from the static properties, ValueOf or Values rather than creating new ones.
        /// </summary>
        [global::Android.Runtime.Register("io/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState", DoNotGenerateAcw=true)]
        public sealed class BondState : global::Java.Lang.Enum {
            
            /// <summary>
            /// JNI class handle of the Java enum, read from _members; Entries and Values need it
            /// for their JNIEnv calls, and `new` hides the inherited member of the same name.
            /// </summary>
            internal static new nint class_ref {
                get {
                    return BondState._members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Hands the base Java.Lang.Object this type's own member table, so its lookups resolve
            /// against BondState instead of a base class.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get {return _members;}
            }

            /// <summary>
            /// ThresholdClass and ThresholdType report the bound Java class and managed type to the
            /// base class; both come from _members, so they stay consistent with class_ref.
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
            /// Used by the runtime when a Java BondState reference reaches .NET; transfer says how
            /// this wrapper treats ownership of javaReference.
            /// </summary>
            internal BondState (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Shared lookup table keyed by the JNI class name, where $ marks the nested class; it
            /// resolves the fields and methods named by the "name.signature" ids below.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("io/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState", typeof (BondState));
            [global::Android.Runtime.Register("BONDED")]
            public static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState? Bonded {
                get {
                    // The id joins the field name and its JNI type signature with a dot, so this
                    // names the static field BONDED of type BondState; Bonding and None use the
                    // same form.
                    const string __id = "BONDED.Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;";
                    var __v = _members.StaticFields.GetObjectValue (__id);
                    // The field read returns a local reference that GetObject takes over; Java
                    // enum constants are single instances, so every read of Bonded refers to the
                    // same Java object.
                    return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
            
            [global::Android.Runtime.Register("BONDING")]
            public static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState? Bonding {
                get {
                    const string __id = "BONDING.Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;";
                    var __v = _members.StaticFields.GetObjectValue (__id);
                    return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
            
            [global::Android.Runtime.Register("NONE")]
            public static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState? None {
                get {
                    const string __id = "NONE.Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;";
                    var __v = _members.StaticFields.GetObjectValue (__id);
                    return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Method ID for the static getEntries, looked up on first read and reused by later
            /// reads.
            /// </summary>
            static IntPtr id_getEntries;
            public static unsafe global::Kotlin.Enums.IEnumEntries? Entries {
                [global::Android.Runtime.Register ("getEntries", "()Lkotlin/enums/EnumEntries;", "")]
                get {
                    if (id_getEntries == IntPtr.Zero)
                        id_getEntries = JNIEnv.GetStaticMethodID (class_ref, "getEntries", "()Lkotlin/enums/EnumEntries;");
                    // Wraps the Kotlin EnumEntries list of this enum's constants as IEnumEntries,
                    // handing the call's local reference to the wrapper.
                    return global::Java.Lang.Object.GetObject<global::Kotlin.Enums.IEnumEntries> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getEntries), JniHandleOwnership.TransferLocalRef);
                }
            }

            [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;", "")]
            public unsafe static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState? ValueOf (string? value)
            {
                // The Java string is a local reference created here, so finally deletes it even
                // when valueOf throws.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    // Java's Enum.valueOf matches the exact constant name, so ValueOf("BONDED")
                    // yields the same constant as Bonded, while "bonded" or any unknown name makes
                    // the Java side throw instead of returning null.
                    var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;", __args);
                    return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }

            /// <summary>
            /// Method ID for the static values, cached the same way as id_getEntries.
            /// </summary>
            static IntPtr id_values;
            [global::Android.Runtime.Register ("values", "()[Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;", "")]
            public unsafe static global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState[]? Values ()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lio/jalralio/medkit/bluetooth/base/BluetoothDevice$BondState;");
                // JNIEnv.GetArray turns the Java array from values() into a managed BondState[]
                // and takes over the local reference; Java's values() returns a fresh array per
                // call, so changing the result leaves later calls unaffected.
                return (global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState[]?) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice.BondState));
            }
            
        }
    }
}
