/*
 * Loads a table mapping relative file paths to MD5 text from the packaged contents.txt, and
 * answers whether a path is listed and what its hash is. Load builds the table once and keeps it;
 * a failed load discards it so a later call tries again. Until a load succeeds, every query
 * reports no file and an empty hash.
 */
using System;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class InternalResourceMD5Man
	{
		public static readonly InternalResourceMD5Man Instance = new InternalResourceMD5Man();
		private MD5List table;
		public bool Load()
		{
			if (table == null)
			{
				table = new MD5List();
				if (table.Load())
					return true;
				table.Clear();
				table = null;
				return false;
			}
			
			return true;
		}

		public bool HasFile(string relativePath)
		{
			if (table == null)
				return false;
			return table.HasFile(relativePath);
		}
		
		public string GetMD5(string relativePath)
		{
			if (table == null)
				return string.Empty;
			if (table.HasFile(relativePath))
				return table.FileMd5(relativePath);
			return string.Empty;
		}

		public void Clear()
		{
			if (table != null)
				table.Clear();
            table = null;
		}
		
		
		private class MD5List
		{
			private readonly System.Collections.Generic.Dictionary<string, string> fileInfo = new System.Collections.Generic.Dictionary<string, string>(StringComparer.Ordinal);

			public bool Load()
			{
				try
				{
					string[] lines = null;
					// Only iPhone and Android read the file; on other platforms the lines stay
					// null and ReadTable reports failure.
					if (PlatformInfo.IsMobile)
					{
						if (PlatformInfo.Platform == Platform.iPhone)
						{
							string tablePath = "contents.txt".ToInternalPath();
							lines = FileUtils.ReadAllLines(tablePath);
						}
						else if (PlatformInfo.Platform == Platform.Android)
						{
							var ret = new System.Collections.Generic.List<string>();
							// On Android the file is extracted from the package. If that yields
							// null, an empty list is used, which parses as an empty table and
							// still counts as success.
							byte[] data = AndroidUnzipTool.UnzipInternalContentsTxt();
							if(data != null){
								var stream = new MemoryStream(data, false);
								using (var listreader = new StreamReader(stream))
								{
									String line;
									while ((line = listreader.ReadLine()) != null)
										ret.Add(line);
								}
							}
							lines = ret.ToArray();
						}
					}

					return ReadTable(lines);
				}
				catch (Exception e)
				{
					LogMan.Crash("MD5List.Load: {0}", e);
					return false;
				}
			}

			public string FileMd5(string relativePath)
			{
				if (fileInfo.ContainsKey(relativePath))
					return fileInfo[relativePath];
				return string.Empty;
			}

			public bool HasFile(string relativePath)
			{
				return fileInfo.ContainsKey(relativePath);
			}

			private bool ReadTable(string[] tableLines)
			{
				Clear();
				if (tableLines == null)
					return false;
				// Lines alternate path then hash, so an odd count is rejected. For example,
				// 'a.bundle', 'h1', 'b.bundle', 'h2' gives two entries, and a repeated path keeps
				// its last hash.
				if (tableLines.Length % 2 == 1)
				{
					LogMan.Error("ReadTable: contents broken");
					return false;
				}

				for (int i = 0; i + 1 < tableLines.Length; i += 2)
				{
					var path = tableLines[i];
					var md5 = tableLines[i + 1];
					fileInfo[path] = md5;
				}
				
				return true;
			}

			public void Clear()
			{
				fileInfo.Clear();
			}
		}
	}
}
