/*
 * Decides whether the packaged DLL can be brought to the server's version with a binary patch, and
 * applies that patch. Server and version-table MD5s describe the encrypted file, while the history
 * table is keyed by the MD5 of decrypted bytes. FindoutPatch therefore decrypts the external copy,
 * or unzips the packaged one, before looking up the revision, and it keeps those bytes in
 * localUnencryptedDllData. Patch applies the patch to those bytes, encrypts the result, checks it
 * against the server's encrypted MD5, writes the external file and removes the patch files.
 */
#define UNITY
using System;
using System.IO;
// 
// 文件：DllPatcher.cs
// 描述：Dll强制更新。由于一些ICE过程必须等待，把这个模块状态机化成同步的。
//

namespace CALTAVIA.Unity
{
	class DllPatcher : IPatcher
	{
		public bool IsExternalFileSameAsServer { get; private set; }
		public string PatchToDownload { get; private set; }
		public string FullFile { get; private set; }

		public void Init(PatchVersionTable history, VersionTable external, VersionTable server, string fullFile)
		{
			dllHistory = history;
			externalVersionTable = external;
			serverVersionTable = server;
			FullFile = fullFile;
			FindoutPatch();
		}

		private void FindoutPatch()
		{
			remoteEncryptedDllMD5 = serverVersionTable.FileMd5(AppConfig.path.DllApkDll);

			var externalDllPath = AppConfig.path.DllApkDll.ToExternalPath();
			// The external copy is the baseline whenever it exists; the packaged DLL is used only
			// when it does not.
			if (File.Exists(externalDllPath))
			{
				var externalDllBytes = File.ReadAllBytes(externalDllPath);
				var externalEncryptedDllMD5 = MD5Utils.Md5ToString(MD5Utils.MD5(externalDllBytes));
				if (externalEncryptedDllMD5 == remoteEncryptedDllMD5)
				{	// 外部dll和远程dll一样，不用更新
					LogMan.Log("remote dll and external dll is the same, no need to update");
					IsExternalFileSameAsServer = true;
					return;
				}
				var md5FromExternalVersionTable = externalVersionTable.FileMd5(AppConfig.path.DllApkDll);
				LogMan.Log("external dll exist... externalDllMD5:{0}, md5FromExternalVersionTable:{1}",
				           externalEncryptedDllMD5, md5FromExternalVersionTable);
				if (externalEncryptedDllMD5 == md5FromExternalVersionTable)
				{
					// Decrypt changes externalDllBytes in place, so the next line refers to the
					// same array rather than a copy.
					BSPatch.Decrypt(externalDllBytes, 0, externalDllBytes.Length);
					var externalUnencryptedDllData = externalDllBytes;
					var externalUnencryptedDllMD5 = MD5Utils.Md5ToString(MD5Utils.MD5(externalUnencryptedDllData));
					LogMan.Log("externalDecryptedDllMD5:{0}", externalUnencryptedDllMD5);  // 进行Decrypt后原始文件的MD5

					// The history is searched by the decrypted MD5, while the earlier comparisons
					// used the encrypted one.
					if (dllHistory.VersionsDict.ContainsKey(externalUnencryptedDllMD5))  // 使用解密后的文件MD5值判定是否为最新版
					{
						// Stored only when the revision is known, so localUnencryptedDllData stays
						// null when no patch path exists.
						localUnencryptedDllData = externalUnencryptedDllData;
						int localRev = dllHistory.VersionsDict[externalUnencryptedDllMD5];  // 这里得到的是解密后本地版本号
						int remoteRev = dllHistory.LatestRev;

                        if (localRev >= remoteRev) 
                        {
                            LogMan.Log("localRev {0} remoteRev {1} just return.", localRev, remoteRev);
                            return;
                        }

						string patchFile = AppConfig.path.GetDllPatchFilePath(localRev, remoteRev);
						LogMan.Log("external dll find in history... localRev:{0}, remoteRev:{1}, patchFile:{2}",
						           localRev, remoteRev, patchFile);
						int thePatchFileSize = int.Parse(serverVersionTable.FileSize(patchFile));
						int theFullFileSize = int.Parse(serverVersionTable.FileSize(AppConfig.path.DllApkDll));
						LogMan.Log("patchFileSize:{0}, fullDllSize:{1}", thePatchFileSize, theFullFileSize);
						// Example: a 300000-byte patch against a 2000000-byte full DLL is chosen;
						// a patch at or above the full size leaves PatchToDownload null.
						if (thePatchFileSize < theFullFileSize)
							PatchToDownload = patchFile;
					}
					else
					{
						LogMan.Log("external dll not in history, will download full dll.");  // 外部dll不是最新的 直接下载完整文件
					}
				}
				else
				{
					LogMan.Log("external dll malformed, will download full dll.");  // 外部dll格式错误 直接下载完整文件
				}
			}
			else
			{
				// The bytes from UnzipInternalDll(false) are hashed directly, with no Decrypt step
				// before the history lookup.
				localUnencryptedDllData = AndroidUnzipTool.UnzipInternalDll(false);
				var localUnencryptedDllMD5 = MD5Utils.Md5ToString(MD5Utils.MD5(localUnencryptedDllData));

				if (dllHistory.VersionsDict.ContainsKey(localUnencryptedDllMD5))  // 使用解密后的文件MD5值判定是否为最新版
				{
					int localRev = dllHistory.VersionsDict[localUnencryptedDllMD5];  // 这里得到的是解密后本地版本号
					int remoteRev = dllHistory.LatestRev;

                    if (localRev >= remoteRev)
                    {
                        LogMan.Log("localRev {0} remoteRev {1} just return.", localRev, remoteRev);
                        return;
                    }
                 
					string patchFile = AppConfig.path.GetDllPatchFilePath(localRev, remoteRev);
					LogMan.Log("internal dll find in history... localRev:{0}, remoteRev:{1}, patchFile:{2}",
					           localRev, remoteRev, patchFile);
					int thePatchFileSize = int.Parse(serverVersionTable.FileSize(patchFile));
					int theFullFileSize = int.Parse(serverVersionTable.FileSize(AppConfig.path.DllApkDll));
					LogMan.Log("patchFileSize:{0}, fullDllSize:{1}", thePatchFileSize, theFullFileSize);
					if (thePatchFileSize < theFullFileSize)
						PatchToDownload = patchFile;
				}
				else  // 内部dll不是最新的 直接下载完整文件
				{
					LogMan.Log("internal dll not in history, will download full dll.");
				}
			}
		}

