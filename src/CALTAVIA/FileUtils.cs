using System;
using System.IO;
using System.Text;

namespace CALTAVIA
{
	/// <summary>
	/// File system helpers over the desktop file system: paths are plain files and folders.
	/// </summary>
	public static partial class FileUtils
	{
		public static bool FileExists(string path)
		{
			return File.Exists(path);
		}

		public static bool DirectoryExists(string path)
		{
			return Directory.Exists(path);
		}

		public static Stream OpenRead(string path)
		{
			return File.Exists(path) ? File.OpenRead(path) : null;
		}

		public static string ReadAllText(string path)
		{
			return File.ReadAllText(path);
		}

		public static string[] ReadAllLines(string path, Encoding encoding = null)
		{
			return File.ReadAllLines(path, encoding ?? Encoding.UTF8);
		}

		public static string GetFullPath(string path)
		{
			return Path.GetFullPath(path);
		}

		/// <summary>
		/// Files of folder matching pattern; none when the folder is missing.
		/// </summary>
		public static string[] GetFiles(string folder, string pattern = "*", bool recursive = false)
		{
			if (!Directory.Exists(folder))
				return new string[0];
			return Directory.GetFiles(folder, pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
		}

		public static string[] GetDirectories(string folder, string pattern = "*", bool recursive = false)
		{
			if (!Directory.Exists(folder))
				return new string[0];
			return Directory.GetDirectories(folder, pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
		}

		public static void CreateDirectoryIfNeed(string path)
		{
			if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
				Directory.CreateDirectory(path);
		}

		public static void CreateParentDirectoryIfNeed(string file)
		{
			CreateDirectoryIfNeed(Path.GetDirectoryName(file));
		}

		public static void RemoveReadonlyAttribute(string file)
		{
			if (File.Exists(file))
				File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.ReadOnly);
		}

		/// <summary>
		/// True when there was a file to remove.
		/// </summary>
		public static bool RemoveFileIfExists(string file)
		{
			if (!File.Exists(file))
				return false;
			File.Delete(file);
			return true;
		}

		/// <summary>
		/// The name on disk of the file that matches file's name ignoring case, or null when its
		/// folder holds none.
		/// </summary>
		public static string FindCaseSensitiveName(string file)
		{
			var folder = Path.GetDirectoryName(Path.GetFullPath(file));
			if (!Directory.Exists(folder))
				return null;
			var name = Path.GetFileName(file);
			foreach (var f in Directory.GetFiles(folder))
			{
				if (string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase))
					return Path.GetFileName(f);
			}
			return null;
		}

		/// <summary>
		/// Empties folder, keeping the folder itself.
		/// </summary>
		public static void ClearDirectory(string folder)
		{
			if (!Directory.Exists(folder))
				return;
			foreach (var file in Directory.GetFiles(folder))
				File.Delete(file);
			foreach (var dir in Directory.GetDirectories(folder))
				Directory.Delete(dir, true);
		}
	}
}
