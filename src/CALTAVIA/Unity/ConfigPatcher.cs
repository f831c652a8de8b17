/*
 * Decides whether the config file can be brought to the server's version with a binary patch, and
 * applies that patch. Init stores the history, external and server tables and then runs
 * FindoutPatch. FindoutPatch compares MD5s of the local config (the external copy, or the packaged
 * one) with the server and the history, and sets IsExternalFileSameAsServer or PatchToDownload. If
 * neither is set, no patch was chosen. Patch reads the patch from PatchToDownload's external path.
 * It then takes either the managed-array route (Patch142), which needs the bytes captured in
 * FindoutPatch, or the unmanaged-buffer route (Patch150), which reads the file again. Both routes
 * check the result against the server MD5 and then remove the patch files.
 */
#define UNITY
using System;
using System.IO;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
// 
// 文件：ConfigPatcher.cs
// 描述：配置文件强制更新。由于一些ICE过程必须等待，把这个模块状态机化成同步的。
//

namespace CALTAVIA.Unity
{
	class ConfigPatcher : IPatcher
	{
		/// <summary>
		/// Set to true only when the external copy's MD5 equals the server's; otherwise it keeps
		/// the default false.
		/// </summary>
		public bool IsExternalFileSameAsServer { get; private set; }
		/// <summary>
		/// Stays null unless the local revision is found in history, is behind the latest, and the
		/// patch is smaller than the full file.
		/// </summary>
		public string PatchToDownload { get; private set; }
		public string FullFile { get; private set; }

		/// <summary>
		/// Init must run before Patch, because FindoutPatch fills remoteConfigMD5 and, on the old
		/// route, localConfigData.
		/// </summary>
		public void Init(PatchVersionTable history, VersionTable external, VersionTable server, string fullFile)
		{
			configHistory = history;
			externalVersionTable = external;
			serverVersionTable = server;
			FullFile = fullFile;
			FindoutPatch();
		}

		private string CalcFileMD5(string file)
		{
			using (var fs = File.OpenRead(file))
			{
                byte[] fileMD5 = MD5Utils.MD5(fs);
				return MD5Utils.Md5ToString(fileMD5);
			}
		}

		private string GetLocalConfigMD5()
		{
			// On Android, UnzipInternalConfig runs before the file at the external path is hashed.
			// On iPhone the internal path is hashed directly, and any other platform throws
			// NotSupportedException.
			if (PlatformInfo.Platform == Platform.Android)
			{
				AndroidUnzipTool.UnzipInternalConfig();
				string externalConfigFile = AppConfig.path.ConfigFullFile.ToExternalPath();
				return CalcFileMD5(externalConfigFile);
			}
			else if (PlatformInfo.Platform == Platform.iPhone)
			{
				string internalConfigPath = AppConfig.path.ConfigFullFile.ToInternalPath();
				return CalcFileMD5(internalConfigPath);
			}
			else
				throw new NotSupportedException();
		}

