/*
 * Generates serializer code for classes and for non-enum, non-primitive, non-abstract structs by
 * handling their public instance fields one at a time. GetSerializeFields chooses the fields: it
 * drops NonSerialized and delegate-typed fields, filters by LuaConf according to
 * Generators.ExportOnlyLuaRelatedCode, and sorts what is left by name. The C# serializer, the Lua
 * serializer and DirectlyUsedTypesExcludeSelf each call it, so they all see the same fields in the
 * same order. Each field's expression comes from Generators.GetPolymorphGenerator, and fields
 * marked Currency are passed through Generators.ToLocalCurrency only when written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

namespace CALTAVIA
{
	class FieldClassGenerator : GeneratorBase
	{
		/// <summary>
		/// Abstract classes pass this check, but abstract structs do not.
		/// </summary>
		public override bool Accept(Type type)
		{
			return type.IsClass || (type.IsValueType && !type.IsEnum && !type.IsPrimitive && !type.IsAbstract);	// 限制了左右括号内的类型
		}

		public override string TypeString(Type type)
		{
			return GetFullNestTypeString(type);
		}
		
		public override string TypeName(Type type) 
		{
			return TypeUtil.GetQualifiedTypeName(type);
		}
		
		
		public override bool HasSerializer(Type type)
		{
			// 结构体不需要反序列化代码
			return !type.IsValueType;
		}

		/// <summary>
		/// The generated reader creates the object with new T() and then reads the fields in the
		/// same sorted order the writer uses, so both sides agree on the stream layout.
		/// </summary>
		public override string GenerateSerializerClassCode(Type type)
		{
			var fields = GetSerializeFields(type);
			return GenSerializerClassCodeByTemplate(type,
				FieldReferencedTypes(fields).Union(TypeNameReferencedTypes(type)).ToArray(),
				string.Format("new {0}()", TypeName(type)),
				GenFieldReadCode(fields),
				GenFieldWriteCode(fields)
			);
		}
		
		public override string GenerateSerializerLuaCode(Type type)
		{
			var fields = GetSerializeFields(type);
			string reader = GenFieldReadLuaCode(fields);
			// The Lua serializer starts from an empty table and gets no writer.
			return GenSerializerClassLuaCodeByTemplate(type, "{}", reader, null);
		}

		public override Type[] TypeNameReferencedTypes(Type type)
		{
			return new[] { type };
		}
		
		public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
		{
			var fields = GetSerializeFields(type);
			return fields.Select(f => f.FieldType).ToArray();
		}

		private static List<FieldInfo> GetSerializeFields(Type type)
		{
            var ignoreAttributes = new[] { typeof(NonSerializedAttribute) };
 			var fields = TypeUtil.GetPublicInstanceFieldsExcept(type, ignoreAttributes);
			fields.RemoveAll(delegate(FieldInfo o)
			{
				return TypeUtil.IsDelegation(o.FieldType);
			});

			var luaConfFields = fields.Where(f => f.IsDefined(typeof(LuaConfAttribute), true)).ToList();

			// In Lua-only export, a type that lacks LuaConf itself but has LuaConf fields keeps
			// only those fields. A type with LuaConf, or one with no LuaConf fields at all, keeps
			// every field.
			if (Generators.ExportOnlyLuaRelatedCode)
			{
				if (!type.IsDefined(typeof(LuaConfAttribute), true))
				{
					if (luaConfFields.Count > 0) fields = luaConfFields;	// 没有LuaConf，却有LuaConfAttributes的类型
				}
			}
			else
			{
				// In a full export, fields marked luaOnly are left out of the C# output.
				fields = fields.Where(f => !HasLuaOnlyAttribute(f)).ToList();
			}
			
			// 按字典序排序保证稳定性
			fields.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
			return fields;
		}

		static bool HasLuaOnlyAttribute(FieldInfo field)
		{
			object[] attrs = field.GetCustomAttributes(typeof(LuaConfAttribute), true);
			// A field counts as Lua-only if any of its LuaConf attributes, inherited ones
			// included, sets luaOnly.
			return attrs.Length != 0 && attrs.Any(a => a is LuaConfAttribute && (a as LuaConfAttribute).luaOnly);
		}

		private Type[] FieldReferencedTypes(List<FieldInfo> fields)
		{
			if (fields.Count == 0) return new Type[0];
			var types = new Type[fields.Count];
			int i = 0;
			foreach (var f in fields)
			{
				types[i++] = f.FieldType;
			}
			return types;
		}

		private string GenFieldReadCode(List<FieldInfo> fields)
		{
			var result = new StringBuilder(InitStringBuilderCapacity);
			foreach (var f in fields)
			{
				var expr = "d." + f.Name;
				var gen = Generators.GetPolymorphGenerator(f.FieldType);
				// A field named Hp, for example, produces one statement built from the field
				// generator's read expression for "d.Hp".
				result.Append(string.Format("\t\t\t{0};\n", gen.ReadExpression(f.FieldType, expr)));
			}
			return result.ToString();
		}
		
		private string GenFieldReadLuaCode(List<FieldInfo> fields)
		{
			var result = new StringBuilder(InitStringBuilderCapacity);
			foreach (var f in fields)
			{
				var expr = "d." + f.Name;
				var gen = Generators.GetPolymorphGenerator(f.FieldType);
				result.Append(string.Format("\t{0}\n", gen.LuaReadExpression(f.FieldType, expr)));
			}
			return result.ToString();
		}

		private string GenFieldWriteCode(List<FieldInfo> fields)
		{
			var result = new StringBuilder(InitStringBuilderCapacity);
			foreach (var f in fields)
			{
				var expr = "d." + f.Name;
				// Only the first Currency attribute is consulted.
				var attrs = f.GetCustomAttributes(typeof(CurrencyAttribute), true);
				if (attrs.Length > 0)
				{
					var conditon = attrs[0] as CurrencyAttribute;
					if (conditon != null && !string.IsNullOrEmpty(conditon.conditionCode))
					{
						// With condition X on field Gold, this emits "var tmp_Gold = (X) ?
						// Generators.ToLocalCurrency(d.Gold) : d.Gold;", and the write then uses
						// tmp_Gold, so the conversion is decided when the generated code runs.
						result.AppendFormat("\t\t\tvar tmp_{0} = ({1}) ? Generators.ToLocalCurrency(d.{0}) : d.{0};\n", f.Name, conditon.conditionCode);
						expr = "tmp_" + f.Name;
					}
					else
						expr = string.Format("Generators.ToLocalCurrency({0})", expr);
				}
				var gen = Generators.GetPolymorphGenerator(f.FieldType);
				result.Append(string.Format("\t\t\t{0};\n", gen.WriteExpression(f.FieldType, expr)));
			}
			return result.ToString();
		}

	}


}
