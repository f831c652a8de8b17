using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CALTAVIA
{
	/// <summary>
	/// Writes ConfigMapInit.cs: InitTypeMap puts each static table of Config in the
	/// StaticTypeDictionary slot of its type, where Config.Get finds it.
	/// </summary>
	public class ConfigInitCodeGen
	{
		public void ExportGeneratedFiles(string folder)
		{
			var sb = new StringBuilder();
			GeneratorBase.GenHeaderComment(sb);
			sb.Append("namespace CALTAVIA.Generated\n{\npublic class ConfigMapInit\n{\n    public static void InitTypeMap()\n    {\n");
			var fields = typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static).OrderBy(f => f.Name, StringComparer.Ordinal);
			foreach (var field in fields)
			{
				sb.AppendFormat("        StaticTypeDictionary<CALTAVIA.Config, {0}>.value = CALTAVIA.Config.{1};\n", CSharpName(field.FieldType), field.Name);
			}
			sb.Append("    }\n}\n}\n");
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "ConfigMapInit.cs"), sb.ToString().Replace("\n", "\r\n"), Encoding.UTF8);
		}

		/// <summary>
		/// The C# name of type with its namespace, e.g. "CALTAVIA.ObjectDictionary&lt;System.Int32, CALTAVIA.ConfItem&gt;".
		/// </summary>
		private static string CSharpName(Type type)
		{
			if (type.IsArray)
				return CSharpName(type.GetElementType()) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
			var name = type.IsNested ? CSharpName(type.DeclaringType) + "." + type.Name
				: type.Namespace == null ? "global::" + type.Name : "global::" + type.Namespace + "." + type.Name;
			if (!type.IsGenericType)
				return name;
			return name.Substring(0, name.IndexOf('`')) + "<" + string.Join(", ", type.GetGenericArguments().Select(CSharpName)) + ">";
		}
	}
}
