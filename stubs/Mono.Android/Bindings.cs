// Stand-in for the C# bindings of Mono.Android (Android.Content, Android.App, Android.Bluetooth), Xamarin.Kotlin.StdLib and
// Xamarin.KotlinX.Coroutines.Core: only the types and members the binding, the example and the tests use, calling the JVM through JNI.
using System;
using Android.Runtime;
using Java.Interop;

namespace Kotlin.Coroutines {

	/// <summary>
	/// ICoroutineContext declares no members here. Kotlin's CoroutineContext, and the
	/// Xamarin.Kotlin.StdLib interface bound from it, has get, fold, plus and minusKey. Code that
	/// holds one here can only pass the context along by its handle.
	/// </summary>
	[Register ("kotlin/coroutines/CoroutineContext", "", "Kotlin.Coroutines.ICoroutineContextInvoker")]
	public interface ICoroutineContext : IJavaObject {
	}

	[Register ("kotlin/coroutines/Continuation", "", "Kotlin.Coroutines.IContinuationInvoker")]
	public interface IContinuation : IJavaObject {
		ICoroutineContext Context {
			[Register ("getContext", "()Lkotlin/coroutines/CoroutineContext;", "")]
			get;
		}

		[Register ("resumeWith", "(Ljava/lang/Object;)V", "")]
		void ResumeWith (Java.Lang.Object? result);
	}

	[Register ("kotlin/coroutines/Continuation", DoNotGenerateAcw=true)]
	internal sealed class IContinuationInvoker : Java.Lang.Object, IContinuation {
		static readonly JniPeerMembers _members = new XAPeerMembers ("kotlin/coroutines/Continuation", typeof (IContinuationInvoker));
		public override JniPeerMembers JniPeerMembers => _members;
		public IContinuationInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public unsafe ICoroutineContext Context =>
			GetObject<ICoroutineContext> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getContext.()Lkotlin/coroutines/CoroutineContext;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;

		public unsafe void ResumeWith (Java.Lang.Object? result)
		{
			var __args = stackalloc JniArgumentValue [] { new JniArgumentValue (result?.Handle ?? IntPtr.Zero) };
			_members.InstanceMethods.InvokeAbstractVoidMethod ("resumeWith.(Ljava/lang/Object;)V", this, __args);
		}
	}

	[Register ("kotlin/coroutines/EmptyCoroutineContext", DoNotGenerateAcw=true)]
	public sealed class EmptyCoroutineContext : Java.Lang.Object, ICoroutineContext {
		static readonly JniPeerMembers _members = new XAPeerMembers ("kotlin/coroutines/EmptyCoroutineContext", typeof (EmptyCoroutineContext));
		public override JniPeerMembers JniPeerMembers => _members;
		internal EmptyCoroutineContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("INSTANCE")]
		public static EmptyCoroutineContext Instance =>
			GetObject<EmptyCoroutineContext> (_members.StaticFields.GetObjectValue ("INSTANCE.Lkotlin/coroutines/EmptyCoroutineContext;").Handle, JniHandleOwnership.TransferLocalRef)!;
	}
}

namespace Kotlin.Coroutines.Intrinsics {

	public static class IntrinsicsKt {
		static readonly JniPeerMembers _members = new XAPeerMembers ("kotlin/coroutines/intrinsics/IntrinsicsKt", typeof (IntrinsicsKt));

