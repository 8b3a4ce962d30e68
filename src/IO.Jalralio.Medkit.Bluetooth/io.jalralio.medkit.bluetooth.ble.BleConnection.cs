/*
 * Wraps a Java BleConnection object that discovers services, reads and writes characteristics and
 * descriptors addressed by UUIDs, and opens notification and indication streams. Instances are
 * only adopted from existing Java references, since the only constructor takes a raw handle. The
 * read and write methods follow the Kotlin calling convention for suspending functions. They take
 * a continuation as their last argument and return either the result or the suspension marker; in
 * the latter case the real result arrives later through that continuation. Byte arrays pass
 * through temporary Java arrays and are copied back afterwards, and GC.KeepAlive holds every
 * argument until Java returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IO.Jalralio.Medkit.Bluetooth.Ble {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.ble']/class[@name='BleConnection']"
	[global::Android.Runtime.Register ("io/jalralio/medkit/bluetooth/ble/BleConnection", DoNotGenerateAcw=true)]
	public sealed class BleConnection : global::Java.Lang.Object {
		/// <summary>
		/// Member table for the Java BleConnection class; every method below resolves its Java
		/// method through it by the signature string in __id.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/jalralio/medkit/bluetooth/ble/BleConnection", typeof (BleConnection));

		/// <summary>
		/// Handle of the Java class, not of an instance.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes the same member table to the base class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "MemberList.Instance and XAPeerMembers.JniPeerType is already annotated.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2111", Justification = "MemberList.Instance and XAPeerMembers.JniPeerType is already annotated.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Tell the base class which Java class and which managed type this wrapper stands for.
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
		/// The only constructor: it wraps a Java object that already exists, for example one
		/// returned from another Java call, and transfer decides who owns the reference.
		/// </summary>
		internal BleConnection (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.ble']/class[@name='BleConnection']/method[@name='discoverServices' and count(parameter)=0]"
		[global::Android.Runtime.Register ("discoverServices", "()Ljava/util/Map;", "")]
		public unsafe global::System.Collections.Generic.IDictionary<global::Java.Util.UUID, global::System.Collections.Generic.IList<global::Java.Util.UUID>>? DiscoverServices () {
			// Wraps the returned java.util.Map as a dictionary from UUID to a list of UUIDs; which
			// UUIDs appear is decided entirely on the Java side.
			const string __id = "discoverServices.()Ljava/util/Map;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaDictionary<global::Java.Util.UUID, global::System.Collections.Generic.IList<global::Java.Util.UUID>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.ble']/class[@name='BleConnection']/method[@name='readCharacteristic' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("readCharacteristic", "(Ljava/util/UUID;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? ReadCharacteristic (global::Java.Util.UUID? characteristicUuid, global::Kotlin.Coroutines.IContinuation? _completion) {
			// A Kotlin suspend function seen through JNI. _completion is the continuation the Java
			// side resumes, and the returned object is either the read result or the suspension
			// marker, so the return value must not be treated as data without checking for that
			// marker.
			const string __id = "readCharacteristic.(Ljava/util/UUID;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			try {
				var __args = stackalloc JniArgumentValue [2];
				// Null UUIDs and a null continuation are passed on as null Java references;
				// nothing is checked on the managed side.
				__args [0] = new JniArgumentValue ((characteristicUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristicUuid).Handle);
				__args [1] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The result comes back untyped as Java.Lang.Object because the suspend convention
				// erases the real result type.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (characteristicUuid);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.ble']/class[@name='BleConnection']/method[@name='readDescriptor' and count(parameter)=4 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='java.util.UUID'] and parameter[3][@type='java.util.UUID'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("readDescriptor", "(Ljava/util/UUID;Ljava/util/UUID;Ljava/util/UUID;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? ReadDescriptor (global::Java.Util.UUID? serviceUuid, global::Java.Util.UUID? characteristicUuid, global::Java.Util.UUID? descriptorUuid, global::Kotlin.Coroutines.IContinuation? _completion) {
			// Same suspend convention as ReadCharacteristic, but the target is addressed by
			// service, characteristic and descriptor UUID, in the argument order the Java
			// signature requires.
			const string __id = "readDescriptor.(Ljava/util/UUID;Ljava/util/UUID;Ljava/util/UUID;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((serviceUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) serviceUuid).Handle);
				__args [1] = new JniArgumentValue ((characteristicUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristicUuid).Handle);
				__args [2] = new JniArgumentValue ((descriptorUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) descriptorUuid).Handle);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Each reference argument is kept alive until the call has returned.
				global::System.GC.KeepAlive (serviceUuid);
				global::System.GC.KeepAlive (characteristicUuid);
				global::System.GC.KeepAlive (descriptorUuid);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.ble']/class[@name='BleConnection']/method[@name='setupIndication' and count(parameter)=1 and parameter[1][@type='java.util.UUID']]"
		[global::Android.Runtime.Register ("setupIndication", "(Ljava/util/UUID;)Lkotlinx/coroutines/flow/Flow;", "")]
		public unsafe global::Xamarin.KotlinX.Coroutines.Flow.IFlow? SetupIndication (global::Java.Util.UUID? characteristicUuid) {
			// Returns a Kotlin Flow for the given characteristic UUID; SetupNotification differs
			// only in which Java method it calls.
			const string __id = "setupIndication.(Ljava/util/UUID;)Lkotlinx/coroutines/flow/Flow;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((characteristicUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristicUuid).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.Flow.IFlow> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (characteristicUuid);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.ble']/class[@name='BleConnection']/method[@name='setupNotification' and count(parameter)=1 and parameter[1][@type='java.util.UUID']]"
		[global::Android.Runtime.Register ("setupNotification", "(Ljava/util/UUID;)Lkotlinx/coroutines/flow/Flow;", "")]
		public unsafe global::Xamarin.KotlinX.Coroutines.Flow.IFlow? SetupNotification (global::Java.Util.UUID? characteristicUuid) {
			// Same marshalling as SetupIndication, calling setupNotification.
			const string __id = "setupNotification.(Ljava/util/UUID;)Lkotlinx/coroutines/flow/Flow;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((characteristicUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristicUuid).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.Flow.IFlow> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (characteristicUuid);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.ble']/class[@name='BleConnection']/method[@name='writeCharacteristic' and count(parameter)=3 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='byte[]'] and parameter[3][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("writeCharacteristic", "(Ljava/util/UUID;[BLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? WriteCharacteristic (global::Java.Util.UUID? characteristicUuid, byte[]? data, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			const string __id = "writeCharacteristic.(Ljava/util/UUID;[BLkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			// data is copied into a new Java byte array, and that array's local reference is
			// passed as the second argument; the managed array itself never crosses JNI.
			var native_data = global::Android.Runtime.JNIEnv.NewArray (data);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((characteristicUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristicUuid).Handle);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// After the call, even one that throws, the Java array is copied back into data,
				// so changes the Java side made to it show up in the caller's array; the local
				// reference is then released. Both steps are skipped when no array was passed.
				if (data != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				}

				global::System.GC.KeepAlive (characteristicUuid);
				// data and the other arguments stay reachable until the copy back and release are
				// done.
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.jalralio.medkit.bluetooth.ble']/class[@name='BleConnection']/method[@name='writeDescriptor' and count(parameter)=5 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='java.util.UUID'] and parameter[3][@type='java.util.UUID'] and parameter[4][@type='byte[]'] and parameter[5][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("writeDescriptor", "(Ljava/util/UUID;Ljava/util/UUID;Ljava/util/UUID;[BLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? WriteDescriptor (global::Java.Util.UUID? serviceUuid, global::Java.Util.UUID? characteristicUuid, global::Java.Util.UUID? descriptorUuid, byte[]? data, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Combines the three-UUID addressing of ReadDescriptor with the byte-array handling of
			// WriteCharacteristic. data is the fourth argument, and the continuation stays last as
			// the suspend convention requires.
			const string __id = "writeDescriptor.(Ljava/util/UUID;Ljava/util/UUID;Ljava/util/UUID;[BLkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			var native_data = global::Android.Runtime.JNIEnv.NewArray (data);
			try {
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((serviceUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) serviceUuid).Handle);
				__args [1] = new JniArgumentValue ((characteristicUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristicUuid).Handle);
				__args [2] = new JniArgumentValue ((descriptorUuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) descriptorUuid).Handle);
				__args [3] = new JniArgumentValue (native_data);
				__args [4] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copy back and release happen only when data was supplied, as in
				// WriteCharacteristic.
				if (data != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				}

				global::System.GC.KeepAlive (serviceUuid);
				global::System.GC.KeepAlive (characteristicUuid);
				global::System.GC.KeepAlive (descriptorUuid);
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (_completion);
			}
		}

	}
}
