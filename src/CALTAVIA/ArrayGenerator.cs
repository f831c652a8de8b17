/*
 * Generates C# and Lua serializer source text for one- and two-dimensional array types. Element
 * type names and read/write expressions come from the polymorphic generator chosen for the element
 * type. The public overrides branch on rank, build loop bodies with the private Gen*Code helpers
 * and pass them to the base-class templates; C# gets read and write code, Lua gets read code only.
 * The data layout is the Int32 length (two lengths for rank 2) followed by the elements in index
 * order, so the read and write templates must stay in step. Rank 3 or higher throws
 * NotImplementedException.
 */
using System;
using System.Linq;
using StringBuilder = System.Text.StringBuilder;

namespace CALTAVIA
{
	internal class ArrayGenerator : GeneratorBase
	{
		public override bool Accept(Type type)
		{
			return type.IsArray;
		}

		/// <summary>
		/// For int[,] this returns "ArrayDim2" followed by the element generator's string for int;
		/// nested element types recurse through their own generator.
		/// </summary>
		public override string TypeString(Type type)
		{
			var elemType = type.GetElementType();
			var rank = type.GetArrayRank();
			var elemGen = Generators.GetPolymorphGenerator(elemType);

			if (rank == 1)
				return "Array" + elemGen.TypeString(elemType);
			else if (rank == 2)
				return "ArrayDim2" + elemGen.TypeString(elemType);
			else
				throw new NotImplementedException("only support array dim <= 2");
		}

		public override string TypeName(Type type)
		{
			var elemType = type.GetElementType();
			var dim = type.GetArrayRank();
			var elemGen = Generators.GetPolymorphGenerator(elemType);
			
			if (dim == 1)
				return elemGen.TypeName(elemType) + "[]";
			else if (dim == 2)
				return elemGen.TypeName(elemType) + "[,]";
			else
				throw new NotImplementedException("only support array dim <= 2");
		}

		public override bool HasSerializer(Type type)
		{
			return true;
		}

		public override string GenerateSerializerClassCode(Type type)
		{
			var elemType = type.GetElementType();
			var elemGen = Generators.GetPolymorphGenerator(elemType);
			
			var dim = type.GetArrayRank();
			
			if (dim == 1)
			{
				var read = GenArrayDim1ReadCode(elemType, elemGen);
				var write = GenArrayDim1WriteCode(elemType, elemGen);
				return GenSerializerClassCodeByTemplate(type, TypeNameReferencedTypes(type), "null", read, write);
			}
			else if (dim == 2)
			{
				var read = GenArrayDim2ReadCode(elemType, elemGen);
				var write = GenArrayDim2WriteCode(elemType, elemGen);
				return GenSerializerClassCodeByTemplate(type, TypeNameReferencedTypes(type), "null", read, write);
			}
			else
				throw new NotImplementedException("only support array dim <= 2");
		}

		public override string GenerateSerializerLuaCode(Type type)
		{
			var elemType = type.GetElementType();
			var elemGen = Generators.GetPolymorphGenerator(elemType);
			
			var dim = type.GetArrayRank();

			if (dim == 1)
			{
				var read = GenArrayDim1ReadLuaCode(elemType, elemGen);
				// Lua serializers get read code only, and "{ }" is an empty Lua table literal.
				return GenSerializerClassLuaCodeByTemplate(type, "{ }", read, null);
			}
			else if (dim == 2)
			{
				var read = GenArrayDim2ReadLuaCode(elemType, elemGen);
				return GenSerializerClassLuaCodeByTemplate(type, "{ }", read, null);
			}
			else
				throw new NotImplementedException("only support array dim <= 2");
		}

		public override Type[] TypeNameReferencedTypes(Type type)
		{
			var elemType = type.GetElementType();
			var elemGen = Generators.GetPolymorphGenerator(elemType);
			// Union keeps the array type first and drops duplicates among the element's referenced
			// types.
			return new [] { type }.Union(elemGen.TypeNameReferencedTypes(elemType)).ToArray() ;
		}

		public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
		{
			// int is listed because the generated loops read and write their lengths as Int32.
			return new [] { type.GetElementType(), typeof(int) };
		}

		private string GenArrayDim1ReadCode(Type elemType, GeneratorBase elemGen)
		{
			// The generated code reads the length, allocates the array with it, then fills each
			// d[i] through the element's read expression; literal braces are doubled so
			// string.Format keeps them.
			return string.Format ("\t\t\tint size = o.ReadInt32();\n" +
			                      "\t\t\td = new {0};\n" +
			                      "\t\t\tfor(int i = 0; i < size; ++i)\n" +
			                      "\t\t\t{{\n" +
			                      "\t\t\t\t{1};\n" +
			                      "\t\t\t}}\n",
			                           NewArrayTypeWithSize(elemType, elemGen, "size"),
			                           elemGen.ReadExpression(elemType, "d[i]"));
		}

