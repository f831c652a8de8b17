/*
 * Decides whether the client needs a full app download, a resource update, a redirect to another
 * folder, or no update at all. CheckAutoUpadte does this by parsing the downloaded version
 * description and comparing its versions with the client version, and its resource hash with the
 * local resource list. Paths of the update files are built from AppConfig, under upTxtFolder when
 * that is set. Two flags track a re-update started from the login screen; NeedLoadConfig combines
 * them, and Init hands that to Config as the load check. The class also supplies the basic bundle
 * list and the active update mode.
 */
using UnityEngine;
using Unique;
using CALTAVIA.Net;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class AutoUpdateMan : Singleton<AutoUpdateMan>
	{

		/// <summary>
		/// Optional folder prefix for the update description and list files. When it is null or
		/// empty the AppConfig paths are used unchanged; otherwise they become "folder/file".
		/// </summary>
		public string upTxtFolder;

		/// <summary>
		/// Bundles always counted as basic; BasicBundles appends them after
		/// AppConfig.path.GlobalBundles.
		/// </summary>
		readonly string[] basicBundles = new string[]
        {
			"atlas_general_common",
			"atlas_general_other",
			"atlas_general_mix_adorn",
			"atlas_login_all",
			"ui_extract",
			"ui_message_box",
			"ui_message_box_opaque",
			"shaderdata",
		};
		/// <summary>
		/// Cache behind BasicBundles; it stays null until the first read.
		/// </summary>
		private string[] _basicBundles = null;

		public bool IsUpdateAppFile(string file)
		{
			// Exact, case-sensitive comparison against the current description path, so the folder
			// prefix must match as well.
			return file == GetUpdateAppFile();
		}

		public string GetUpdateAppFile()
		{
			if (upTxtFolder.IsNullOrEmpty())
				return AppConfig.path.UpdateAppFile;
			else
				return string.Format("{0}/{1}", upTxtFolder, AppConfig.path.UpdateAppFile);
		}

		public string GetBigZipFile()
		{
			string mainUpFileName = GetUpdateAppFile();
			// For example, "dir/up.app.txt" becomes "dir/up.res.zip". A name without ".app.txt" is
			// returned unchanged.
			return mainUpFileName.Replace(".app.txt", ".res.zip");
		}

		public string GetUpdateListFile()
		{
			if (upTxtFolder.IsNullOrEmpty())
				return AppConfig.path.UpdateListFile;
			else
				return string.Format("{0}/{1}", upTxtFolder, AppConfig.path.UpdateListFile);
		}

		#region 自动更新过程中返回到了登陆界面然后再进入登陆界面时的重新更新处理过程

		const string TEST_FILE = "111-fight-001.fight";
        const string TEST_CFG_FILE = "version.conf";
        const string TEST_ZONE_INI_FILE = "config/server_zone.ini";

        /// <summary>
        /// 此值为true时表示正处于重新自动更新阶段
        /// </summary>
        bool hasStartAutoUpdate = false;

        /// <summary>
        /// 此值为true时表示在自动更新过程中文件列表有所变动，此时需要重新加载配置文件
        /// </summary>
        bool configFileChanged = false;

        /// <summary>
        /// 是否需要加载配置
        /// </summary>
        public bool NeedLoadConfig => !hasStartAutoUpdate || configFileChanged;

        /// <summary>
        /// 是否已经开启了自动更新
        /// </summary>
        public bool HasStartAutoUpdate
        {
            get { return hasStartAutoUpdate; }
        }

        /// <summary>
        /// 重新自动更新
        /// </summary>
        public void StartReAutoUpdate()
		{
            // The flags are set before the FSM event is sent, so anything run from that event sees
            // a re-update in progress with no config change yet, which makes NeedLoadConfig false.
            hasStartAutoUpdate = true;
            configFileChanged = false;

            // Patch downloads are paused, all UI is hidden and unloaded, and audio is shut down
            // before the game FSM is sent back into the update-app flow.
            Singleton<PatchDownloadMan>.Instance.Pause();
			Bean<UIMan>.Instance.NavigateHideAll();
            Bean<UIMan>.Instance.architectureMan.UnloadWindows(true);
            Unique.Audio.AudioEngine.OnApplicationQuit();

            Singleton<Game>.Instance.FSM.Input(new GameEvent(GameEventType.UpdateApp));
        }

        /// <summary>
        /// 用于假的触发一次重新更新
        /// </summary>
        public void FakeStartReAutoUpdate()
        {
            StartReAutoUpdate();

            // This is set after the call because StartReAutoUpdate resets configFileChanged to
            // false; with both flags true, NeedLoadConfig reports true.
            configFileChanged = true;
        }

		/// <summary>
		/// 用于假的触发一次重载配置文件
		/// </summary>
        public void FakeReloadConfig()
        {
            configFileChanged = true;
        }

        /// <summary>
        /// 在初次启动之后重新初始化
        /// </summary>
        public void ReInitAfterBoot()
        {
            // Returns to the first-boot state, where NeedLoadConfig is true because no re-update
            // is running.
            hasStartAutoUpdate = false;
            configFileChanged = false;
        }

        /// <summary>
        /// 根据变动的文件判断是否需要重新加载配置
        /// </summary>
        public void NeedReloadConfig(string file)
        {
            // Outside a re-update nothing is tracked, since NeedLoadConfig is already true.
            if (!hasStartAutoUpdate)
                return;

            // During a re-update NeedLoadConfig equals configFileChanged, so this returns once a
            // change has already been recorded.
            if (NeedLoadConfig)
                return;

            // The extension check ignores case: "data/Skill.CONF" or "a.bin" sets the flag, while
            // "ui.png" does not.
            if (file.EndsWith(".fight", System.StringComparison.OrdinalIgnoreCase)
            || file.EndsWith(".conf", System.StringComparison.OrdinalIgnoreCase)
            || file.EndsWith(".cpatch", System.StringComparison.OrdinalIgnoreCase)
            || file.EndsWith(".bin", System.StringComparison.OrdinalIgnoreCase))
            {
                configFileChanged = true;
            }
        }

    #endregion

    #region AutoUpdate Check
    /// <summary>
    /// 解析从原始服务器上下载的 AppendixConfig
    /// </summary>
    public static bool CheckAutoUpadte(byte[] content, out UpAppFileParseResult result)
    {
        // The result starts as NoUpdate (enum value 0). That is what remains when both the
        // versions and the hashes match.
        result = new UpAppFileParseResult();

        AppVersion appVersion = AppVersion.ReadFromBytes(content);
        // A null parse means the content is not a valid description; the method then returns false
        // with only default fields set.
        if (appVersion == null)
        {
            LogMan.Error("malformed update.app.txt! (probably caused by a http redirect)");
            return false;
        }

        int versionOrder = 0;
        // versionOrder > 0 means the server is newer, 0 means the same app version, and < 0 means
        // the client is newer.
        if (!AppVersion.ClientVersionCompare(appVersion.maxVersion, PlatformInfo.clientVersion, appVersion.minVersion, out versionOrder))
        {
            // A failed comparison aborts with false before any result field is filled.
            LogMan.Error("malformed version!");
            return false;
        }

        // These fields are copied for every outcome, so callers can reach the app URL or the big
        // zip's md5 and length without parsing again.
        result.appDownloadUrl = appVersion.downloadUrl;
        result.remoteVersion = appVersion.maxVersion;
        result.bigZipMd5 = appVersion.bigZipMd5;
        result.bigZipLen = appVersion.bigZipLen;

        string autoUpdateMd5 = appVersion.autoUpdateMd5;
        if (versionOrder > 0)
        {
            result.updateType = UpAppFileParseResult.UpdateType.NeedUpdateApp;
            LogMan.Log("服务器上的版本更大，需要下载整包");
        }
        else if (versionOrder == 0)
        {
            // When the app versions are equal, the local resource list hash is compared with the
            // remote autoUpdateMd5. Any difference asks for a resource update; a match leaves
            // NoUpdate.
            string localHashcode;
            if (GetLocalResourceHashcode(out localHashcode))
            {
                if (localHashcode != autoUpdateMd5)
                {
                    LogMan.Log("需要自动更新, localHashcode:{0}, remoteHashcode:{1}", localHashcode, autoUpdateMd5);
                    result.updateType = UpAppFileParseResult.UpdateType.NeedUpdateRes;
                }
            }
            else
            {
                LogMan.Log("获取本地资源版本号失败");
                // Without a readable local hash the check fails instead of choosing an update
                // type.
                return false;
            }
        }
        else
        {
            // When the client is newer, a redirect entry keyed by the exact client version string
            // points it to another folder's description. With no matching entry there is no
            // update.
            Dictionary<string, string> dict = appVersion.redirectFolder;
            if (dict != null && dict.ContainsKey(PlatformInfo.clientVersion))
            {
                result.redirectFolder = dict[PlatformInfo.clientVersion];
                result.updateType = UpAppFileParseResult.UpdateType.Redirected;
                LogMan.Log("重定向到{0}文件夹下载up.app.txt", result.redirectFolder);
            }
            else
            {
                result.updateType = UpAppFileParseResult.UpdateType.NoUpdate;
                LogMan.Log("服务器上的大版本更小");
            }
        }

        return true;
    }

    /// <summary>
    /// 弹出提示，引导用户下载新版本安装包
    /// </summary>
    public static void DownloadApp(string appUrl, string remoteVersion, System.Action quit)
    {
       
        // Without a URL the player can only confirm, and confirming calls quit. With a URL the
        // update prompt is shown.
        Singleton<Game>.Instance.RemoveSplashVideo();

        if (!string.IsNullOrEmpty(appUrl))
            ShowUpdateBrowser(remoteVersion, appUrl);
        else
            Singleton<VirtualUIMan>.Instance.ShowYesMessage(Locale.L("boot.update.app.nourl"), Locale.L("boot.confirm"), quit);
        

    }

    private static void ShowUpdateBrowser(string newVersion, string appUrl)
    {
        // The yes button opens the URL and then shows this same prompt again, so the prompt
        // reappears after every press.
        Singleton<VirtualUIMan>.Instance.ShowYesMessage(
            Locale.L("boot.update.app.2", newVersion),
            Locale.L("boot.update"), () =>
            {
                OnYesUpdate(newVersion, appUrl);
            });
    }

    private static void OnYesUpdate(string newVersion, string appUrl)
    {
        Bean<SDKMan>.Instance.openUrl(appUrl);
        ShowUpdateBrowser(newVersion, appUrl);
    }

    /// <summary>
    /// first try to read external up.res.txt
    /// return false if external has malformed format, then copy internal up.res.txt to external
    /// then try to read external, return false if still malformed.
    /// </summary>
    private static bool GetLocalResourceHashcode(out string hash)
    {
        // The external list is preferred. A malformed external file is deleted, replaced by a copy
        // of the internal one and read again from the external path. With no external file, the
        // internal one is read directly. The hash is the table's Version, and it stays empty on
        // failure.
        hash = string.Empty;
        VersionTable table = new VersionTable();

        // first try to read external
        if (FileUtils.FileExists(AppConfig.path.ExternalUpdateListFile))
        {
            if (table.ReadTableFromFile(AppConfig.path.ExternalUpdateListFile))
            {
                hash = table.Version;
                return true;
            }
            else
            {
                // The read below uses the external path again, so the old file must be removed and
                // the internal list copied there first.
                if (!FileUtils.RemoveFileIfExists(AppConfig.path.ExternalUpdateListFile))
                {
                    LogMan.Error("remove malformed external up.res.txt failed");
                    return false; // don't use malformed hash code!
                }
				else if(!FileUtils.CopyToExternal(AppConfig.path.InternalUpdateListFile))
				{
					LogMan.Error("copy internal up.res.txt to external failed");
					return false;
				}

                // now try to use internal up.res.txt
                LogMan.Warning("Malformed external up.res.txt detected, try to use internal...");
                if (table.ReadTableFromFile(AppConfig.path.ExternalUpdateListFile))
                {
                    hash = table.Version;
                    return true;
                }
                else
                {
                    LogMan.Error("Read from internal up.res.txt also failed");
                    return false;
                }
            }
        }
        // now try to read internal
        else
        {
            LogMan.Info("external up.res.txt not found, try to read from internal");
            if (FileUtils.FileExists(AppConfig.path.InternalUpdateListFile))
            {
                if (table.ReadTableFromFile(AppConfig.path.InternalUpdateListFile))
                {
                    hash = table.Version;
                    return true;
                }
                else
                {
                    LogMan.Error("Read from internal res.txt failed...");
                    return false;
                }
            }
            // This is reached only when neither the external nor the internal list exists.
            LogMan.Error("GUIEnter autoupdate check: file path not find: {0} and {1}",
                AppConfig.path.InternalUpdateListFile, AppConfig.path.ExternalUpdateListFile);
            return false;
        }
    }


    #endregion

    public string[] BasicBundles
    {
        get
        {
            // The list is built once, with global bundles first and then the local list. Later
            // changes to AppConfig.path.GlobalBundles are not picked up.
            if (_basicBundles == null)
            {
                var keys = new List<string>();
                keys.AddRange(AppConfig.path.GlobalBundles);
                keys.AddRange(basicBundles);
                _basicBundles = keys.ToArray();
            }
            return _basicBundles;
        }
    }

    public int UpdateMode
    {
        get
        {
            // An override set in SettingsMan wins over the update mode shipped in InternalConfig.
            if (Bean<SettingsMan>.Instance.OverrideAutoUpdateSetting)
                return Bean<SettingsMan>.Instance.AutoUpdateMode;
            else
                return InternalConfig.update_setting.update_mode;
        }
    }

    public void Init()
    {
        // Config asks through this delegate whether to load. It loads always outside a re-update,
        // and during one only after a config-related file has changed.
        Config.isAutoUpdateNeedLoad = () => Singleton<AutoUpdateMan>.Instance.NeedLoadConfig;

        // default values
        hasStartAutoUpdate = false;
        configFileChanged = false;
    }

    #region private method


	#endregion

	#region pubic structures
    /// <summary>
    /// Outcome of CheckAutoUpadte. updateType selects the case, and redirectFolder is filled only
    /// for Redirected.
    /// </summary>
    public class UpAppFileParseResult
    {
        public enum UpdateType
        {
            NoUpdate = 0,
            NeedUpdateRes,
            NeedUpdateApp,
            Redirected
        }

        public string remoteVersion;
        public UpdateType updateType;
        public string appDownloadUrl;
        public string redirectFolder;
        public string bigZipMd5;
        public int bigZipLen;

        public bool NeedUpdateApp()
        {
            return updateType == UpdateType.NeedUpdateApp;
        }

        public bool NeedUpdateRes()
        {
            return updateType == UpdateType.NeedUpdateRes;
        }

        public bool Redirected()
        {
            return updateType == UpdateType.Redirected;
        }

        public bool NoNeedUpdate()
        {
            return updateType == UpdateType.NoUpdate;
        }
    }
    #endregion
}

}
