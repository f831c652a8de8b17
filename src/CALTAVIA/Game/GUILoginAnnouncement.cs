/*
 * Login-time announcement window that builds its header list on show. It uses the local
 * announcement data when valid and otherwise the announcement manager's cached data, and it closes
 * itself when neither holds any. Selecting the first row shows its content through
 * announcementPanel. OnHide runs the optional onHide callback from the Cmd that opened the window.
 */
using System;
using CALTAVIA.Unity;
using System.Linq;

namespace CALTAVIA.Game
{
	public class GUILoginAnnouncement : GUIWindow
	{
		public UIList headList;
		public GUIAnnouncementPanel announcementPanel;
		public UnityEngine.GameObject btnClose;
		
		protected override void OnInit()
		{
			base.OnInit();
			UIEventUtils.OnClick(btnClose, OnCloseClicked);
		}

		private void OnCloseClicked()
		{
			Finish();
		}
		protected override void OnShow()
		{
			base.OnShow();
			RefreshAnnouncement();
		}


		public void RefreshAnnouncement()
		{
			ConfAnnouncementData announcement = null;
			if (AppConfig.announcementData != null && AppConfig.announcementData.IsAnnouncementLoad())
			{
				// 如果发给玩家的本地公告数据是有效的，则优先显示，且不再拉取服务器公告
				announcement = AppConfig.announcementData;
			}
			else
			{
				announcement = Bean<AnnouncementMan>.Instance.AnncouncementRun.announcementData;
			}

			// Unlike GUIAnnouncementPanel.OnShow, this never starts a download, so missing or
			// unloaded data just closes the window.
			if (announcement != null && announcement.IsAnnouncementLoad())
			{
				using (var annoucementLists = TempList<GUIMailHeadListItem.AnnouncementHeadData>.Alloc())
				{
					var announcementData = announcement.GetAnnouncementList(AppConfig.path_context.locale);
					for (int i = 0; i < announcementData.Count; i++)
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
					var dataProvider = new ListProvider();
					dataProvider.Set(annoucementLists.ToList(), null);
					headList.SetData(dataProvider, true);
					// When the mail window is not open, row clicks find this window by
					// WindowID.WinLoginAnnouncement, so selecting row 0 shows its text in
					// announcementPanel.
					GUIMailHeadListItem item = headList.ItemAt(0) as GUIMailHeadListItem;
					if (item)
						item.OnHeadClick();
				}
			}
			else
			{
				//公告无数据，直接关闭
				Finish();
			}
		}

		public void ShowAnnouncement(string content)
		{
			announcementPanel.ShowAnnouncement(content);
		}

		protected override void OnHide()
		{
			base.OnHide();
			var cmd = this.GetCmd<Cmd>();
			if (cmd != null)
			{
				if(cmd.onHide != null)
				{
					cmd.onHide();
				}
			}
		}

		/// <summary>
		/// Opens this window; onHide may be left null.
		/// </summary>
		public class Cmd : CmdBase
		{
			public Action onHide;
			public Cmd() : base(CmdID.CmdLoginAnnouncement)
			{
			}
		}
	} 
}
