/*
 * Removes a fixed three-byte prefix from the start of XML files, either for one file or for every
 * .xml file under a folder and its subfolders. A file is rewritten only when the prefix matches,
 * and a warning naming the file is printed.
 */
using System.IO;

namespace CALTAVIA
{
	class XmlBOMCleaner
	{
		/// <summary>
		/// The byte prefix that IsMatchBOM compares against each file's first bytes.
		/// </summary>
		static readonly byte[] s_BOM = new byte[] { 0xef, 0xbb, 0xbf };

		public static void ClearDirBOM(string dir)
		{
			var files = Directory.GetFiles(dir, "*.xml", SearchOption.AllDirectories);
			foreach (var file in files)
			{
				var fullPath = Path.GetFullPath(file);
				ClearFileBOM(fullPath);
			}
		}

		public static void ClearFileBOM(string xml)
		{
			// The whole file is read into memory. FileShare.Read lets other readers open the file
			// while it is being rewritten.
			using(var stream = new FileStream(xml, FileMode.Open, FileAccess.ReadWrite,FileShare.Read))
			{
				byte[] bytes = new byte[stream.Length];
				// A short read leaves the file untouched.
				if (bytes.Length != stream.Read(bytes, 0, bytes.Length)) 
					return;
				if (IsMatchBOM(bytes))
				{
					System.Console.WriteLine("Warning! Xml with bom {0}", xml);
					// Truncating to zero also moves the position to the start. The write then puts
					// back everything after the prefix, so the file becomes exactly three bytes
					// shorter.
					stream.SetLength(0);
					stream.Write(bytes, XmlBOMCleaner.s_BOM.Length, bytes.Length - XmlBOMCleaner.s_BOM.Length);
                    stream.Flush();
				}
			}
		}

		static bool IsMatchBOM(byte[] data)
		{
			// Data shorter than the prefix, including an empty file, never matches.
			if (data.Length < XmlBOMCleaner.s_BOM.Length)
				return false;

			for (int i = 0; i < XmlBOMCleaner.s_BOM.Length; ++i)
			{
				if (data[i] != XmlBOMCleaner.s_BOM[i])
					return false;				
			}

			return true;
		}
	}
}
