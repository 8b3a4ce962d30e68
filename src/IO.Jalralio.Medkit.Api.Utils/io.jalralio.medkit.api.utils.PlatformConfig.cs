/*
 * Wraps a Java object of class io/jalralio/medkit/api/utils/PlatformConfig, built from an Android
 * Context, as a managed peer. The static _members holds the JNI class lookup, and class_ref,
 * JniPeerMembers, ThresholdClass and ThresholdType all read from it, so calls resolve against that
 * Java class. The public constructor creates the Java instance in two steps, StartCreateInstance
 * and then FinishCreateInstance, and binds its handle in between. The internal constructor instead
 * wraps a reference that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Jalralio.Medkit.Api.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.jalralio.medkit.api.utils']/class[@name='PlatformConfig']"
	[global::Android.Runtime.Register ("io/jalralio/medkit/api/utils/PlatformConfig", DoNotGenerateAcw=true)]
	public sealed class PlatformConfig : global::Java.Lang.Object {
		/// <summary>
		/// There is one instance per type, shared by every PlatformConfig, and it caches the class
		/// reference so the lookup is done once.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/jalralio/medkit/api/utils/PlatformConfig", typeof (PlatformConfig));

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
		/// Wraps an existing Java reference; transfer says whether this peer takes over the JNI
		/// reference or only borrows it.
		/// </summary>
		internal PlatformConfig (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.jalralio.medkit.api.utils']/class[@name='PlatformConfig']/constructor[@name='PlatformConfig' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe PlatformConfig (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means this managed object is already bound to a Java
			// instance, so a second one is not created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One JNI argument slot for the single Context parameter; a null context is passed
				// as a null JNI reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((object) this).GetType (), __args);
				// The returned local reference is handed to the peer, which takes it over, before
				// FinishCreateInstance completes construction with the same signature and
				// arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the managed context reachable until the JNI calls that used its raw Handle
				// have returned.
				global::System.GC.KeepAlive (context);
			}
		}

	}
}
