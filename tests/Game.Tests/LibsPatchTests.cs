using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace Game.Tests
{
    // The update job's config patch (CALTAVIA.Unity.ConfigPatcher) through BSPatch and the native bsp library.
    public class LibsPatchTests
    {
        const string OldConfig = "<config rev=\"3\">\n  <server host=\"127.0.0.1\" port=\"8000\"/>\n  <shop open=\"1\" refresh=\"3600\"/>\n  <hero maxLevel=\"80\"/>\n</config>\n";
        const string NewConfig = "<config rev=\"4\">\n  <server host=\"127.0.0.1\" port=\"8000\"/>\n  <shop open=\"1\" refresh=\"1800\"/>\n  <arena season=\"2\"/>\n  <hero maxLevel=\"90\"/>\n</config>\n";

        // Made once with Debian's bsdiff from OldConfig to NewConfig.
        static string PatchFile([CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "Libs", "config_3_4.patch");
        }

        [Fact]
        public void Patch_AppliesBsdiffPatch_ToManagedAndUnmanagedBuffers()
        {
            byte[] oldData = Encoding.ASCII.GetBytes(OldConfig);
            byte[] expected = Encoding.ASCII.GetBytes(NewConfig);
            int oldLen = oldData.Length;
            Array.Resize(ref oldData, oldLen + 1);

            int newLen = BSPatch.GetNewFileSize(PatchFile());
            Assert.Equal(expected.Length, newLen);
            byte[] newData = new byte[newLen + 1];
            Assert.Equal(0, BSPatch.Patch(oldData, oldLen, newData, newLen, PatchFile()));
            Assert.Equal(expected, newData[..newLen]);

            IntPtr oldPtr = Marshal.AllocHGlobal(oldLen + 1), newPtr = Marshal.AllocHGlobal(newLen + 1);
            try
            {
                Marshal.Copy(oldData, 0, oldPtr, oldLen);
                Assert.Equal(0, BSPatch.PatchUnmanaged(oldPtr, oldLen, newPtr, newLen, PatchFile()));
                byte[] copied = new byte[newLen];
                Marshal.Copy(newPtr, copied, 0, newLen);
                Assert.Equal(expected, copied);
            }
            finally
            {
                Marshal.FreeHGlobal(oldPtr);
                Marshal.FreeHGlobal(newPtr);
            }
        }

        [Fact]
        public void Patch_FailsOnBadPatchFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "libs-patch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                byte[] oldData = Encoding.ASCII.GetBytes(OldConfig);
                byte[] patch = File.ReadAllBytes(PatchFile());
                int newLen = BSPatch.GetNewFileSize(PatchFile());

                string notPatch = Path.Combine(dir, "config.conf");
                File.WriteAllBytes(notPatch, oldData);
                Assert.True(BSPatch.GetNewFileSize(notPatch) < 0);
                Assert.True(BSPatch.GetNewFileSize(Path.Combine(dir, "missing.patch")) < 0);

                string truncated = Path.Combine(dir, "truncated.patch");
                File.WriteAllBytes(truncated, patch[..(patch.Length - 20)]);
                Assert.NotEqual(0, BSPatch.Patch(oldData, oldData.Length, new byte[newLen + 1], newLen, truncated));

                Assert.NotEqual(0, BSPatch.Patch(oldData, oldData.Length, new byte[newLen], newLen - 1, PatchFile()));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
