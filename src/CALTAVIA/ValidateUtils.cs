/*
 * Provides shared helpers for the validation attributes. These are lookups of bundle names and of
 * sprites per atlas, a walker that applies a check to a value or to each element of a collection,
 * and a per-file author lookup through SvnState. Bundle names and atlas data are built lazily on
 * first use and kept in static fields. ClearSpriteInfo drops the atlas data, and sprites can be
 * removed from it, as SpriteAttribute.Find does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using System.IO;
using System.Text.RegularExpressions;





namespace CALTAVIA
{
	public static class ValidateUtils
	{
		private static class AtlasSplitMan
		{
			public static bool Enabled {
				get
				{
					return true;
				}
			}
            private static string[] SplitAtlasNames
            {
                get
                {
                    return AppConfig.boot.atlas_split_names;
                }
            }
			public static bool IsBelongToBreakedBundle (string bundle)
			{
				foreach (string atlasName in SplitAtlasNames) {
					if (string.Equals (bundle, atlasName, StringComparison.Ordinal))
						return true;
				}
				return false;
			}
		}
        private static HashSet<string> bundleSet = null;
		public static HashSet<string> BundleNameSet{
			get{
				// Built once from every .bundle under the bundle folders and never refreshed.
				// Platform suffixes are stripped, so ui_main_ios.bundle and ui_main_android.bundle
				// both give ui_main.
				if (bundleSet == null) {
					bundleSet = new HashSet<string > ();
					foreach(var folder in AppConfig.path.AllBundleFolders){
						foreach(var file in FileUtils.GetFiles(folder,"*.bundle",true)){
							var bundleName=Path.GetFileNameWithoutExtension(file);
							if (bundleName.EndsWith("_ios"))
							{
								bundleName = bundleName.Remove(bundleName.Length - 4, 4);
							}
							if (bundleName.EndsWith("_android"))
							{
								bundleName = bundleName.Remove(bundleName.Length - 8, 8);
							}
							if (!bundleSet.Contains(bundleName))
							{
								bundleSet.Add(bundleName);
							}
                        }
                    }
                }
                return bundleSet;
            }
        }
		public static bool CheckElements(this object value, Func<object, bool> checker)
		{
			// Arrays and lists are walked directly and a dictionary by its values; anything else,
			// including a string, is checked as a single value. The walk stops at the first
			// failing element, and an empty collection passes.
			if (value is Array)
			{
				foreach (var elem in value as Array)
				{
					if (!checker(elem))
						return false;
				}
			}
			else if (value is IList)
			{
				foreach (var elem in value as IList)
				{
					if (!checker(elem))
						return false;
				}
			}
            else if (value is IDictionary)
            {
                foreach (var elem in (value as IDictionary).Values)
                {
                    if (!checker(elem))
                        return false;
                }
            }
			else
			{
				return checker(value);
			}
			return true;
		}

		/// <summary>
		/// Maps atlas name to sprite names. It is null until the first lookup, and ClearSpriteInfo
		/// sets it back to null to force a rebuild.
		/// </summary>
		public static Dictionary<string, string[]> atlasDict;
		public static bool SpriteExist(string atlasName, string spriteName)
		{
			if (atlasDict == null)
				BuildAllAtlasInfos();
			string[] allSprite = null;
			if (atlasDict.TryGetValue(atlasName, out allSprite))
			{
				return allSprite.Contains(spriteName);
			}
			return false;
		}
		public static void ClearSpriteInfo(){
			atlasDict = null;
		}
		public static void RemoveSpriteIfExist(string atlasName, string spriteName){
			if (atlasDict == null)
				BuildAllAtlasInfos();
			string[] allSprite = null;
			if (atlasDict.TryGetValue(atlasName, out allSprite))
			{
				// The shorter array replaces the old entry, so later SpriteExist calls no longer
				// see the sprite.
				allSprite=RemoveSprite(allSprite,spriteName);
				atlasDict[atlasName] = allSprite;
			}
		}
		/// <summary>
		/// Copies around the first match only: removing "b" from [a, b, c] gives [a, c]. With no
		/// match, the same array is returned.
		/// </summary>
		public static string[] RemoveSprite(string[] allSprite, string spriteName){
			var result = allSprite;
			var  len=  allSprite.Length;
			for (var i = 0; i < len; i++)
			{
				if (allSprite[i] == spriteName)
				{
					result = new string[len - 1];
					for (var j = 0; j < i; j++)
					{
						result[j] = allSprite[j];
					}
					for (var j = i + 1; j < len; j++)
					{
						result[j-1] = allSprite[j];
					}
					break;
				}
			}
			return result;
		}
		public static bool BundleExist(string bundleName)
        {
            return BundleNameSet.Contains(bundleName);
        }
		public static void BuildAllAtlasInfos()
		{
			var content = FileUtils.ReadAllLines(AppConfig.path.AtlasInfoFilePath, null);
			atlasDict = new Dictionary<string, string[]> ();
			// A line carrying a locale mark is kept only when its first mark equals the current
			// locale plus '#', compared exactly; lines with no mark apply to every locale. The
			// atlas name is the first run of letters, digits and underscores that ends in ':'.
			var localeMarkRegex = new Regex(@"([a-z]+)#",RegexOptions.IgnoreCase);
			var atlasNameRegex = new Regex(@"([a-z]|_|\d)+:", RegexOptions.IgnoreCase);
			foreach (var line in content)
			{
                var match = localeMarkRegex.Match(line);
                if (match.Success)
                {
                    if (AppConfig.path_context.locale + "#" != match.Value)
                    {
                        continue;
                    }
                }
				// Example with locale en: "en#atlas_x:a,b" passes the mark test and yields atlas_x
				// with sprites a and b. A later line for atlas_x is ignored, because the first
				// entry is kept.
				match = atlasNameRegex.Match (line);
				if (match.Success) {
					var spritesLine = line.Substring (match.Index + match.Length, line.Length-match.Index-match.Length);
					var allSprites = spritesLine.Split (new char[]{ ',' });
					var atlasName = match.Value.TrimEnd(new char[]{ ':' });
					if(!atlasDict.ContainsKey(atlasName))atlasDict.Add(atlasName,allSprites);
				} else {
					Console.Out.WriteLine ("line :"+line+"没有找到atlas");
				}
			}
		}
        private static Dictionary<string, string> blackSheeps=new Dictionary<string, string>();
		public static void BuildAllBlackSheepList(string xmlConfigFolder){
			var state = new SvnState();
			blackSheeps.Clear();
			// Files are searched recursively and keyed by bare file name, so two files with the
			// same name in different folders make Add throw.
			foreach(string file in FileUtils.GetFiles(xmlConfigFolder,"*.xml",true)){
				state.QueryFileReversion(file);
				if(!string.IsNullOrEmpty(state.lastAuthor)){
					var key=Path.GetFileName(file);
                    if(key!=null)
					blackSheeps.Add(key,state.lastAuthor+"日期："+state.lastChange);
				}
			}
		}
        public static string GetBlackSheep(string path)
        {
            string result = null;
			// On a cache miss, the first file matching path under ExternalXMLConfigFolder is
			// queried; otherwise a folder named after path without its extension is used, e.g.
			// hero.xml leads to a hero folder. Nothing is cached when no author is found, so the
			// lookup repeats on the next call.
			if(!blackSheeps.ContainsKey(path)){
				SvnState state = new SvnState();
				var files=FileUtils.GetFiles(AppConfig.path.ExternalXMLConfigFolder,path,true);
				if(files!=null && files.Length>0){
					state.QueryFileReversion(files[0]);
					if(!string.IsNullOrEmpty(state.lastAuthor)){
						blackSheeps.Add(path,state.lastAuthor+"日期："+state.lastChange);
					}
				}else{
					var leftPath=Path.GetFileNameWithoutExtension(path);
					leftPath=Path.Combine(AppConfig.path.ExternalXMLConfigFolder,leftPath);
					if(FileUtils.DirectoryExists(leftPath)){
						state.QueryFileReversion(leftPath);
						if(!string.IsNullOrEmpty(state.lastAuthor)){
							blackSheeps.Add(path,state.lastAuthor+"日期："+state.lastChange);
						}
					}
				}
			}
            blackSheeps.TryGetValue(path, out result);
            return result;
        }
    }
}
