using System;
using System.IO;

namespace CALTAVIA
{
	/// <summary>
	/// Reads locale files into Locale. A file holds one text a line: the key, a tab, then the text,
	/// with "\n" standing for a line break; empty lines and lines starting with '#' are skipped. A
	/// key read again takes the later text.
	/// </summary>
	public static class LocaleReader
	{
		/// <summary>
		/// Set when locale files changed on disk and everything must be read again.
		/// </summary>
		public static bool needReloadAll;

		public static void Clear()
		{
			Locale.texts.Clear();
		}

		public static void AddLocaleFromFolder(string folder)
		{
			if (!FileUtils.DirectoryExists(folder))
			{
				LogMan.Warning("Locale folder {0} not found", folder);
				return;
			}
			var files = FileUtils.GetFiles(folder, "*", true);
			Array.Sort(files, StringComparer.Ordinal);
			foreach (var file in files)
			{
				AddLocaleFromFile(file);
			}
		}

		public static void AddLocaleFromFile(string file)
		{
			int lineNo = 0;
			foreach (var line in FileUtils.ReadAllLines(file))
			{
				lineNo++;
				if (line.Length == 0 || line[0] == '#')
					continue;
				var tab = line.IndexOf('\t');
				if (tab <= 0)
				{
					LogMan.Warning("Locale {0}:{1}: no tab between key and text", file, lineNo);
					continue;
				}
				Locale.texts[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
			}
		}
	}
}