		private void FindoutPatch()
		{
			remoteConfigMD5 = serverVersionTable.FileMd5(AppConfig.path.ConfigFullFile);

			var externalConfigPath = AppConfig.path.ConfigFullFile.ToExternalPath();
			if (File.Exists(externalConfigPath))
			{
				var externalConfigMD5 = CalcFileMD5(externalConfigPath);
				// The external copy is already the server version, so PatchToDownload stays null
				// and nothing is patched.
				if (externalConfigMD5 == remoteConfigMD5)
				{
					LogMan.Log("remote config and external config is the same, no need to update");  // 外部config和远程config一样，不用更新
					IsExternalFileSameAsServer = true;
					return;
				}
				var md5FromExternalVersionTable = externalVersionTable.FileMd5(AppConfig.path.ConfigFullFile);
				LogMan.Log("external config exist... externalConfigMD5:{0}, md5FromExternalVersionTable:{1}",
				           externalConfigMD5, md5FromExternalVersionTable);  // 外部config存在
				// If the external file does not match the MD5 its own version table records, it is
				// treated as damaged and no patch is chosen.
				if (externalConfigMD5 == md5FromExternalVersionTable)
				{
					// VersionsDict maps a config MD5 to its revision number; an unknown MD5 means
					// no patch path exists.
					if (configHistory.VersionsDict.ContainsKey(externalConfigMD5))
					{
                        // Only the old route (Patch142) needs the bytes held in memory; Patch150
                        // reads the file itself.
                        if (!UseNewPatchMethod()) localConfigData = File.ReadAllBytes(externalConfigPath);
						int localRev = configHistory.VersionsDict[externalConfigMD5];
						int remoteRev = configHistory.LatestRev;

                        // A local revision at or past the latest leaves both flags unset.
                        if (localRev >= remoteRev)
                        {
                            LogMan.Log("localRev {0} remoteRev {1} just return.", localRev, remoteRev);
                            return;
                        }
                        
						string patchFile = AppConfig.path.GetConfigPatchFilePath(localRev, remoteRev);
						LogMan.Log("external config find in history... localRev:{0}, remoteRev:{1}, patchFile:{2}",
							localRev, remoteRev, patchFile);
						// int.Parse throws if the table gives no numeric size, and that exception
						// leaves Init unhandled.
						int thePatchFileSize = int.Parse(serverVersionTable.FileSize(patchFile));
						int theFullFileSize = int.Parse(serverVersionTable.FileSize(AppConfig.path.ConfigFullFile));
						LogMan.Log("patchFileSize:{0}, fullConfigSize:{1}", thePatchFileSize, theFullFileSize);
						// Example: a 40000-byte patch against a 120000-byte full config is chosen.
						// A 130000-byte patch leaves PatchToDownload null.
						if (thePatchFileSize < theFullFileSize)
							PatchToDownload = patchFile;
					}
					else
					{
						LogMan.Log("external config not in history, will download full config.");  // 外部config不是最新的 直接下载完整文件
					}
				}
				else
				{
					LogMan.Log("external config malformed, will download full config.");  // 外部config格式错误 直接下载完整文件
				}
			}
			else
			{
                // With no external copy, the packaged config is the baseline. The old route keeps
                // its unzipped bytes, and GetLocalConfigMD5 supplies the hash for the history
                // lookup.
                if (!UseNewPatchMethod()) localConfigData = AndroidUnzipTool.UnzipInternalConfigToData();
				var localConfigMD5 = GetLocalConfigMD5();
				if (configHistory.VersionsDict.ContainsKey(localConfigMD5))
				{
					int localRev = configHistory.VersionsDict[localConfigMD5];
					int remoteRev = configHistory.LatestRev;

                    if (localRev >= remoteRev)
                    {
                        LogMan.Log("localRev {0} remoteRev {1} just return.", localRev, remoteRev);
                        return;
                    }
                 
					string patchFile = AppConfig.path.GetConfigPatchFilePath(localRev, remoteRev);
					LogMan.Log("internal config find in history... localRev:{0}, remoteRev:{1}, patchFile:{2}",
						localRev, remoteRev, patchFile);
					int thePatchFileSize = int.Parse(serverVersionTable.FileSize(patchFile));
					int theFullFileSize = int.Parse(serverVersionTable.FileSize(AppConfig.path.ConfigFullFile));
					LogMan.Log("patchFileSize:{0}, fullConfigSize:{1}", thePatchFileSize, theFullFileSize);
					if (thePatchFileSize < theFullFileSize)
						PatchToDownload = patchFile;
				}
				else
				{
					LogMan.Log("internal config not in history, will download full config.");  // 内部config不是最新的 直接下载完整文件
				}
			}
		}

		private int GetFileSizeInByte(string path)
		{
			FileInfo configInfo = new FileInfo(path);
			// The length is cast to int, so sizes above int.MaxValue do not fit.
			return (int)configInfo.Length;
		}

		/// <summary>
		/// Copies the file into ptr in 8192-byte chunks at rising offsets; ptr must hold at least
		/// the file's length. Example: a 20000-byte file goes in as 8192, 8192 and 3616 bytes.
		/// </summary>
		private void FillOldData(string configPath, IntPtr ptr)
		{
			byte[] buffer = new byte[8192];
            
            using (var fs = File.OpenRead(configPath))
            {
                int curPos = 0;
                while (true)
                {
                    int readCount = fs.Read(buffer, 0, buffer.Length);
                    if (readCount > 0)
                    {
                        IntPtr target = new IntPtr(ptr.ToInt64() + curPos);
                        Marshal.Copy(buffer, 0, target, readCount);
                        curPos += readCount;
                    }
                    else break;
                }
            }
		}

