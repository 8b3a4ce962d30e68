// How a C# app awaits the library's suspend functions and collects its flows: a Continuation and a FlowCollector
// implemented in C#, with no dispatcher of their own (results may come on any thread).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Runtime;
using Kotlin.Coroutines;
using Kotlin.Coroutines.Intrinsics;
using Xamarin.KotlinX.Coroutines.Flow;

sealed class Await : Java.Lang.Object, IContinuation {
	/// <summary>
	/// Continuations run off the thread that calls ResumeWith, so a Kotlin thread resuming this
	/// never runs the blocked waiter's code inline.
	/// </summary>
	readonly TaskCompletionSource<Java.Lang.Object?> result = new (TaskCreationOptions.RunContinuationsAsynchronously);

	/// <summary>
	/// No dispatcher of its own, so ResumeWith may arrive on any thread the library resumes from.
	/// </summary>
	public ICoroutineContext Context => EmptyCoroutineContext.Instance;

	public void ResumeWith (Java.Lang.Object? value)
	{
		// A failed suspend function resumes with a kotlin.Result$Failure box instead of throwing;
		// its text becomes the exception message.
		if (value != null && JNIEnv.GetClassNameFromInstance (value.Handle) == "kotlin.Result$Failure")
			result.TrySetException (new Java.Lang.Throwable (value.ToString ()));
		else
			result.TrySetResult (value);
	}

	// Calls a suspend function and returns its value, at once or once it resumes.
	public static Java.Lang.Object? Run (Func<IContinuation, Java.Lang.Object?> call)
	{
		var continuation = new Await ();
		var value = call (continuation);
		// Any value other than the COROUTINE_SUSPENDED marker, null included, is the finished
		// result; only the marker means ResumeWith comes later.
		if (value == null || !value.Equals (IntrinsicsKt.COROUTINE_SUSPENDED))
			return value;
		var task = continuation.result.Task;
		// Blocks the caller for at most 10 seconds. A resume after that is ignored, because
		// TrySet* does nothing once the task is set.
		if (Task.WhenAny (task, Task.Delay (TimeSpan.FromSeconds (10))).Result != task)
			throw new TimeoutException ("the suspend function did not resume");
		// Rethrows the Throwable itself rather than an AggregateException.
		return task.GetAwaiter ().GetResult ();
	}

	public static byte[]? Bytes (Java.Lang.Object? value) =>
		value == null ? null : (byte[]?) JNIEnv.GetArray (value.Handle, JniHandleOwnership.DoNotTransfer, typeof (byte));
}

// Collects a flow until it completes or has given `count` items; then it stops the flow by throwing from emit.
// A collection that timed out is stopped the same way, at the flow's next item.
sealed class Collector : Java.Lang.Object, IFlowCollector {
	readonly int count;
	/// <summary>
	/// Set on the caller's thread after a timeout while Emit may be running on the flow's thread.
	/// </summary>
	volatile bool abandoned;
	readonly Action<Java.Lang.Object?>? each;
	readonly List<Java.Lang.Object?> items = new ();

	Collector (int count, Action<Java.Lang.Object?>? each)
	{
		this.count = count;
		this.each = each;
	}

	public Java.Lang.Object? Emit (Java.Lang.Object? value, IContinuation completion)
	{
		if (abandoned)
			throw new OperationCanceledException ("collection abandoned");
		items.Add (value);
		each?.Invoke (value);
		// A count of zero or less never matches, because the count is already 1 here, so the flow
		// runs until it completes.
		if (items.Count == count)
			throw new OperationCanceledException ("collected enough");
		return null;
	}

	public static List<Java.Lang.Object?> Take (IFlow flow, int count, Action<Java.Lang.Object?>? each = null)
	{
		var collector = new Collector (count, each);
		try {
			Await.Run (continuation => flow.Collect (collector, continuation));
		} catch (TimeoutException) {
			// The flow keeps running after the wait ends; this makes its next Emit throw before
			// the callback runs.
			collector.abandoned = true;
			throw;
		} catch (Exception) when (collector.items.Count == count) {
		}
		return collector.items;
	}
}