		/// <summary>
		/// 这里有一个比较大的问题，用户做了一次差分升级，重启游戏后没有更新成功。然后又增加了更新包，这时新的包
		/// 和当前有两个不用的差分升级路径。用户下次启动游戏的时候，这里选择的差分升级路径是旧的差分升级路径，而不是
		/// 最新的。也就是说没有完成的差分升级即使加了新包后，过程不算数了。未来如果要修复的话，这里应该把这种情况
		/// 也考虑进去。
		/// </summary>
		public bool Patch(out bool isOutOfMem)
		{
			isOutOfMem = false;

			int oldDataLen, newDataLen;
			byte[] newData;
			string patchFile;
			try
			{
				patchFile = PatchToDownload.ToExternalPath();

				oldDataLen = localUnencryptedDllData.Length;
				// oldDataLen keeps the length before the one-byte growth, and that length is
				// passed to BSPatch.Patch.
				Array.Resize(ref localUnencryptedDllData, oldDataLen + 1);  // OutOfMemory

				// A negative size fails the patch without setting isOutOfMem.
				if ((newDataLen = BSPatch.GetNewFileSize(patchFile)) < 0)
				{
					LogMan.Error("BSPatch GetNewFileSize failed");
					return false;
				}

				// The extra byte is why the encryption, MD5 and write below all use Length - 1,
				// which is newDataLen.
				newData = new byte[newDataLen + 1];  // OutOfMemory
			}
			catch (OutOfMemoryException)
			{
				isOutOfMem = true;
				return false;
			}

			if (0 != BSPatch.Patch(localUnencryptedDllData, oldDataLen, newData, newDataLen, patchFile))
			{
				LogMan.Error("BSPatch Patch failed");
				return false;
			}

			try
			{
				var newEncryptedDllPath = AppConfig.path.DllApkDll.ToExternalPath();
				FileUtils.CreateParentDirectoryIfNeed(newEncryptedDllPath);
				using (var newEncryptedDllFile = new FileStream(newEncryptedDllPath, FileMode.Create))
				{
					// Encrypt changes newData in place, so the MD5 that follows is of the
					// encrypted bytes and is comparable with remoteEncryptedDllMD5.
					BSPatch.Encrypt(newData, 0, newData.Length - 1);
					var newEncryptedDllMD5 = MD5Utils.Md5ToString(MD5Utils.MD5(newData, 0, newData.Length - 1));
					if (newEncryptedDllMD5 != remoteEncryptedDllMD5)
					{
						LogMan.Error("patched dll doesn\'t match server dll, newEncryptedDllMD5:{0}, remoteEncryptedDllMD5:{1}",
						             newEncryptedDllMD5, remoteEncryptedDllMD5);
						return false;
					}
					newEncryptedDllFile.Write(newData, 0, newData.Length - 1);
				}
				LogMan.Log("check patched dll md5 success");
			}
			catch (Exception ex)
			{
				LogMan.Error("Write patched dll back failed:{0}", ex.Message);
				return false;
			}
			finally
			{
				// The finally block runs on every exit from the try, removing the patch file and
				// DllApkPatchDir whether or not the write succeeded.
				FileUtils.RemoveFileIfExists(patchFile);
				try
				{
					Directory.Delete(AppConfig.path.DllApkPatchDir, true);
				}
				catch
				{
					LogMan.Warning("After patch dll try to remove {0} failed", AppConfig.path.DllApkPatchDir);
				}
			}

			LogMan.Log("apply patch for dll success");
			return true;
		}


		private PatchVersionTable dllHistory;
		private VersionTable serverVersionTable;
		private VersionTable externalVersionTable;
		/// <summary>
		/// Server MD5 of the encrypted DLL, taken in FindoutPatch and checked after re-encryption
		/// in Patch.
		/// </summary>
		private string remoteEncryptedDllMD5;
		private byte[] localUnencryptedDllData;
	}
}
