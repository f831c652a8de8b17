/*
 * Emits serializer code for string. The C# class reads with ReadString and writes the value
 * directly, defaulting to null, while the Lua serializer only reads and defaults to nil. Strings
 * depend on no other types, so nothing further is registered.
 */
namespace CALTAVIA
{
    using System;

    internal class StringGenerator : GeneratorBase
    {
        public override bool Accept(Type type) => type == typeof(string);

        public override string TypeString(Type type) => "String";

        public override string TypeName(Type type) => "string";

        public override string GenerateSerializerClassCode(Type type)
        {
            return GenSerializerClassCodeByTemplate(type, TypeNameReferencedTypes(type), @"null", "\t\t\td = o.ReadString();\n", "\t\t\to.Write(d);\n");
        }

        public override string GenerateSerializerLuaCode(Type type)
        {
            return GenSerializerClassLuaCodeByTemplate(type, "nil", "\td = BinaryUtils.ReadString(o)\n", null);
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