		private string GenArrayDim1WriteCode(Type elemType, GeneratorBase elemGen)
		{
			// Mirrors the read side: the length is written before the elements so a reader can
			// allocate first.
			return string.Format("\t\t\tint size = d.Length;\n" +
			                     "\t\t\to.Write(size);\n" +
			                     "\t\t\tfor(int i = 0; i < size; ++i)\n" +
			                     "\t\t\t{{\n" +
			                     "\t\t\t\t{0};\n" +
			                     "\t\t\t}}\n", 
			                     elemGen.WriteExpression(elemType, "d[i]"));
		}
		
		private string GenArrayDim2ReadCode(Type elemType, GeneratorBase elemGen)
		{
			return string.Format ("\t\t\tint size0 = o.ReadInt32();\n" +
			                      "\t\t\tint size1 = o.ReadInt32();\n" +
			                      "\t\t\td = new {0};\n" +
			                      "\t\t\tfor(int i = 0; i < size0; ++i)\n" +
			                      "\t\t\t{{\n" +
			                      "\t\t\t\tfor(int j = 0; j < size1; ++j)\n" +
			                      "\t\t\t\t{{\n" +
			                      "\t\t\t\t\t{1};\n" +
			                      "\t\t\t\t}}\n" +
			                      "\t\t\t}}\n",
			                           NewArrayTypeWithSize(elemType, elemGen, "size0, size1"),
			                           elemGen.ReadExpression(elemType, "d[i, j]"));
		}
		
		private string GenArrayDim2WriteCode(Type elemType, GeneratorBase elemGen)
		{
			// Both lengths are written before any element, and elements go out row by row with j
			// varying fastest, matching the nested read loops.
			return string.Format("\t\t\tint size0 = d.GetLength(0);\n" +
			                     "\t\t\tint size1 = d.GetLength(1);\n" +
			                     "\t\t\to.Write(size0);\n" +
			                     "\t\t\to.Write(size1);\n" +
			                     "\t\t\tfor(int i = 0; i < size0; ++i)\n" +
			                     "\t\t\t{{\n" +
			                     "\t\t\t\tfor(int j = 0; j < size1; ++j)\n" +
			                     "\t\t\t\t{{\n" +
			                     "\t\t\t\t\t{0};\n" +
			                     "\t\t\t\t}}\n" +
			                     "\t\t\t}}\n", 
								 elemGen.WriteExpression(elemType, "d[i, j]"));
		}

		private string GenArrayDim1ReadLuaCode(Type elemType, GeneratorBase elemGen)
		{
			// Lua indices start at 1, so the loop runs from 1 to size over a plain table.
			return string.Format(@"	local size = BinaryUtils.ReadInt32(o)
	d = {{ }}
	for i=1,size do
		{0}
	end
", 
								 elemGen.LuaReadExpression(elemType, "d[i]"));
		}

		private string GenArrayDim2ReadLuaCode(Type elemType, GeneratorBase elemGen)
		{
			// Each row is created as its own table before its elements are read, giving d[i][j]
			// instead of a single 2-D array.
			return string.Format(@"	local size0 = BinaryUtils.ReadInt32(o)
	local size1 = BinaryUtils.ReadInt32(o)
	d = {{ }}
	for i=1,size0 do
		d[i] = {{ }}
		for j=1,size1 do
			{0}
		end
	end
", 
								 elemGen.LuaReadExpression(elemType, "d[i][j]"));
		}

		/// <summary>
		/// C# puts the allocation size in the first bracket pair, ahead of any brackets belonging
		/// to an array element type. The element's bracket suffix is cut off its name and appended
		/// after the sizes: for element type X[,] the suffix is "[,]", so "X[,]" becomes
		/// "X[size][,]". This needs the element name to end in exactly that suffix.
		/// </summary>
		private string NewArrayTypeWithSize(Type elemType, GeneratorBase elemGen, string sizes)
		{
			var name = elemGen.TypeName(elemType);
			var suffix = "";
			var t = elemType;
			while (t.IsArray)
			{
				suffix += "[" + new string(',', t.GetArrayRank() - 1) + "]";
				t = t.GetElementType();
			}
			return name.Substring(0, name.Length - suffix.Length) + "[" + sizes + "]" + suffix;
		}
	}
}
