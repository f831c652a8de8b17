/*
 * Writes a byte array to the given path, replacing any existing file, then logs the path.
 */
using System.IO;

namespace Unique
{
    public static class ExportTools
    {
        public static void ExportBytes(byte[] bytes,string pathName)
        {
            File.WriteAllBytes(pathName, bytes);
            CALTAVIA.LogMan.Info("binary file exported at " + pathName);
        }
    }
}
