/*
 * Extracts files from the zip archive opened at PlatformInfo.dataPath into
 * AppPathInit.ExternalFolder, and answers file and directory listings from the list of packaged
 * files in contents.txt. Entry names under "assets/<originalBundleIdentifier>/" become short paths
 * by dropping that prefix, and short paths map both to streaming-assets paths and to destinations
 * in the external folder. Bulk extraction runs step by step: LockZipFileForUnzip opens the archive
 * and its enumerator, UnzipAll is called repeatedly and handles one entry per call until isDone is
 * set, and UnlockZipFileForUnzip closes the archive. The open archive lives in one shared static
 * field, so lookups and single-file extractions all go through the same ZipFile, which is reopened
 * lazily after an unlock.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// Android的Resource解压缩工具
    /// </summary>
    public static class AndroidUnzipTool
    {
        /// <summary>
        /// 非Resource Folder
        /// </summary>
        static string[] nonBundleFolders;

        /// <summary>
        /// 非Resource Postfix
        /// </summary>
        static string[] nonBundlePostfixes;

        /// <summary>
        /// ZipEntry个数
        /// </summary>
        public static long TotalZipEntryCount
        {
            // Counts every entry in the archive, not only those NeedToUnzip would extract, and
            // caches the result; a count of zero is not cached, so an empty archive is recounted
            // on each read. Reading it opens the shared archive through apkFile if it is closed.
            get
            {
                if (UnzipAll_totalZipEntryCount == 0)
                {
                    UnzipAll_totalZipEntryCount = apkFile.Count;
                }

                return UnzipAll_totalZipEntryCount;
            }
        }

        /// <summary>
        /// UnzipAll计数
        /// </summary>
        static long UnzipAll_totalZipEntryCount;

        static string _assetPrefix;

        static string _internalShortPathPrefix;

        /// <summary>
        /// Built once from PlatformInfo.originalBundleIdentifier; with an identifier of "a.b" this
        /// is "assets/a.b/", the entry-name prefix that AndroidExternalStoragePath, NeedToUnzip and
        /// AndroidZipEntryFromShortPath strip or prepend.
        /// </summary>
        static string assetPrefix
        {
            get
            {
                return _assetPrefix ?? (_assetPrefix = "assets/" + PlatformInfo.originalBundleIdentifier + "/");
            }
        }

        /// <summary>
        /// Streaming-assets form of the same root, e.g. streamingAssetsPath + "/a.b/";
        /// JarPathToShortPath strips it and ShortPathToJarPath prepends it.
        /// </summary>
        static string internalShortPathPrefix
        {
            get
            {
                return _internalShortPathPrefix ?? (_internalShortPathPrefix = PlatformInfo.streamingAssetsPath + "/" + PlatformInfo.originalBundleIdentifier + "/");
            }
        }

        /// <summary>
        /// Lazily opens the archive into apkForUnzip, the same field that LockZipFileForUnzip and
        /// UnlockZipFileForUnzip manage, so after an unlock the next access opens it again.
        /// </summary>
        static ZipFile apkFile
        {
            get
            {
                return apkForUnzip ?? (apkForUnzip = new ZipFile(PlatformInfo.dataPath));
            }
        }



        static ZipFile apkForUnzip;

        /// <summary>
        /// Enumerator over all entries that UnzipAll advances by one entry per call; it exists only
        /// between LockZipFileForUnzip and UnlockZipFileForUnzip.
        /// </summary>
        static IEnumerator ptrForUnzip;

        /// <summary>
        /// Running count of entries UnzipAll has stepped over, reported back as processedCount.
        /// </summary>
        static long totalProcessedCountForUnzip;

        public static void Init()
        {
            //这句代码作用：强制初始化文件表//
            string[] contentsShortPath = GetPackageContentsShortPath();
            // Loading the list also caches it; nothing is logged when contents.txt is missing or
            // empty.
            if (contentsShortPath.Length > 0)
                LogMan.Info("AndroidUnzipTool Init success ({0})", contentsShortPath.Length);
        }

        /// <summary>
        /// 解压前，检查存储空间是否够用
        /// </summary>
        public static bool CheckUnzipAllStorageEnough()
        {
            // The archive is opened just for this scan when it is not already open and closed
            // again afterwards, so an extraction that has locked the archive keeps its handle.
            var needClose = false;
            if (apkForUnzip == null)
            {
                apkForUnzip = new ZipFile(PlatformInfo.dataPath);
                needClose = true;
            }

            var enumer = apkForUnzip.GetEnumerator();

            long totalSize = 0;
            // Adds the uncompressed size of every entry, including entries NeedToUnzip would skip,
            // so the amount checked against the external folder covers the whole archive.
            while (enumer.MoveNext())
            {
                var zipEntry = enumer.Current as ZipEntry;

                if (zipEntry != null)
                    totalSize += zipEntry.Size;
            }
            if (needClose)
            {
                apkForUnzip.Close();
                apkForUnzip = null;
            }
            return FileUtils.CheckStorage(AppConfig.path_context.external_folder, totalSize, true);
        }

        /// <summary>
        /// Must run before UnzipAll. It opens the archive if needed and creates the enumerator only
        /// once, so calling it again in the middle of an extraction does not restart from the first
        /// entry.
        /// </summary>
        public static void LockZipFileForUnzip()
        {
            if (apkForUnzip == null)
                apkForUnzip = new ZipFile(PlatformInfo.dataPath);
            if (ptrForUnzip == null)
                ptrForUnzip = apkForUnzip.GetEnumerator();
        }

        /// <summary>
        /// Closes the shared archive and drops the enumerator; the next LockZipFileForUnzip starts
        /// a fresh pass over the entries, and apkFile reopens the archive on its next use.
        /// </summary>
        public static void UnlockZipFileForUnzip()
        {
            if (apkForUnzip != null)
                apkForUnzip.Close();
            apkForUnzip = null;
            ptrForUnzip = null;
        }

        public static string AndroidExternalStoragePath(ZipEntry entry)
        {
            return AndroidExternalStoragePath(entry.Name);
        }

        /// <summary>
        /// Removes as many leading characters as assetPrefix has, so entryName is expected to begin
        /// with that prefix: "assets/a.b/ui/x.png" becomes ExternalFolder combined with "ui/x.png".
        /// </summary>
        public static string AndroidExternalStoragePath(string entryName)
        {
            return Path.Combine(AppPathInit.ExternalFolder, entryName.Substring(assetPrefix.Length));
        }

        static ZipEntry AndroidZipEntry(string jarPath)
        {
            return apkFile.GetEntry(JarPathToEntryPath(jarPath));
        }

        static ZipEntry AndroidZipEntryFromShortPath(string shortPath)
        {
            var entryPath = assetPrefix + shortPath;

            return apkFile.GetEntry(entryPath);
        }

        static string JarPathToEntryPath(string jarPath)
        {
            string androidOrAssets;
            // Prepends "assets" to the part that FileUtils.AndroidPath returns from jarPath; its
            // other out value is not used here.
            var bundleOrAssets = FileUtils.AndroidPath(jarPath, out androidOrAssets);
            return "assets" + bundleOrAssets;
        }

        static string EntryPathToJarPath(string entryPath)
        {
            var streamingAssetsPath = PlatformInfo.streamingAssetsPath;
            // Replaces the leading "assets" with PlatformInfo.streamingAssetsPath, so
            // "assets/a.b/x" becomes streamingAssetsPath + "/a.b/x".
            return streamingAssetsPath + entryPath.Substring("assets".Length);
        }

        static string JarPathToShortPath(string jarPath)
        {
            var prefix = internalShortPathPrefix;

            // Matches by length only. A directory path given without its trailing slash, as
            // GetDirectories passes it, is one character shorter than the prefix and maps to the
            // empty short path, which the listing methods treat as the root.
            if (prefix.Length > jarPath.Length)
                return string.Empty;

            return jarPath.Substring(prefix.Length);
        }

        static string ShortPathToJarPath(string shortPath)
        {
            var prefix = internalShortPathPrefix;
            return prefix + shortPath;
        }

        /// <summary>
        /// Escape a string into a valid regex pattern.
        /// </summary>
        static string EscapePattern(string pattern)
        {
            // Turns a wildcard into an anchored regex, so "*.bundle" becomes "^.*\.bundle$". Dots
            // are escaped first so that the dots produced for "*" and "?" stay wildcards; other
            // characters reach Regex as written.
            var escaped = pattern.Replace(".", "\\.").Replace("*", ".*").Replace("?", ".");
            return "^" + escaped + "$";
        }

        /// <summary>
        /// Lists packaged files under a streaming-assets directory from the contents.txt list, not
        /// the archive, and returns them as streaming-assets paths without duplicates.
        /// Non-recursive, under "ui" the item "ui/a.png" is kept, while "ui/sub/b.png" is dropped
        /// because its remainder contains a slash; recursive keeps both and tests only the file
        /// name against the pattern.
        /// </summary>
        public static string[] GetFiles(string path, string searchPattern = "*", bool recursive = false)
        {
            var ret = new System.Collections.Generic.List<string>();
            string[] contentsShortPath = GetPackageContentsShortPath();
            string pattern = EscapePattern(searchPattern);
            string shortPath = JarPathToShortPath(path);
            foreach (string item in contentsShortPath)
            {
                // Case-insensitive, so the casing of the requested path need not match
                // contents.txt.
                if (!item.StartsWith(shortPath, StringComparison.OrdinalIgnoreCase))
                    continue;
                // Requires a slash right after the prefix, so a directory "ui" does not pick up
                // "uix/a.png"; the test is skipped when the path already ends with a slash.
                if (shortPath.Length > 0 && !shortPath.EndsWith("/") && item.Length > shortPath.Length && item[shortPath.Length] != '/')
                    continue;
                string itemFileName = recursive ? Path.GetFileName(item) : // can be empty
                    item.Substring(shortPath.Length).TrimStart('/');
                if (string.IsNullOrEmpty(itemFileName) || !recursive && itemFileName.Contains("/"))
                    continue;
                if (Regex.IsMatch(itemFileName, pattern))
                {
                    var jarPath = ShortPathToJarPath(item);
                    if (!ret.Contains(jarPath))
                        ret.Add(jarPath);
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Directories are inferred from the parent folders of the listed file paths, so only
        /// folders containing at least one listed item are reported.
        /// </summary>
        public static string[] GetDirectories(string path, string searchPattern = "*", bool recursive = false)
        {
            // Trimming also lets the root directory resolve to an empty short path in
            // JarPathToShortPath.
            path = path.TrimEnd('/', '\\'); // support dirs ending with '/' or '\\'
            var ret = new System.Collections.Generic.List<string>();
            string[] contentsShortPath = GetPackageContentsShortPath();
            string pattern = EscapePattern(searchPattern);
            string shortPath = JarPathToShortPath(path);
            // It's guaranteed the folders returned are unique
            if (!recursive)
            {
                // folders only, no recursive folders
                foreach (string item in contentsShortPath)
                {
                    if (!item.StartsWith(shortPath, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (shortPath.Length > 0 && item.Length > shortPath.Length && item[shortPath.Length] != '/')
                        continue;
                    var itemName = item.Substring(shortPath.Length).TrimStart('/');
                    if (string.IsNullOrEmpty(itemName))
                        continue; // item itself
                    // Only the first segment after the directory counts; an item with no further
                    // slash is a file directly in this directory and adds nothing.
                    var firstSlash = itemName.IndexOf('/');
                    if (firstSlash > -1)
                    {
                        var firstFolderName = itemName.Substring(0, firstSlash);
                        if (Regex.IsMatch(firstFolderName, pattern))
                        {
                            var directoryShortPath = shortPath + "/" + firstFolderName;
                            var jarPath = ShortPathToJarPath(directoryShortPath);
                            if (!ret.Contains(jarPath))
                                ret.Add(jarPath);
                        }
                    }
                }
            }
            else
            {
                // folders and recursive folders
                for (var i = contentsShortPath.Length - 1; i >= 0; --i)
                {
                    var item = contentsShortPath[i];
                    if (!item.StartsWith(shortPath, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (shortPath.Length > 0 && item.Length > shortPath.Length && item[shortPath.Length] != '/')
                        continue;
                    // Walks upward from the item's parent and adds every ancestor deeper than the
                    // searched directory: under the root, "a/b/c.png" yields "a/b" and then "a",
                    // and the loop ends when GetDirectoryName reaches an empty result.
                    var dirPath = Path.GetDirectoryName(item);
                    while (!string.IsNullOrEmpty(dirPath) && dirPath.Length > shortPath.Length)
                    {
                        var dirName = Path.GetFileName(dirPath);
                        if (Regex.IsMatch(dirName, pattern))
                        {
                            var jarPath = ShortPathToJarPath(dirPath);
                            if (!ret.Contains(jarPath))
                                ret.Add(jarPath);
                        }
                        dirPath = Path.GetDirectoryName(dirPath);
                    }
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Read from AppConfig.path on first use and cached, so later changes to that config are
        /// not seen; GetNonBundlePostfixes works the same way.
        /// </summary>
        static string[] GetNonBundleFolders()
        {
            return nonBundleFolders
                ?? (nonBundleFolders = AppConfig.path.NonBundleFolders);
        }

        static string[] GetNonBundlePostfixes()
        {
            return nonBundlePostfixes
                ?? (nonBundlePostfixes = AppConfig.path.NonBundlePostfixes);
        }

        /// <summary>
        /// Extracts only files under assetPrefix whose short path starts with a non-bundle folder
        /// or ends with a non-bundle postfix, compared case-insensitively. With a folder "lua/",
        /// "assets/a.b/lua/main.lua" is extracted, while other entries stay in the archive.
        /// </summary>
        static bool NeedToUnzip(ZipEntry entry)
        {
            if (entry == null)
                return false;

            if (entry.IsDirectory)
                return false;

            if (!entry.Name.StartsWith(assetPrefix, StringComparison.OrdinalIgnoreCase))
                return false;

            var shortPath = entry.Name.Substring(assetPrefix.Length);

            if (GetNonBundleFolders().Any(x => shortPath.StartsWith(x, StringComparison.OrdinalIgnoreCase)))
                return true;

            if (GetNonBundlePostfixes().Any(x => shortPath.EndsWith(x, StringComparison.OrdinalIgnoreCase)))
                return true;

            return false;
        }

        /// <summary>
        /// Handles at most one entry per call and needs LockZipFileForUnzip first, because
        /// ptrForUnzip is only created there. It returns false only when an entry that needed
        /// extracting failed, with zipEntryName naming that entry. Skipped entries and the end of
        /// the enumeration both return true, and isDone marks the end. processedCount starts as the
        /// total, so the final call reports the full count.
        /// </summary>
        public static bool UnzipAll(out bool isDone, out string zipEntryName, out long processedCount)
        {
            isDone = false;
            zipEntryName = null;
            processedCount = TotalZipEntryCount;

            if (ptrForUnzip.MoveNext())
            {
                // outputs the 'zip entry processed count'
                processedCount = ++totalProcessedCountForUnzip;

                var entry = ptrForUnzip.Current as ZipEntry;

                if (NeedToUnzip(entry))
                {
                    zipEntryName = entry.Name;

                    if (!Unzip(entry))
                        return false;
                }
                return true;
            }
            else
            {
                isDone = true;
                return true;
            }
        }

        public static byte[] UnzipInternalDll(bool hasEncrypt)
        {
            // Reads the fixed managed-assembly entry fully into memory through UnzipToDataImpl;
            // decryption only runs when that read produced data.
            var entry = apkFile.GetEntry("assets/bin/Data/Managed/Assembly-CSharp.dll");
            var data = UnzipToDataImpl(entry);
            // When encrypted, decrypts the whole buffer in place before returning it.
            if (hasEncrypt && data != null)
                BSPatch.Decrypt(data, 0, data.Length);
            return data;
        }

        public static bool UnzipInternalConfig()
        {
            // Writes the bundled config to disk. Because AndroidExternalStoragePath strips
            // assetPrefix, "assets/a.b/bin/config.conf" lands at ExternalFolder/bin/config.conf,
            // and a missing entry makes Unzip return false.
            var path = string.Format("assets/{0}/bin/config.conf", PlatformInfo.originalBundleIdentifier);
            var entry = apkFile.GetEntry(path);
            return Unzip(entry);
        }

        public static byte[] UnzipInternalConfigToData()
        {
            // Same entry as UnzipInternalConfig, returned as bytes instead of written to disk.
            var path = string.Format("assets/{0}/bin/config.conf", PlatformInfo.originalBundleIdentifier);
            var entry = apkFile.GetEntry(path);
            var data = UnzipToDataImpl(entry);
            return data;
        }

        public static byte[] UnzipInternalContentsTxt()
        {
            var path = "assets/" + PlatformInfo.originalBundleIdentifier + "/" + "contents.txt";
            var entry = apkFile.GetEntry(path);
            // A missing contents.txt is logged and yields null, which GetPackageContentsShortPath
            // turns into an empty list.
            if (entry == null)
            {
                LogMan.Error("InternalContentsTxt doesn't exists:{0}", path);
                return null;
            }
            var data = UnzipToDataImpl(entry);
            return data;
        }

        /// <summary>
        /// Cached short-path list from contents.txt; once set, even to an empty array when the file
        /// is missing, it is not reloaded.
        /// </summary>
        static string[] packageContents;

        static string[] GetPackageContentsShortPath()
        {
            if (packageContents == null)
            {
                var v = new System.Collections.Generic.List<string>();
                var contents = UnzipInternalContentsTxt();
                if (contents == null)
                    return packageContents = new string[0];
                using (var ioMem = new MemoryStream(contents, false))
                {
                    using (var ioReader = new StreamReader(ioMem))
                    {
                        var line = string.Empty;
                        // The file alternates a short-path line with a hash line, and only the
                        // first line of each pair is kept; a last path with no hash line after it
                        // is still added.
                        while ((line = ioReader.ReadLine()) != null)
                        {
                            ioReader.ReadLine(); //跳过md5
                            v.Add(line);
                        }
                    }
                }
                return packageContents = v.ToArray();
            }
            return packageContents;
        }
        /// <summary>
        /// Streams the entry to its external path in 8 KB chunks, overwriting any existing file,
        /// then checks the byte total against the entry's uncompressed size. Each failure,
        /// including exceptions thrown while opening or writing, is logged and returned as false
        /// rather than thrown.
        /// </summary>
        private static bool Unzip(ZipEntry zipEntry)
        {
            if (zipEntry == null)
            {
                return false;
            }
            else
            {
                try
                {
                    using (Stream stream = apkFile.GetInputStream(zipEntry))
                    {
                        if (stream == null)
                        {
                            LogMan.Error("Unzip failed! GetInputStream returns null!");
                            return false;
                        }

                        var targetPath = AndroidExternalStoragePath(zipEntry);
                        // Parent folders are created first because FileStream does not create
                        // missing directories.
                        FileUtils.CreateParentDirectoryIfNeed(targetPath);

                        byte[] bytes = new byte[8192];

                        using (var fs = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
                        {
                            var total = 0;
                            var bytesRead = 0;
                            while ((bytesRead = stream.Read(bytes, 0, bytes.Length)) != 0)
                            {
                                fs.Write(bytes, 0, bytesRead);
                                total += bytesRead;
                            }

                            if (total != zipEntry.Size)
                            {
                                LogMan.Error("Unzip failed! Write file length:{0}, zipEntry.Size:{1}", total, zipEntry.Size);
                                return false;
                            }
                        }


                        return true;
                    }
                }
                catch (Exception e)
                {
                    LogMan.Error("Unzip failed, zipEntry:{0}, error:{1}", zipEntry.Name, e.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Resolves a streaming-assets path to its entry and extracts it. targetPath is filled
        /// before extracting, so it holds the destination even when Unzip returns false, but it
        /// stays null when the entry is missing.
        /// </summary>
        public static bool Unzip(string jarPath, out string targetPath)
        {
            targetPath = null;
            var entry = AndroidZipEntry(jarPath);
            if (entry == null)
            {
                LogMan.Crash("Unzip failed! Bad path:{0}", jarPath);
                return false;
            }

            targetPath = AndroidExternalStoragePath(entry);
            return Unzip(entry);
        }

        /// <summary>
        /// Same as the jar-path overload but takes a path relative to assetPrefix, e.g. "ui/x.png"
        /// for "assets/a.b/ui/x.png".
        /// </summary>
        public static bool UnzipByShortPath(string shortPath, out string targetPath)
        {
            targetPath = null;
            var entry = AndroidZipEntryFromShortPath(shortPath);
            if (entry == null)
            {
                LogMan.Crash("UnzipByShortPath failed! Bad shortPath:{0}", shortPath);
                return false;
            }
            targetPath = AndroidExternalStoragePath(entry);
            return Unzip(entry);
        }

        public static ZipEntry GetZipEntryByShortPath(string shortPath)
        {
            return AndroidZipEntryFromShortPath(shortPath);
        }

        /// <summary>
        /// Takes the full entry name including "assets/"; no prefix is added.
        /// </summary>
        public static ZipEntry GetZipEntryByEntryName(string entryName)
        {
            return apkFile.GetEntry(entryName);
        }

        static byte[] UnzipToDataImpl(ZipEntry entry)
        {
            Stream stm = apkFile.GetInputStream(entry);

            if (stm == null)
            {
                LogMan.Crash("UnzipToDataImpl failed! GetInputStream returns null!");
                return null;
            }

            // The buffer is sized to the entry's uncompressed size and filled by one Read call; a
            // count different from that size gives null instead of a partial buffer.
            var data = new byte[entry.Size];

            var readCount = 0;
            if ((readCount = stm.Read(data, 0, data.Length)) != data.Length)
            {
                LogMan.Crash("UnzipToDataImpl failed! Expected:{0}, Read:{1}!", data.Length, readCount);
                return null;
            }

            return data;
        }

        public static byte[] UnzipToData(string jarPath)
        {
            var entry = AndroidZipEntry(jarPath);
            // A missing entry only produces a warning here, while Unzip and UnzipByShortPath log
            // it through LogMan.Crash.
            if (entry == null)
            {
                LogMan.Warning("UnzipToData failed! Bad path:{0}", jarPath);
                return null;
            }

            return UnzipToDataImpl(entry);
        }


    }
}
