/*
 * Registers package-to-type mappings with the Java interop runtime, here with both lists empty,
 * and resolves Java type names to managed types.
 */
#pragma warning disable 1591

namespace Java.Interop {
	class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			global::Java.Interop.TypeManager.RegisterPackages (
					new string[]{
					},
					new global::System.Converter<string, global::System.Type>[]{
					}
			);
		}

		[global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage ("Trimming", "IL2057", Justification="Type.GetType() calls are preserved in RegisterPackages().")]
		static global::System.Type? Lookup (string[] mappings, string javaType)
		{
			// Returns null when the Java name has no mapping; otherwise it loads the mapped name
			// with Type.GetType.
			var type = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null) {
				return null;
			}
			return global::System.Type.GetType (type);
		}
	}
}
