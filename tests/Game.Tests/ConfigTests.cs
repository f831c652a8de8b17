using System;
using System.IO;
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
            while (!Directory.Exists(Path.Combine(dir, "gamedata")))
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
            File.Delete(Path.Combine(folder, "bin", "config.conf"));

            ConfigGen.Main(new[] { "r7", folder, "--district", "cn", "-cs" });
            CALTAVIA.Game.GameLauncher.Configs.InitReadConfig();

            Assert.Equal("r7", Config.version.rev);
            Assert.Equal("FF_vo.pck", Config.Get<ConfAudio>(2).pckName);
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
