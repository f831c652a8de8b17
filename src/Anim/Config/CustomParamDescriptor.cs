using System;
using System.Collections.Generic;
using System.Reflection;

namespace Anim.Config
{
	/// <summary>
	/// Names one public field of a parameter object so curves can read and write it.
	/// </summary>
	public abstract class CustomParamDescriptor
	{
		protected readonly FieldInfo fieldInfo;

		protected CustomParamDescriptor(FieldInfo fieldInfo)
		{
			this.fieldInfo = fieldInfo;
		}

		private static readonly Dictionary<Type, CustomParamDescriptor[]> cache = new Dictionary<Type, CustomParamDescriptor[]>();

		/// <summary>
		/// One descriptor per public float, Vector2, Vector3 or Color field of the type.
		/// </summary>
		public static CustomParamDescriptor[] Of(Type type)
		{
			CustomParamDescriptor[] result;
			if (cache.TryGetValue(type, out result))
				return result;
			List<CustomParamDescriptor> list = new List<CustomParamDescriptor>();
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.FieldType == typeof(float))
					list.Add(new CustomParamDescriptor<float>(f));
				else if (f.FieldType == typeof(Vector2))
					list.Add(new CustomParamDescriptor<Vector2>(f));
				else if (f.FieldType == typeof(Vector3))
					list.Add(new CustomParamDescriptor<Vector3>(f));
				else if (f.FieldType == typeof(Color))
					list.Add(new CustomParamDescriptor<Color>(f));
			}
			result = list.ToArray();
			cache[type] = result;
			return result;
		}
	}

	public class CustomParamDescriptor<T> : CustomParamDescriptor
	{
		public CustomParamDescriptor(FieldInfo fieldInfo) : base(fieldInfo)
		{
		}

		public T GetValueFromObject(object o)
		{
			return (T)fieldInfo.GetValue(o);
		}

		public void SetValueToObject(object o, T value)
		{
			fieldInfo.SetValue(o, value);
		}
	}
}
