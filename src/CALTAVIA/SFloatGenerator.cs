/*
 * Emits serializer code for sfloat, stored as a four-byte single. The C# reader uses ReadSingle
 * with new sfloat() as the default, and the writer casts to float. The Lua serializer only reads.
 * No other types are reported as used, so nothing further is registered.
 */
namespace CALTAVIA
{
    using System;

    internal class SFloatGenerator : StaticFieldClassGenerator
    {
        public override bool Accept(Type type) => type == typeof(sfloat);

        public override string TypeString(Type type) => $"sfloat";

        public override string TypeName(Type type) => $"sfloat";

        public override string GenerateSerializerLuaCode(Type type)
        {
            return GenSerializerClassLuaCodeByTemplate(type, "nil", $"    d = BinaryUtils.ReadSingle(o)\n", null);
        }

        public override string GenerateSerializerClassCode(Type type)
        {
            return GenSerializerClassCodeByTemplate(type, TypeNameReferencedTypes(type), $"new sfloat()",  $"\t\t\td = o.ReadSingle();\n", $"\t\t\to.Write((float)d);\n");
        }

        public override Type[] TypeNameReferencedTypes(Type type)
        {
            return new[] { type };
        }

        public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
        {
            return new Type[0];
        }
    }
}
