using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace CALTAVIA
{
	/// <summary>
	/// Fills the config tables (the FFData fields of a config type) with one example entry each, so
	/// that writing them as XML shows designers every field of each table.
	/// </summary>
	public static class ConfigExampleBuilder
	{
		/// <summary>
		/// Nested config classes are filled to this depth; deeper ones stay null.
		/// </summary>
		const int MaxDepth = 4;

		public static List<FieldInfo> GetOXMLFields(Type type)
		{
			return TypeUtil.GetTagedFields(type, typeof(FFDataAttribute));
		}

		public static void SetStaticFieldsWithExample(List<FieldInfo> fields)
		{
			foreach (var field in fields)
			{
				if (ConfigSerializer.IsDict(field))
				{
					field.SetValue(null, TypeUtil.InvokeDefaultConstructor(field.FieldType));
					var conf = Example(ConfigSerializer.GetFieldElemType(field), field.Name, 0);
					var keyField = ConfigSerializer.GetDictionaryKeyField(field);
					if (keyField == null)
						continue;
					var key = keyField.GetValue(conf);
					if (TypeUtil.IsDictionary(field.FieldType))
						((IDictionary)field.GetValue(null))[key] = conf;
					else
						((IObjectDictionary)field.GetValue(null)).SetElem(key, conf);
				}
				else
				{
					field.SetValue(null, Example(field.FieldType, field.Name, 0));
				}
			}
		}

		public static void ClearStaticFields(List<FieldInfo> fields)
		{
			foreach (var field in fields)
				field.SetValue(null, TypeUtil.InvokeDefaultConstructor(field.FieldType));
		}

		static object Example(Type type, string name, int depth)
		{
			if (type == typeof(string))
				return name;
			if (type.IsEnum)
			{
				var values = Enum.GetValues(type);
				return values.Length > 0 ? values.GetValue(0) : Activator.CreateInstance(type);
			}
			if (type.IsValueType)
				return Activator.CreateInstance(type);
			if (depth >= MaxDepth || type.IsAbstract || type.IsInterface)
				return null;
			if (type.IsArray)
			{
				var array = Array.CreateInstance(type.GetElementType(), 1);
				array.SetValue(Example(type.GetElementType(), name, depth + 1), 0);
				return array;
			}
			if (TypeUtil.IsSubclassOfList(type))
			{
				var list = (IList)Activator.CreateInstance(type);
				list.Add(Example(type.GetListValueType(), name, depth + 1));
				return list;
			}
			if (type.IsGenericType || type.GetConstructor(Type.EmptyTypes) == null)
				return null;
			var obj = Activator.CreateInstance(type);
			foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// An enum left at 0 may name no member, which XML cannot write.
				if (!f.IsInitOnly && (f.FieldType.IsEnum || f.GetValue(obj) == null))
					f.SetValue(obj, Example(f.FieldType, f.Name, depth + 1));
			}
			return obj;
		}
	}
}
