// Stand-in for Mono.Android's JavaList, JavaSet and JavaDictionary: java.util collections copied element by element
// into .NET collections (strings, peers, nested lists) and back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime {

	/// <summary>
	/// Adding to or removing from a JavaList here changes only the .NET copy made at conversion
	/// time. Mono.Android's JavaList wraps the Java list, and its members read and write through to
	/// it. The same holds for JavaSet and JavaDictionary below.
	/// </summary>
	public class JavaList<T> : List<T> {
		public static IList<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaConvert.Fill<JavaList<T>, T> (new JavaList<T> (), handle, transfer);
	}

	public class JavaSet<T> : HashSet<T> {
		public static ICollection<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaConvert.Fill<JavaSet<T>, T> (new JavaSet<T> (), handle, transfer);

		public static unsafe IntPtr ToLocalJniHandle (ICollection<T>? items) =>
			JavaConvert.Build ("java/util/LinkedHashSet", items, (set, item) => {
				var value = JavaConvert.ToLocal (item);
				JNIEnv.CallBooleanMethod (set, JNIEnv.GetMethodID (JNIEnv.FindClass ("java/util/Set"), "add", "(Ljava/lang/Object;)Z"), (JValue*) &value);
				JNIEnv.DeleteLocalRef (value);
			});
	}

	public class JavaDictionary<K, V> : Dictionary<K, V> where K : notnull {
		public static IDictionary<K, V>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			var result = new JavaDictionary<K, V> ();
			var entries = JavaConvert.Call (handle, "java/util/Map", "entrySet", "()Ljava/util/Set;");
			foreach (var entry in JavaConvert.Elements (entries)) {
				var key = JavaConvert.Call (entry, "java/util/Map$Entry", "getKey", "()Ljava/lang/Object;");
				var value = JavaConvert.Call (entry, "java/util/Map$Entry", "getValue", "()Ljava/lang/Object;");
				result.Add ((K) JavaConvert.FromLocal (key, typeof (K))!, (V) JavaConvert.FromLocal (value, typeof (V))!);
				JNIEnv.DeleteLocalRef (entry);
			}
			JNIEnv.DeleteLocalRef (entries);
			JNIEnv.Release (handle, transfer);
			return result;
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V>? items) =>
			JavaConvert.Build ("java/util/LinkedHashMap", items, (map, item) => JNIEnv.DeleteLocalRef (
				JavaConvert.Call (map, "java/util/Map", "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", item.Key, item.Value)));
	}

	static unsafe class JavaConvert {
		// Takes over the local reference.
		internal static object? FromLocal (IntPtr local, Type type)
		{
			if (type == typeof (string))
				return JNIEnv.GetString (local, JniHandleOwnership.TransferLocalRef);
			if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (IList<>))
				return typeof (JavaList<>).MakeGenericType (type.GetGenericArguments ()).GetMethod ("FromJniHandle")!.Invoke (null, new object [] { local, JniHandleOwnership.TransferLocalRef });
			return Java.Lang.Object.GetObject (local, JniHandleOwnership.TransferLocalRef, type);
		}

		/// <summary>
		/// Only null, strings and peers convert. Anything else, such as a boxed int or bool, throws
		/// NotSupportedException here, while Mono.Android's conversions box such primitives into
		/// their java.lang wrapper objects.
		/// </summary>
		internal static IntPtr ToLocal (object? value) => value switch {
			null => IntPtr.Zero,
			string text => JNIEnv.NewString (text),
			IJavaObject peer => JNIEnv.ToLocalJniHandle (peer),
			_ => throw new NotSupportedException ($"{value.GetType ()} has no Java counterpart"),
		};

		internal static IntPtr[] Elements (IntPtr collection)
		{
			var array = Call (collection, "java/util/Collection", "toArray", "()[Ljava/lang/Object;");
			var result = Enumerable.Range (0, JNIEnv.GetArrayLength (array)).Select (i => JNIEnv.GetObjectArrayElement (array, i)).ToArray ();
			JNIEnv.DeleteLocalRef (array);
			return result;
		}

		internal static C? Fill<C, T> (C target, IntPtr handle, JniHandleOwnership transfer) where C : class, ICollection<T>
		{
			if (handle == IntPtr.Zero)
				return null;
			foreach (var element in Elements (handle))
				target.Add ((T) FromLocal (element, typeof (T))!);
			JNIEnv.Release (handle, transfer);
			return target;
		}

		internal static IntPtr Build<T> (string className, IEnumerable<T>? items, Action<IntPtr, T> add)
		{
			if (items == null)
				return IntPtr.Zero;
			var kls = JNIEnv.FindClass (className);
			var result = JNIEnv.NewObject (kls, JNIEnv.GetMethodID (kls, "<init>", "()V"), null);
			foreach (var item in items)
				add (result, item);
			return result;
		}

		// Calls a method that returns an object; returns its local reference.
		internal static IntPtr Call (IntPtr target, string className, string name, string signature, params object?[] args)
		{
			var refs = args.Select (ToLocal).ToArray ();
			try {
				var method = JNIEnv.GetMethodID (JNIEnv.FindClass (className), name, signature);
				fixed (IntPtr* p = refs)
					return JNIEnv.CallObjectMethod (target, method, (JValue*) p);
			} finally {
				foreach (var r in refs.Where (r => r != IntPtr.Zero))
					JNIEnv.DeleteLocalRef (r);
			}
		}
	}
}
