using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace CALTAVIA
{
	/// <summary>
	/// Writes, beside an example config table, the enums its rows use: each enum with its names and
	/// values, so designers know what a field takes.
	/// </summary>
	public static class ConfigEnumWriter
	{
		/// <summary>
		/// Writes the enums reachable from type into path; a table that uses none gets no file.
		/// </summary>
		public static void CheckAndWriteAllEnum(string path, Type type)
		{
			var enums = new List<Type>();
			CollectEnums(type, new HashSet<Type>(), enums);
			if (enums.Count == 0)
				return;
			var sb = new StringBuilder();
			foreach (var e in enums)
			{
				sb.AppendLine(TypeUtil.GetTypeNameWithNest(e));
				foreach (var name in Enum.GetNames(e))
					sb.AppendFormat("\t{0} = {1}\n", name, Convert.ToInt64(Enum.Parse(e, name)));
			}
			FileUtils.CreateParentDirectoryIfNeed(path);
			File.WriteAllText(path, sb.ToString());
		}

		static void CollectEnums(Type type, HashSet<Type> visited, List<Type> enums)
		{
			if (type == null || !visited.Add(type))
				return;
			if (type.IsEnum)
			{
				enums.Add(type);
				return;
			}
			if (type.IsArray)
			{
				CollectEnums(type.GetElementType(), visited, enums);
				return;
			}
			foreach (var arg in type.IsGenericType ? type.GetGenericArguments() : Type.EmptyTypes)
				CollectEnums(arg, visited, enums);
			if (type.IsPrimitive || type == typeof(string) || type.Namespace == null || type.Namespace.StartsWith("System"))
				return;
			foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				CollectEnums(f.FieldType, visited, enums);
		}
	}
}
