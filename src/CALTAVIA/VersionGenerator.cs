/*
 * Computes a per-type MD5 over generated serializer code and emits a C# class. Its static
 * constructor fills typeMd5 and, unless only Lua-related code is exported, typeSerializer. The
 * constructor indexes the code list and walks each type's references depth-first. A type's hash
 * covers its own code plus that of every type it reaches, so a change to a referenced serializer
 * changes the hash of each type that uses it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using UnityEngine;
using CALTAVIA.Generated;

namespace CALTAVIA
{
	public class VersionGenerator
	{
		public const int InitStringBuilderCapacity = 1024;
		
		readonly string className;
		readonly HashSet<Type> visited = new HashSet<Type>();
		readonly Dictionary<Type, ClassMetaData> meta = new Dictionary<Type, ClassMetaData>();
		readonly Dictionary<Type, CodeGenerator.Code> directCodes = new Dictionary<Type, CodeGenerator.Code>();
		readonly Dictionary<Type, CodeGenerator.Code> poliCodes = new Dictionary<Type, CodeGenerator.Code>();
		readonly Dictionary<Type, CodeGenerator.Code> codes = new Dictionary<Type, CodeGenerator.Code>();

		public VersionGenerator(List<CodeGenerator.Code> codeList, string className)
		{
			this.className = className;
			foreach (var code in codeList)
			{
				// A polymorphic stub always takes the codes entry, while a direct code fills it
				// only if it is empty, so for a type with both kinds of code, codes holds the stub
				// whatever the list order.
				if (code.isPolymorphStub)
				{
					poliCodes[code.type] = code;
					codes[code.type] = code;
				}
				else
				{
					directCodes[code.type] = code;
					if (!codes.ContainsKey(code.type)) codes[code.type] = code;
				}
			}
			BuildMetaData();
		}

		public string GenVersionFile()
		{
			var sb = new StringBuilder(InitStringBuilderCapacity);
			GeneratorBase.GenHeaderComment(sb);
			GeneratorBase.GenUsingDirectives(sb, codes.Keys.ToArray(), "System.Collections.Generic", "System.IO", "System");
			sb.Append($@"
namespace CALTAVIA.Generated
{{
	public class {className}
	{{
		public static readonly Dictionary<Type, string> typeMd5 = new Dictionary<Type, string>();
		public static readonly Dictionary<Type, IConfigSerializer> typeSerializer = new Dictionary<Type, IConfigSerializer>();
		
		static {className}()
		{{
{GenTypeMd5Code()}		}}
	}}
}}");
			return sb.ToString();
		}

		public string GetMd5OfType(Type type)
		{
			// Unknown types give an empty string.
			if (meta.ContainsKey(type)) return MD5Utils.Md5ToString(meta[type].md5);
			return "";
		}

		class ClassMetaData
		{
			public Type[] allRelatedTypes;
			public byte[] md5;
		}

		private void BuildMetaData()
		{
			// 合集里所有的type及其作为root能递归包含到的type
			foreach (var pair in codes)
			{
				AddMetaRecursive(pair.Key, null);
			}
		}

		private void AddMetaRecursive(Type type, Type parentType)
		{
			// Already visited types are skipped. In a reference cycle, the type still in progress
			// has no meta entry yet, so it contributes nothing to the types that reach it.
			if (IsVisited(type)) return;
			visited.Add(type);
			if (!directCodes.ContainsKey(type) && !poliCodes.ContainsKey(type))
			{
				// Every referenced type must have direct or stub code, or generation stops here.
				throw new Exception($"{parentType} referenced type {type} is not is generated code set");
			}
			var tmpAllRelated = new List<Type>();
			if (directCodes.ContainsKey(type))
			{
				tmpAllRelated.AddRange(directCodes[type].refTypes);
			}
			if (poliCodes.ContainsKey(type))
			{
				tmpAllRelated.AddRange(poliCodes[type].refTypes);
			}
			
			foreach (var childtype in tmpAllRelated)
			{
				AddMetaRecursive(childtype, type);
			}
			
			// 把所有引用到的meta(等价于所有有code的type)加进来（等下会排序），再把自己也加进来
			var allRelatedTypes = tmpAllRelated.Where(o => (o != type) && meta.ContainsKey(o)).SelectMany(o => meta[o].allRelatedTypes).Distinct().Union(new [] {type}).Where(o => codes[o].code != null).OrderBy(o => codes[o].typeString).ToArray();
			
			// The related set is the children's related sets plus the type itself, keeping only
			// types with non-null code and ordered by typeString so the hash is stable.
			meta[type] = new ClassMetaData{
				allRelatedTypes = allRelatedTypes,
				md5 = CodeListMD5(allRelatedTypes),
			};
		}

		bool IsVisited(Type type)
		{
			return visited.Contains(type);
		}
		
		byte[] CodeListMD5(Type[] sortedTypes)
		{
			var list = new List<byte>();
			// For a type with both kinds of code, the stub hash is appended before the direct
			// hash.
			foreach (var type in sortedTypes)
			{
				if (poliCodes.ContainsKey(type)) list.AddRange(poliCodes[type].codeMD5);
				// 因为现在stub类型没有包含nonpoly的代码，所以如果算了stub但是没算nop，导致非stub类型不会因为代码内容发生修改而修改给的md5
				if (directCodes.ContainsKey(type)) list.AddRange(directCodes[type].codeMD5); 
			}
			return MD5Utils.MD5(list.ToArray());
		}

		string GenTypeMd5Code()
		{
			var sb = new StringBuilder(InitStringBuilderCapacity);
			// Ordered by typeName, so the same input gives the same generated file.
			foreach (var code in codes.Values.OrderBy(o => o.typeName))
			{
				sb.Append($"\t\t\ttypeMd5[typeof({code.typeName})] = \"{MD5Utils.Md5ToString(meta[code.type].md5)}\";\n");
				if (!Generators.ExportOnlyLuaRelatedCode && code.hasSerializer)
				{
					sb.Append($"\t\t\ttypeSerializer[typeof({code.typeName})] = new {code.serializerTypeName}();\n");
				}
			}
			var ret = sb.ToString();
			return ret;
		}
		
		
	}
}
