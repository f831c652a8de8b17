/*
 * Tracks which resource files have been downloaded, each with its md5 string, plus a version
 * string and a finished flag, persisted as JSON at a file path. GetAtPath loads a record by trying
 * JSON first and then an older line-based layout; a record read from the old layout is immediately
 * re-saved as JSON. AddDownloadedFile rewrites the whole file after every addition.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace CALTAVIA.Unity {
	/// <summary>
	/// Fields are public so JsonUtil can serialize them; path is private, so it is never written to
	/// JSON and is set after loading.
	/// </summary>
	public class DownloadRecord {
		public string version;
		public bool finished;
		public Dictionary<string, string> alreadyDownloaded = new Dictionary<string, string>();

        public DownloadRecord() { }
        /// <summary>
        /// Only records built with a path can Save; the parameterless constructor leaves path null.
        /// </summary>
        public DownloadRecord(string path) {
            this.path = path;
        }
		
		private string path;
		
		/// <summary>
		/// Returns null when the file is missing or neither format can be read.
		/// </summary>
		public static DownloadRecord GetAtPath(string path)
		{
			if (! File.Exists(path)) return null;
			
            DownloadRecord r = ReadJson(path) ?? ReadOldFormat(path);
			return r;				
		}

        static DownloadRecord ReadJson(string path) {
            try
            {
                string json = FileUtils.ReadAllText(path);
                DownloadRecord r = JsonUtil.Parse<DownloadRecord>(json);
                // The parsed object has no path, so it is restored here; otherwise a later Save
                // would have no target.
                r.path = path;
                LogMan.Log("Get DownloadRecord:\n{0}", r);
                return r;
            }
            catch(System.Exception ex)
            {
                LogMan.Log("DownloadRecord read failed!", ex);
                return null;
            }
        }
        static DownloadRecord ReadOldFormat(string path) {
            DownloadRecord r = new DownloadRecord(path);
            try
            {
                string[] lines = File.ReadAllLines(path);
                if(lines.Length < 4){
                    LogMan.Log("format check failed, length < 4 {0}", lines.Length);
                    return null;
                }
                if("rev" != lines[0] || "count" != lines[2]){
                    LogMan.Log("format check failed");
					return null;
                }

				r.version = lines[1];	
				// The version must be exactly as long as this literal string.
				if(r.version.Length != "3809B09047D9B20020A7BFBD28C2DDAB".Length){
                    LogMan.Log("md5 is not md5, {0}", r.version);
					return null;
				}
                int count = 0;				
				if(! int.TryParse(lines[3], out count)){
                    LogMan.Log("parse failed, lines[3] is {0}", lines[3]);
					return null;
				}
				
				r.alreadyDownloaded.Clear();
				// Entries whose name line is empty are skipped, so they do not count toward
				// finished.
				for (int i = 4; i < lines.Length; i += 2) {
					if(! string.IsNullOrEmpty(lines[i]))
						r.alreadyDownloaded.Add(lines[i], lines[i+1]);
				}
				
				// For example, count 3 with three stored pairs gives finished true; two pairs
				// gives false.
				r.finished = r.alreadyDownloaded.Count >= count;
                // Re-saving as JSON means the next GetAtPath succeeds through ReadJson.
                r.Save();
            }
            catch
            {
                LogMan.Error("exception occurred read recordtable {0}", FileUtils.ReadAllText(path));
                return null;
            }
			return r;
        }
		
		public void Save()
		{
			string json = JsonUtil.Stringify(this);
			File.WriteAllText(path, json);
		}
		
		public override string ToString() 
		{
			return JsonUtil.Stringify(this);
		}
		
		public bool Contains(string filename)
		{
			return alreadyDownloaded.ContainsKey(filename);
		}
		
		/// <summary>
		/// A missing file name yields an empty string and a warning rather than null.
		/// </summary>
		public string FileMd5(string filename)
		{
			if (alreadyDownloaded.ContainsKey(filename))
				return alreadyDownloaded[filename];
			
            LogMan.Warning("DownloadRecord FileMd5 returns empty string, resource_file:{0}", filename);
			return string.Empty;
		}
		
		public void AddDownloadedFile(string file, string md5)
		{
			// Dictionary.Add throws if the file name is already recorded.
			alreadyDownloaded.Add(file, md5);
			Save();
		}
	}
}
