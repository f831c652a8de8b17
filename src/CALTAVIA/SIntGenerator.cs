/*
 * Emits serializer code for sint, stored as an Int32. The C# reader uses ReadInt32 with new sint()
 * as the default, and the writer casts to int. The Lua serializer only reads. No other types are
 * reported as used, so nothing further is registered.
 */
namespace CALTAVIA
{
    using System;

    internal class SIntGenerator : GeneratorBase
    {
        public override bool Accept(Type type) => type == typeof(sint);

        public override string TypeString(Type type) => $"sint";

        public override string TypeName(Type type) => $"sint";

        public override string GenerateSerializerLuaCode(Type type)
        {
            return GenSerializerClassLuaCodeByTemplate(type, "nil", $"    d = BinaryUtils.ReadInt32(o)\n", null);
        }

        public override string GenerateSerializerClassCode(Type type)
        {
            return GenSerializerClassCodeByTemplate(type, TypeNameReferencedTypes(type), $"new sint()",  $"\t\t\td = o.ReadInt32();\n", $"\t\t\to.Write((int)d);\n");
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
