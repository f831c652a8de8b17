/*
 * One row in a mail or announcement header list. OnItemDataUpdated draws the row from its
 * MailAnnouncementHeadBase data: dimmed colours when read, the hot badge taking precedence over
 * new, a reclaim marker, and a selection frame for the remembered selected entry. A click
 * dispatches on the data type. Mail rows open the mail in the mail window's panel. Announcement
 * rows send their content to the mail window or, if that is not open, to the login announcement
 * window. The selected data and index are static, so every row and every list shares them.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIMailHeadListItem : UIListItem
	{
		public UILabel title;
		public UILabel date;
		public GameObject isNew;
		public GameObject isHot;
		public GameObject select; 

		public GameObject isReclaim;
		
		public GameObject btnShowMail;

		private static readonly Color UnreadColor = new Color(1.0f, 1.0f, 1.0f);
		private static readonly Color ReadColor = new Color(.6f, .6f, .6f);

		/// <summary>
		/// Compared by reference in OnItemDataUpdated, so a row shows as selected only while it
		/// holds this exact object, not an equal copy.
		/// </summary>
		private static MailAnnouncementHeadBase currentSelectData = null;

		private static int currentSelectedIdx = 0;

		[System.Serializable]
		public abstract class MailAnnouncementHeadBase
		{
			public long id;
			public bool isHot;
			public bool isNew;
			public bool isRead;
			public string title;
			public string date;
			public bool isReclaim;
		}

		[System.Serializable]
		public class MailHeaderData : MailAnnouncementHeadBase
        {
        }
		[System.Serializable]
		public class AnnouncementHeadData : MailAnnouncementHeadBase
		{
			public string content;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);

			var mailData = d as MailAnnouncementHeadBase;
			if (mailData != null)
			{
				if (mailData.isRead)
				{
					title.color = ReadColor;
					date.color = ReadColor;
				}
				else
				{
					title.color = UnreadColor;
					date.color = UnreadColor;
				}

				if (mailData.isHot)
				{
					isHot.SetActiveEx(true);
					isNew.SetActiveEx(false);
				}
				else
				{
					isHot.SetActiveEx(false);
					isNew.SetActiveEx(mailData.isNew);
				}

				isReclaim.SetActiveEx(mailData.isReclaim);
				title.text = mailData.title;
				date.text = mailData.date;

				SetHeadChecked(mailData == currentSelectData);
			}
			else
			{
				LogMan.Crash("the mail head list 's mailData is invalidate ");
			}
			
		}

		protected override void OnStart()
		{
			base.OnStart();
			UIEventUtils.OnClick(btnShowMail, OnHeadClick);
		}

		/// <summary>
		/// A mail counts as read right away only when it has neither attachments nor costs; the
		/// head's isRead changes before the list redraws through UpdateCurrentItems.
		/// </summary>
		public void ShowMail(GUIMailPanel mailPanel, MailHeaderData mailHead)
		{
			SetHeadChecked(true);
			mailPanel.ShowMail(mailHead.id);
			var mail = Bean<MailMan>.Instance.GetMail(mailHead.id);
			if(mail != null)
			{
				if(!mail.HasAttachment && !mail.HasCost)
					mailHead.isRead = true;
			}
			mailPanel.UpdateCurrentItems();
		}

		public void OnHeadClick()
		{
			var mailHead = this.DataItem.data as MailHeaderData;
			if (mailHead != null)
			{
				currentSelectedIdx = this.DataItem.index;
				currentSelectData = mailHead;
				var mailPanel = Bean<UIMan>.Instance.GetWindow<GUIMainMailAnnounce>(WindowID.WinMailAndAnnouncement);
				if (mailPanel)
				{
					ShowMail(mailPanel.mailPanel, mailHead);
					Bean<MailMan>.Instance.ResortMailList();
				}
			}else
			{
				var headAnnouncement = this.DataItem.data as AnnouncementHeadData;
				if (headAnnouncement != null)
				{
					// Only the clicked row is checked here; other rows lose their frame when the
					// window redraws current items against the new currentSelectData.
					SetHeadChecked(true);
					headAnnouncement.isNew = false;

					currentSelectData = headAnnouncement;
					currentSelectedIdx = this.DataItem.index;
					var announcement = Bean<UIMan>.Instance.GetWindow<GUIMainMailAnnounce>(WindowID.WinMailAndAnnouncement);
					if(announcement)
					{
						announcement.ShowAnnouncement(headAnnouncement.content);
						announcement.UpdateCurrentItems();
					}
					else {
						//登录界面的公告
						var singleannouncement = Bean<UIMan>.Instance.GetWindow<GUILoginAnnouncement>(WindowID.WinLoginAnnouncement);
						if (singleannouncement)
						{
							singleannouncement.ShowAnnouncement(headAnnouncement.content);
							singleannouncement.headList.UpdateCurrentItems();
						}
					}
				}else
				{
					LogMan.Crash("the mail head is neither mail nor announcement");
				}
			}
		}

		private void SetHeadChecked(bool check)
		{
			if(check)
			{
				select.SetActiveEx(true);
			}else
			{
				select.SetActiveEx(false);
			}
		}

		public static int GetCurrentSelIdx()
		{
			return currentSelectedIdx;
		}

		public static void SetCurrentSelIdx(int idx, MailHeaderData data)
		{
			currentSelectedIdx = idx;
			currentSelectData = data;
		}
	}
}
