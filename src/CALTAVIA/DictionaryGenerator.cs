/*
 * Emits C# and Lua source that reads and writes a dictionary type. Each key and value is left to
 * the generator that Generators.GetPolymorphGenerator picks for its type. The read loop takes a
 * key, then a value, in the same order the write loop emits them, so both must change together.
 * Only read code is produced for Lua.
 */
using System;
using System.Linq;

namespace CALTAVIA
{
	/// <summary>
	/// Dictionary&lt;K, V&gt;: the count, then each key followed by its value.
	/// </summary>
	internal class DictionaryGenerator : GeneratorBase
	{
		public override bool Accept(Type type)
		{
			return TypeUtil.IsSubclassOfDictionary(type);
		}

		public override string TypeString(Type type)
		{
			var keyType = TypeUtil.GetDictionaryKeyType(type);
			var elemType = TypeUtil.GetDictionaryValueType(type);
			// Builds an identifier-style name: the generic name, the key string and the value
			// string joined by underscores, each part coming from the generator of that type.
			return string.Format("{0}_{1}_{2}", TypeUtil.GetGenericTypeName(type),
				Generators.GetPolymorphGenerator(keyType).TypeString(keyType), Generators.GetPolymorphGenerator(elemType).TypeString(elemType));
		}

		public override string TypeName(Type type)
		{
			var keyType = TypeUtil.GetDictionaryKeyType(type);
			var elemType = TypeUtil.GetDictionaryValueType(type);
			return string.Format("{0}<{1}, {2}>", TypeUtil.GetGenericTypeName(type),
				Generators.GetPolymorphGenerator(keyType).TypeName(keyType), Generators.GetPolymorphGenerator(elemType).TypeName(elemType));
		}

		public override string GenerateSerializerClassCode(Type type)
		{
			var keyType = TypeUtil.GetDictionaryKeyType(type);
			var elemType = TypeUtil.GetDictionaryValueType(type);
			var keyGen = Generators.GetPolymorphGenerator(keyType);
			var elemGen = Generators.GetPolymorphGenerator(elemType);
			// Doubled braces are string.Format escapes and come out single in the emitted C#. The
			// emitted code constructs the dictionary with new, so the type needs a parameterless
			// constructor, and Add throws if the stream holds the same key twice.
			var read = string.Format("\t\t\tint size = o.ReadInt32();\n" +
			                         "\t\t\td = new {0}();\n" +
			                         "\t\t\tfor(int i = 0; i < size; ++i)\n" +
			                         "\t\t\t{{\n" +
			                         "\t\t\t\t{1} key = default({1});\n" +
			                         "\t\t\t\t{2} value = default({2});\n" +
			                         "\t\t\t\t{3};\n" +
			                         "\t\t\t\t{4};\n" +
			                         "\t\t\t\td.Add(key, value);\n" +
			                         "\t\t\t}}\n", TypeName(type), keyGen.TypeName(keyType), elemGen.TypeName(elemType),
			                         keyGen.ReadExpression(keyType, "key"), elemGen.ReadExpression(elemType, "value"));
			// This method is virtual, so a subclass can emit its own write loop. That loop must
			// keep the Int32 count first and the key before the value to match the read code
			// above.
			var write = GenListWriteCode(type, keyType, elemType, keyGen, elemGen);
			return GenSerializerClassCodeByTemplate(type, TypeNameReferencedTypes(type), "null", read, write);
		}

		public override string GenerateSerializerLuaCode(Type type)
		{
			var keyType = TypeUtil.GetDictionaryKeyType(type);
			var elemType = TypeUtil.GetDictionaryValueType(type);
			// The Lua loop runs from 1 to size. Assigning d[key] keeps the last value for a
			// repeated key instead of failing as the C# Add does.
			var read = string.Format("\tlocal size = BinaryUtils.ReadInt32(o)\n" +
			                         "\tfor i = 1, size do\n" +
			                         "\t\tlocal key, value\n" +
			                         "\t\t{0}\n" +
			                         "\t\t{1}\n" +
			                         "\t\td[key] = value\n" +
			                         "\tend\n", Generators.GetPolymorphGenerator(keyType).LuaReadExpression(keyType, "key"),
			                         Generators.GetPolymorphGenerator(elemType).LuaReadExpression(elemType, "value"));
			return GenSerializerClassLuaCodeByTemplate(type, "{ }", read, null);
		}

		protected virtual string GenListWriteCode(Type type, Type keyType, Type elemType, GeneratorBase keyGen, GeneratorBase elemGen)
		{
			return string.Format("\t\t\tint size = d.Count;\n" +
			                     "\t\t\to.Write(size);\n" +
			                     "\t\t\tforeach(var elem in d)\n" +
			                     "\t\t\t{{\n" +
			                     "\t\t\t\t{0};\n" +
			                     "\t\t\t\t{1};\n" +
			                     "\t\t\t}}\n", keyGen.WriteExpression(keyType, "elem.Key"), elemGen.WriteExpression(elemType, "elem.Value"));
		}

		public override Type[] TypeNameReferencedTypes(Type type)
		{
			var keyType = TypeUtil.GetDictionaryKeyType(type);
			var elemType = TypeUtil.GetDictionaryValueType(type);
			// Union drops repeats, so when the key and value are the same type, that type is
			// listed once.
			return new[] { type }.Union(Generators.GetPolymorphGenerator(keyType).TypeNameReferencedTypes(keyType))
				.Union(Generators.GetPolymorphGenerator(elemType).TypeNameReferencedTypes(elemType)).ToArray();
		}

		public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
		{
			// Int32 is listed because the entry count is read and written as one.
			return new[] { TypeUtil.GetDictionaryKeyType(type), TypeUtil.GetDictionaryValueType(type), typeof(int) };
		}
	}
}
