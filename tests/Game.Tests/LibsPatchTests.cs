using System;
using System.IO;
using System.Reflection;
using System.Text;
using CALTAVIA;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The update job's config patch: CALTAVIA.Unity.ConfigPatcher (as GameUpdateResState runs it)
    /// finds the stored config's revision in the config history, names the patch to download and
    /// applies it through BSPatch and the native bsp library. In the collection that runs alone
    /// (the patcher reads the app's paths, which the Lua tests also set).
    /// </summary>
    [Collection("jobs")]
    public class LibsPatchTests
    {
        static readonly byte[] OldConfig = Rows(3, 1800);
        static readonly byte[] NewConfig = Rows(4, 900);

        // Two small configs of 40 rows; the newer one changes the shop's refresh row and adds a row.
        static byte[] Rows(int rev, int refresh)
        {
            var sb = new StringBuilder().Append("<config rev=\"").Append(rev).Append("\">\n");
            for (int i = 1; i <= 40; i++)
                sb.Append("  <row id=\"").Append(i).Append("\" value=\"").Append(i == 7 ? refresh : i * 10).Append("\"/>\n");
            if (rev == 4)
                sb.Append("  <row id=\"41\" value=\"410\"/>\n");
            return Encoding.ASCII.GetBytes(sb.Append("</config>\n").ToString());
        }

        static string Md5(byte[] data)
        {
            return MD5Utils.Md5ToString(MD5Utils.MD5(data, 0, data.Length));
        }

        // A bsdiff 4.x patch: "BSDIFF40", the three block lengths, then the bzip2 control, diff and
        // extra blocks; one control entry adds the first min(old, new) bytes to the old ones and
        // takes the rest from the extra block.
        static byte[] MakePatch(byte[] from, byte[] to)
        {
            int n = Math.Min(from.Length, to.Length);
            var diff = new byte[n];
            for (int i = 0; i < n; i++)
                diff[i] = (byte)(to[i] - from[i]);
            var ctrl = new byte[24];
            BitConverter.GetBytes((long)n).CopyTo(ctrl, 0);
            BitConverter.GetBytes((long)(to.Length - n)).CopyTo(ctrl, 8);
            byte[] c = Bzip2(ctrl), d = Bzip2(diff), e = Bzip2(to[n..]);
            var header = new byte[32];
            Encoding.ASCII.GetBytes("BSDIFF40").CopyTo(header, 0);
            BitConverter.GetBytes((long)c.Length).CopyTo(header, 8);
            BitConverter.GetBytes((long)d.Length).CopyTo(header, 16);
            BitConverter.GetBytes((long)to.Length).CopyTo(header, 24);
            return [.. header, .. c, .. d, .. e];
        }

        static byte[] Bzip2(byte[] data)
        {
            var ms = new MemoryStream();
            using (var bz = new BZip2OutputStream(ms))
                bz.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        // The config history as the update server serves it: zipped, its text's md5 in the resource list.
        static PatchVersionTable History()
        {
            var text = Encoding.ASCII.GetBytes("2\n3\n" + Md5(OldConfig) + "\n4\n" + Md5(NewConfig) + "\n");
            var ms = new MemoryStream();
            using (var zip = new ZipOutputStream(ms))
            {
                zip.PutNextEntry(new ZipEntry("config.history"));
                zip.Write(text, 0, text.Length);
            }
            var history = new PatchVersionTable(Md5(text));
            Assert.True(history.Read(ms.ToArray()));
            return history;
        }

        static VersionTable Table(string text)
        {
            var table = new VersionTable();
            Assert.True(table.ReadTableFromByte(Encoding.UTF8.GetBytes(text)));
            return table;
        }

        /// <summary>
        /// The stored config (revision 3) and the patch the patcher names are put in a new external
        /// folder; returns the patcher's Patch result and the stored config afterwards.
        /// </summary>
        static (bool patched, byte[] config) RunPatcher(Func<byte[], byte[]> damage)
        {
            var folder = Path.Combine(Path.GetTempPath(), "config-patch-" + Guid.NewGuid().ToString("N"));
            AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(folder, folder, "zhcn", "save", "", "", "cn");
            string config = AppConfig.path.ConfigFullFile;
            Directory.CreateDirectory(Path.GetDirectoryName(config.ToExternalPath()));
            File.WriteAllBytes(config.ToExternalPath(), OldConfig);
            byte[] patch = MakePatch(OldConfig, NewConfig);
            string patchFile = AppConfig.path.GetConfigPatchFilePath(3, 4);

            var external = Table("r3\n" + config + "\t" + Md5(OldConfig) + "\t" + OldConfig.Length + "\n");
            var server = Table("r4\n" + config + "\t" + Md5(NewConfig) + "\t" + NewConfig.Length + "\n"
                + patchFile + "\t" + Md5(patch) + "\t" + patch.Length + "\n");

            var type = typeof(PatchVersionTable).Assembly.GetType("CALTAVIA.Unity.ConfigPatcher");
            object patcher = Activator.CreateInstance(type, true);
            type.GetMethod("Init").Invoke(patcher, new object[] { History(), external, server, config });
            Assert.Equal(patchFile, type.GetProperty("PatchToDownload").GetValue(patcher));

            Directory.CreateDirectory(Path.GetDirectoryName(patchFile.ToExternalPath()));
            File.WriteAllBytes(patchFile.ToExternalPath(), damage(patch));
            var args = new object[] { false };
            bool patched = (bool)type.GetMethod("Patch").Invoke(patcher, args);
            Assert.False((bool)args[0]);
            return (patched, File.ReadAllBytes(config.ToExternalPath()));
        }

        [Fact]
        public void ConfigPatcher_NamesThePatchFromTheHistory_AndWritesThePatchedConfig()
        {
            var (patched, config) = RunPatcher(patch => patch);

            Assert.True(patched);
            Assert.Equal(NewConfig, config);
        }

        [Fact]
        public void ConfigPatcher_RefusesADamagedPatch_AndLeavesTheStoredConfig()
        {
            var (patched, config) = RunPatcher(patch => patch[..(patch.Length - 20)]);

            Assert.False(patched);
            Assert.Equal(OldConfig, config);
        }
    }
}
