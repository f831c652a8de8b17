using System;
using System.Reflection;

namespace CALTAVIA
{
	/// <summary>
	/// 可序列化的配置数据: a static field read from the data file named after it. A dictionary
	/// takes its keys from the value's field named key; with map set, its rows are also gathered in
	/// the dictionary of that base type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class FFDataAttribute: Attribute
	{
		public string key = "id";
		public Type map;
		public bool preload;

		/// <summary>
		/// Adds the rows of field to the map dictionary of the same class; clear empties it first.
		/// </summary>
		public void AddToMap(FieldInfo field, bool clear)
		{
			IObjectDictionary target = null;
			foreach (var f in field.DeclaringType.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (TypeUtil.IsSubclassOfObjectDictionary(f.FieldType) && TypeUtil.GetDictionaryValueType(f.FieldType) == map)
					target = (IObjectDictionary)f.GetValue(null);
			}
			var source = (IObjectDictionary)field.GetValue(null);
			if (target == null || source == null)
				return;
			if (clear)
				target.Clear();
			var e = source.GetEnumerator();
			while (e.MoveNext())
				target.SetElem(e.Key, e.Value);
		}
	}
}