		public static unsafe Java.Lang.Object COROUTINE_SUSPENDED {
			[Register ("getCOROUTINE_SUSPENDED", "()Ljava/lang/Object;", "")]
			get => Java.Lang.Object.GetObject<Java.Lang.Object> (_members.StaticMethods.InvokeObjectMethod ("getCOROUTINE_SUSPENDED.()Ljava/lang/Object;", null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}
}

namespace Kotlin.Enums {

	[Register ("kotlin/enums/EnumEntries", "", "Kotlin.Enums.IEnumEntriesInvoker")]
	public interface IEnumEntries : IJavaObject {
		[Register ("size", "()I", "")]
		int Size ();

		[Register ("get", "(I)Ljava/lang/Object;", "")]
		Java.Lang.Object? Get (int index);
	}

	[Register ("kotlin/enums/EnumEntries", DoNotGenerateAcw=true)]
	internal sealed class IEnumEntriesInvoker : Java.Lang.Object, IEnumEntries {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/util/List", typeof (IEnumEntriesInvoker));
		public override JniPeerMembers JniPeerMembers => _members;
		public IEnumEntriesInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public unsafe int Size () => _members.InstanceMethods.InvokeAbstractInt32Method ("size.()I", this, null);

		public unsafe Java.Lang.Object? Get (int index)
		{
			var __args = stackalloc JniArgumentValue [] { new JniArgumentValue (index) };
			return GetObject<Java.Lang.Object> (_members.InstanceMethods.InvokeAbstractObjectMethod ("get.(I)Ljava/lang/Object;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}

namespace Kotlin.Jvm.Internal {

	[Register ("kotlin/jvm/internal/DefaultConstructorMarker", DoNotGenerateAcw=true)]
	public sealed class DefaultConstructorMarker : Java.Lang.Object {
		internal DefaultConstructorMarker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Xamarin.KotlinX.Coroutines.Flow {

	[Register ("kotlinx/coroutines/flow/FlowCollector", "", "Xamarin.KotlinX.Coroutines.Flow.IFlowCollectorInvoker")]
	public interface IFlowCollector : IJavaObject {
		[Register ("emit", "(Ljava/lang/Object;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		Java.Lang.Object? Emit (Java.Lang.Object? value, Kotlin.Coroutines.IContinuation completion);
	}

	[Register ("kotlinx/coroutines/flow/Flow", "", "Xamarin.KotlinX.Coroutines.Flow.IFlowInvoker")]
	public interface IFlow : IJavaObject {
		[Register ("collect", "(Lkotlinx/coroutines/flow/FlowCollector;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		Java.Lang.Object? Collect (IFlowCollector collector, Kotlin.Coroutines.IContinuation completion);
	}

	[Register ("kotlinx/coroutines/flow/Flow", DoNotGenerateAcw=true)]
	internal sealed class IFlowInvoker : Java.Lang.Object, IFlow {
		static readonly JniPeerMembers _members = new XAPeerMembers ("kotlinx/coroutines/flow/Flow", typeof (IFlowInvoker));
		public override JniPeerMembers JniPeerMembers => _members;
		public IFlowInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public unsafe Java.Lang.Object? Collect (IFlowCollector collector, Kotlin.Coroutines.IContinuation completion)
		{
			var __args = stackalloc JniArgumentValue [] { new JniArgumentValue (collector.Handle), new JniArgumentValue (completion.Handle) };
			return GetObject<Java.Lang.Object> (_members.InstanceMethods.InvokeAbstractObjectMethod ("collect.(Lkotlinx/coroutines/flow/FlowCollector;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}

namespace Android.Content {

	/// <summary>
	/// Context here is a concrete class with nothing beyond the peer plumbing. Mono.Android's
	/// Context is abstract and binds the many members of android.content.Context. Here a Context is
	/// only something to hand to Java code.
	/// </summary>
	[Register ("android/content/Context", DoNotGenerateAcw=true)]
	public class Context : Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/content/Context", typeof (Context));
		public override JniPeerMembers JniPeerMembers => _members;
		protected internal Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Android.App {

	public static class Application {
		// On a phone the running application; here one context of the stand-in Android framework (stubs/android).
		static readonly Lazy<Android.Content.Context> context = new (() => {
			var kls = JNIEnv.FindClass ("android/content/Context");
			unsafe {
				return new Android.Content.Context (JNIEnv.NewObject (kls, JNIEnv.GetMethodID (kls, "<init>", "()V"), null), JniHandleOwnership.TransferLocalRef);
			}
		});

		public static Android.Content.Context Context => context.Value;
	}
}

namespace Android.Bluetooth {

	[Register ("android/bluetooth/BluetoothDevice", DoNotGenerateAcw=true)]
	public sealed class BluetoothDevice : Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/bluetooth/BluetoothDevice", typeof (BluetoothDevice));
		public override JniPeerMembers JniPeerMembers => _members;
		internal BluetoothDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public unsafe string? Address {
			[Register ("getAddress", "()Ljava/lang/String;", "")]
			get => JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAddress.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("createRfcommSocketToServiceRecord", "(Ljava/util/UUID;)Landroid/bluetooth/BluetoothSocket;", "")]
		public unsafe BluetoothSocket? CreateRfcommSocketToServiceRecord (Java.Util.UUID? uuid)
		{
			var __args = stackalloc JniArgumentValue [] { new JniArgumentValue (uuid?.Handle ?? IntPtr.Zero) };
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("createRfcommSocketToServiceRecord.(Ljava/util/UUID;)Landroid/bluetooth/BluetoothSocket;", this, __args);
			return GetObject<BluetoothSocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("android/bluetooth/BluetoothSocket", DoNotGenerateAcw=true)]
	public sealed class BluetoothSocket : Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/bluetooth/BluetoothSocket", typeof (BluetoothSocket));
		public override JniPeerMembers JniPeerMembers => _members;
		internal BluetoothSocket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("connect", "()V", "")]
		public unsafe void Connect () => _members.InstanceMethods.InvokeNonvirtualVoidMethod ("connect.()V", this, null);
	}
}

namespace _Microsoft.Android.Resource.Designer {

	// Stand-in for the resource designer assembly that the Android build generates; this library declares no resources.
	public class Resource {
	}
}
