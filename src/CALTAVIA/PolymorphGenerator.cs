/*
 * Generates serializers for base types that declare XmlInclude or AnimTemplateInclude subtypes.
 * Each concrete candidate gets a position in the list built by GetSortedNoneAbstractTypes, and
 * that index is the Int32 tag written before the payload. The C# reader switches on the tag, the
 * writer tests the runtime type against each entry, and the Lua reader tests the tag with one if
 * per index. Each payload is read or written by the precise generator of its subtype.
 */
namespace CALTAVIA
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using Anim.Config;
    using Config = CALTAVIA.Config;

    internal class PolymorphGenerator : GeneratorBase
    {
        public override bool Accept(Type type)
        {
            return TypeUtil.GetAttribute<XmlIncludeAttribute>(type) != null || TypeUtil.GetAttribute<AnimTemplateIncludeAttribute>(type) != null;
        }

        public override string TypeString(Type type)
        {
            return "Poli_" + GetFullNestTypeString(type);
        }

        public override string TypeName(Type type)
        {
            return TypeUtil.GetTypeNameWithNest(type);
        }

        public override bool HasSerializer(Type type)
        {
            return true;
        }

        public override string GenerateSerializerClassCode(Type type)
        {
            var subtypes = GetSortedNoneAbstractTypes(type).ToArray();
            // NotImplementedException joins the referenced types because the generated code throws
            // it for an unknown tag; the default value is null.
            return GenSerializerClassCodeByTemplate(type, subtypes.Union(new[] { (typeof(NotImplementedException)) }).ToArray(), "null", GenReadCode(subtypes), GenWriteCode(subtypes));
        }

        public override string GenerateSerializerLuaCode(Type type)
        {
            var subtypes = GetSortedNoneAbstractTypes(type).ToArray();
            // The Lua side only reads; no write code is passed to the template.
            return GenSerializerClassLuaCodeByTemplate(type, "nil", GenReadLuaCode(subtypes), null);
        }

        public override Type[] TypeNameReferencedTypes(Type type)
        {
            return new[] { type };
        }

        public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
        {
            // Subtypes are reported as used, so GenCode registers them and their own serializers
            // get generated.
            return GetSortedNoneAbstractTypes(type).Where(o => o != type).ToArray();
        }

        private IEnumerable<Type> GetSortedNoneAbstractTypes(Type type)
        {
            // The type itself is removed here and the subtypes are sorted by name; it is re-added
            // at index 0 only when concrete. Example: abstract Shape with Square and Circle gives
            // [Circle, Square], tags 0 and 1, while a concrete Shape gives [Shape, Circle,
            // Square]. Adding a subtype whose name sorts earlier shifts the tags of the later
            // ones.
            var types = TypeUtil.GetXmlIncludeTypes(type).Union(new[] { type }).Where(o => o != type && !o.IsAbstract).OrderBy(o => o.Name).ToList();
            if (!type.IsAbstract) types.Insert(0, type);

            return types;
        }

        private string GenReadCode(Type[] subTypes)
        {
            var sb = new StringBuilder(InitStringBuilderCapacity);
            sb.Append("\t\t\tint type = o.ReadInt32();\n\t\t\tswitch(type)\n\t\t\t{\n");
            for (int i = 0, icnt = subTypes.Length; i < icnt; i++)
            {
                var checkSubType = subTypes[i];
                var subGen = Generators.GetPreciseGenerator(checkSubType);
                // Case i must match the tag GenWriteCode writes, which holds because both loops
                // walk the same sorted array.
                sb.Append($"\t\t\t\tcase {i}:\n\t\t\t\t\t{subGen.ReadExpression(checkSubType, "d")};\n\t\t\t\t\tbreak;\n");
            }
            // An unknown tag makes the generated reader throw, with the tag value in the message.
            sb.Append("\t\t\t\tdefault:\n\t\t\t\t\tthrow new NotImplementedException(\"type: \" + type);\n\t\t\t}\n");
            return sb.ToString();
        }

        private string GenReadLuaCode(Type[] subTypes)
        {
            var sb = new StringBuilder(InitStringBuilderCapacity);
            sb.Append("\tlocal type = BinaryUtils.ReadInt32(o)\n");

            for (int i = 0, icnt = subTypes.Length; i < icnt; i++)
            {
                var checkSubType = subTypes[i];
                var subGen = Generators.GetPreciseGenerator(checkSubType);
                // A tag with no matching branch leaves d untouched in Lua.
                sb.Append($"\tif type == {i} then\n\t\t{subGen.LuaReadExpression(checkSubType, "d")}\n\tend\n");
            }

            return sb.ToString();
        }

        private string GenWriteCode(Type[] subTypes)
        {
            var sb = new StringBuilder(InitStringBuilderCapacity);
            sb.Append($"\t\t\tType type = d.GetType();\n");
            for (int i = 0, icnt = subTypes.Length; i < icnt; i++)
            {
                var checkSubType = subTypes[i];
                var subGen = Generators.GetPreciseGenerator(checkSubType);

                // The first subtype opens the if chain and the rest extend it with else if; the
                // test is exact type equality, so an instance of a type not in the list matches no
                // branch.
                if (i == 0) sb.Append($"			if(type == typeof({subGen.TypeName(checkSubType)}))\n");
                else sb.Append($"			else if(type == typeof({subGen.TypeName(checkSubType)}))\n");

                // Writes tag i, then hands the payload to the subtype's generator with d cast to
                // that subtype.
                sb.Append($"			{{\n" +
                          $"				o.Write({i});\n" +
                          $"				{subGen.WriteExpression(checkSubType, $"d as {subGen.TypeName(checkSubType)}")};\n" +
                          $"			}}\n");
            }

            // The closing else is added only when at least one branch exists to attach it to.
            if (subTypes.Length != 0)
            {
                sb.Append("\t\t\telse\n\t\t\t{{\n\t\t\t\tthrow new NotImplementedException(type.Name);\n\t\t\t}}\n");
            }

            return sb.ToString();
        }
    }
}
