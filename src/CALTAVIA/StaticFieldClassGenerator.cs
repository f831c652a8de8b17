/*
 * Generates serializers for classes whose serialized members are FFData fields, read and written
 * as static members. GetSerializeFields picks and orders the fields, and from that single list the
 * C# class gets a ConfigFieldInfo table plus read and write statements in matching order. The Lua
 * module gets a table of field-name and reader pairs. Field types are reported as used, so GenCode
 * registers them and their serializers get generated too.
 */
namespace CALTAVIA
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Config = CALTAVIA.Config;

    /// <summary>
    /// 生成FF.Data下所有class的Serializer的类
    /// class 的所有需要序列化的成员都作为static变量
    /// </summary>
    internal class StaticFieldClassGenerator : GeneratorBase
    {
        public override bool Accept(Type type) => type.IsClass;

        public override string TypeString(Type type) => "Static" + type.Name;

        public override string TypeName(Type type) => TypeUtil.GetTypeNameWithNest(type);

        public override bool HasSerializer(Type type) => true;

        public override string GenerateSerializerClassCode(Type type)
        {
            var fields = GetSerializeFields(type);
            // Field types are passed as the referenced types; with no fields that argument is
            // null.
            return GenSerializerStaticClassCodeByTemplate(type, FieldReferencedTypes(fields), GenFieldNames(type, fields), GenFieldReadCode(type, fields), GenFieldWriteCode(type, fields));
        }

        public override string GenerateSerializerLuaCode(Type type)
        {
            string[] r;
            var fields = GetSerializeFields(type);

            var init = GenFieldLuaInitCode(type, fields, out r);
            // The template receives the field table and FF. followed by the nested name of the
            // class.
            return GenSerializerStaticClassLuaCodeByTemplate(type, init, new[] { $"FF.{TypeName(type)}" });
        }

        public override Type[] TypeNameReferencedTypes(Type type)
        {
            return new[] { type };
        }

        public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
        {
            return GetSerializeFields(type).Select(o => o.field.FieldType).ToArray();
        }

        private static List<FieldAndAttribute<FFDataAttribute>> GetSerializeFields(Type type)
        {
            var fields = TypeUtil.GetFieldAndAttribute<FFDataAttribute>(type);
            // Lua-only mode keeps only fields carrying LuaConf. Otherwise IsSerializeField keeps
            // fields without LuaConf, or fields whose first LuaConf is not luaOnly.
            if (Generators.ExportOnlyLuaRelatedCode) fields = fields.Where(f => f.field.GetCustomAttributes(typeof(LuaConfAttribute), true).Length > 0).ToList();
            else fields = fields.Where(f => IsSerializeField(f, false)).ToList();
            // Ordinal name order fixes the sequence of reads and writes, so reader and writer
            // agree; renaming a field can move its position in the stream.
            fields.Sort((a, b) => string.CompareOrdinal(a.field.Name, b.field.Name));
            return fields;
        }

        private static bool IsSerializeField(FieldAndAttribute<FFDataAttribute> f, bool lua)
        {
            var luaAtts = f.field.GetCustomAttributes(typeof(LuaConfAttribute), true) as LuaConfAttribute[];
            if (luaAtts == null) return false;
            // With lua set, only the presence of any LuaConf counts; with it clear, only the first
            // attribute's luaOnly flag is checked.
            if (lua) return luaAtts.Length > 0;
            return luaAtts.Length == 0 || !luaAtts[0].luaOnly;
        }

        private Type[] FieldReferencedTypes(List<FieldAndAttribute<FFDataAttribute>> fields)
        {
            // Returns null rather than an empty array when the class has no serialized fields.
            if (fields.Count == 0) return null;

            var types = new Type[fields.Count];

            int i = 0;
            foreach (var f in fields)
            {
                types[i++] = f.field.FieldType;
            }
            return types;
        }

        private string GenFieldNames(Type type, List<FieldAndAttribute<FFDataAttribute>> fields)
        {
            var sb = new StringBuilder(InitStringBuilderCapacity);
            foreach (var f in fields)
            {
                var fType = f.field.FieldType;
                var gen = Generators.GetPolymorphGenerator(fType);
                // Dictionaries that load element by element are described by their value type in
                // KeyValue mode; every other field is described by its generator's type name in
                // Const mode.
                var loadByElement = IsLoadByElement(fType);

                // Optional map and preload arguments appear only when the FFData attribute sets
                // them. Example: a dictionary field Items with a non-enum key, value type ItemConf
                // and preload set gives new ConfigFieldInfo("Items", typeof(ItemConf),
                // ConfigFieldInfo.Mode.KeyValue, preload: true).
                sb.Append($"\t\t\tnew ConfigFieldInfo(\"{f.field.Name}\", typeof({(loadByElement ? (TypeUtil.GetDictionaryValueType(fType).Name) : gen.TypeName(fType))}), " +
                          $"{(loadByElement ? "ConfigFieldInfo.Mode.KeyValue" : "ConfigFieldInfo.Mode.Const")}{(f.attribute != null && f.attribute.map != null ? $", map: typeof({f.attribute.map.Name})" : "")}{(f.attribute != null && f.attribute.preload ? ", preload: true" : "")}),\n");
            }
            return sb.ToString();
        }

        private static bool IsLoadByElement(Type type)
        {
            // Arrays and lists load whole. Dictionaries load per element only when the key is not
            // an enum and the value is neither string nor primitive. Anything else loads whole.
            if (TypeUtil.IsArray(type) || TypeUtil.IsSubclassOfList(type)) return false;

            if (TypeUtil.IsSubclassOfObjectDictionary(type))
            {
                var kt = TypeUtil.GetDictionaryKeyType(type);
                if (kt.IsEnum) return false;
                else
                {
                    var vt = TypeUtil.GetDictionaryValueType(type);
                    if (vt == typeof(string) || vt.IsPrimitive) return false;
                    return true;
                }
            }

            return false;
        }

        private string GenFieldReadCode(Type type, List<FieldAndAttribute<FFDataAttribute>> fields)
        {
            var sb = new StringBuilder(InitStringBuilderCapacity);
            foreach (var f in fields)
            {
                // Reads target the static field through the class's simple name, not its nested
                // name.
                var output = $"{type.Name}.{f.field.Name}";
                var gen = Generators.GetPolymorphGenerator(f.field.FieldType);
                sb.Append($"\t\t\t{gen.ReadExpression(f.field.FieldType, output)};\n");
            }
            return sb.ToString();
        }

        private string GenFieldLuaInitCode(Type type, List<FieldAndAttribute<FFDataAttribute>> fields, out string[] requires)
        {
            var req = new List<string>();
            var sb = new StringBuilder(InitStringBuilderCapacity);
            foreach (var f in fields)
            {
                var gen = Generators.GetPolymorphGenerator(f.field.FieldType);
                // Each entry pairs a field name with the Read function of that field type's
                // serializer, e.g. { "Level", _G.Serializers.X.Read }, with X being the serializer
                // type name.
                sb.Append($"\t\t{(LuaInitExpression(gen.SerializerTypeName(f.field.FieldType), f.field.Name))}\n");
            }

            requires = req.ToArray();

            return sb.ToString();
        }

        private string LuaInitExpression(string typeName, string value)
        {
            return $"{{ \"{value}\", _G.Serializers.{typeName}.Read }},";
        }

        private string GenFieldWriteCode(Type type, List<FieldAndAttribute<FFDataAttribute>> fields)
        {
            var sb = new StringBuilder(InitStringBuilderCapacity);
            foreach (var f in fields)
            {
                // Writes use the same target form and the same field order as the reads.
                var output = $"{type.Name}.{f.field.Name}";
                var gen = Generators.GetPolymorphGenerator(f.field.FieldType);
                sb.Append($"\t\t\t{gen.WriteExpression(f.field.FieldType, output)};\n");
            }
            return sb.ToString();
        }
    }
}
