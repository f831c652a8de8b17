/*
 * Reflection helpers that list a type's instance fields and non-obsolete properties across its
 * inheritance chain, and build readable type names. Each result is computed once per type and kept
 * in a static dictionary, so later calls return the same cached array or string. Recursion into
 * base types goes through the public cached methods, so every ancestor gets cached too.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace CALTAVIA {
	public static class TypeEx {
		/// <summary>
		/// Base-class fields come first, then those the type itself declares; callers share the
		/// returned cached array.
		/// </summary>
		public static FieldInfo[] EnumerateAllFields(this System.Type type) {
			if(!fields.ContainsKey(type)) {
				fields[type] = EnumerateAllFieldsImpl(type).ToArray();
			}
			return fields[type];
		}
		public static PropertyInfo[] EnumerateAllProperties(this System.Type type) {
			if(!props.ContainsKey(type)) {
				props[type] = EnumerateAllPropertiesImpl(type).ToArray();
			}
			return props[type];
		}
		/// <summary>
		/// Not cached; the declared static fields are read again on every enumeration.
		/// </summary>
		public static IEnumerable<FieldInfo> EnumerateDeclareStaticFields(this System.Type type) {
			foreach(var field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly)) {
				yield return field;
			}
		}
		public static string GetFormattedName(this System.Type type) {
			if(!formattedName.ContainsKey(type)) {
				formattedName[type] = GetFormattedNameImpl(type);
			}
			return formattedName[type];
		}
		static readonly Dictionary<System.Type,FieldInfo[]>		fields = new Dictionary<System.Type,FieldInfo[]>();
		static readonly Dictionary<System.Type,PropertyInfo[]>	props = new Dictionary<System.Type,PropertyInfo[]>();
		static readonly Dictionary<System.Type,string>			formattedName = new Dictionary<System.Type,string>();


		private static IEnumerable<FieldInfo> EnumerateAllFieldsImpl(System.Type type) {
			var baseType = type.BaseType;
			if(baseType != null) {
				foreach(var field in EnumerateAllFields(baseType)) {
					yield return field;
				}
			}

			foreach(var field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				yield return field;
			}
		}
		private static IEnumerable<PropertyInfo> EnumerateAllPropertiesImpl(this System.Type type) {
			var baseType = type.BaseType;
			if(baseType != null) {
				// The base list was already filtered when it was cached, so this check drops
				// nothing more.
				foreach(var field in EnumerateAllProperties(baseType)) {
					if(!IsValidProperty(field)) {
						continue;
					}
					yield return field;
				}
			}

			foreach(var field in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if(!IsValidProperty(field)) {
					continue;
				}
				yield return field;
			}
		}
		private static bool IsValidProperty(PropertyInfo p) {
			if(p.GetCustomAttributes(typeof(System.ObsoleteAttribute),true).Length > 0) {
				return false;
			}
			return true;
		}
		private static string GetFormattedNameImpl(System.Type type) {
			var name = type.Name;
			// Closed generic types get their argument names appended, e.g. List<int> becomes
			// "List`1<Int32>"; open definitions keep only the raw name.
			if(type.IsGenericType && !type.ContainsGenericParameters) {
				name += "<" + string.Join(", ",type.GetGenericArguments().Select(o => GetFormattedNameImpl(o)).ToArray()) + ">";
			}
			// Nested types are prefixed by their declaring types, so a nested Inner becomes
			// "Outer.Inner".
			if(type.IsNested) {
				name = GetFormattedNameImpl(type.DeclaringType) + "." + name;
			}
			return name;
		}
	}
}
