/*
 * Builds an index of the .bundle files found under the given roots and resolves bundle names to
 * file paths or URLs for the loader. ClearAndRegisterBundles walks the files and filters them by
 * locale and, off mobile, by the editor's target platform. It keys each file by its bare file name
 * and reads a quality tag after '@', then derives per-quality maps from each base name to the best
 * available variant. Lookups first remap a base name through those maps, then rebuild the path
 * from a compact BundlePath record. The static intern table and folder stack exist only during
 * registration, so BundlePath records can only be created inside that call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class BundlePathMan : Singleton<BundlePathMan>
	{
		private readonly Dictionary<string, BundlePath> nameToPath = new Dictionary<string, BundlePath>(StringComparer.Ordinal);
		/// <summary>
		/// Quality maps from a base name (the text before '@') to the variant served at that
		/// quality. They stay null until BuildQualityMap runs, and while they are null
		/// GetBundleByQuality returns names unchanged.
		/// </summary>
		private Dictionary<string, BundlePath> originalNameToLow;
		private Dictionary<string, BundlePath> originalNameToMedium;
		private Dictionary<string, BundlePath> originalNameToHigh;
		/// <summary>
		/// Shared by RegisterBundleImpl and the BundlePath constructor so repeated names and
		/// folders share one string instance; it is non-null only while ClearAndRegisterBundles
		/// runs.
		/// </summary>
		private static Unique.StringIntern intern;

		/// <summary>
		/// Collects duplicate-name warnings during registration; null when there is nothing to
		/// report.
		/// </summary>
		private StringBuilder pathWarning;
		private int isLoading;
		public bool IsLoading
		{
			// Comparing 1 with 1 never changes the field, so this is an atomic read of the flag
			// that other threads can poll while registration runs.
			get { return Interlocked.CompareExchange(ref isLoading, 1, 1) == 1; }
			set { Interlocked.Exchange(ref isLoading, value ? 1 : 0); }
		}

		public bool needFilterBundlePath
		{
			// Off mobile, bundles for both platforms can sit side by side, so names carry platform
			// tags that must be filtered.
			get { return !PlatformInfo.IsMobile; }
		}

		public ConfEditorDebug.ResType editorResType
		{
			get
			{
				if (App.Instance != null)
				{
					var type = App.Instance.editorDebug.resType;
					if (type != ConfEditorDebug.ResType.Random)
						return type;
					// A Random setting is resolved once by the parity of the current millisecond
					// and written back, so every later read during registration and
					// BuildQualityMap sees the same platform.
					if (DateTime.Now.Millisecond % 2 == 0)
					{
						App.Instance.editorDebug.resType = ConfEditorDebug.ResType.iOS;
						return ConfEditorDebug.ResType.iOS;
					}
					else
					{
						App.Instance.editorDebug.resType = ConfEditorDebug.ResType.Android;
						return ConfEditorDebug.ResType.Android;
					}
				}

				if (Anim.AnimManager.Instance != null && Anim.AnimManager.Instance.API != null)
				{
					var editorQuality = Anim.AnimManager.Instance.API.DeviceQualityInEditor;
					// Without App, the platform comes from the editor device quality: the bits
					// above the lowest three are compared with the iOS value, and anything else
					// counts as Android.
					return (editorQuality >> 3) == (int)ConfEditorDebug.ResType.iOS ? ConfEditorDebug.ResType.iOS : ConfEditorDebug.ResType.Android;
				}

				return ConfEditorDebug.ResType.iOS;
			}
		}

		private void Clear()
		{
			nameToPath.Clear();
			originalNameToLow = null;
			originalNameToMedium = null;
			originalNameToHigh = null;
			pathWarning = null;
		}

		// API that combines Clear & Init.
		public void ClearAndRegisterBundles(string[] paths, string[] externalBundles = null)
		{
			// The flag stays set for the whole rebuild, during which lookups see partly filled
			// maps.
			IsLoading = true;

			Clear();
			// A fresh intern table must exist before any BundlePath is built, and it is dropped
			// afterwards to release its memory.
			intern = new Unique.StringIntern();
			foreach (var path in paths)
			{
				RegisterBundles(path, false);
			}
			// Runs after local registration because external entries skip the duplicate check and
			// overwrite local ones of the same bare name.
			ProcessExternalBundles(externalBundles); // external bundles has higher priority
			// Quality maps are derived only once every bundle, local and external, is in
			// nameToPath.
			BuildQualityMap();
			intern = null;
			s_CommonPrefix.Clear(); // release memory

			var warning = FetchWarning();
			if (warning != null)
				LogMan.Warning("请将报警详细内容中的表 @ 李华：\n{0}", warning);

			IsLoading = false;
		}

		private void ProcessExternalBundles(string[] externalBundles)
		{
			// External bundles are used only on mobile and only when the external assets folder
			// exists; a null list means scan that whole folder.
			if (!PlatformInfo.IsMobile) return;
			var path = AppConfig.path.ExternalAssetsDir;
			if (!Directory.Exists(path)) return;
			s_CommonPrefix.Clear();

			if (externalBundles == null)
				externalBundles = new string[] { path };
			foreach (var externalPath in externalBundles)
				RegisterBundles(externalPath, true);
		}

		private void RegisterBundles(string path, bool isExternal)
		{
			// A single bundle file: everything up to and including the last '/' becomes its
			// folder, e.g. 'x/y/z.bundle' gives 'x/y/'.
			if (path.EndsWith(".bundle", StringComparison.OrdinalIgnoreCase))
			{
				path = path.UnixLike();
				string commonFolder = null;
				int index = path.LastIndexOf('/');
				if (index > -1) commonFolder = path.Substring(0, index + 1);
				RegisterBundle(commonFolder, path, isExternal);
				return;
			}

			// The stack holds at most the folder of the previous file, so consecutive files in one
			// folder pass the same folder string instance instead of a new substring each.
			s_CommonPrefix.Clear();
			foreach (var file in FileUtils.GetFiles(path, "*.bundle", true))
			{
				var file4Unix = file.UnixLike();
				// Adding 1 keeps the trailing '/' in the folder, and a path with no '/' yields an
				// empty folder.
				var index = file4Unix.LastIndexOf('/') + 1;
				var curFolder = file4Unix.Substring(0, index);
				if (s_CommonPrefix.Count > 0)
				{
					if (s_CommonPrefix.Peek() == curFolder)
					{
						RegisterBundle(s_CommonPrefix.Peek(), file4Unix, isExternal);
						continue;
					}
					
					s_CommonPrefix.Pop();
					s_CommonPrefix.Push(curFolder);
					RegisterBundle(s_CommonPrefix.Peek(), file4Unix, isExternal);
					continue;
				}

				s_CommonPrefix.Push(curFolder);
				RegisterBundle(s_CommonPrefix.Peek(), file4Unix, isExternal);
			}
		}

		private void RegisterBundle(string commonFolder, string file, bool isExternal)
		{
			var fullPath = commonFolder + file;
			if (!AssetPath.IsLocaleMatch(fullPath))
				return;

			// Off mobile, a bundle whose folder or file name carries the other platform's tag is
			// skipped; if the editor type is neither iOS nor Android, nothing is registered.
			if (needFilterBundlePath)
			{
				if (editorResType == ConfEditorDebug.ResType.iOS)
				{
					if ((commonFolder != null && commonFolder.Contains("_android")) || file.Contains("_android"))
						return;
					RegisterBundleImpl(commonFolder, file, isExternal);
				}
				else if (editorResType == ConfEditorDebug.ResType.Android)
				{
					if ((commonFolder != null && commonFolder.Contains("_ios")) || file.Contains("_ios"))
						return;
					RegisterBundleImpl(commonFolder, file, isExternal);
				}
			}
			else
			{
				RegisterBundleImpl(commonFolder, file, isExternal);
			}
		}

		private void RegisterBundleImpl(string commonFolder, string file, bool isExternal)
		{
			// Off mobile the key is passed through TrimPlatformString, while BundlePath notes an
			// '_android' or '_ios' ending separately so GetPath can rebuild the file name.
			var barename = Path.GetFileNameWithoutExtension(file);
			if (needFilterBundlePath)
				barename = barename.TrimPlatformString();

			// For local bundles the first file with a name wins, and later ones only appear in the
			// warning text.
			if (!isExternal && nameToPath.ContainsKey(barename))
			{
				// NOTE: exteral overwriting local assets is legal thus not to warn
				AddWarning(string.Format("bundle重名:  {0} : {1}  {2}\n",
						barename, file, nameToPath[barename].GetPath(barename)));
				return;
			}

			// The text after '@' picks the quality, case-insensitively: 'hero' is High,
			// 'hero@medium' Medium and 'hero@low' Low. Any other tag, such as 'hero@x', is not
			// registered at all.
			var atIndex = barename.IndexOf('@');
			var originalName = atIndex != -1 ? barename.Substring(0, atIndex) : barename;
			DeviceQuality quality;
			if (atIndex == -1) quality = DeviceQuality.High;
			else if (barename.EndsWith("@medium", StringComparison.OrdinalIgnoreCase)) quality = DeviceQuality.Medium;
			else if (barename.EndsWith("@low", StringComparison.OrdinalIgnoreCase)) quality = DeviceQuality.Low;
			else
			{
				return;
			}

			barename = intern.Intern(barename);
			originalName = intern.Intern(originalName);

			var bperpath = new BundlePath(commonFolder, file,
					barename, originalName, quality,
					ParseResourceTypeFromPath(file));
			// The indexer, unlike Add, lets an external bundle replace a local entry with the same
			// name.
			nameToPath[barename] = bperpath;
		}

		/// <summary>
		/// For each base name, picks the variant each quality serves, falling back when one is
		/// missing: Low tries low, medium, high; Medium tries medium, high, low; High tries high,
		/// medium, low. Example: with only 'hero' and 'hero@low', Low maps to 'hero@low' while
		/// Medium and High map to 'hero'. Every base name comes from an entry in one of the three
		/// lists, so the last fallback always finds a value.
		/// </summary>
		private void BuildQualityMap()
		{
			var originalNames = new HashSet<string>(StringComparer.Ordinal);
			var kv2low = new Dictionary<string, BundlePath>(StringComparer.Ordinal);
			var kv2medium = new Dictionary<string, BundlePath>(StringComparer.Ordinal);
			var kv2high = new Dictionary<string, BundlePath>(StringComparer.Ordinal);
			foreach (var kv in nameToPath)
			{
				originalNames.Add(kv.Value.originalName);
				switch (kv.Value.quality)
				{
					case DeviceQuality.Low:
						kv2low[kv.Value.originalName] = kv.Value; break;
					case DeviceQuality.Medium:
						kv2medium[kv.Value.originalName] = kv.Value; break;
					case DeviceQuality.High:
						kv2high[kv.Value.originalName] = kv.Value; break;
				}
			}

			// NOTE: for Android due to memory space issue, we use medium to serve as high.
			var trimHighQ = needFilterBundlePath && editorResType == ConfEditorDebug.ResType.Android;
			originalNameToLow = new Dictionary<string, BundlePath>(originalNames.Count, StringComparer.Ordinal);
			originalNameToMedium = new Dictionary<string, BundlePath>(originalNames.Count, StringComparer.Ordinal);
			if (!trimHighQ) originalNameToHigh = new Dictionary<string, BundlePath>(originalNames.Count, StringComparer.Ordinal);
			foreach (var originalName in originalNames)
			{
				originalNameToLow[originalName] = kv2low.ContainsKey(originalName) ? kv2low[originalName] :
					kv2medium.ContainsKey(originalName) ? kv2medium[originalName] : kv2high[originalName];
				originalNameToMedium[originalName] = kv2medium.ContainsKey(originalName) ? kv2medium[originalName] :
					kv2high.ContainsKey(originalName) ? kv2high[originalName] : kv2low[originalName];
				if (!trimHighQ)
				{
					originalNameToHigh[originalName] = kv2high.ContainsKey(originalName) ? kv2high[originalName] :
						kv2medium.ContainsKey(originalName) ? kv2medium[originalName] : kv2low[originalName];
				}
			}

			// With the Android trim, High shares the Medium map, so a high request gets the medium
			// variant when one exists.
			if (trimHighQ) originalNameToHigh = originalNameToMedium;
		}

		public bool CheckIsBundleExists(string bundle)
		{
			// True when the name, after quality remapping, resolves to a registered file; only the
			// index is checked, not the disk.
			return GetBundleFile(bundle) != null;
		}

		// May return NULL when file not exist
		public string GetBundlePathUseForLoading(string bundle)
		{
			string file = GetBundleFile(bundle);
			if (file == null)
				return null;

			if (BundleLoaderAsync.Instance.UseWWW())
			{
				if (PlatformInfo.IsStandalone)
					return string.Format("file:///{0}", file.Replace('\\', '/'));

				if (PlatformInfo.Platform == Platform.iPhone)
					return string.Format("file://{0}", file);

				if (PlatformInfo.Platform == Platform.Android &&
						!FileUtils.PathOfAndroidAsset(file))
				{
					return string.Format("file://{0}", file);
				}
			}

			return file;
		}

		private string GetBundleFile(string bundle)
		{
			// A base name is first turned into the variant for the current device quality, e.g.
			// 'hero' on a Low device becomes 'hero@low' if that file was registered.
			bundle = GetBundleByQuality(bundle);
			BundlePath bundlePath;
			return nameToPath.TryGetValue(bundle, out bundlePath)
					? bundlePath.GetPath(bundle)
					: null;
		}

		public string GetBundleByQuality(string bundle)
		{
			return GetBundleByQuality(bundle, Os.DeviceQuality);
		}

		public string GetBundleByQuality(string bundle, DeviceQuality quality)
		{
			// Names that already carry an '@' are taken as explicit variants and returned as is,
			// as are unknown names and any name asked for before the maps exist.
			if (bundle.IndexOf('@') != -1 || originalNameToLow == null)
				return bundle;

			BundlePath bp;
			if (quality == DeviceQuality.Low)
				return originalNameToLow.TryGetValue(bundle, out bp) ? bp.bundle : bundle;
			if (quality == DeviceQuality.Medium)
				return originalNameToMedium.TryGetValue(bundle, out bp) ? bp.bundle : bundle;
			return originalNameToHigh.TryGetValue(bundle, out bp) ? bp.bundle : bundle;
		}

		public string GetOriginalBundle(string bundle)
		{
			BundlePath bp;
			// Only registered variant names map back; any other input, including an unregistered
			// base name, is returned unchanged.
			if (nameToPath.TryGetValue(bundle, out bp))
				return bp.originalName;
			return bundle;
		}

		public ResourceType GetResourceType(string bundle)
		{
			BundlePath bp;
			// Registered names answer directly. Base names without a tag fall through to the
			// quality maps, checked from High down to Low, and anything still unknown is logged
			// and treated as Main.
			if (nameToPath.TryGetValue(bundle, out bp))
				return bp.type;

			// NOTE: Added for pre-cache api, due to it provides non-postfix bundle.
			var originalName = GetOriginalBundle(bundle);
			if (originalNameToHigh.TryGetValue(originalName, out bp)) return bp.type;
			if (originalNameToMedium.TryGetValue(originalName, out bp)) return bp.type;
			if (originalNameToLow.TryGetValue(originalName, out bp)) return bp.type;

			LogMan.Error("Unknown resource:{0}, resource type fallback to Main", bundle);
			return ResourceType.Main;
		}

		private ResourceType ParseResourceTypeFromPath(string path)
		{
			// Case-sensitive substring checks run in this order, so a path containing both
			// '/assets/global/' and '/assets/main/' is Global.
			if (path.Contains("/assets/global/")) return ResourceType.Global;
			if (path.Contains("/assets/main/")) return ResourceType.Main;
			if (path.Contains("/assets/depend/")) return ResourceType.AtomDependent;
			LogMan.Error("Unknown resource:{0}, resource type fallback to Main", path);
			return ResourceType.Main;
		}

		private string FetchWarning()
		{
			// Returns the collected text once and resets it, so each registration reports only its
			// own warnings.
			if (pathWarning == null)
				return null;
			var ret = pathWarning.ToString();
			pathWarning = null;
			return ret;
		}

		private void AddWarning(string msg)
		{
			if (pathWarning == null)
				pathWarning = new StringBuilder();
			pathWarning.Append(msg);
		}

		/// <summary>
		/// Static and shared: during a directory scan it holds only the folder of the most recently
		/// registered file.
		/// </summary>
		static readonly Stack<string> s_CommonPrefix = new Stack<string>();
		/// <summary>
		/// Stores a bundle's location compactly as a prefix kind, the folder relative to that
		/// prefix and a platform-ending kind, and rebuilds the full path on demand.
		/// </summary>
		class BundlePath
		{
			/// <summary>
			/// Computed once from AppConfig.path_context on first use and shared by all records
			/// afterwards.
			/// </summary>
			static string commonPrefixInternal;
			static string commonPrefixExternal;
			const string normalBundlePostfix = ".bundle";
			const string androidBundlePostfix = "_android.bundle";
			const string iosBundlePostfix = "_ios.bundle";
			public readonly ResourceType type;
			public readonly string bundle;
			public readonly string originalName;
			public readonly DeviceQuality quality;

			/// <summary>
			/// 1 means the folder was under the internal prefix, 2 under the external prefix, 0
			/// under neither.
			/// </summary>
			readonly int prefixType;
			readonly int platformPostfixType;
			// 0: normal
			// 1: android
			// 2: ios

			readonly string commonFolder;


			public BundlePath(string commonFolder,string fullPath,string bundle,string originalName, DeviceQuality quality, ResourceType type)
			{
				this.type = type;
				this.bundle = bundle;
				this.originalName = originalName;
				this.quality = quality;


				if(commonPrefixInternal == null)
					commonPrefixInternal = StringUtil.Format("{init_data_folder}/{os}/assets/", AppConfig.path_context).UnixLike();
				if(commonPrefixExternal == null)
					commonPrefixExternal = StringUtil.Format("{external_folder}/{os}/assets/", AppConfig.path_context).UnixLike();
				// Prefix matching ignores case, and the stored folder is the remainder after the
				// prefix, e.g. the internal prefix followed by 'main/ui/' stores 'main/ui/'.
				if(commonFolder != null && commonFolder.StartsWith(commonPrefixInternal, StringComparison.OrdinalIgnoreCase)){
					prefixType = 1;
					this.commonFolder = BundlePathMan.intern.Intern(commonFolder.Substring(commonPrefixInternal.Length));
				}else if (commonFolder != null && commonFolder.StartsWith(commonPrefixExternal, StringComparison.OrdinalIgnoreCase)){
					prefixType = 2;
					this.commonFolder = BundlePathMan.intern.Intern(commonFolder.Substring(commonPrefixExternal.Length));
				}else{
					prefixType = 0;
					this.commonFolder = null;
					LogMan.Error("BundlePath error, commomFolder:{0}, fullPath:{1}", commonFolder,fullPath);
				}
				platformPostfixType = 0;
				// Platform endings are recorded only off mobile, matching where names were trimmed
				// during registration.
				if(!PlatformInfo.IsMobile){
					// Only the end of the path is checked, so only a platform tag right before
					// the extension is found, e.g. "ui_android.bundle".
					if(fullPath.EndsWith(androidBundlePostfix, StringComparison.OrdinalIgnoreCase))
						platformPostfixType = 1;
					else if (fullPath.EndsWith(iosBundlePostfix, StringComparison.OrdinalIgnoreCase))
						platformPostfixType = 2;
				}
			}

			/// <summary>
			/// Rebuilds prefix + relative folder + bundle name + ending. For example, internal
			/// kind, folder 'main/ui/', bundle 'hero' and Android kind give the internal prefix
			/// followed by 'main/ui/hero_android.bundle'. Any prefix kind other than 1 uses the
			/// external prefix.
			/// </summary>
			public string GetPath(string bundle)
			{
				string postfix = normalBundlePostfix;
				if(platformPostfixType == 1)
					postfix = androidBundlePostfix;
				else if(platformPostfixType == 2)
					postfix = iosBundlePostfix;
				if(prefixType == 1)
					return commonPrefixInternal + commonFolder + bundle + postfix;
				else
					return commonPrefixExternal + commonFolder + bundle + postfix;
			}

		}
	}
}
