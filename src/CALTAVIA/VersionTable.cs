using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CALTAVIA
{
	/// <summary>
	/// A resource list (up.res.txt): the version line, then one line a file, "name md5 size"
	/// separated by tabs. A file named again further down (AppendTableFile) takes the later line.
	/// </summary>
	public class VersionTable
	{
		private class Entry
		{
			public string md5;
			public string size;
		}

		private readonly Dictionary<string, Entry> files = new Dictionary<string, Entry>(StringComparer.Ordinal);

		/// <summary>
		/// Null until a table is read.
		/// </summary>
		public string Version { get; private set; }

		public IEnumerable<string> Files { get { return files.Keys; } }

		public bool HasFile(string file)
		{
			return files.ContainsKey(file);
		}

		public string FileMd5(string file)
		{
			Entry e;
			return files.TryGetValue(file, out e) ? e.md5 : null;
		}

		public string FileSize(string file)
		{
			Entry e;
			return files.TryGetValue(file, out e) ? e.size : null;
		}

		public bool ReadTableFromFile(string path)
		{
			if (!File.Exists(path))
				return false;
			return ReadTableFromByte(File.ReadAllBytes(path));
		}

		/// <summary>
		/// A table without its version line or with a line of other than three fields is refused
		/// and leaves the table empty.
		/// </summary>
		public bool ReadTableFromByte(byte[] bytes)
		{
			Version = null;
			files.Clear();
			if (bytes == null)
				return false;
			string[] lines = Encoding.UTF8.GetString(bytes).Replace("\r", "").Split('\n');
			if (lines[0].Trim().Length == 0)
				return false;
			for (int i = 1; i < lines.Length; ++i)
			{
				if (lines[i].Length == 0)
					continue;
				string[] f = lines[i].Split('\t');
				if (f.Length != 3)
				{
					LogMan.Error("VersionTable bad line {0}: {1}", i + 1, lines[i]);
					files.Clear();
					return false;
				}
				files[f[0]] = new Entry { md5 = f[1], size = f[2] };
			}
			Version = lines[0].Trim();
			return true;
		}

		public void WriteTableToFile(string path)
		{
			var sb = new StringBuilder();
			sb.Append(Version).Append('\n');
			foreach (var pair in files)
				sb.Append(pair.Key).Append('\t').Append(pair.Value.md5).Append('\t').Append(pair.Value.size).Append('\n');
			File.WriteAllText(path, sb.ToString());
		}

		public static void AppendTableFile(string path, string file, string md5, string size)
		{
			File.AppendAllText(path, file + "\t" + md5 + "\t" + size + "\n");
		}

		/// <summary>
		/// Files of from that to leaves out go to removed; files of to that from lacks or holds
		/// with another md5 go to updated. A null from counts as empty; a null list is skipped.
		/// </summary>
		public static void Difference(VersionTable from, VersionTable to, List<string> removed, List<string> updated)
		{
			if (removed != null && from != null)
			{
				foreach (string file in from.Files)
				{
					if (!to.HasFile(file))
						removed.Add(file);
				}
			}
			if (updated != null)
			{
				foreach (string file in to.Files)
				{
					if (from == null || from.FileMd5(file) != to.FileMd5(file))
						updated.Add(file);
				}
			}
		}
	}
}
