/*
 * Holds the shared data of the asset download state machine. That data is the parsed update lists,
 * a finished flag and a progress value the states write, plus the UI command they reuse to show
 * progress. SmallPackageFSM starts in PrepareDownloadState. DownloadAssets gives its states a
 * completion check on the saved download record, MD5 verification of a downloaded file and a quit
 * prompt.
 */
using CALTAVIA.Unity;
using Unique.FSM;
using UnityEngine;
using System.IO;

namespace CALTAVIA.Game
{
	public class DownloadAssets
	{
		/// <summary>
		/// True only when the record file loads and is marked finished; a missing or unreadable
		/// record counts as not finished.
		/// </summary>
		public bool DownloadSmallItemFinished
		{
			get
			{
				var recordDir = "download_record.txt".ToExternalPath();
				var record = DownloadRecord.GetAtPath(recordDir);
				if(record == null || !record.finished)
					return false;
				return true;
			}
		}

		public AutoUpdateMan.UpAppFileParseResult appTxtResult;
		public VersionTable resTxtResult;
		public MiscPatchVersionTable patchTxtResult;
		public bool finished;
		public float progress;
		/// <summary>
		/// One command object is shared by the states, so each progress update refreshes the same
		/// download window.
		/// </summary>
		public readonly GUIDownloadAssets.Cmd downloadAssetsCmd = new GUIDownloadAssets.Cmd();

		public void QuitGame(string content)
		{
			LogMan.Log("DownloadAssets quit game");

			Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(content, Locale.L("boot.confirm"), () =>
            {
                Application.Quit();
            });
		}

		/// <summary>
		/// Any failure returns false instead of throwing, so callers treat a missing file, a read
		/// error and a mismatch alike; the comparison is an exact string match.
		/// </summary>
		public bool CheckMD5(string filepath, string md5)
		{
			try
			{
				if(!FileUtils.FileExists(filepath))
				{
					LogMan.Error("DownloadAssets 刚下的文件没了？, filepath {0}, correctmd5 {1}", filepath, md5);
					return false;
				}

				using(var file = File.OpenRead(filepath))
				{

					var downloadedMd5 = MD5Utils.Md5ToString(MD5Utils.MD5(file));
					if(downloadedMd5.Equals(md5)) return true;

					LogMan.Error("DownloadAssets md5 check error, filepath {0}, correctmd5 {1}, downloadedmd5 {2}",
					             filepath, md5, downloadedMd5);
					return false;
				}
			}
			catch(System.Exception e)
			{
				LogMan.Error("DownloadAssets checkmd5 exception occured {0}, filepath {1}, correctmd5 {2}", e.Message, filepath, md5);
				return false;
			}
		}
	}



	public class SmallPackageFSM : FiniteStateMachine<DownloadAssets>
	{
		public SmallPackageFSM(DownloadAssets content)
			: base(content)
		{
			EnterStateConstructor = CreateDefaultState;
		}

		State CreateDefaultState()
		{
			return new PrepareDownloadState(Content);
		}
	}



}