		/// <summary>
		/// Writes exactly len bytes from ptr. Example: with len=20000, full chunks go at offsets 0
		/// and 8192, then the remaining 3616 bytes at 16384. With len=0 the loop never runs and an
		/// empty file is created.
		/// </summary>
		private void WriteNewData(string configPath, IntPtr ptr, int len)
		{
			byte[] buffer = new byte[8192];

            using (var fs = new FileStream(configPath, FileMode.Create))
            {
                for (int i = 0; i < len; )
                {
                    IntPtr src = new IntPtr(ptr.ToInt64() + i);
                    if (i + buffer.Length <= len)
                    {
                        Marshal.Copy(src, buffer, 0, buffer.Length);
                        fs.Write(buffer, 0, buffer.Length);
                        i += buffer.Length;
                    }
                    else
                    {
                        int rest = len - i;
                        Marshal.Copy(src, buffer, 0, rest);
                        fs.Write(buffer, 0, rest);
                        break;
                    }
                }
            }
		}

		public bool Patch(out bool isOutOfMem)
		{
			if (UseNewPatchMethod()) return Patch150(out isOutOfMem);
			else return Patch142(out isOutOfMem);
		}

		/// <summary>
		/// iPhone takes the new route. Android takes it only when clientVersion compares above
		/// 1.4.2. Every other case takes the old route.
		/// </summary>
		private bool UseNewPatchMethod()
		{
			if (PlatformInfo.Platform == Platform.iPhone) return true;

			if (PlatformInfo.Platform == Platform.Android &&
			    AppVersion.VersionCompare(PlatformInfo.clientVersion, "1.4.2") > 0) return true;

			return false;
		}

		private bool Patch142(out bool isOutOfMem)
		{
			isOutOfMem = false;

			string patchFile;
			int oldDataLen, newDataLen;
			byte[] newData;

			try
			{
				patchFile = PatchToDownload.ToExternalPath();

				// oldDataLen keeps the real length before the array grows by one byte; the patch
				// call is given oldDataLen, not the grown length.
				oldDataLen = localConfigData.Length;
				Array.Resize(ref localConfigData, oldDataLen + 1);  // OutOfMemory

				// A negative size means the patch's new size could not be read, so this fails
				// without setting isOutOfMem.
				if ((newDataLen = BSPatch.GetNewFileSize(patchFile)) < 0)
				{
					LogMan.Error("BSPatch GetNewFileSize failed");
					return false;
				}

				// The buffer is one byte longer than newDataLen, so the MD5 and the write below
				// use Length - 1, which is exactly newDataLen.
				newData = new byte[newDataLen + 1];  // OutOfMemory
			}
			catch (OutOfMemoryException)
			{
				isOutOfMem = true;
				return false;
			}

			if (0 != BSPatch.Patch(localConfigData, oldDataLen, newData, newDataLen, patchFile))
			{
				LogMan.Error("BSPatch Patch failed");
				return false;
			}

			try
			{
				var newConfigPath = AppConfig.path.ConfigFullFile.ToExternalPath();
				FileUtils.CreateParentDirectoryIfNeed(newConfigPath);
				using (var newConfigFile = new FileStream(newConfigPath, FileMode.Create))
				{
					var newConfigMD5 = MD5Utils.Md5ToString(MD5Utils.MD5(newData, 0, newData.Length - 1));
					if (newConfigMD5 != remoteConfigMD5)
					{
						LogMan.Error(
							"patched config doesn\'t match server config, newConfigMD5:{0}, remoteConfigMD5:{1}",
							newConfigMD5, remoteConfigMD5);
						return false;
					}
					newConfigFile.Write(newData, 0, newData.Length - 1);
				}
				LogMan.Log("check patched config md5 success");
			}
			catch (Exception ex)
			{
				LogMan.Error("Write patched config back failed:{0}", ex.Message);
				return false;
			}
			finally
			{
				// The finally block runs on every exit from the try, including the MD5 mismatch,
				// so the patch file is gone afterwards either way.
				FileUtils.RemoveFileIfExists(patchFile);
				try
				{
					// Deletes the whole patch directory recursively; a failure here only logs a
					// warning and does not change the result.
					Directory.Delete(AppConfig.path.PatchForUpdateDir, true);
				}
				catch
				{
					LogMan.Warning("After patch config try to remove {0} failed", AppConfig.path.PatchForUpdateDir);
				}
			}

			LogMan.Log("apply patch for config success");
			return true;
		}

