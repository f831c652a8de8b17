/*
 * Generates C# and Lua serializer code for HashSet types, handing each element to the generator
 * Generators.GetPolymorphGenerator picks for the element type. The C# writer emits the element
 * count and then every element. The C# reader reads that count, builds a new set and adds that
 * many elements. The Lua reader fills a plain table indexed from 0. TypeName gives the generic
 * form with angle brackets, while TypeString joins the generic name and the element's TypeString
 * with an underscore.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA
{
    /// <summary>
    /// Generate a <see cref="HashSet{T}"/> or <see cref="HashSet{T}"/> derived class.
    /// </summary>
    class HashSetGenerator : GeneratorBase
    {
        public override bool Accept(Type type)
        {
            return TypeUtil.IsSubclassOfHashSet(type);
        }

		public override string TypeString(Type type)
		{
            Type elemType = TypeUtil.GetHashSetValueType(type);
			GeneratorBase elemGen = Generators.GetPolymorphGenerator(elemType);
			// If GetGenericTypeName gives HashSet and the element's TypeString is Int, the result
			// is HashSet_Int.
			return string.Format("{0}_{1}", TypeUtil.GetGenericTypeName(type), elemGen.TypeString(elemType));
		}
		
		public override string TypeName(Type type) 
		{
			Type elemType = TypeUtil.GetHashSetValueType(type);
			GeneratorBase elemGen = Generators.GetPolymorphGenerator(elemType);
			return TypeString(type, elemType, elemGen);
		}

		public override bool HasSerializer(Type type)
		{
			return true;
		}

		public override string GenerateSerializerClassCode(Type type)
		{
			Type elemType = TypeUtil.GetHashSetValueType(type);
			GeneratorBase elemGen = Generators.GetPolymorphGenerator(elemType);
			var readStatements = GenListReadCode(type, elemType, elemGen);
			var writeStatements = GenListWriteCode(type, elemType, elemGen);
			// The default value is "null"; the read code creates the set itself.
			return GenSerializerClassCodeByTemplate(type,
				TypeNameReferencedTypes(type),
				"null",
				readStatements,
				writeStatements
			);
		}

		public override string GenerateSerializerLuaCode(Type type)
		{
			Type elemType = TypeUtil.GetHashSetValueType(type);
			GeneratorBase elemGen = Generators.GetPolymorphGenerator(elemType);
			string reader = GenListReadLuaCode(type, elemType, elemGen);
			// In Lua the default is nil and no writer is generated.
			return GenSerializerClassLuaCodeByTemplate(type, "nil", reader, null);
		}

		public override Type[] TypeNameReferencedTypes(Type type)
		{
			Type elemType = TypeUtil.GetHashSetValueType(type);
			var elemGen = Generators.GetPolymorphGenerator(elemType);
			// Union keeps the set type once even when the element's referenced types include it
			// again.
			return (new[] { type }).Union(elemGen.TypeNameReferencedTypes(elemType)).ToArray();
		}
		
		public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
		{
			Type elemType = TypeUtil.GetHashSetValueType(type);
			// int is listed because the element count is written as an Int32.
			return new[] { elemType, typeof(int) };
		}

		private string GenListReadCode(Type type, Type elemType, GeneratorBase elemGen)
		{
			// A new set is created on every read, and elements repeated in the stream collapse
			// because HashSet.Add ignores duplicates.
			return string.Format(
@"			int size = o.ReadInt32();
			d = new {0}();
			for(int i = 0; i < size; ++i)
			{{
				{1} elem;
				{2};
				d.Add(elem);
			}}" + "\n", TypeString(type, elemType, elemGen), elemGen.TypeName(elemType), elemGen.ReadExpression(elemType, "elem"));
		}

		private string GenListReadLuaCode(Type type, Type elemType, GeneratorBase elemGen)
		{
			// A set of three elements fills d[0], d[1] and d[2].
			return string.Format(
@"	local size = BinaryUtils.ReadInt32(o)
	d = {{ }}
	for i=0,size-1 do
		local elem
		{0}
		d[i] = elem
	end" + "\n", elemGen.LuaReadExpression(elemType, "elem"));
		}

		private string GenListWriteCode(Type type, Type elemType, GeneratorBase elemGen)
		{
			return string.Format(
@"			int size = d.Count;
			o.Write(size);
			foreach(var elem in d)
			{{
				{0};
			}}" + "\n", elemGen.WriteExpression(elemType, "elem"));
		}

		/// <summary>
		/// With an element TypeName of "int", this gives the generic name followed by
		/// "&lt;int&gt;".
		/// </summary>
		private string TypeString(Type type, Type elemType, GeneratorBase elemGen)
		{
			return string.Format("{0}<{1}>", TypeUtil.GetGenericTypeName(type), elemGen.TypeName(elemType));
		}

    }
}
