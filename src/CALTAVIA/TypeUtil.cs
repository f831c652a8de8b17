using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace CALTAVIA
{
	/// <summary>
	/// Reflection helpers for the config reader and the code generators: what kind of collection a
	/// type is, its element types, tagged fields and attributes.
	/// </summary>
	public static class TypeUtil
	{
		/// <summary>
		/// Static fields of type (public or not) that carry an attribute of type tag.
		/// </summary>
		public static List<FieldInfo> GetTagedFields(this Type type, Type tag)
		{
			return type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
				.Where(f => f.IsDefined(tag, true)).ToList();
		}

		public static List<FieldAndAttribute<T>> GetFieldAndAttribute<T>(Type type) where T : Attribute
		{
			var list = new List<FieldAndAttribute<T>>();
			foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance))
			{
				var attr = GetCustomAttribute<T>(field, true);
				if (attr != null)
					list.Add(new FieldAndAttribute<T> { field = field, attribute = attr });
			}
			return list;
		}

		public static List<FieldInfo> GetPublicInstanceFieldsExcept(Type type, Type[] ignoreAttributes)
		{
			return type.GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Where(f => !ignoreAttributes.Any(a => f.IsDefined(a, true))).ToList();
		}

		public static T GetCustomAttribute<T>(MemberInfo member, bool inherit) where T : Attribute
		{
			var attrs = member.GetCustomAttributes(typeof(T), inherit);
			return attrs.Length > 0 ? (T)attrs[0] : null;
		}

		public static T GetAttribute<T>(MemberInfo member) where T : Attribute
		{
			return GetCustomAttribute<T>(member, false);
		}

		/// <summary>
		/// The types named by the XmlInclude attributes of type and, in turn, of those types.
		/// </summary>
		public static List<Type> GetXmlIncludeTypes(Type type)
		{
			var types = new List<Type>();
			foreach (XmlIncludeAttribute attr in type.GetCustomAttributes(typeof(XmlIncludeAttribute), false))
			{
				if (attr.Type == null || types.Contains(attr.Type))
					continue;
				types.Add(attr.Type);
				types.AddRange(GetXmlIncludeTypes(attr.Type).Where(t => !types.Contains(t)));
			}
			return types;
		}

		public static bool IsArray(Type type)
		{
			return type.IsArray;
		}

		public static bool IsEnum(Type type)
		{
			return type.IsEnum;
		}

		public static bool IsClass(Type type)
		{
			return type.IsClass;
		}

		public static bool IsValueType(Type type)
		{
			return type.IsValueType;
		}

		public static bool IsDelegation(Type type)
		{
			return typeof(Delegate).IsAssignableFrom(type);
		}

		private static bool IsGeneric(Type type, Type definition)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == definition;
		}

		private static Type FindGenericBase(Type type, Type definition)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				if (IsGeneric(t, definition))
					return t;
			}
			return null;
		}

		public static bool IsDictionary(Type type)
		{
			return IsGeneric(type, typeof(Dictionary<,>));
		}

		public static bool IsSubclassOfDictionary(this Type type)
		{
			return FindGenericBase(type, typeof(Dictionary<,>)) != null;
		}

		public static bool IsObjectDictionary(Type type)
		{
			return IsGeneric(type, typeof(ObjectDictionary<,>));
		}

		public static bool IsSubclassOfObjectDictionary(this Type type)
		{
			return FindGenericBase(type, typeof(ObjectDictionary<,>)) != null;
		}

		public static bool IsSubclassOfList(this Type type)
		{
			return FindGenericBase(type, typeof(List<>)) != null;
		}

		public static bool IsSubclassOfHashSet(Type type)
		{
			return FindGenericBase(type, typeof(HashSet<>)) != null;
		}

		public static Type GetDictionaryKeyType(this Type type)
		{
			var t = FindGenericBase(type, typeof(Dictionary<,>)) ?? FindGenericBase(type, typeof(ObjectDictionary<,>));
			return t.GetGenericArguments()[0];
		}

		public static Type GetDictionaryValueType(this Type type)
		{
			var t = FindGenericBase(type, typeof(Dictionary<,>)) ?? FindGenericBase(type, typeof(ObjectDictionary<,>));
			return t.GetGenericArguments()[1];
		}

		public static Type GetHashSetValueType(Type type)
		{
			return FindGenericBase(type, typeof(HashSet<>)).GetGenericArguments()[0];
		}

		public static Type GetArrayValueType(this Type type)
		{
			return type.GetElementType();
		}

		public static Type GetListValueType(this Type type)
		{
			return FindGenericBase(type, typeof(List<>)).GetGenericArguments()[0];
		}

		/// <summary>
		/// A list or a hash set (not an array, not a dictionary).
		/// </summary>
		public static bool IsCollection(this Type type)
		{
			return IsSubclassOfList(type) || IsSubclassOfHashSet(type);
		}

		public static Type GetCollectionValueType(this Type type)
		{
			return IsSubclassOfList(type) ? GetListValueType(type) : GetHashSetValueType(type);
		}

		/// <summary>
		/// Name of a nested type with its outer types, e.g. "ConfItemGift.GiftContainedItem"; a generic
		/// type as C# writes it, e.g. "AnimKeyFrame<System.Single>".
		/// </summary>
		public static string GetTypeNameWithNest(Type type)
		{
			var name = type.IsGenericType ? GetGenericTypeName(type) + "<" + string.Join(", ", type.GetGenericArguments().Select(GetQualifiedTypeName)) + ">" : type.Name;
			return type.DeclaringType != null ? GetTypeNameWithNest(type.DeclaringType) + "." + name : name;
		}

		/// <summary>
		/// The name with its namespace, e.g. "Metadata.Range" (System.Range has the same short name).
		/// </summary>
		public static string GetQualifiedTypeName(Type type)
		{
			return type.Namespace == null ? GetTypeNameWithNest(type) : type.Namespace + "." + GetTypeNameWithNest(type);
		}

		/// <summary>
		/// Name of a generic type without its arity, e.g. "HashSet" for HashSet&lt;int&gt;.
		/// </summary>
		public static string GetGenericTypeName(Type type)
		{
			var name = type.Name;
			var index = name.IndexOf('`');
			return index < 0 ? name : name.Substring(0, index);
		}

		public static object InvokeDefaultConstructor(Type type)
		{
			if (type.IsArray)
				return Array.CreateInstance(type.GetElementType(), 0);
			return Activator.CreateInstance(type, true);
		}

		public static void UpdateDictionary(IDictionary dict, Array data, FieldInfo field, FieldInfo keyField, string configPath)
		{
			if (data == null)
				return;
			foreach (var item in data)
			{
				var key = keyField.GetValue(item);
				WarnKey(dict.Contains(key), key, configPath);
				dict[key] = item;
			}
		}

		public static void UpdateDictionary(IObjectDictionary dict, Array data, FieldInfo field, FieldInfo keyField, string configPath)
		{
			if (data == null)
				return;
			foreach (var item in data)
			{
				var key = keyField.GetValue(item);
				WarnKey(dict.ContainsObjectKey(key), key, configPath);
				dict.SetElem(key, item);
			}
		}

		/// <summary>
		/// Warns on a repeated or zero id when the reader asks for it; a later row replaces the
		/// earlier one.
		/// </summary>
		private static void WarnKey(bool exists, object key, string configPath)
		{
			if (ConfigSerializer.WarnOnZeroID && Convert.ToInt32(key) == 0)
				LogMan.Warning("{0}: id is 0", configPath);
			else if (ConfigSerializer.WarnOnDuplicatedID && exists)
				LogMan.Warning("{0}: id {1} is repeated", configPath, key);
		}
	}
}
