/*
 * Shows announcements from valid local data, from the announcement manager's cached copy while it
 * is recent, or from a fresh download. A download stores httpFileDownloader, which Update ticks
 * every frame, and holds syncLock until OnDownloadSuccess or OnDownloadFailed clears the field and
 * unlocks. On success the bytes go to the announcement manager and OnShow runs again to rebuild
 * the list.
 */
using CALTAVIA;
using CALTAVIA.Unity;
using System.Linq;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIAnnouncementPanel : GUIView
	{
		public UILabel content;

		public UIScrollView scrollView;

		public UIList announcementList;

		private HttpFileDownloader httpFileDownloader = null;

		/// <summary>
		/// Held from the start of a download until either download callback runs.
		/// </summary>
		private readonly UIWaitingLock syncLock = new UIWaitingLock(UIWaitingLock.Reason.Commit, false, false, null);
		
		public void ShowAnnouncement(string content)
		{
			this.content.text = content;
			scrollView.ResetPosition();
		}

		public void OnShow()
		{
			ConfAnnouncementData announcement = null;


			if (AppConfig.announcementData != null && AppConfig.announcementData.IsAnnouncementLoad())
			{
				// 如果发给玩家的本地公告数据是有效的，则优先显示，且不再拉取服务器公告
				announcement = AppConfig.announcementData;

			} else if (Bean<TimeMan>.Instance.UntrustworthyLocalNow - Bean<AnnouncementMan>.Instance.AnncouncementRun.recvTimestamp > 300L)
			{
				// Reached when there is no valid local data and more than 300 has passed since
				// recvTimestamp; announcement stays null, so the list is built only when the
				// success callback calls OnShow again.
				httpFileDownloader = new HttpFileDownloader(OnDownloadSuccess, OnDownloadFailed,
					false, 1, 1);
				var urls = AppConfig.update_url.GetAnnouncementHosts(Bean<SDKMan>.Instance.SdkInfo.channel, Bean<SDKMan>.Instance.SdkInfo.os, Singleton<AutoUpdateMan>.Instance.UpdateMode);
				httpFileDownloader.Download("", "", urls);
				syncLock.Lock();


			} else
			{
				announcement = Bean<AnnouncementMan>.Instance.AnncouncementRun.announcementData;
			}
			if (announcement != null && announcement.IsAnnouncementLoad())
			{
				using (var annoucementLists = TempList<GUIMailHeadListItem.AnnouncementHeadData>.Alloc())
				{
					var announcementData = announcement.GetAnnouncementList(AppConfig.path_context.locale);
					for (int i = 0 ; i < announcementData.Count; i ++ )
					{
						annoucementLists.Add(new GUIMailHeadListItem.AnnouncementHeadData
						{
							id = i,
							title = announcementData[i].title,
							isHot = announcementData[i].is_hot,
							isRead = false,
							isNew = false,
							date = announcementData[i].date,
							content = announcementData[i].content
						});
					}
					ListProvider dataProvider = new ListProvider();
					dataProvider.Set(annoucementLists.ToList(), null);
					announcementList.SetData(dataProvider, true);
					// Auto-selects the first row so its content shows without a click; if no item
					// comes back, nothing is selected.
					GUIMailHeadListItem item = announcementList.ItemAt(0) as GUIMailHeadListItem;
					if (item)
						item.OnHeadClick();
				}
			}
		}

		public void OnBeforeDestroy()
		{
			if (httpFileDownloader != null) httpFileDownloader.Close();
		}

		private void OnDownloadSuccess(FileMeta file, byte[] contents)
		{
			string filename = file.filename;
			var urls = AppConfig.update_url.GetAnnouncementHosts(Bean<SDKMan>.Instance.SdkInfo.channel, Bean<SDKMan>.Instance.SdkInfo.os, Singleton<AutoUpdateMan>.Instance.UpdateMode);
			// A false result from the manager is reported the same way as a failed download.
			if(Bean<AnnouncementMan>.Instance.OnRecvAnnouncement(contents, urls[0]))
			{
				OnShow();
			}
			else
			{
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.announcement.download.error"));
			}
			// Clearing the field stops Update from ticking the finished downloader.
			httpFileDownloader = null;
			syncLock.Unlock();
		}

		private void OnDownloadFailed(FileMeta file,string errorInfo)
		{
			string filename = file.filename;
			UIUtils.ShowSystemErrorMessage(Locale.L("ui.announcement.download.error"));
			httpFileDownloader = null;
			syncLock.Unlock();
		}
		protected void Update()
		{
			if (httpFileDownloader != null)
				httpFileDownloader.Tick(Time.deltaTime);
		}
	}
}
