/*
 * Checks the game's static config end to end. XML tables are read into Config's static
 * dictionaries, written in the binary codegen form and read back, generated by ConfigGen and read
 * by the launcher, validated, exported as a schema, and used by the name check. Almost every test
 * first points the shared path context at a fresh temp folder through UseTempData, and finds
 * shipped files through DataFolder. The tables, the path context, the sensitive word lists and the
 * PATH variable are process-wide state, and the xUnit collection keeps these tests from running in
 * parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CALTAVIA;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The static config of gamedata/: read from XML through ConfigSerializer, written in the
    /// binary form and read back into Config.
    /// </summary>
    [Collection("config")]
    public class ConfigTests
    {
        /// <summary>
        /// Walks up from the test binaries' folder until one holds gamedata/StreamingAssets, then
        /// returns a folder inside gamedata. If no ancestor has it, GetDirectoryName yields null at
        /// the root and Path.Combine throws ArgumentNullException, so the loop never spins forever.
        /// </summary>
        static string DataFolder()
        {
            var dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "gamedata", "StreamingAssets")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "gamedata", "com.lorderex.ff");
        }

        /// <summary>
        /// Gives each test its own empty temp folder, and the "N" Guid format (32 hex digits) keeps
        /// the names apart. It roots the data at the gamedata folder, passes the temp folder as
        /// both folder arguments of the path context, and loads the internal config once that
        /// context is in place. It returns the folder for tests that write files there.
        /// </summary>
        static string UseTempData()
        {
            var folder = Path.Combine(Path.GetTempPath(), "config-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UnityEngine.Application.DataRoot = Path.GetDirectoryName(DataFolder());
            AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(folder, folder, "zhcn", "save", "", "", "cn");
            InternalConfig.LoadInternalConfig();
            return folder;
        }

        /// <summary>
        /// Calls Config.Get_E for a table known only as a FieldInfo. The field type's generic
        /// arguments close the static generic method, which is invoked with the key and false. An
        /// exception thrown inside comes back wrapped in TargetInvocationException.
        /// </summary>
        static object Get(FieldInfo table, object key)
        {
            var types = table.FieldType.GetGenericArguments();
            return typeof(Config).GetMethod("Get_E").MakeGenericMethod(types).Invoke(null, new[] { key, false });
        }

        /// <summary>
        /// The 88 tables whose rows key on another field than id (FFData key): one XML row of each
        /// row type (but moduleopenanims, whose key enum has no member), its key field set, is read
        /// by ConfigGen, which writes an example of each and the binary config, and Config.Get finds
        /// the row by its key, both in what ConfigGen read and, for the tables of the C# config (not
        /// the Lua-only ones), in what the launcher reads back. An enum key of an int-keyed table
        /// (incidenttypes) goes in as its Int32.
        /// </summary>
        [Fact]
        public void TablesKeyedByAnotherField_LoadTheirXmlRow_ThroughConfigGenAndTheLauncher_AndAreFoundByTheirKey()
        {
            // The path context is set first. The table XML is then written into a separate copy of
            // the data folder, so ConfigGen's output never lands among the shipped files.
            UseTempData();
            var folder = Path.Combine(Path.GetTempPath(), "config-keys-" + Guid.NewGuid().ToString("N"));
            // Copies every shipped file with its relative path kept. The parent folder is created
            // first because File.Copy does not create directories.
            foreach (var file in Directory.GetFiles(DataFolder(), "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, Path.GetRelativePath(DataFolder(), file))));
                File.Copy(file, Path.Combine(folder, Path.GetRelativePath(DataFolder(), file)));
            }
            // The count of 88 fails as soon as such a table is added or removed, and the 87 below
            // must then move with it.
            var tables = typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.GetCustomAttribute<FFDataAttribute>()?.key is string key && key != "id").ToList();
            Assert.Equal(88, tables.Count);
            // each row is the example row of its type (every field filled), under another key
            ConfigExampleBuilder.SetStaticFieldsWithExample(tables);
            var keys = new Dictionary<FieldInfo, object>();
            foreach (var table in tables)
            {
                // A one-element array of the row type, the shape XMLUtil.Write is given for a
                // table file.
                var rows = Array.CreateInstance(TypeUtil.GetDictionaryValueType(table.FieldType), 1);
                // Single throws unless the example builder left exactly one row in the table.
                var row = ((IObjectDictionary)table.GetValue(null)).Values.Cast<object>().Single();
                var keyField = row.GetType().GetField(table.GetCustomAttribute<FFDataAttribute>().key);
                // SingleOrDefault also throws if a row type marks more than one field with
                // IDAttribute.
                var id = row.GetType().GetFields().SingleOrDefault(f => f.IsDefined(typeof(IDAttribute)));
                Assert.True(id == null || id == keyField, table.Name); // a row that marks its key field keys on it
                // An enum key takes its last member, and a non-enum key takes 7. For example, an
                // enum with members A, B and C puts C in the key field.
                var values = keyField.FieldType.IsEnum ? Enum.GetValues(keyField.FieldType) : new object[] { 7 };
                // OpenAnimModule (moduleopenanims) names no module yet, so no XML row can name its key
                if (values.Length == 0)
                    continue;
                keyField.SetValue(row, values.GetValue(values.Length - 1));
                rows.SetValue(row, 0);
                XMLUtil.Write(Path.Combine(folder, "config_override", "common", "config", table.Name + ".xml"), rows, rows.GetType(), table.Name);
                var key = keyField.GetValue(row);
                // The lookup key must match the dictionary's key type. For example, if the enum's
                // last member has the value 4 and the table is int-keyed, the key stored here is
                // the boxed Int32 4.
                keys[table] = TypeUtil.GetDictionaryKeyType(table.FieldType) == typeof(int) ? Convert.ToInt32(key) : key;
            }
            // 87 is the 88 tables less the one skipped for its empty enum.
            Assert.Equal(87, keys.Count);

            // ConfigGen reads the copied folder, including the one-row XML files just written
            // there.
            ConfigGen.Main(new[] { "r7", folder, "--district", "cn", "-cs" });
            foreach (var table in keys.Keys)
            {
                var example = Path.Combine(AppConfig.path.ExampleExternalXMLConfigFolder, table.Name + ".xml");
                Assert.True(((Array)XMLUtil.Read(example, TypeUtil.GetDictionaryValueType(table.FieldType).MakeArrayType(), table.Name)).Length == 1, table.Name);
                // This looks up the in-memory tables ConfigGen left behind, before anything
                // reloads them.
                Assert.True(Get(table, keys[table]) != null, table.Name);
            }

            // Reloads through the launcher, so the lookups below see what it reads rather than
            // ConfigGen's in-memory state.
            CALTAVIA.Game.GameLauncher.Configs.InitReadConfig();
            foreach (var table in keys.Keys)
            {
                // Tables without LuaConf, or with it but not Lua-only, must be found after the
                // launcher's read. Lua-only tables are skipped.
                var lua = table.GetCustomAttribute<CALTAVIA.LuaConfAttribute>();
                if (lua == null || !lua.luaOnly)
                    Assert.True(Get(table, keys[table]) != null, table.Name);
            }
        }

        /// <summary>
        /// Monsters and talking NPCs (and their presents) are gathered in the NPC tables
        /// (FFData map) that Config.Get of the NPC templates reads.
        /// </summary>
        [Fact]
        public void MonstersAndTalkingNpcs_AreFoundAsNpcs()
        {
            // The four XML files go straight into the temp folder, which the read below takes as
            // its source.
            var folder = UseTempData();
            // The ids 200 and 201 differ between the monster and talking NPC sides. One Config.Get
            // per template type then shows that each source table's row is reached.
            foreach (var (table, row, id) in new[] { ("monsters", "MonsterTemplate", 200), ("talkingnpcs", "TalkingNPCTemplate", 201), ("monsterpresents", "MonsterPresentTemplate", 200), ("talknpcpresents", "TalkingNPCPresentTemplate", 201) })
                File.WriteAllText(Path.Combine(folder, table + ".xml"), $"<{table}><{row}><id>{id}</id></{row}></{table}>");
            // The tables are reset before the read, so only these files supply the rows.
            ConfigSerializer.ResetStaticFields(typeof(Config));
            ConfigSerializer.ReadStaticFields(typeof(Config), folder, FFDataFormat.DATA_FORMAT_XML);

            // Assert.Same requires the very object stored in the source table, so Get must hand
            // back that row itself.
            Assert.Same(Config.monsters[200], Config.Get<Metadata.NPCTemplate>(200));
            Assert.Same(Config.talkingnpcs[201], Config.Get<Metadata.NPCTemplate>(201));
            Assert.Same(Config.monsterpresents[200], Config.Get<Metadata.NPCPresentTemplate>(200));
            Assert.Same(Config.talknpcpresents[201], Config.Get<Metadata.NPCPresentTemplate>(201));
        }

        /// <summary>
        /// Round trip through the binary form. The shipped XML is read, written with
        /// DATA_FORMAT_CODEGEN, the tables are reset, and the binary is read back. Spot values must
        /// survive: a language name, an audio pack's name and voice flag, and Get on the audio
        /// table.
        /// </summary>
        [Fact]
        public void ShippedXml_WrittenAsBinaryAndReadBack_GivesTheSameTables()
        {
            UseTempData();
            var xml = Path.Combine(DataFolder(), "config_override", "common", "config");
            ConfigSerializer.ResetStaticFields(typeof(Config));
            ConfigSerializer.ReadStaticFields(typeof(Config), xml, FFDataFormat.DATA_FORMAT_XML);
            // The value is checked before the write as well as after, so a failure shows whether
            // the XML read or the round trip lost it.
            Assert.Equal("zhcn", Config.baselanguages[1].name);

            // The target folder is created before the write. WriteStaticFields gets null for its
            // path, and the read below expects the result in InitialBinaryConfigFolder.
            Directory.CreateDirectory(AppConfig.path.InitialBinaryConfigFolder);
            ConfigSerializer.WriteStaticFields(typeof(Config), null, FFDataFormat.DATA_FORMAT_CODEGEN);
            ConfigSerializer.ResetStaticFields(typeof(Config));
            ConfigSerializer.ReadStaticFields(typeof(Config), AppConfig.path.InitialBinaryConfigFolder, FFDataFormat.DATA_FORMAT_CODEGEN);

            Assert.Equal("zhcn", Config.baselanguages[1].name);
            Assert.Equal("FF_vo.pck", Config.audiopcks[2].pckName);
            Assert.True(Config.audiopcks[2].isVoice);
            // After the binary read, Get<ConfAudio>(1) must return the very row stored under key
            // 1.
            Assert.Same(Config.audiopcks[1], Config.Get<ConfAudio>(1));
        }

        /// <summary>
        /// ConfigGen is given the revision "r7", the copied folder and the district "cn". It must
        /// write config.conf under bin_override/cn of that folder, and the launcher's read must
        /// then see the revision and the audio table.
        /// </summary>
        [Fact]
        public void ConfigGen_WritesTheBinaryConfig_ThatTheLaunchersInitReadConfigReads()
        {
            UseTempData();
            var folder = Path.Combine(Path.GetTempPath(), "config-gen-" + Guid.NewGuid().ToString("N"));
            foreach (var file in Directory.GetFiles(DataFolder(), "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(folder, Path.GetRelativePath(DataFolder(), file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // The desktop's binary config folder (ConfPath.InitialBinaryConfigFolder): bin_override/<district>.
            var conf = Path.Combine(folder, "bin_override", "cn", "config.conf");
            // Removes any config.conf that came with the copy, so the existence check below proves
            // ConfigGen wrote it.
            if (File.Exists(conf))
                File.Delete(conf);

            ConfigGen.Main(new[] { "r7", folder, "--district", "cn", "-cs" });
            CALTAVIA.Game.GameLauncher.Configs.InitReadConfig();

            Assert.True(File.Exists(conf));
            // The revision comes from ConfigGen's first argument.
            Assert.Equal("r7", Config.version.rev);
            Assert.Equal("FF_vo.pck", Config.Get<ConfAudio>(2).pckName);
        }

        [Fact]
        public void Validator_ReportsAReferenceToARowThatIsNot()
        {
            UseTempData();
            ConfigSerializer.ResetStaticFields(typeof(Config));
            ConfigSerializer.ReadStaticFields(typeof(Config), Path.Combine(DataFolder(), "config_override", "common", "config"), FFDataFormat.DATA_FORMAT_XML, false, true, false);
            // Points a language's bigNumberId at 99, which the test takes to be an id no row has.
            // The validator must then warn with both the field name and "id=99".
            Config.baselanguages[1].bigNumberId = 99;
            // Clears the memory log so only warnings from this validation are searched.
            LogMan.Clear();

            new ResourceValidation().ValidateConfigs();

            // A log line counts as a warning when its tag has the Warning bit set, whatever other
            // bits it carries.
            var warnings = LogMan.CopyCurrentMemoryLog().Where(l => (l.tag & LogMan.Tag.Warning) != 0).Select(l => l.msg).ToArray();
            Assert.Contains(warnings, m => m.Contains("bigNumberId") && m.Contains("id=99"));
        }

        [Fact]
        public void Export_WritesADictionaryTablesSchema_ForItsRows()
        {
            // Finds the folder holding the stub xsd program by walking up from the test binaries,
            // as DataFolder does.
            var dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "xsd", "xsd")))
                dir = Path.GetDirectoryName(dir);
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepends the stub's folder to PATH, so a program started by the name xsd finds the
            // stub first. The old value is restored in finally even when the invoke throws.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "stubs", "xsd") + Path.PathSeparator + path);
            // The schema is expected in an xsd folder beside the validator's assembly. Any old
            // copy is deleted so the load below reads what this call wrote.
            var schema = Path.Combine(Path.GetDirectoryName(typeof(GameConfigValidator).Assembly.Location), "xsd", "baselanguages.xsd");
            if (File.Exists(schema))
                File.Delete(schema);
            try
            {
                // GenerateXsdFile is a non-public instance method, reached by reflection and given
                // the baselanguages field.
                var export = typeof(GameConfigValidator).GetMethod("GenerateXsdFile", BindingFlags.NonPublic | BindingFlags.Instance);
                export.Invoke(new GameConfigValidator(), new object[] { typeof(Config).GetField("baselanguages") });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            var xsd = XDocument.Load(schema);
            XNamespace xs = "http://www.w3.org/2001/XMLSchema";
            // The schema must define a complexType baselanguages whose only element is language.
            // It must also define a complexType language that lists bigNumberId among its
            // elements.
            var table = xsd.Root.Elements(xs + "complexType").Single(t => (string)t.Attribute("name") == "baselanguages");
            Assert.Equal("language", (string)table.Descendants(xs + "element").Single().Attribute("name"));
            var row = xsd.Root.Elements(xs + "complexType").Single(t => (string)t.Attribute("name") == "language");
            Assert.Contains(row.Descendants(xs + "element"), e => (string)e.Attribute("name") == "bigNumberId");
        }

        [Fact]
        public void BinaryConfigOfAnotherLayout_IsRefused()
        {
            UseTempData();
            var folder = AppConfig.path.InitialBinaryConfigFolder;
            Directory.CreateDirectory(folder);
            // BinaryWriter.Write(string) stores a 7-bit encoded length and then UTF-8 bytes, so
            // the file holds only that string in place of a binary config of this layout.
            using (var writer = new BinaryWriter(File.Create(Path.Combine(folder, "config.conf"))))
                writer.Write("not the layout md5");

            var e = Assert.Throws<FFException>(() => ConfigSerializer.ReadStaticFields(typeof(Config), folder, FFDataFormat.DATA_FORMAT_CODEGEN));
            Assert.Equal(FFResult.BadConfigSerializorMD5, e.result);
        }

        /// <summary>
        /// The shipped sensitive word lists (locale/zhcn/sensitivewords, the files ConfPath names) are read,
        /// and the name check of the role's name and rename (NameValidator.validate) refuses a name holding a shipped
        /// sensitive name or word, and takes a plain one.
        /// </summary>
        [Fact]
        public void NameCheck_RefusesANameHoldingAShippedSensitiveName()
        {
            var folder = UseTempData();
            // The context is re-created with the shipped data folder as its second argument, so
            // the sensitive word lists are read from there while the first argument stays the temp
            // folder.
            AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(folder, DataFolder(), "zhcn", "save", "", "", "cn");
            // The lists are cleared before reading so only the shipped ones count. They are
            // cleared again at the end so they don't carry into later tests.
            SensitiveWords.Clear();
            SensitiveWords.ReadData();

            // The sensitive text sits at the end of one name and at the start of the other. The
            // second argument is false throughout.
            Assert.False(CALTAVIA.Game.NameValidator.validate("Ann管理员", false));
            Assert.False(CALTAVIA.Game.NameValidator.validate("混蛋Ann", false));
            // The plain name must pass, which shows the refusals above come from the sensitive
            // parts.
            Assert.True(CALTAVIA.Game.NameValidator.validate("Ann", false));
            SensitiveWords.Clear();
        }
    }
}
