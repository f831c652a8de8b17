/*
 * Produces C# serializer classes. GenCode asks each type's generator for class code and records it
 * with its MD5 and its referenced types, then registers those types in turn. ExportGeneratedFiles
 * first writes a version file that VersionGenerator builds from all recorded entries, then writes
 * every non-null class as a UTF-8 .cs file with CRLF line ends.
 */
namespace CALTAVIA
{
    using System;
    using System.IO;
    using System.Text;

    public class SerializationCodeGenerator : CodeGenerator
    {
        /// <summary>
        /// Config的md5码
        /// </summary>
        public string configMd5;

        public override void ExportGeneratedFiles(string folder)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            // Lua-only mode writes LuaGeneratorVersion.cs instead of GeneratorVersion.cs.
            string versionFileName = Generators.ExportOnlyLuaRelatedCode ? "LuaGeneratorVersion" : "GeneratorVersion";

            var generator = new VersionGenerator(generatedFiles, versionFileName);

            File.WriteAllText(Path.Combine(folder, versionFileName + ".cs"), generator.GenVersionFile().Replace("\n", "\r\n"), Encoding.UTF8);

            // Read after the version file is built, because the MD5 comes from the same
            // VersionGenerator instance.
            configMd5 = generator.GetMd5OfType(typeof(Config));

            foreach (var code in generatedFiles)
            {
                if (code.code != null)
                {
                    File.WriteAllText(Path.Combine(folder, code.file + ".cs"), code.code.Replace("\n", "\r\n"), Encoding.UTF8);
                }
            }
        }

        protected override void GenCode(Type type, int id, GeneratorBase gen)
        {
            var code = gen.GenerateSerializerClassCode(type);
            var referenedTypes = gen.DirectlyUsedTypesExcludeSelf(type);
            // In Lua-only mode file names gain .Lua, e.g. a serializer named FooSerializer is
            // exported as FooSerializer.Lua.cs.
            var luaSuffix = Generators.ExportOnlyLuaRelatedCode ? ".Lua" : "";

            generatedFiles.Add(new Code()
            {
                type = type,
                typeid = id,
                isPolymorphStub = gen is PolymorphGenerator,
                refTypes = referenedTypes,
                typeName = gen.TypeName(type),
                typeString = gen.TypeString(type),
                hasSerializer = gen.HasSerializer(type),
                serializerTypeName = gen.SerializerTypeName(type),
                file = gen.SerializerTypeName(type) + luaSuffix,
                code = code,
                codeMD5 = code != null ? MD5Utils.MD5(code) : null
            });

            foreach (var rt in referenedTypes)
            {
                Register(rt);
            }
        }
    }
}
