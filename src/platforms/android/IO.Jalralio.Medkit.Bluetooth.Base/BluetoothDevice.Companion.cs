/*
 * Wraps the Kotlin companion object of BluetoothDevice, exposing its constructor and its fromMac
 * member to .NET over JNI. The constructor creates a Java instance and binds this wrapper to it.
 * FromMac then invokes fromMac on that instance with the address as a Java string and wraps the
 * BluetoothDevice it returns.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace IO.Jalralio.Medkit.Bluetooth.Base {
    
    
    public partial class BluetoothDevice {
        
        /// <summary>
        /// Built either by the runtime from an existing Java reference, through the internal
        /// constructor, or from .NET through the public constructor that takes the Kotlin marker.
        /// </summary>
        [global::Android.Runtime.Register("io/jalralio/medkit/bluetooth/base/BluetoothDevice$Companion", DoNotGenerateAcw=true)]
        public sealed class Companion : global::Java.Lang.Object {
            
            /// <summary>
            /// JNI class handle of the companion class, read from _members.
            /// </summary>
            internal static new nint class_ref {
                get {
                    return Companion._members.JniPeerType.PeerReference.Handle;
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

            internal Companion (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Lookup table for the nested Companion class; the "name.signature" ids below are
            /// resolved through it.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("io/jalralio/medkit/bluetooth/base/BluetoothDevice$Companion", typeof (Companion));
            /// <java-name>
            /// &lt;init&gt;
            /// </java-name>
            [global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
            public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Base was given IntPtr.Zero, so Handle is normally zero here; if a Java object is
                // already attached, no second one is created.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                try {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    // DefaultConstructorMarker is the Kotlin parameter type for synthetic
                    // constructors; a null marker is passed as a zero handle, a Java null.
                    __args [0] = new JniArgumentValue ((_constructor_marker == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
                    // StartCreateInstance yields the new Java reference, SetHandle binds this
                    // wrapper to it, and FinishCreateInstance completes construction; the handle
                    // has to be set between the two so the Java object already has its managed
                    // peer.
                    var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", ((global::Java.Lang.Object) this).GetType (), __args);
                    SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
                } finally {
                    // Keeps the marker wrapper reachable until the JNI call has used its handle.
                    global::System.GC.KeepAlive (_constructor_marker);
                }
            }

            [global::Android.Runtime.Register ("fromMac", "(Ljava/lang/String;)Lio/jalralio/medkit/bluetooth/base/BluetoothDevice;", "")]
            public unsafe global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice FromMac (string? address)
            {
                // The address becomes a JNI local reference, deleted in finally even if fromMac
                // throws.
                IntPtr native_address = JNIEnv.NewString (address);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_address);
                    // Called nonvirtually on this companion's Java object; the signature reads as
                    // one String in and a BluetoothDevice out.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fromMac.(Ljava/lang/String;)Lio/jalralio/medkit/bluetooth/base/BluetoothDevice;", this, __args);
                    // GetObject takes over the returned local reference and gives back the
                    // BluetoothDevice wrapper for it.
                    return global::Java.Lang.Object.GetObject<global::IO.Jalralio.Medkit.Bluetooth.Base.BluetoothDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    JNIEnv.DeleteLocalRef (native_address);
                }
            }
            
        }
    }
}
