/*
 * Persists a download and unzip record as JSON at a file path. GetAtPath loads the record and
 * remembers its path, and Save writes the current field values back to that same path.
 */
using System;
using System.IO;
using CALTAVIA.Game;
using LitJson;
using ICSharpCode.SharpZipLib.Zip;
using CALTAVIA.Unity;

namespace CALTAVIA.Unity
{
    public class BigZipRecord
    {
        public string version;
        public int len;
        public string md5;

        public bool downloadFinished;
        public bool unzipFinished;

        /// <summary>
        /// Set by the path constructor or by GetAtPath; Save writes to whatever path holds.
        /// </summary>
        string path;

        public BigZipRecord()
        {
        }

        public BigZipRecord(string path)
        {
            this.path = path;
        }

        public static BigZipRecord GetAtPath(string path)
        {
            try
            {
                // A missing file returns null. Any read or parse failure also returns null, after
                // being logged through LogMan.Crash.
                if (!File.Exists(path))
                    return null;
                var utf8 = FileUtils.ReadAllText(path);
                BigZipRecord ret = JsonUtil.Parse<BigZipRecord>(utf8);
                ret.path = path;
                LogMan.Log("Get BigZipRecord:\n{0}", ret);
                return ret;
            }
            catch (Exception e)
            {
                LogMan.Crash("BigZipRecord read failed!", e);
                return null;
            }
        }

        ///throw
        public void Save()
        {
            var str = JsonUtil.Stringify(this);
            File.WriteAllText(path, str);
        }

        public override string ToString()
        {
            return JsonUtil.Stringify(this);
        }
    }
}
