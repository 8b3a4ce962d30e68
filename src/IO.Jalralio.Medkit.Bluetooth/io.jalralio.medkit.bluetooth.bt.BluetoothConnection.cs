/*
 * Wraps a Java BluetoothConnection built around an Android BluetoothSocket to move raw bytes over
 * it. The public constructor creates the Java object from a socket, while the internal one adopts
 * an existing reference. Bytes go out through a temporary Java array and come back as managed
 * arrays, and AvailableBytes reports the count the Java side gives. All calls resolve through the
 * shared _members table by exact JNI signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Jalralio.Medkit.Bluetooth.BT {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.bt']/class[@name='BluetoothConnection']"
	[global::Android.Runtime.Register ("io/jalralio/medkit/bluetooth/bt/BluetoothConnection", DoNotGenerateAcw=true)]
	public sealed class BluetoothConnection : global::Java.Lang.Object {
		/// <summary>
		/// Member table for the Java class; the constructor and all members resolve their Java
		/// calls through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/jalralio/medkit/bluetooth/bt/BluetoothConnection", typeof (BluetoothConnection));

		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "MemberList.Instance and XAPeerMembers.JniPeerType is already annotated.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2111", Justification = "MemberList.Instance and XAPeerMembers.JniPeerType is already annotated.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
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
		/// Adopts an existing Java BluetoothConnection reference; transfer decides who owns it.
		/// </summary>
		internal BluetoothConnection (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.bt']/class[@name='BluetoothConnection']/constructor[@name='BluetoothConnection' and count(parameter)=1 and parameter[1][@type='android.bluetooth.BluetoothSocket']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/bluetooth/BluetoothSocket;)V", "")]
		public unsafe BluetoothConnection (global::Android.Bluetooth.BluetoothSocket? socket) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when a handle is already attached to this instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((socket == null) ? IntPtr.Zero : ((global::Java.Lang.Object) socket).Handle);
				// The Java object is allocated first and bound with SetHandle before
				// FinishCreateInstance runs the constructor that takes the socket; a null socket
				// is passed as a null reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/bluetooth/BluetoothSocket;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/bluetooth/BluetoothSocket;)V", this, __args);
			} finally {
				// Keeps the socket wrapper alive until Java has received its handle.
				global::System.GC.KeepAlive (socket);
			}
		}

		public unsafe int AvailableBytes {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.bt']/class[@name='BluetoothConnection']/method[@name='getAvailableBytes' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAvailableBytes", "()I", "")]
			get {
				const string __id = "getAvailableBytes.()I";
				// Returns the primitive int from getAvailableBytes unchanged.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.bt']/class[@name='BluetoothConnection']/method[@name='read' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[global::Android.Runtime.Register ("read", "(Ljava/lang/Integer;)[B", "")]
		public unsafe byte[]? Read (global::Java.Lang.Integer? bufferSize) {
			// bufferSize is a boxed java.lang.Integer, so callers pass a Java.Lang.Integer or null
			// rather than an int; what null means is up to the Java method.
			const string __id = "read.(Ljava/lang/Integer;)[B";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((bufferSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bufferSize).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Converts the returned Java byte array into a managed byte array and takes over
				// its local reference; the cast is to a nullable array because Java may return
				// null.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::System.GC.KeepAlive (bufferSize);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.bt']/class[@name='BluetoothConnection']/method[@name='write' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("write", "([B)V", "")]
		public unsafe void Write (byte[]? data)
		{
			const string __id = "write.([B)V";
			// data is copied into a temporary Java array whose local reference is the only
			// argument.
			var native_data = global::Android.Runtime.JNIEnv.NewArray (data);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Afterwards, even if write threw, the Java array is copied back into data and its
				// local reference is released; both steps are skipped when data is null.
				if (data != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				}

				global::System.GC.KeepAlive (data);
			}
		}

	}
}
