/*
 * Loads a zipped version list and checks the unzipped bytes against the MD5 given to the
 * constructor. It then maps each file name to its revision while tracking the highest revision
 * seen. Read returns false on any failure, including exceptions thrown while parsing.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA {

	/// <summary>
	/// PatchVersion版本明细表
	/// </summary>
	public class PatchVersionTable {
		public Dictionary<string, int> VersionsDict	{ get { return this.versionItems; } }
		public int LatestRev				{ get; private set; }

		private readonly Dictionary<string, int> versionItems = new Dictionary<string, int>(StringComparer.Ordinal);
		private int count;
		private readonly string planDataMD5;

		public PatchVersionTable(string md5) {
			this.planDataMD5 = md5;
		}

		public bool Read(byte[] bytes) {
			try {
				if (bytes == null)
					return false;

				var planData = GetPlanData(bytes);
				if (planData == null)
					return false;

				using (var ms = new System.IO.MemoryStream(planData))
				using (var sr = new System.IO.StreamReader(ms)) {
					var lines = new List<string>();
					string line;
					while ((line = sr.ReadLine()) != null)
						lines.Add(line);
					return ReadTable(lines.ToArray());
				}
			} catch {
				return false;
			}
		}

		/// <summary>
		/// Returns null when unzipping fails or when the MD5 of the unzipped bytes differs from the
		/// expected one.
		/// </summary>
		private byte[] GetPlanData(byte[] bytes) {
			var data = UnzipData(bytes);
			if (data == null) {
				LogMan.Error("patch version table extract failed: cannot extract zip data");
				return null;
			}

			var dataMD5 = MD5Utils.Md5ToString(MD5Utils.MD5(data));
			if (dataMD5 != this.planDataMD5) {
				LogMan.Error("patch version table extract failed, want:{0}, get:{1}", planDataMD5, dataMD5);
				return null;
			}
			return data;
		}

		private byte[] UnzipData(byte[] bytes) {
			var ms = new System.IO.MemoryStream(bytes, false);
			var os = new System.IO.MemoryStream();
			if (!FileUtils.UnzipSingleFile(ms, os))
				return null;
			var data = os.ToArray();
			return data;
		}

		private bool ReadTable(string[] lines) {
			// The count line plus at least one revision and file-name pair make three lines.
			if (lines.Length < 3) {
				LogMan.Log("PatchVersionTable ReadTable failed.");
				return false;
			}

			count = int.Parse(lines[0]);
			int j = 0;
			// After the count line, lines come in pairs, revision then file name. For example,
			// "2","5","a","7","b" stores a=5 and b=7, sets LatestRev to 7 and ends with j at 2. An
			// odd trailing line throws when reading i+1, and Read catches it.
			for (int i = 1; i < lines.Length; i += 2, j++) {
				var rev = int.Parse(lines[i]);
				var filename = lines[i + 1];
				// A repeated file name keeps the later revision but still counts toward j.
				versionItems[filename] = rev;
				if (LatestRev < rev)
					LatestRev = rev;
			}
			// The header count must equal the number of pairs read; otherwise the stored entries
			// are dropped.
			if (count != j) {	//检查条目数
				LogMan.Error("PatchVersionTable ReadTable want:{0}, read {1}", count, j);
				Clear();
				return false;
			}
			return true;
		}

		private void Clear() {
			versionItems.Clear();
		}
	}
}
