/*
 * Emits serializer code for sdouble. The C# reader fills it from a double, with new sdouble() as
 * the default, and the writer writes it back cast to sdouble. The Lua serializer only reads a
 * double. No other types are reported as used, so nothing further is registered.
 */
namespace CALTAVIA
{
    using System;

    internal class SDoubleGenerator : StaticFieldClassGenerator
    {
        public override bool Accept(Type type) => type == typeof(sdouble);

        public override string TypeString(Type type) => $"sdouble";

        public override string TypeName(Type type) => $"sdouble";

        public override string GenerateSerializerLuaCode(Type type)
        {
            return GenSerializerClassLuaCodeByTemplate(type, "nil", $"    d = BinaryUtils.ReadDouble(o)\n", null);
        }

        public override string GenerateSerializerClassCode(Type type)
        {
            return GenSerializerClassCodeByTemplate(type, TypeNameReferencedTypes(type), $"new sdouble()",  $"\t\t\td = o.ReadDouble();\n", $"\t\t\to.Write((sdouble)d);\n");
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
