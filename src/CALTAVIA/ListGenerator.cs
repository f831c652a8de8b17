/*
 * Produces C# and Lua serializer source text for the types TypeUtil treats as lists. Everything
 * about the element type is delegated to the polymorph generator that Generators picks for it, so
 * lists of lists recurse through the same machinery. Read and write code are built from matching
 * templates, so the generated pair agrees on layout.
 */
using System;
using System.Linq;

namespace CALTAVIA
{
	/// <summary>
	/// List&lt;T&gt;: the count, then each element.
	/// </summary>
	internal class ListGenerator : GeneratorBase
	{
		public override bool Accept(Type type)
		{
			return TypeUtil.IsSubclassOfList(type);
		}

		private static Type ElemType(Type type)
		{
			return type.GetGenericArguments()[0];
		}

		/// <summary>
		/// For a list of int, this is "List" plus whatever the int generator's TypeString returns,
		/// with no angle brackets.
		/// </summary>
		public override string TypeString(Type type)
		{
			var elemType = ElemType(type);
			return "List" + Generators.GetPolymorphGenerator(elemType).TypeString(elemType);
		}

		public override string TypeName(Type type)
		{
			var elemType = ElemType(type);
			return string.Format("List<{0}>", Generators.GetPolymorphGenerator(elemType).TypeName(elemType));
		}

		public override string GenerateSerializerClassCode(Type type)
		{
			var elemType = ElemType(type);
			var elemGen = Generators.GetPolymorphGenerator(elemType);
			// The generated read builds the list with the stored size as capacity, then for each
			// index starts elem at its default, fills it with the element read expression and adds
			// it. Doubled braces come out as single braces.
			var read = string.Format("\t\t\tint size = o.ReadInt32();\n" +
			                         "\t\t\td = new {0}(size);\n" +
			                         "\t\t\tfor(int i = 0; i < size; ++i)\n" +
			                         "\t\t\t{{\n" +
			                         "\t\t\t\t{1} elem = default({1});\n" +
			                         "\t\t\t\t{2};\n" +
			                         "\t\t\t\td.Add(elem);\n" +
			                         "\t\t\t}}\n", TypeName(type), elemGen.TypeName(elemType), elemGen.ReadExpression(elemType, "elem"));
			// The generated write mirrors the read: the count first, then each element by index
			// through the element write expression.
			var write = string.Format("\t\t\tint size = d.Count;\n" +
			                          "\t\t\to.Write(size);\n" +
			                          "\t\t\tfor(int i = 0; i < size; ++i)\n" +
			                          "\t\t\t{{\n" +
			                          "\t\t\t\t{0};\n" +
			                          "\t\t\t}}\n", elemGen.WriteExpression(elemType, "d[i]"));
			return GenSerializerClassCodeByTemplate(type, TypeNameReferencedTypes(type).Union(new[] { typeof(System.Collections.Generic.List<>) }).ToArray(), "null", read, write);
		}

		public override string GenerateSerializerLuaCode(Type type)
		{
			var elemType = ElemType(type);
			var elemGen = Generators.GetPolymorphGenerator(elemType);
			// The Lua reader starts from an empty table and fills d from index 1, Lua's first
			// array index; no Lua writer is generated.
			var read = string.Format("\tlocal size = BinaryUtils.ReadInt32(o)\n" +
			                         "\tfor i = 1, size do\n" +
			                         "\t\t{0}\n" +
			                         "\tend\n", elemGen.LuaReadExpression(elemType, "d[i]"));
			return GenSerializerClassLuaCodeByTemplate(type, "{ }", read, null);
		}

		public override Type[] TypeNameReferencedTypes(Type type)
		{
			var elemType = ElemType(type);
			return new[] { type }.Union(Generators.GetPolymorphGenerator(elemType).TypeNameReferencedTypes(elemType)).ToArray();
		}

		public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
		{
			// int is listed because the count itself is serialized as an Int32.
			return new[] { ElemType(type), typeof(int) };
		}
	}
}
