/*
 * Runs a tabbed window that switches between a mail panel, an announcement panel and an alert
 * panel. OnInit wires the close button and the tab listener, and hides the announcement toggle
 * when that feature switch is off. OnShow resets to the mail tab, seeds the badge counts and
 * subscribes to the mail and alert managers' change events; OnHide removes both subscriptions. Tab
 * clicks go through OnTabEvent to a ToggleTo method that activates one panel and deactivates the
 * other two. Mail change events clamp the selected mail index to the new list, update the detail
 * view and refresh the list and badge.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIMainMailAnnounce : GUIWindow
	{
		public GUIMailPanel mailPanel;
		public GUIAnnouncementPanel announcementPanel ;
		public GUIAlertMsgPanel alertPanel;
		public GameObject btnClose;
		
		public UILabel title;
		
		/// <summary>
		/// Starts on the mail tab; OnTabEvent compares clicks against this value to ignore the tab
		/// that is already selected.
		/// </summary>
		private int currentSelectTabIdx = ((int)TabEnum.TabMail);

		public UIToggleTab toggleTab;

		protected override AnimationBase PlayAnimation(UIViewAnimation anim , Vector3 startPos)
		{
			return base.PlayAnimation (anim , startPos);
		}

		protected override void OnShow ()
		{
			base.OnShow ();

			// 先显示到信件页面
			currentSelectTabIdx = (int)TabEnum.TabMail;
			// The selection index is set before the panel switch so the highlighted toggle and the
			// visible panel agree when the window opens.
			toggleTab.SelectionIndex = currentSelectTabIdx;
			ToggleToMailPanel ();
			
			// Index 0 is TabMail's value. The alert badge can only be 1 or 0, because the alert
			// manager exposes a flag rather than a count.
			toggleTab.SetIndicatorNum (0 , Bean<MailMan>.Instance.GetUnreadMailCount());
			toggleTab.SetIndicatorNum ((int)TabEnum.TabAlert,Bean<AlertMsgMan>.Instance.HasUnreadAlert ? 1 : 0);
			
			// Every += here is matched by a -= in OnHide; without that pairing, each show cycle
			// would add another copy of the handler.
			Bean<MailMan> .Instance .OnMailsChanged += OnMailChanged;
			Bean<AlertMsgMan> .Instance .OnAlertMsgChanged += OnAlertChanged;
		}

		protected override void OnHide ()
		{
			base.OnHide ();
			
			mailPanel .OnHide ();
			alertPanel .OnHide ();
			
			Bean<MailMan> .Instance .OnMailsChanged -= OnMailChanged;
			Bean<AlertMsgMan> .Instance .OnAlertMsgChanged -= OnAlertChanged;
		}

		protected override void OnInit ()
		{
			base.OnInit ();
			
			mailPanel .InitEvent ();
			
			UIEventUtils .OnClick (btnClose , OnClose);
			toggleTab .AddEventListener (new TabEventListener
			                             {
				onClickItem = OnTabEvent,
			});
			if(!AppConfig.functionswitchconst.enable_announcement)
			{
				//功能未开启，则隐藏toggle
				var toggles = toggleTab.GetToggles();
				// The length check matches the three TabEnum members; any other toggle count
				// leaves the announcement tab visible.
				if (toggles != null && toggles.Length == 3)
				{
					toggles[(int) TabEnum.TabAnnouncement].SetActiveEx(false);
				}
			}
		}

		protected override void OnBeforeDestroy ()
		{
			if (announcementPanel != null) announcementPanel .OnBeforeDestroy ();

		}
		
		void OnTabEvent(TabEvent evt)
		{
			// Clicking the current tab does nothing, so its panel is not shown a second time.
			if (evt .index == currentSelectTabIdx) return;
			
			currentSelectTabIdx = evt .index;
			switch (currentSelectTabIdx)
			{
			case (int)TabEnum.TabMail :
				ToggleToMailPanel ();
				break;
			
			case (int)TabEnum.TabAnnouncement:
				ToggleToAnnouncementPanel();
				break;

			case (int)TabEnum.TabAlert:
				ToggleToAlertPanel();
				break;
			// An index outside the enum is only logged, but currentSelectTabIdx has already been
			// set to it.
			default:
				LogMan.Log("the mail and announcement main panel toggle is in error state" + evt.index);
				break;
			}
		}

		void OnClose()
		{
			FinishParent ();
		}

		/// <summary>
		/// Each ToggleTo method activates one panel and deactivates the other two; the announcement
		/// panel gets SetActiveEx(false) but no OnHide call.
		/// </summary>
		void ToggleToAlertPanel()
		{
			alertPanel .SetActiveEx (true);
			alertPanel .OnShow ();
			
			announcementPanel .SetActiveEx (false);
			
			mailPanel .SetActiveEx (false);
			mailPanel .OnHide ();
		}
		
		void ToggleToMailPanel()
		{
			// Expired mails are removed before the panel shows, so the list it draws leaves them
			// out.
			Bean<MailMan>.Instance.RemoveTimeOutMails();
			
			mailPanel .SetActiveEx (true);
			mailPanel .OnShow ();
			
			announcementPanel.SetActiveEx (false);
			
			alertPanel .SetActiveEx (false);
			alertPanel .OnHide ();


			title .SetTextEx (Locale.L("ui.email.name"));

		}
		
		void ToggleToAnnouncementPanel()
		{
			title .SetTextEx (Locale.L("ui.announcement.name"));
			
			announcementPanel .SetActiveEx (true);
			announcementPanel .OnShow ();
			
			mailPanel .SetActiveEx (false);
			mailPanel .OnHide ();
			
			alertPanel .SetActiveEx (false);
			alertPanel .OnHide ();
		}

		void OnMailChanged(MailMan.MailMsgFilter msgFilter)
		{
			// The index and detail view are adjusted only while the mail tab is selected; the
			// badge update at the end runs in every case.
			if ((currentSelectTabIdx == ((int)TabEnum.TabMail)))
			{
				int selIdx = GUIMailHeadListItem .GetCurrentSelIdx ();
				if (msgFilter == MailMan .MailMsgFilter .NewMail)
				{
					List<DataMailItem> mails = Bean<MailMan> .Instance .MailListData .GetMailList ();

					// NewMail moves the selection down one and clamps it to the list. Example:
					// selIdx 2 with 3 mails gives 3, which is clamped to 2. With -1 and an empty
					// list, 0 becomes -1 and the detail view is cleared.
					selIdx ++;
					if ((mails != null) && (selIdx >= mails .Count))
					{
						selIdx = mails .Count - 1;
					}
					if (selIdx < 0)
					{
						mailPanel .ShowMail (null);
					}
				}
				else if ((msgFilter == MailMan.MailMsgFilter.Delete) ||
				         (msgFilter == MailMan.MailMsgFilter.AutoDelete))
				{
					// Only a user Delete shows the success message; AutoDelete removes mail
					// silently.
					if (msgFilter == MailMan.MailMsgFilter.Delete)
					{
						// 打印飘字
						UIUtils.ShowSystemNormalMessage(Locale.L("ui.email.delete.success"));
					}

					// Clamps to the last index. Example: selIdx 4 after the list shrinks to 4
					// mails becomes 3, and mail 3 is shown. An empty list gives -1, which clears
					// the detail view.
					if (selIdx >= Bean<MailMan> .Instance .MailListData .GetMailList () .Count)
					{
						selIdx = Bean<MailMan> .Instance .MailListData .GetMailList () .Count - 1;
					}
					
					if (selIdx >= 0)
					{
						mailPanel .ShowMail (Bean<MailMan> .Instance .MailListData .GetMailList () [selIdx]);
					}
					else mailPanel .ShowMail (null);
				}

				mailPanel.RefreshMailCount ();
				// For any other filter value, selIdx is passed on unchanged from
				// GUIMailHeadListItem.
				mailPanel.RefreshMailHeaders(true ,false , selIdx);
			}
			
			toggleTab .SetIndicatorNum (0 , Bean<MailMan> .Instance .GetUnreadMailCount ());
		}

		public void ShowAnnouncement (string content)
		{
			 announcementPanel.ShowAnnouncement(content);
		}

		/// <summary>
		/// Refreshes the list of whichever panel is active, checking mail first; the alert panel is
		/// not covered.
		/// </summary>
		public void UpdateCurrentItems()
		{
			if (mailPanel.GetActiveSelfEx())
			{
				mailPanel.mailList.UpdateCurrentItems();
			}
			else if(announcementPanel.GetActiveSelfEx())
			{
				announcementPanel.announcementList.UpdateCurrentItems();
			}
		}

		void OnAlertChanged()
		{
			// Turns the manager's unread flag into a badge value of 1 or 0.
			int unreadCount = Bean<AlertMsgMan>.Instance.HasUnreadAlert ? 1 : 0;
			toggleTab.SetIndicatorNum((int)TabEnum.TabAlert, unreadCount);
		}
		
		/// <summary>
		/// Carries only the command id that UIMan navigation uses to open this window.
		/// </summary>
		public class Cmd : CmdBase
		{
			public Cmd():base(CmdID.CmdMailAndAnnouncement)
			{

			}
		}

		/// <summary>
		/// The declaration order fixes the integer indices shared with toggleTab: 0 mail, 1
		/// announcement, 2 alert. Reordering changes which toggle opens which panel.
		/// </summary>
		private enum TabEnum
		{
			TabMail ,
			TabAnnouncement ,
			TabAlert,
		}
	}
}
