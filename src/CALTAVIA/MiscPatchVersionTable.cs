/*
 * Holds a table of downloadable packages, each a zip archive wrapping one inner file, and lets
 * callers look a package up by zip name or by inner file name. ReadFromFile and ReadFromMemory
 * rebuild the table line by line through UpdatePatchVersion. That method fills two dictionaries
 * that share the same Package objects. WriteTableToFile writes the table back in the same
 * six-field, space-separated line format that the readers parse.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA {

    /// <summary>
    /// 木瓜包明细表
    /// </summary>
    public class MiscPatchVersionTable {
        /// <summary>
        /// One table row. Both MD5 fields hold 32-character strings, as checked when a line is
        /// parsed.
        /// </summary>
        public class Package {
            public PackageType type;            //木瓜包类型
            public string zipFileName;          //木瓜包名字
            public string zipFileMd5;           //木瓜包的zip文件校验md5
            public int zipFileLength;           //木瓜包的zip文件长度
            public string innerFileName;        //木瓜包里内层文件的名字
            public string innerFileMd5;         //木瓜包里内层文件的校验md5
        }

        /// <summary>
        /// Keyed by zip file name. Both dictionaries compare keys ordinally, so lookups are
        /// case-sensitive, and they point to the same Package instances.
        /// </summary>
        private readonly Dictionary<string, Package> packagesDict = new Dictionary<string, Package>(StringComparer.Ordinal);
        /// <summary>
        /// Keyed by inner file name. WriteTableToFile iterates this dictionary to produce its
        /// output.
        /// </summary>
        private readonly Dictionary<string, Package> fileDict = new Dictionary<string, Package>(StringComparer.Ordinal);

        public MiscPatchVersionTable() {
            this.packagesDict.Clear();
            this.fileDict.Clear();
        }

        /// <summary>
        /// 取得明细表的所有木瓜包
        /// </summary>
        public Package[] GetPackages() {
            return packagesDict.Values.ToArray();
        }

        /// <summary>
        /// Returns null rather than throwing when no package holds the given inner file.
        /// </summary>
        public Package GetPackageByInnerFileName(string innerFilename) {
            if (fileDict.ContainsKey(innerFilename))
                return fileDict[innerFilename];
            return null;
        }

        public bool ContainsByPackageName(string packagename) {
            return packagesDict.ContainsKey(packagename);
        }

        public bool ContainsByInnerFileName(string innerFilename) {
            return fileDict.ContainsKey(innerFilename);
        }

        //Read
        public bool ReadFromFile(string path) {
            System.IO.StreamReader reader = null;
            try {
                reader = new System.IO.StreamReader(new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read));
                // Both tables are emptied before parsing, so a read replaces earlier content
                // instead of merging with it.
                packagesDict.Clear();
                fileDict.Clear();
                // Peek returns -1 at end of stream, which ends the loop. Any malformed line throws
                // out of UpdatePatchVersion and makes the method return false.
                while (0 <= reader.Peek()) {
                    var line = reader.ReadLine();
                    UpdatePatchVersion(line);
                }
                return true;
            } catch (Exception exception) {
                LogMan.Error("PatchdownloadMan: Exception {0} occured in ReadFromFile", exception.Message);
            } finally {
                if (reader != null) {
                    reader.Close();
                }
            }
            return false;
        }

        //Read
        public bool ReadFromMemory(byte[] data) {
            System.IO.StreamReader reader = null;
            try {
                reader = new System.IO.StreamReader(new System.IO.MemoryStream(data, false));
                packagesDict.Clear();
                fileDict.Clear();
                while (0 <= reader.Peek()) {
                    var line = reader.ReadLine();
                    UpdatePatchVersion(line);
                }
                return true;
            } catch (Exception exception) {
                // On failure the tables are emptied again, so a bad buffer leaves no partial rows
                // behind.
                packagesDict.Clear();
                fileDict.Clear();
                LogMan.Error("PatchdownloadMan: Exception {0} occured in ReadFromMemory", exception.Message);
            } finally {
                if (reader != null) {
                    reader.Close();
                }
            }
            return false;
        }

        //write
        public void WriteTableToFile(string file) {

            //写文件
            using (var fs = System.IO.File.Open(file, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
                using (var sw = new System.IO.StreamWriter(fs)) {

                    foreach (var row in this.fileDict.Values) {
                        // Fields are joined with single spaces in the order UpdatePatchVersion
                        // expects. The enum name from ToString is what ParseType maps back, so a
                        // Voice row starts with "Voice".
                        var line = string.Join(" ", new string[] {
                                row.type.ToString(),
                                row.zipFileName,
                                row.zipFileMd5,
                                row.zipFileLength.ToString(),
                                row.innerFileName,
                                row.innerFileMd5 });
                        sw.WriteLine(line);
                    }
                }
            }
        }

        private void UpdatePatchVersion(string line) {
            // Splitting on each single space or tab means doubled separators or a blank line yield
            // the wrong field count, which the next check rejects.
            string[] buf = line.Split(new char[] { ' ', '\t' });
            // A valid line has exactly six fields, with both MD5 fields 32 characters long, e.g.
            // "BGM a.zip <32 chars> 1024 a.ogg <32 chars>".
            if (buf.Length != 6 || buf[2].Length != 32 || buf[5].Length != 32) {
                throw new Exception(string.Format("分包下载文件列表读取失败，格式错误 {0}", line));
            }

            var type = ParseType(buf[0]);
            var zipFileName = buf[1];
            var zipFileMd5 = buf[2];
            // int.Parse throws on a non-numeric length, which the reading methods turn into a
            // false result.
            var zipFileLength = int.Parse(buf[3]);
            var innerFileName = buf[4];
            var innerFileMd5 = buf[5];

            var package = new Package {
                type = type,
                zipFileName = zipFileName,
                zipFileMd5 = zipFileMd5,
                zipFileLength = zipFileLength,
                innerFileName = innerFileName,
                innerFileMd5 = innerFileMd5
            };
            // Add throws on a repeated zip name or inner file name, so any duplicate fails the
            // whole read.
            packagesDict.Add(zipFileName, package);
            fileDict.Add(innerFileName, package);
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Any unknown name, including "None" as written for
        /// a None package, maps to PackageType.None.
        /// </summary>
        private PackageType ParseType(string s) {
            if (s.Equals("BGM")) return PackageType.BGM;
            else if (s.Equals("Voice")) return PackageType.Voice;
            else if (s.Equals("Painting")) return PackageType.Painting;
            else if (s.Equals("Video")) return PackageType.Video;
            else if (s.Equals("Animation")) return PackageType.Animation;
            else return PackageType.None;
        }
    }
}
