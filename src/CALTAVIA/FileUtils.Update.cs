using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace CALTAVIA
{
	/// <summary>
	/// The helpers of the resource update: free space, the packaged apk's paths, copies from the
	/// internal data folder to the external one, and single-file archives.
	/// </summary>
	public static partial class FileUtils
	{
		/// <summary>
		/// True when the drive holding folder has at least size bytes free. With dirMustExist a
		/// missing folder is made first (false when it can't be); otherwise its nearest existing
		/// parent is measured.
		/// </summary>
		public static bool CheckStorage(string folder, long size, bool dirMustExist)
		{
			if (string.IsNullOrEmpty(folder))
				return false;
			var dir = Path.GetFullPath(folder);
			try
			{
				if (dirMustExist)
					CreateDirectoryIfNeed(dir);
				while (dir != null && !Directory.Exists(dir))
					dir = Path.GetDirectoryName(dir);
				if (dir == null)
					return false;
				// Off Windows the folder itself names the file system it is on.
				var drive = new DriveInfo(OperatingSystem.IsWindows() ? Path.GetPathRoot(dir) : dir);
				return drive.AvailableFreeSpace >= size;
			}
			catch (Exception e)
			{
				LogMan.Warning("CheckStorage {0} failed: {1}", folder, e.Message);
				return false;
			}
		}

		/// <summary>
		/// Splits a path inside the packaged apk ("jar:file://x.apk!/assets/a/b") into the apk file
		/// (androidOrAssets, "x.apk") and the part after "assets" (returned, "/a/b"). A path that is
		/// not inside the apk is returned whole, with androidOrAssets empty.
		/// </summary>
		public static string AndroidPath(string jarPath, out string androidOrAssets)
		{
			const string marker = "!/assets";
			androidOrAssets = string.Empty;
			if (string.IsNullOrEmpty(jarPath))
				return jarPath;
			int index = jarPath.IndexOf(marker, StringComparison.Ordinal);
			if (index < 0)
				return jarPath;
			var apk = jarPath.Substring(0, index);
			if (apk.StartsWith("jar:", StringComparison.Ordinal))
				apk = apk.Substring("jar:".Length);
			if (apk.StartsWith("file://", StringComparison.Ordinal))
				apk = apk.Substring("file://".Length);
			androidOrAssets = apk;
			return jarPath.Substring(index + marker.Length);
		}

		/// <summary>
		/// True when file lies inside the packaged apk (a "jar:" url or a "!/assets" path), which
		/// can't be opened as a plain file.
		/// </summary>
		public static bool PathOfAndroidAsset(string file)
		{
			if (string.IsNullOrEmpty(file))
				return false;
			return file.StartsWith("jar:", StringComparison.Ordinal) || file.Contains("!/assets");
		}

		/// <summary>
		/// Copies a file of the internal data folder to the same place under the external folder,
		/// overwriting it. False when the source is missing or the copy fails.
		/// </summary>
		public static bool CopyToExternal(string internalPath)
		{
			try
			{
				if (!File.Exists(internalPath))
					return false;
				var externalPath = ConfPath.ChangeToExternalPath(internalPath);
				CreateParentDirectoryIfNeed(externalPath);
				RemoveReadonlyAttribute(externalPath);
				File.Copy(internalPath, externalPath, true);
				return true;
			}
			catch (Exception e)
			{
				LogMan.Warning("CopyToExternal {0} failed: {1}", internalPath, e.Message);
				return false;
			}
		}

		/// <summary>
		/// Reads the resource version number that is the whole text of a ver.txt file; 0 when the
		/// file can't be read or holds no number.
		/// </summary>
		public static bool ReadResVersion(string path, out int version)
		{
			version = 0;
			try
			{
				if (!File.Exists(path))
					return false;
				return int.TryParse(File.ReadAllText(path).Trim(), out version);
			}
			catch (Exception e)
			{
				LogMan.Warning("ReadResVersion {0} failed: {1}", path, e.Message);
				return false;
			}
		}

		/// <summary>
		/// Writes the content of the archive's first file entry to output.
		/// </summary>
		public static bool UnzipSingleFile(Stream input, Stream output)
		{
			try
			{
				using (var zip = new ZipInputStream(input))
				{
					ZipEntry entry;
					while ((entry = zip.GetNextEntry()) != null)
					{
						if (!entry.IsFile)
							continue;
						zip.CopyTo(output);
						return true;
					}
				}
				return false;
			}
			catch (Exception e)
			{
				LogMan.Warning("UnzipSingleFile failed: {0}", e.Message);
				return false;
			}
		}

		/// <summary>
		/// Extracts the first file of the archive at zipPath into the external folder, under the
		/// entry's own name; with deleteZip the archive is removed after a good extraction.
		/// </summary>
		public static bool UnzipSingleFile(string zipPath, bool deleteZip)
		{
			try
			{
				string target = null;
				using (var input = File.OpenRead(zipPath))
				using (var zip = new ZipInputStream(input))
				{
					ZipEntry entry;
					while ((entry = zip.GetNextEntry()) != null)
					{
						if (!entry.IsFile)
							continue;
						target = entry.Name.ToExternalPath();
						CreateParentDirectoryIfNeed(target);
						RemoveReadonlyAttribute(target);
						using (var output = File.Create(target))
							zip.CopyTo(output);
						break;
					}
				}
				if (target == null)
					return false;
				if (deleteZip)
					File.Delete(zipPath);
				return true;
			}
			catch (Exception e)
			{
				LogMan.Warning("UnzipSingleFile {0} failed: {1}", zipPath, e.Message);
				return false;
			}
		}

		/// <summary>
		/// A downloaded resource is an archive of one file saved under its temp name
		/// ("a/b.dat.tmp", relative to the external folder): its content is written to the real
		/// name ("a/b.dat"); with deleteTemp the temp file is removed after a good extraction.
		/// </summary>
		public static bool UnzipFileData(string tempFile, bool deleteTemp)
		{
			var zipPath = tempFile.ToExternalPath();
			var target = tempFile.TrimTemp().ToExternalPath();
			try
			{
				bool ok;
				CreateParentDirectoryIfNeed(target);
				RemoveReadonlyAttribute(target);
				using (var input = File.OpenRead(zipPath))
				using (var output = File.Create(target))
					ok = UnzipSingleFile(input, output);
				if (!ok)
				{
					File.Delete(target);
					return false;
				}
				if (deleteTemp)
					File.Delete(zipPath);
				return true;
			}
			catch (Exception e)
			{
				LogMan.Warning("UnzipFileData {0} failed: {1}", tempFile, e.Message);
				return false;
			}
		}
	}
}
