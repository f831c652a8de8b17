/*
 * Turns registered types into Lua source files. GenCode asks each type's generator for Lua
 * serializer code and records it with its MD5 and its referenced types, then registers those types
 * in turn. ExportGeneratedFiles writes each non-null result as a CRLF .lua file and hands its name
 * to LuaSerializerInitGen. ExportEnums writes one Lua table per enum in registeredEnums, a set
 * that starts from a fixed list and grows whenever an enum is registered. ExportVersionGenerator
 * writes a separate version module carrying an MD5 string.
 */
namespace CALTAVIA
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Anim;
    using Anim.Config;

    public class LuaCodeGenerator : CodeGenerator
    {
        /// <summary>
        /// Enums exported as Lua tables. The listed entries are exported on every run, Register
        /// adds any enum reached later, and the HashSet drops duplicates.
        /// </summary>
        private readonly HashSet<Type> registeredEnums = new HashSet<Type>()
        {
            typeof(CmdID),
            typeof(BattlePositionType),
            typeof(UISceneModelSituation),
            typeof(ChargeMan.BuyType),
            typeof(Platform),
            typeof(ItemType),
            typeof(BagType),
            typeof(ShareTrigger),
            typeof(RegulationType),
            typeof(FurnaceCapability),
            typeof(Gender),
            typeof(ConfBagConst.PocketType),
            typeof(LabelPosition),
            typeof(LabelType),
            typeof(ObjectiveConditionType),
            typeof(AwardStatus),
            typeof(RoomType),
            typeof(SpriteType),
            typeof(ConfAlertMessage.MessageType),
            typeof(AttributeType),
        };

        public override void Register(Type type)
        {
            base.Register(type);

            // GenCode calls Register for every referenced type, and this override is the one
            // dispatched, so enum field types found while generating serializers land here too.
            if (type.IsEnum)
            {
                registeredEnums.Add(type);
            }
        }

        #region lua项目模板

        /// <summary>
        /// Format string where {0} is the module name and {1} the MD5; doubled braces produce
        /// literal Lua braces.
        /// </summary>
        private const string LuaVersionFile =
            "namespace \"FF\"\nlocal {0} = Class:extend\n{{\n   Config = \"{1}\",}}\n\n{0}.__call = nil\n\nreturn {0}\n";

        #endregion

        public void ExportVersionGenerator(string folder, string md5)
        {
            // Newlines become CRLF only after formatting, matching the other generated files.
            File.WriteAllText(Path.Combine(folder, "GeneratorVersion.lua"), string.Format(LuaVersionFile, "GeneratorVersion", md5).Replace("\n", "\r\n"));
        }

        public override void ExportGeneratedFiles(string folder)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            // Only entries with non-null code are written and passed to the init generator, which
            // is disposed once the loop ends.
            using (var serializerInitGen = new LuaSerializerInitGen(folder))
            {
                foreach (var code in generatedFiles)
                {
                    if (code.code != null)
                    {
                        File.WriteAllText(Path.Combine(folder, code.file + ".lua"), code.code.Replace("\n", "\r\n"));
                        serializerInitGen.AddSerializer(code.file);
                    }
                }
            }
        }

        public void ExportEnums(string folder)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            // Every file already in the folder is deleted first, so an enum dropped from the set
            // leaves no stale table behind.
            var files = Directory.GetFiles(folder);
            foreach (var f in files)
            {
                File.Delete(f);
            }

            foreach (var type in registeredEnums)
            {
                ExportEnum(folder, type);
            }
        }

        private void ExportEnum(string folder, Type type)
        {
            // GetTypeNameWithNest joins nested names with dots; replacing them yields a single
            // identifier, e.g. ChargeMan.BuyType becomes ChargeMan_BuyType.
            var fileName = TypeUtil.GetTypeNameWithNest(type).Replace('.', '_');
            var sb = new StringBuilder($"namespace \"FF\"\r\nlocal {fileName} = \r\n{{\r\n");

            // Long-backed members are emitted as int64 objects built from a decimal string, e.g. a
            // member with value 5 emits int64.new_signed("5LL").
            if (type.GetEnumUnderlyingType() == typeof(long))
            {
                var names = Enum.GetNames(type);
                foreach (var name in names)
                {
                    var value = (long)Enum.Parse(type, name);
                    sb.Append($"\t{name} = int64.new_signed(\"{value}LL\"),\r\n");
                }
            }
            else
            {
                // Every other enum is emitted as plain integer literals, one name = value line per
                // member in Enum.GetNames order.
                var names = Enum.GetNames(type);
                foreach (var name in names)
                {
                    var value = (int)Enum.Parse(type, name);
                    sb.Append($"\t{name} = {value},\r\n");
                }
            }

            sb.Append($"}}\r\nreturn {fileName}");
            File.WriteAllText(Path.Combine(folder, fileName + ".lua"), sb.ToString());
        }

        protected override void GenCode(Type type, int id, GeneratorBase gen)
        {
            // A null result is still recorded here, but ExportGeneratedFiles skips it when
            // writing.
            var code = gen.GenerateSerializerLuaCode(type);
            var referenedTypes = gen.DirectlyUsedTypesExcludeSelf(type);

            // The file name equals the serializer type name, so it is also the name handed to
            // LuaSerializerInitGen.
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
                file = gen.SerializerTypeName(type),
                code = code,
                codeMD5 = code != null ? MD5Utils.MD5(code) : null
            });

            // Registering referenced types pulls them into generation, and puts any enums among
            // them into registeredEnums.
            foreach (var rt in referenedTypes)
            {
                Register(rt);
            }
        }
    }
}