        /// <summary>
        /// The new route keeps both the old and the new data in unmanaged memory from AllocHGlobal,
        /// and each exit path frees what has been allocated so far.
        /// </summary>
        public bool Patch150(out bool isOutOfMem)
        {
			isOutOfMem = false;
			string patchFile = PatchToDownload.ToExternalPath();

			int oldDataLen, newDataLen;
			IntPtr oldData, newData;

			try
			{
				var configPath = AppConfig.path.ConfigFullFile.ToExternalPath();
				// On iPhone, when there is no external copy yet, the packaged internal config is
				// the baseline to patch.
				if (!File.Exists(configPath) && PlatformInfo.Platform == Platform.iPhone)
					configPath = AppConfig.path.ConfigFullFile.ToInternalPath();

				oldDataLen = GetFileSizeInByte(configPath);
				// One byte beyond the file length is allocated; FillOldData fills only the first
				// oldDataLen bytes.
				oldData = Marshal.AllocHGlobal(oldDataLen + 1);  // OutOfMemory
				FillOldData(configPath, oldData);
			}
			catch (OutOfMemoryException)
			{
				isOutOfMem = true;
				return false;
			}

			try
			{
				if ((newDataLen = BSPatch.GetNewFileSize(patchFile)) < 0)
				{
					LogMan.Error("BSPatch GetNewFileSize failed");
					Marshal.FreeHGlobal(oldData);
					return false;
				}

				newData = Marshal.AllocHGlobal(newDataLen + 1);  // OutOfMemory
			}
			catch (OutOfMemoryException)
			{
				Marshal.FreeHGlobal(oldData);
				isOutOfMem = true;
				return false;
			}

			// A failed patch frees oldData and newData and returns here.
			if (0 != BSPatch.PatchUnmanaged(oldData, oldDataLen, newData, newDataLen, patchFile))
			{
				LogMan.Error("BSPatch Patch failed");
				Marshal.FreeHGlobal(oldData);
				Marshal.FreeHGlobal(newData);
				return false;
			}

			try
			{
				var newConfigPath = AppConfig.path.ConfigFullFile.ToExternalPath();
				FileUtils.CreateParentDirectoryIfNeed(newConfigPath);
				// The new data is written to disk first, and both buffers are freed before the MD5
				// is read back from the written file.
				WriteNewData(newConfigPath, newData, newDataLen);
				Marshal.FreeHGlobal(oldData);
				Marshal.FreeHGlobal(newData);

				var newConfigMD5 = CalcFileMD5(newConfigPath);
				if (newConfigMD5 != remoteConfigMD5)
				{
					LogMan.Error(
						"patched config doesn\'t match server config, newConfigMD5:{0}, remoteConfigMD5:{1}",
						newConfigMD5, remoteConfigMD5);
					return false;
				}
				LogMan.Log("check patched config md5 success");
			}
			catch (Exception ex)
			{
				LogMan.Error("Write patched config back failed:{0}", ex.Message);
				return false;
			}
			finally
			{
				FileUtils.RemoveFileIfExists(patchFile);
				try
				{
					Directory.Delete(AppConfig.path.PatchForUpdateDir, true);
				}
				catch
				{
					LogMan.Warning("After patch config try to remove {0} failed", AppConfig.path.PatchForUpdateDir);
				}
			}

			LogMan.Log("apply patch for config success");
			return true;
		}


		/// <summary>
		/// Revision history keyed by config MD5; supplies LatestRev and the local revision.
		/// </summary>
		private PatchVersionTable configHistory;
		private VersionTable serverVersionTable;
		private VersionTable externalVersionTable;
		/// <summary>
		/// The server's MD5 for the full config, taken in FindoutPatch and compared against the
		/// patched result.
		/// </summary>
		private string remoteConfigMD5;
		/// <summary>
		/// Filled only on the old route, either from the external file or from the unzipped
		/// packaged config.
		/// </summary>
		private byte[] localConfigData;
	}
}
