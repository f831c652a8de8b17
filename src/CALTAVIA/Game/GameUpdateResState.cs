/*
 * Brings local game resources up to date with the server before boot, driven as one state of the
 * game's state machine. On enter it restores or repairs the on-disk resource list and loads the
 * packaged list, then fetches the server list, or reuses the on-disk one for a sanity-only run.
 * Comparing the lists fills fileToUpdate and fileToRemove. DLL and config updates may first need
 * history files that decide between a patch and a full file. Downloader callbacks and UI dialogs
 * only set flags such as quit, boot and retryDownload, and _DoTick reads them each frame to pick
 * the next state or start a retry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using CALTAVIA.Unity;
using Unique;
using CALTAVIA.Fight;
using CALTAVIA.Net;

namespace CALTAVIA.Game
{	
	/// <summary>
	/// State entered with onlyDoSenityCheck true skips fetching the server list and compares
	/// against the list already on disk.
	/// </summary>
	public class GameUpdateResState : GameFSMState
	{
		private string LocalVersionBackupFile
		{
			get
			{
				// Exists only while WriteWithBackup is replacing the list; if it is still there on
				// the next enter, RecoverBackupIfNeed puts it back over the list.
				return AppConfig.path.ExternalUpdateListFile + ".bak";
			}
		}

		public GameUpdateResState(Game content, bool onlyDoSenityCheck)
			: base(content, GameFSMStateType.UpdateResource)
		{
			cmd = new GUIExtractAndUpdate.Cmd ();
			this.onlyDoSenityCheck = onlyDoSenityCheck;
		}

		private string Info
		{
			get
			{
				// Zero until the comparison has queued files, so the UI shows the reading-version
				// text first; with 3 of 10 files done it shows the update text with 3 and 10, plus
				// the download speed once a downloader exists.
				int max = MaxProgress;
				if (max > 0)
				{
					string ret = Locale.L("boot.update.updatefile", mainDownloadCounter == null ? 0 : mainDownloadCounter.SuccessCount, max);
					if (httpFileDownloader != null)
						return string.Format("{0} {1}", ret, httpFileDownloader.DownloadSpeed);
					return ret;
				}
				else
				{
					return Locale.L ("boot.update.readversion");
				}
			}
		}

		private int MaxProgress
		{
			get
			{
				if (fileToUpdate.Count > 0)
					return fileToUpdate.Count;
				return 0;
			}
		}

		protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Game>.State lastState)
		{
			// The order below matters: the list must exist and any leftover backup must be
			// restored before the external table is read, and both tables must be loaded before
			// any server bytes are compared.
			UIMan.Instance.architectureMan.SwitchUIOccasionAndUnload (ConfWindow.Occasion.OCCASION_BOOT);
			// Returns false both in the editor, where Boot has already been requested, and on a
			// fatal error that has already opened the quit dialog.
			if (!ResListFileExist())
				return;
			if (!RecoverBackupIfNeed(AppConfig.path.ExternalUpdateListFile, LocalVersionBackupFile))
			{
				return;
			}
			if(!ReadExternalVersionTable())
			{
				return;
			}

			ReadInternalVersionTable();

			UIMan.Instance.NavigateShowOrUpdate<GUIExtractAndUpdate.Cmd>(cmd, o=>{
				o.process = 0;
				o.message = Info;
			}, null);
			
			// For a sanity-only run the bytes of the on-disk list are fed through the same path a
			// downloaded server list takes.
			if (onlyDoSenityCheck)
			{
				byte[] fileContents = File.ReadAllBytes(AppConfig.path.ExternalUpdateListFile);
				ProcessLatestVersionTable(fileContents);
			}
			else
			{
				DownloadVersionFile();
			}
		}

		private bool ReadExternalVersionTable()
		{
			// The file must already exist; on a parse failure both the list and its backup are
			// discarded, the packaged list is copied out again and read in their place, and the
			// game quits if that also fails.
			VersionTable externalTable = new VersionTable();
			if (externalTable.ReadTableFromFile(AppConfig.path.ExternalUpdateListFile))
			{
				externalVersionTable = externalTable;
				LogMan.Log("External resource version = {0}", externalVersionTable.Version);
			}
			else
			{ 
				FileUtils.RemoveFileIfExists(LocalVersionBackupFile);
				FileUtils.RemoveFileIfExists(AppConfig.path.ExternalUpdateListFile);
				LogMan.Log("ReadExternalVersionTable read from external version table failed, remove external version table");
				
				// 拷贝inner apk中的资源更新列表到可读写盘
				if(!FileUtils.CopyToExternal(AppConfig.path.InternalUpdateListFile))
				{
					QuitGame("Copy inner update list file error", false);
					return false;
				}
				
				if (!externalTable.ReadTableFromFile(AppConfig.path.ExternalUpdateListFile))
				{
					QuitGame("Read inner update list file error", false);
					return false;
				}
				externalVersionTable = externalTable;
				LogMan.Log("Bad external resource list file, use internal resource list, version = {0}", externalVersionTable.Version);
				return true;
			}
			
			return true;
		}

		private bool ReadInternalVersionTable()
		{
			internalVersionTable = new VersionTable();
			// Small packages compare against the base list file instead of the full packaged
			// update list.
			string path = InternalConfig.packagesettings.small_package ? AppConfig.path.GooglePlayBaseListFile : AppConfig.path.InternalUpdateListFile;
			if (internalVersionTable.ReadTableFromFile(path))
			{
				LogMan.Log("Internal resource version = {0}", internalVersionTable.Version);
			}
			else
			{
				LogMan.Log ("Read table from internal update list error");
				// Failure is only logged; the table stays allocated, and DoSanityCheck skips the
				// packaged comparison when its Version is null.
				return false;
			}
			return true;
		}
		
		private void DownloadVersionFile()
		{
			if (httpFileDownloader != null)
				httpFileDownloader.Close();
			// The empty local name passed below is how OnSuccess and OnFail recognise the version
			// list among all downloads.
			httpFileDownloader = new HttpFileDownloader(OnSuccess, OnFail);
			string file = Singleton<AutoUpdateMan>.Instance.GetUpdateListFile().ToRandStr();
			// The version list is fetched from the text hosts, while every other file uses
			// GetUrls.
			httpFileDownloader.Download("", file, AppConfig.update_url.GetTextDownloadHosts(Singleton<AutoUpdateMan>.Instance.UpdateMode));
		}

		private void DownloadDllHistory()
		{
			// The DLL and config history downloads can share one non-pausable downloader when both
			// are needed.
			CheckCreateNonPauseSupportDownloader();
			
			string file = AppConfig.path.DllHistoryFile;
			string md5 = serverVersionTable.FileMd5(file);
			// The URL is built from the server MD5, so the request names the exact content the
			// server list expects.
			string headFile = file.ToServerURLWithMD5Retry(md5);
			httpFileDownloader.Download(file, headFile, AppConfig.update_url.GetUrls(Singleton<AutoUpdateMan>.Instance.UpdateMode));
		}

		private void DownloadConfigHistory()
		{
			CheckCreateNonPauseSupportDownloader();

			string file = AppConfig.path.ConfigHistoryFile;
			string md5 = serverVersionTable.FileMd5(file);
			string headFile = file.ToServerURLWithMD5Retry(md5);
			httpFileDownloader.Download(file, headFile, AppConfig.update_url.GetUrls(Singleton<AutoUpdateMan>.Instance.UpdateMode));
		}

		private void CheckCreateNonPauseSupportDownloader()
		{
			// A pause-supporting downloader is the one made for the main bunch download; it is
			// replaced rather than reused for history files.
			if (httpFileDownloader != null && httpFileDownloader.IsPauseSupport)
			{
				httpFileDownloader.Close();
				httpFileDownloader = null;
			}

			if (httpFileDownloader == null)
			{
				httpFileDownloader = new HttpFileDownloader(OnSuccess, OnFail, false);
			}
		}

		private void OnSuccess(FileMeta file, byte[] fileContent)
		{
			// Dispatch is by the local name given to Download: empty for the version list, the two
			// history paths, and anything else is a temp resource file.
			string relativePath = file.filename;
			if (ExtendedString.IsNullOrEmpty(relativePath))
			{
				OnResListDownloadSuc(fileContent);
				return;
			}

			if (relativePath == AppConfig.path.DllHistoryFile)
			{
				OnDllHistoryDownloadSuc(fileContent);
				return;
			}
			
			if (relativePath == AppConfig.path.ConfigHistoryFile)
			{
				OnConfigHistoryDownloadSuc(fileContent);
				return;
			}
			
			OnSingleResDownloadSuc(relativePath, fileContent);
		}

		private void RemoveDllOrConfigStuff(bool hasDllHistory, bool hasConfigHistory)
		{
			// Iterates over a copy because entries are removed from the list during the loop.
			string[] files = fileToUpdate.ToArray();
			foreach (var file in files)
			{
				// Patch entries are always dropped. Full DLL or config files are dropped only when
				// a history exists, because the history callback re-adds either the patch or the
				// full file through DownloadPatchOrFullFile. Example: {a.dll, a.dll patch, ui}
				// with a DLL history leaves only ui, and the callback then adds one of the two.
				if (AssetPath.IsConfigPatch(file) || AssetPath.IsDLLPatch(file))
					fileToUpdate.Remove(file);
				if (AssetPath.IsConfig(file) && hasConfigHistory)
					fileToUpdate.Remove(file);
				if (AssetPath.IsDLL(file) && hasDllHistory)
					fileToUpdate.Remove(file);
			}

			// The history files are removed too, since they are fetched separately and never go
			// through the main download.
			fileToUpdate.Remove(AppConfig.path.DllHistoryFile);
			fileToUpdate.Remove(AppConfig.path.ConfigHistoryFile);
		}

		private void DownloadPatchOrFullFile(IPatcher p)
		{
			// A patch wins when the patcher found one; otherwise the full file is queued only if
			// the local copy differs from the server. If both are false, nothing is queued.
			if (p.PatchToDownload != null)
			{
				if (fileToUpdate.AddIfNotFound(p.PatchToDownload))
					LogMan.Log("will download patch:{0}", p.PatchToDownload);
			}
			else if (!p.IsExternalFileSameAsServer)
			{
				if (fileToUpdate.AddIfNotFound(p.FullFile))
					LogMan.Log("will download full file:{0}", p.FullFile);
			}
		}

		private void OnConfigHistoryDownloadSuc(byte[] fileContent)
		{
			// Counts the history as done before it is parsed, so a parse failure still counts it;
			// the quit dialog stops the flow anyway.
			historyDownloadCounter.NotifySuccess();
			string md5 = serverVersionTable.FileMd5(AppConfig.path.ConfigHistoryFile);
			var history = new PatchVersionTable(md5);
			if (!history.Read(fileContent))
			{
				QuitGame(Locale.L("boot.read.config.history.failed"), false);
				return;
			}
			// The patcher keeps these tables and is used again by Patch when the downloaded patch
			// file arrives.
			configPatcher.Init(history, externalVersionTable, serverVersionTable, AppConfig.path.ConfigFullFile);
			DownloadPatchOrFullFile(configPatcher);
			// When both histories are being fetched, only the second callback to finish moves on
			// to AskForDownload.
			if (historyDownloadCounter.IsDownloadOver)
				AskForDownload();
		}

		private void OnDllHistoryDownloadSuc(byte[] fileContent)
		{
			historyDownloadCounter.NotifySuccess();
			string md5 = serverVersionTable.FileMd5(AppConfig.path.DllHistoryFile);
			var history = new PatchVersionTable(md5);
			if (!history.Read(fileContent))
			{
				QuitGame (Locale.L ("boot.read.dll.history.failed"), false);
				return;
			}
			dllPatcher.Init(history, externalVersionTable, serverVersionTable, AppConfig.path.DllApkDll);
			DownloadPatchOrFullFile(dllPatcher);
			if (historyDownloadCounter.IsDownloadOver)
				AskForDownload();
		}

		private void OnResListDownloadSuc(byte[] fileContent)
		{
			ProcessLatestVersionTable(fileContent);
		}

		private void ProcessLatestVersionTable(byte[] fileContent)
		{
			// Sets serverVersionTable to null on a parse failure, and in that case the quit dialog
			// is already showing.
			DoSanityCheck(fileContent);
			if (serverVersionTable == null)
				return;
			// Removes the first share_code entry, if any, before the DLL and config scans look at
			// the list.
			CheckRemoveInvalidUpdateBundles(fileToUpdate);
			bool hasDllHistory, hasConfigHistory;
			bool downloadDllHistory = false;
			bool downloadConfigHistory = false;

			if (CheckDownloadDll(fileToUpdate, out hasDllHistory))
			{
				if (hasDllHistory)
				{
					LogMan.Log("Begin download dll history...");
					downloadDllHistory = true;
					DownloadDllHistory();
				}
				else
				{
					LogMan.Log("Detect dll update but has no dll history...");
				}
			}

			if (CheckDownloadConfig(fileToUpdate, out hasConfigHistory))
			{
				if(hasConfigHistory)
				{	
					LogMan.Log("Begin download config history...");
					downloadConfigHistory = true;
					DownloadConfigHistory();
				}
				else
				{
					LogMan.Log("Detect config update but has no config history...");
				}
			}

			// 记住，这个语句不能放到downloadDllHistory的地方，要不然检查文件将无法进行。
			// 因为检查文件的同时也会对相对应的更新文件进行检查
			if (!downloadDllHistory && !downloadConfigHistory)
			{
				// Without history downloads the choice happens now; otherwise the last history
				// callback makes it.
				AskForDownload();
			}

			// 删除开发人员在资源列表中标记要删除的文件
			foreach (string file in fileToRemove)
			{
				LogMan.Log("delete file {0}", file);
				// Entries are relative paths; each is mapped to its on-disk location before
				// deletion, and missing files are ignored.
				string path = file.ToExternalPath();
				FileUtils.RemoveFileIfExists(path);
			}

			// Runs after the history downloads have only been queued; their callbacks, which
			// re-add patch or full files, are processed later.
			RemoveDllOrConfigStuff(hasDllHistory, hasConfigHistory);
			historyDownloadCounter.Reset();
			// The total is set only after the history downloads have been queued; it is 0, 1 or 2
			// depending on how many histories are being fetched.
			historyDownloadCounter.SetTotalCount((downloadDllHistory ? 1 : 0) + (downloadConfigHistory ? 1 : 0));

			LogMan.Log("hasDllHistory:{0} downloadDllHistory:{1} hasConfigHistory:{2} downloadConfigHistory:{3}", hasDllHistory, downloadDllHistory, hasConfigHistory, downloadConfigHistory);
		}

		private void DoSanityCheck(byte[] serverFileContent)
		{
			serverVersionTable = new VersionTable();
			if (!serverVersionTable.ReadTableFromByte(serverFileContent))
			{
				serverVersionTable = null;
				QuitGame("Read table from server update list error", false);
				return;
			}

			List<string> localToRemove = new List<string>();
			if (internalVersionTable.Version != null)
				VersionTable.Difference(internalVersionTable, externalVersionTable, null, localToRemove);
			// Fills both shared lists from the comparison of the on-disk list against the server
			// list; these lists drive the rest of the update.
			VersionTable.Difference(externalVersionTable, serverVersionTable, fileToRemove, fileToUpdate);

			if (PlatformInfo.Platform == Platform.Android)
			{
				foreach (string relativePath in serverVersionTable.Files)
				{
					//配置是从基础包拷的，apk解压上来也有可能有问题
					string path = relativePath.ToExternalPath();
					// On Android every server entry is checked against the extracted files, and
					// any reported as removed is queued even if the lists agree.
					if (AppConfig.path.IsExtractedFileRemovedByUser(relativePath, path))
					{
						if (fileToUpdate.AddIfNotFound(relativePath))
							LogMan.Log("maybe extracted files has been removed or new one has been added to server... download it:{0}", relativePath);
					}
				}
			}
		
			if (localToRemove.Count > 0)
			{
				var iter = localToRemove.GetEnumerator();
				while (iter.MoveNext())
				{
					var file = iter.Current;
					// Files the server wants deleted are not queued again.
					if (fileToRemove.Contains(file))
						continue;
					//当切换分支的时候 可能会出现不在版本表里面的patch文件
					if (file.IsConfigPatch() || file.IsConfigPatchHistory() || file.IsDLLPatch() || file.IsDllPatchHistory())
						continue;
					string path = file.ToExternalPath();
					// A previously downloaded file that is now gone from disk is queued again so
					// it is restored.
					if (!FileUtils.FileExists(path))
					{
						if (fileToUpdate.AddIfNotFound(file))
							LogMan.Log("old time downloaded file is missing... download it:{0}", file);
					}
				}
			}
		}

		private void AskForDownload()
		{
			LogMan.Log("server resource version = {0}, {1} files to remove, {2} files to update", serverVersionTable.Version, fileToRemove.Count, fileToUpdate.Count);
			if (fileToUpdate.Count > 0)
			{
				// The no-prompt flag is cleared as it is used, so only the retry that set it skips
				// the confirmation.
				if (retryDownloadWithoutPrompt)
				{
					retryDownloadWithoutPrompt = false;
					OnYesOrNoUpdate(true);
				}
				else if(IsOnlyBootConfigUpdate())
				{
					// Boot-config-only updates start without asking the player.
					OnYesOrNoUpdate(true);
				}
				else
				{
					// The size comes from the server list; totals of 1024 bytes or less, including
					// 0, are shown as 1KB.
					long bytes = CountFileSizeToUpdate();
					VirtualUIMan.Instance.ShowYesNoMessage(
						Locale.L("game.tip"),
						Locale.L("boot.update.confirm", bytes <= 1024 ? "1KB" : StringUtil.BytesFormatString(bytes)),
						Locale.L("boot.update"),
						Locale.L("game.quit"),
						OnYesOrNoUpdate
					);
				}
			}
			else
			{
				// With nothing to download, the server list is still written over the local one so
				// versions match; a write failure leaves the quit dialog open instead of booting.
				if(!WriteWithBackup(AppConfig.path.ExternalUpdateListFile, LocalVersionBackupFile)) return;
				Boot();
			}
		}

		private bool CheckDownloadDll(List<string> bundlesToUpdate, out bool hasHistory)
		{
			bool download = false;
			foreach (string file in bundlesToUpdate)
			{
				if (file.IsDLL() || file.IsDLLPatch() || file.IsDllPatchHistory())
				{
					download = true;
					break;
				}
			}
			// The history check does not depend on the loop; it only tells whether the server
			// lists the DLL history file.
			hasHistory = serverVersionTable.HasFile(AppConfig.path.DllHistoryFile);
			return download;
		}

		private bool CheckDownloadConfig(List<string> bundlesToUpdate, out bool hasHistory)
		{
			bool download = false;
			foreach (string file in bundlesToUpdate)
			{
				if (file.IsConfig() || file.IsConfigPatch() || file.IsConfigPatchHistory())
				{
					download = true;
					break;
				}
			}
			hasHistory = serverVersionTable.HasFile(AppConfig.path.ConfigHistoryFile);
			return download;
		}

		private void CheckRemoveInvalidUpdateBundles(List<string> bundlesToUpdate)
		{
			if (bundlesToUpdate == null)
				return;

			// List.Remove drops only the first matching entry.
			if (bundlesToUpdate.Contains("share_code"))
				bundlesToUpdate.Remove("share_code");
		}

		private void OnSingleResDownloadSuc(string tempFile, byte[] bytes)
		{
			// 解压缩
			string file = tempFile.TrimTemp();
			// Extraction failure does not count as a success; the retry flag lets _DoTick offer a
			// new attempt once the downloader is idle.
			if (!FileUtils.UnzipFileData(tempFile, true))
			{
				LogMan.Log("OnSingleResDownloadSuc but unzip {0} failed, set retryDownload", file);
				retryDownload = true;
				return;
			}

			// 下载成功后将优先级path加进去
			if(!file.IsDLL() && !file.IsDLLPatch() && !file.IsConfigPatch())
			{
				string priorityPath = file.ToExternalPath();
				Singleton<PriorityPathMan>.Instance.AddToPriorityPath(priorityPath);
			}
			else if(file.IsConfigPatch())
			{
				string priorityPath = AppConfig.path.ConfigFullFile.ToExternalPath();
				Singleton<PriorityPathMan>.Instance.AddToPriorityPath(priorityPath);
			}

			string md5 = serverVersionTable.FileMd5(file);
			// 校验md5
			if (!CheckMd5(file, md5))
				return;
			
			// 处理patch
			bool outOfMemory;
			// On a failed patch the counter is not advanced; the flag makes _DoTick offer the full
			// file once the downloader is idle, while low memory quits instead.
			if (file.IsDLLPatch() && !dllPatcher.Patch(out outOfMemory))
			{
				if (outOfMemory)
					QuitGame (Locale.L ("boot.not.enough.memory"), false);
				else
					isPatchFailDownloadFullDll = true;
				return;
			}
			else if(file.IsConfigPatch() && !configPatcher.Patch(out outOfMemory))
			{
				if (outOfMemory)
					QuitGame (Locale.L ("boot.not.enough.memory"), false);
				else
					isPatchFailDownloadFullConfig = true;
				return;
			}

			// 修改resource list 记录已升级的文件
			string fileSize = serverVersionTable.FileSize(file);
			// Each finished file is appended to the on-disk list at once, so a later retry reads a
			// list that already records it.
			VersionTable.AppendTableFile(AppConfig.path.ExternalUpdateListFile, file, md5, fileSize);

            // 重启
            Singleton<AutoUpdateMan>.Instance.NeedReloadConfig(file);
            IfNeedReboot(file);

			IfNeedReloadLocale(file);
			IfNeedClearCache(file);

			// The follow-up work below runs once, when the last queued file has reported success.
			mainDownloadCounter.NotifySuccess();
			if (mainDownloadCounter.IsDownloadOver)
			{
				// Replaces the appended list with the full server list; on failure the quit dialog
				// is open and nothing after this runs.
				if (!WriteWithBackup(AppConfig.path.ExternalUpdateListFile, LocalVersionBackupFile)) return;

				if (needClearCache)
				{
					ResourceManAsync.Instance.CleanCache();
					UnityCacheCleaner.MarkNeedCleanCache();
					LogMan.Log ("auto update clean cache because of global bundles changed");
				}

				if (localeChanged && !autoReboot)
				{
					//不需要manual reboot, 重新load语言
					VirtualLuaMan.Instance.CallStaticLuaFunc("CALTAVIA.Locale", "Clear");
				}

				// A DLL change needs an app restart, so the player confirms and the app restarts
				// instead of booting; this path also skips the boot config reload.
				if (autoReboot)
				{
					VirtualUIMan.Instance.ShowYesMessage(Locale.L("boot.update.dll.success"), Locale.L("enter.mantenance.confirm"), AutoRebootGame);
				}
				else
				{
					// A changed boot config XML is re-read into AppConfig's static fields before
					// boot so the new values take effect.
					if (reloadBootConfig)
					{
						ConfigSerializer.ResetStaticFields(typeof(AppConfig));
						ConfigSerializer.ReadStaticFields(typeof(AppConfig), AppConfig.path.BootConfigFolder,
							FFDataFormat.DATA_FORMAT_XML, false, true);
					}

					Boot();
				}
			}
		}
		
		private void IfNeedReboot(string file)
		{
			if (file.IsBootConfigXML())
			{
				reloadBootConfig = true;
			}

			if (file.IsDLL() || file.IsDLLPatch())
			{
				autoReboot = true;
			}
		}
		
		private void IfNeedReloadLocale(string file)
		{
			// The check and the locale load both work on the on-disk path, not the relative one.
			file = file.ToExternalPath();
			if (ConfPath.IsLocaleFile(file) || ConfPath.IsBootLocaleFile(file))
			{
				localeChanged = true;
				LocaleReader.AddLocaleFromFile(file);
				LogMan.Log("auto update add locale: {0}", file);
			}
		}
		
		private void IfNeedClearCache(string file)
		{
			// Compares only the name without its last extension; for example a file
			// ui_common.bundle matches a global bundle named ui_common.
			string bundleName = Path.GetFileNameWithoutExtension(file);
			string[] globalBundles = AppConfig.path.GlobalBundles;
			foreach (var gb in globalBundles)
			{
				if (bundleName == gb)
					needClearCache = true;
			}
		}


		private bool IsOnlyBootConfigUpdate()
		{
			// An empty or null list also returns true, but the one caller only asks when files are
			// queued.
			if (fileToUpdate != null && fileToUpdate.Count>0)
			{
				for (int i = 0; i < fileToUpdate.Count; i++)
				{
					if (!fileToUpdate[i].IsBootConfigXML())
					{
						return false;
					}
				}
			}
			return true;
		}

		private void Boot()
		{
			// Only sets a flag; _DoTick moves to language selection on its next call.
			boot = true;
		}

		private void OnYesOrNoUpdate(bool state)
		{

			if (state)
			{
				//检查存储空间是否足够
				if (!CheckStorageEnough()) return;

				mainDownloadCounter.Reset();
				// The main counter total equals the queued file count; each OnSingleResDownloadSuc
				// counts one success toward it.
				mainDownloadCounter.SetTotalCount(MaxProgress);
				if (httpFileDownloader != null)
					httpFileDownloader.Close();
				// The third argument true makes this a pause-supporting downloader, which
				// CheckCreateNonPauseSupportDownloader later replaces rather than reuses.
				httpFileDownloader = new HttpFileDownloader(OnSuccess, OnFail, true);
				
				httpFileDownloader.BeginRecordBunchDownload();
				foreach (string file in fileToUpdate)
				{
					// Config and the three database managers dispose their stream readers before
					// those files are downloaded.
					if ((file.IsConfig() || file.IsConfigPatch()))
						Config.DisposeStreamReader();
					if (file.EndsWith(Constants.GFXActionDatabaseFileName, StringComparison.Ordinal))
					{
						GFXActionDataManager.Instance.DisposeStreamReader();
					}
					if (file.EndsWith(Constants.SkillDatabaseFileName, StringComparison.Ordinal))
					{
						SkillEditorDataManager.Instance.DisposeStreamReader();
					}
					if (file.EndsWith(Constants.EffectDatabaseFileName, StringComparison.Ordinal))
					{
						EffectDataManager.Instance.DisposeStreamReader();
					}
					
					string md5 = serverVersionTable.FileMd5(file);
					string headFile = file.ToServerURLWithMD5Retry(md5);
					LogMan.Log("update file {0}", headFile);

					// Each file goes to a temp name and is only extracted in place by
					// OnSingleResDownloadSuc.
					string tempFile = file.ToTemp();
					httpFileDownloader.Download(tempFile, headFile, AppConfig.update_url.GetUrls(Singleton<AutoUpdateMan>.Instance.UpdateMode));
				}
				httpFileDownloader.EndRecordBunchDownload();
			}
			else
			{
				LogMan.Log ("user canceled the resource update");
				quit = true;
			}
		}

		private void OnFail(FileMeta file, string errorInfo)
		{
			string relativePath = file.filename;
			if (ExtendedString.IsNullOrEmpty(relativePath))
			{
				// The version list and the history files get a retry dialog at once; resource
				// files only set a flag so _DoTick can ask after the batch stops.
				RetryDownloadResList();
			}
			else if (relativePath == AppConfig.path.DllHistoryFile)
			{
				RetryDownloadDllHistory();
			}
			else if (relativePath == AppConfig.path.ConfigHistoryFile)
			{
				RetryDownloadConfigHistory();
			}
			else
			{
				LogMan.Log("download {0} failed, set retryDownload", relativePath);
				retryDownload = true;
			}
		}

		protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Game>.State nextState)
		{
			if (httpFileDownloader != null)
				httpFileDownloader.Close();
			// Bundle dependencies are reloaded only if this run queued anything for update or
			// removal.
			if (fileToUpdate.Count == 0 && fileToRemove.Count == 0)
				return;
			//重读bundle路径依赖, 好多游戏功能加载出问题 走到这儿重读一遍
			StringIntern intern = new StringIntern();
			// One intern instance is shared by both reloads.
			BundleDependency.Instance.Reload(intern);
			BundleDependencyForMain.Instance.Reload(intern);
		}

		protected override Unique.FSM.FiniteStateMachine<Game>.State _DoTick(float deltaTime)
		{
			// quit is checked before boot, so a fatal error wins if both are set.
			if (quit)
				return new GameQuitState(Content);
			if (boot)
				return new GameSelectLangState(Content, LangSelector.Instance.CurSelectedLang);
			
			if (retryDownload)
			{
				// Each recovery dialog waits until the current downloads have stopped.
				if (!httpFileDownloader.IsDownloading)
				{
					retryDownload = false;
					RetryDownload();
				}
			}

			if (isPatchFailDownloadFullDll)
			{
				if (!httpFileDownloader.IsDownloading)
				{
					isPatchFailDownloadFullDll = false;
					DownloadFullDll();
				}
			}

			if (isPatchFailDownloadFullConfig)
			{
				if (!httpFileDownloader.IsDownloading)
				{
					isPatchFailDownloadFullConfig = false;
					DownloadFullConfig();
				}
			}

			// Downloads make progress only inside this Tick, which is also where their callbacks
			// are triggered.
			if (httpFileDownloader != null)
				httpFileDownloader.Tick(deltaTime);

			float percent = 0;
			if (httpFileDownloader != null)
				percent = httpFileDownloader.Progress;
			UIMan.Instance.NavigateShowOrUpdate<GUIExtractAndUpdate.Cmd>(cmd, o=>{
				o.process = percent;
				o.message = Info;
			}, null);

			TickTimeout (deltaTime);//support close timeout
			
			return this;
		}

		private void TickTimeout(float deltaTime){
			// Only logs and restarts the counter each time it reports its limit; it never changes
			// state.
			if(_loadingTimer.Increase(deltaTime)) {
				LogMan.DebugLog ("Stucked in GameUpdateResState[{0}] - quit:{1} boot:{2}", DateTime.Now, quit, boot);
				_loadingTimer.Reset();
			}			
		}

		/// <summary>
		/// Each patcher is set up by its history callback and used later when its patch file
		/// arrives.
		/// </summary>
		private readonly IPatcher configPatcher = new ConfigPatcher();
		private readonly IPatcher dllPatcher = new DllPatcher();

		private HttpFileDownloader httpFileDownloader;
		private readonly List<string> fileToUpdate = new List<string>();
		private readonly List<string> fileToRemove = new List<string>();
		/// <summary>
		/// Counts finished resource files against MaxProgress; reaching the total triggers the
		/// final list write and boot or reboot.
		/// </summary>
		private readonly DownloadCounter mainDownloadCounter = new DownloadCounter();
		/// <summary>
		/// Counts the 0 to 2 history files; when all have succeeded, the update list is final and
		/// AskForDownload runs.
		/// </summary>
		private readonly DownloadCounter historyDownloadCounter = new DownloadCounter();
		private bool quit = false;
		private bool boot = false;
		private bool autoReboot = false;
		private bool reloadBootConfig = false;
		private readonly Unique.Counter _loadingTimer = new Unique.Counter (30f);
		private GUIExtractAndUpdate.Cmd cmd;
		
		private VersionTable internalVersionTable;
		private VersionTable externalVersionTable;
		private VersionTable serverVersionTable;
		private bool isPatchFailDownloadFullDll = false;
		private bool isPatchFailDownloadFullConfig = false;

		private bool retryDownload = false;
		/// <summary>
		/// Set by retry and full-file paths so the next AskForDownload starts at once instead of
		/// asking again.
		/// </summary>
		private bool retryDownloadWithoutPrompt = false;
		private readonly bool onlyDoSenityCheck;
		bool localeChanged = false;
		bool needClearCache = false;
		
		private bool ResListFileExist()
		{
			// In the editor no update runs: boot is requested and false stops _OnEnter.
			if (PlatformInfo.IsEditor)
			{
				Boot();
				return false;
			}
			else
			{
				// With no list on disk, the packaged list is copied out and becomes the starting
				// point.
				if (!File.Exists(AppConfig.path.ExternalUpdateListFile))
				{
					// 检查可读写盘是否存在资源更新列表.支持外部直接执行资源更新
					if (!FileUtils.FileExists(AppConfig.path.InternalUpdateListFile))
					{
						QuitGame("Inner update list file not found.", false);
						return false;
					}
					
					if (!FileUtils.CopyToExternal(AppConfig.path.InternalUpdateListFile))
					{
						QuitGame("Copy inner update list file error", false);
						return false;
					}
				}
			}
			return true;
		}
		
		private bool RecoverBackupIfNeed(string file, string backup)
		{
			try
			{
				if (File.Exists(backup))
				{
					LogMan.Log ("In RecoverBackupIfNeed backfile: {1} to file {0}.", file, backup);
					FileUtils.RemoveFileIfExists(file);
					FileUtils.CreateParentDirectoryIfNeed(file);
					FileUtils.RemoveReadonlyAttribute(backup);
					// Runs after the old list is deleted and its folder exists, so the move does
					// not fail because the target is already there.
					File.Move(backup, file);
				}
				return true;
			}
			catch (Exception ex)
			{
				QuitGame(ex.Message, false);
				return false;
			}
		}

		private bool WriteWithBackup(string file, string backup)
		{
			try
			{
				FileUtils.CreateParentDirectoryIfNeed(backup);
				FileUtils.RemoveFileIfExists(backup);
				// The current list is moved aside first; if the write below fails or the app dies,
				// the backup stays and RecoverBackupIfNeed restores it on the next enter.
				File.Move(file, backup);
				serverVersionTable.WriteTableToFile(file);
				FileUtils.RemoveFileIfExists(backup);
				LogMan.StackDebugLog("WriteWithBackup success");
				return true;
			}
			catch (Exception e)
			{
				LogMan.Error("WriteWithBackup fail, file:{0}, backup:{1}, err:{2}", file, backup, e);
				QuitGame(e.Message, false);
				return false;
			}
		}
		
		private bool CheckMd5(string file, string md5Want)
		{
			string path = file.ToExternalPath();
			try
			{
				using (FileStream fs = File.OpenRead(path))
				{
					// The hash is taken from the extracted file on disk, not from the downloaded
					// bytes.
					string result = MD5Utils.MD5(fs).Md5ToString();
					if (result != md5Want)
					{
						LogMan.Error("CheckMd5 of {0} failed: md5 not match! want {1}, get {2}", file, md5Want, result);
						// A mismatch throws so it shares the catch path with read errors: delete
						// the file and quit with log sending.
						throw new Exception();
					}
					return true;
				}
			}
			catch
			{
				FileUtils.RemoveFileIfExists(path);
				QuitGame("Download file md5 is not consistant.", true);
				return false;
			}
		}
		
		private long CountFileSizeToUpdate()
		{
			long sumSize = 0;
			foreach (var relativePath in fileToUpdate)
			{
				string sizeStr = serverVersionTable.FileSize(relativePath);
				long size;
				if (long.TryParse(sizeStr, out size))
				{
					// Values that do not parse are logged and skipped, and zero or negative sizes
					// add nothing; for example "2048", "x" and "-5" sum to 2048.
					if (size > 0)
						sumSize += size;
				}
				else
				{
					LogMan.Warning("In CountFileSizeToUpdate, relativePath:{0} sizeStr:{1}", relativePath, sizeStr);
				}
			}
			return sumSize;
		}


		private void QuitGame(string reason, bool sendLog = false)
		{
			Singleton<Game>.Instance.RemoveSplashVideo();
			
			string message = Locale.L("boot.internal.error", reason);
			UINodeEventListener listener = new UINodeEventListener();
			// quit is set only when the dialog is closed, and with sendLog only after the log send
			// finishes, whether it succeeded or not.
			listener.onNodeFinish = o=>{
				if (sendLog)
				{
					//但求能发出去
					Singleton<LogSender>.Instance.SendLogWithSuggestionInfo("auto_update", isAutoBugLog: true, suggestInfo: reason, onFinish: (success) =>
					{
						quit = true;
					});
				}
				else
				{
					quit = true;
				}
			};
			DialogCreator.ShowYesMessage(message, null, listener:listener);
		}
		
		private void RetryDownloadResList()
		{
			Singleton<Game>.Instance.RemoveSplashVideo();
			
			string message = Locale.L("boot.update.readversion.error");
			string buttonText = Locale.L("boot.retry");
			UINodeEventListener listener = new UINodeEventListener();
			listener.onNodeFinish = o=>{
				// Repeats the whole version list fetch, so comparison and downloads run again from
				// the start.
				DownloadVersionFile();
			};
			DialogCreator.ShowYesMessage(message, buttonText, listener);
		}
		
		private void RetryDownloadDllHistory()
		{
			Singleton<Game>.Instance.RemoveSplashVideo();
			
			string message = Locale.L("boot.update.dll.history.error");
			string buttonText = Locale.L("boot.retry");
			UINodeEventListener listener = new UINodeEventListener();
			listener.onNodeFinish = o=>{
				DownloadDllHistory();
			};
			DialogCreator.ShowYesMessage(message, buttonText, listener);
		}
		
		private void RetryDownloadConfigHistory()
		{
			Singleton<Game>.Instance.RemoveSplashVideo();
			
			string message = Locale.L("boot.update.config.history.error");
			string buttonText = Locale.L("boot.retry");
			UINodeEventListener listener = new UINodeEventListener();
			listener.onNodeFinish = o=>{
				DownloadConfigHistory();
			};
			DialogCreator.ShowYesMessage(message, buttonText, listener);
		}
		
		private void RetryDownload()
		{
			//检查存储空间是否足够
			if (!CheckStorageEnough()) return;

			Singleton<Game>.Instance.RemoveSplashVideo();
			
			VirtualUIMan.Instance.ShowYesNoMessage(
				Locale.L("game.tip"),
				Locale.L("boot.update.download.error"),
				Locale.L("boot.retry"),
				Locale.L("game.quit"),
				(retry)=>{
					if (retry)
					{
						// Clears the queued lists and counters, re-reads the on-disk list, which
						// now holds the entries appended for finished files, and fetches the
						// server list again without a second prompt.
						retryDownloadWithoutPrompt = true;
						ResetDownloadStates();
						ReadExternalVersionTable();
						DownloadVersionFile();
					}
					else
					{
						LogMan.Log("Download failed, user choose quit.");
						quit = true;
					}
				}
			);
		}
		
		private void ResetDownloadStates()
		{
			historyDownloadCounter.Reset();
			// Totals are set back to 0 after each reset so old counts do not carry into the next
			// run.
			historyDownloadCounter.SetTotalCount(0);
			mainDownloadCounter.Reset();
			mainDownloadCounter.SetTotalCount(0);
			fileToUpdate.Clear();
			fileToRemove.Clear();
		}

		private void DownloadFullDll()
		{
			Singleton<Game>.Instance.RemoveSplashVideo();
			
			// long.Parse expects the server list to hold a numeric size for the full DLL.
			string fileSize = StringUtil.BytesFormatString(long.Parse(serverVersionTable.FileSize(dllPatcher.FullFile)));
			VirtualUIMan.Instance.ShowYesNoMessage(
				Locale.L("game.tip"),
				Locale.L("boot.update.dll.patch.error", fileSize),
				Locale.L("boot.confirm"),
				Locale.L("game.quit"),
				(retry)=>{
					if (retry)
					{
						mainDownloadCounter.Reset();
						// The queue is cut down to the single full file, so the counter total is
						// 1; OnYesOrNoUpdate sets it again from MaxProgress.
						mainDownloadCounter.SetTotalCount(1);

						retryDownloadWithoutPrompt = true;
						fileToUpdate.Clear();
						fileToUpdate.Add(dllPatcher.FullFile);
						AskForDownload();
					}
					else
					{
						LogMan.Log("Download full dll failed, user choose quit.");
						quit = true;
					}
				}
			);
		}

		private void DownloadFullConfig()
		{
			Singleton<Game>.Instance.RemoveSplashVideo();
			
			// Same flow as DownloadFullDll, but for the full config file named by the config
			// patcher.
			string fileSize = StringUtil.BytesFormatString(long.Parse(serverVersionTable.FileSize(configPatcher.FullFile)));
			VirtualUIMan.Instance.ShowYesNoMessage(
				Locale.L("game.tip"),
				Locale.L("boot.update.config.patch.error", fileSize),
				Locale.L("boot.confirm"),
				Locale.L("game.quit"),
				(retry)=>{
					if (retry)
					{
						mainDownloadCounter.Reset();
						mainDownloadCounter.SetTotalCount(1);

						retryDownloadWithoutPrompt = true;
						fileToUpdate.Clear();
						fileToUpdate.Add(configPatcher.FullFile);
						AskForDownload();
					}
					else
					{
						LogMan.Log("Download full config failed, user choose quit.");
						quit = true;
					}
				}
			);
		}

		private void AutoRebootGame()
		{
			SDKMan.Instance.RestartApp();
		}
		
		private bool CheckStorageEnough()
		{
			// 50 * 1024 * 1024 = 52,428,800 bytes, which fits in an int before it is widened to
			// long.
			long minStorage = 50 * 1024 * 1024;
			// The external folder must already exist for the check to pass.
			if (!FileUtils.CheckStorage(AppConfig.path_context.external_folder, minStorage, dirMustExist: true))
			{
				QuitGame(Locale.L("boot.not.enough.storage"), false);
				return false;
			}
			return true;
		}
	}
}
