using System;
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
        static string DataFolder()
        {
            var dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "gamedata", "StreamingAssets")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "gamedata", "com.lorderex.ff");
        }

        static string UseTempData()
        {
            var folder = Path.Combine(Path.GetTempPath(), "config-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UnityEngine.Application.DataRoot = Path.GetDirectoryName(DataFolder());
            AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(folder, folder, "zhcn", "save", "", "", "cn");
            InternalConfig.LoadInternalConfig();
            return folder;
        }

        [Fact]
        public void ShippedXml_WrittenAsBinaryAndReadBack_GivesTheSameTables()
        {
            UseTempData();
            var xml = Path.Combine(DataFolder(), "config_override", "common", "config");
            ConfigSerializer.ResetStaticFields(typeof(Config));
            ConfigSerializer.ReadStaticFields(typeof(Config), xml, FFDataFormat.DATA_FORMAT_XML);
            Assert.Equal("zhcn", Config.baselanguages[1].name);

            Directory.CreateDirectory(AppConfig.path.InitialBinaryConfigFolder);
            ConfigSerializer.WriteStaticFields(typeof(Config), null, FFDataFormat.DATA_FORMAT_CODEGEN);
            ConfigSerializer.ResetStaticFields(typeof(Config));
            ConfigSerializer.ReadStaticFields(typeof(Config), AppConfig.path.InitialBinaryConfigFolder, FFDataFormat.DATA_FORMAT_CODEGEN);

            Assert.Equal("zhcn", Config.baselanguages[1].name);
            Assert.Equal("FF_vo.pck", Config.audiopcks[2].pckName);
            Assert.True(Config.audiopcks[2].isVoice);
            Assert.Same(Config.audiopcks[1], Config.Get<ConfAudio>(1));
        }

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
            if (File.Exists(conf))
                File.Delete(conf);

            ConfigGen.Main(new[] { "r7", folder, "--district", "cn", "-cs" });
            CALTAVIA.Game.GameLauncher.Configs.InitReadConfig();

            Assert.True(File.Exists(conf));
            Assert.Equal("r7", Config.version.rev);
            Assert.Equal("FF_vo.pck", Config.Get<ConfAudio>(2).pckName);
        }

        [Fact]
        public void Validator_ReportsAReferenceToARowThatIsNot()
        {
            UseTempData();
            ConfigSerializer.ResetStaticFields(typeof(Config));
            ConfigSerializer.ReadStaticFields(typeof(Config), Path.Combine(DataFolder(), "config_override", "common", "config"), FFDataFormat.DATA_FORMAT_XML, false, true, false);
            Config.baselanguages[1].bigNumberId = 99;
            LogMan.Clear();

            new ResourceValidation().ValidateConfigs();

            var warnings = LogMan.CopyCurrentMemoryLog().Where(l => (l.tag & LogMan.Tag.Warning) != 0).Select(l => l.msg).ToArray();
            Assert.Contains(warnings, m => m.Contains("bigNumberId") && m.Contains("id=99"));
        }

        [Fact]
        public void Export_WritesADictionaryTablesSchema_ForItsRows()
        {
            var dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "xsd", "xsd")))
                dir = Path.GetDirectoryName(dir);
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "stubs", "xsd") + Path.PathSeparator + path);
            var schema = Path.Combine(Path.GetDirectoryName(typeof(GameConfigValidator).Assembly.Location), "xsd", "baselanguages.xsd");
            if (File.Exists(schema))
                File.Delete(schema);
            try
            {
                var export = typeof(GameConfigValidator).GetMethod("GenerateXsdFile", BindingFlags.NonPublic | BindingFlags.Instance);
                export.Invoke(new GameConfigValidator(), new object[] { typeof(Config).GetField("baselanguages") });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            var xsd = XDocument.Load(schema);
            XNamespace xs = "http://www.w3.org/2001/XMLSchema";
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
            using (var writer = new BinaryWriter(File.Create(Path.Combine(folder, "config.conf"))))
                writer.Write("not the layout md5");

            var e = Assert.Throws<FFException>(() => ConfigSerializer.ReadStaticFields(typeof(Config), folder, FFDataFormat.DATA_FORMAT_CODEGEN));
            Assert.Equal(FFResult.BadConfigSerializorMD5, e.result);
        }
    }
}
