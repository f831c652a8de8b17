/*
 * Mail pane that lists mail headers from the mail manager and shows the selected mail's title,
 * body, sender, attachments and costs. OnShow subscribes to the manager's mail change event,
 * rebuilds the headers and shows the first mail. OnHide unsubscribes and sends cached read mails,
 * so the two calls must be paired. Refresh redraws everything from mailData, and attachment or
 * new-mail changes trigger it. Claiming a mail that has costs goes through GUIMailCostDisplay,
 * whose confirm callback sends the request.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;
using System;
using CALTAVIA;

namespace CALTAVIA.Game
{

	public class GUIMailPanel : GUIView
	{
		public UILabel title;
		public UILabel content;
		public UILabel from;
		public GameObject btnGetAllAttachment;
		public GameObject[] bonusHidens;
		public GameObject[] costsHidens;
		public GridLayout bonus;
		public GridLayout costs;
		public GameObject noneMail;
		public UILabel capacity;
		public GameObject attchementDrawed;
		public GameObject btnGetAllAttachments;
		public GameObject btnDelete;
		public UILabel getAttachment;

		public UIList mailList;

		public GameObject btnDelAll;

		/// <summary>
		/// Id of the first mail after the last header rebuild, or 0 when the list is empty or
		/// missing; OnShow opens this mail.
		/// </summary>
		long firstMail = 0;

		public UIScrollView scrollView;
		/// <summary>
		/// Falls back to the first child scroll view when the serialized field is unset.
		/// </summary>
		protected UIScrollView ScrollView
		{
			get
			{
				if (!scrollView)
				{
					scrollView = GetComponentInChildren<UIScrollView>();
				}
				return scrollView;
			}
		}
		private UIPanel mPanel
		{
			get
			{
				return ScrollView.panel;
			}
		}

		/// <summary>
		/// Negated vertical clip offset of the scroll panel, or 0 when there is no panel.
		/// </summary>
		public float ScrollPosition
		{
			get
			{
				if (mPanel)
					return -mPanel.clipOffset.y;
				return 0f;
			}
		}

		public VerticalLayout layout;

		private ListProvider bonusProvider = new ListProvider();

		private ListProvider costsProvider = new ListProvider();

		public GameObject costPayed;
		
		public UITransformStatus btnsStatus;

		DataMailItem mailData;

		public void InitEvent()
		{
			UIEventUtils.OnClick(btnGetAllAttachment, OnGetAttachmentClick);
			UIEventUtils.OnClick(btnGetAllAttachments, OnGetAllAttachmentClick);
			UIEventUtils.OnClick(btnDelete, OnMailDeleteClick);
			UIEventUtils.OnClick(btnDelAll, OnDeleteAllReadMailClicked);
		}


		void OnMailDeleteClick()
		{
			if (mailData != null)
			{
				// Deleting a mail with unpaid costs asks first; the lambda reads mailData when the
				// dialog answers, so it deletes whichever mail is current at that moment.
				if (mailData.HasCost && !mailData.IsRead)
				{
					DialogCreator.ShowYesNoMessageOverLockUI(
						"",
						Locale.L("ui.common.mail.delete.unreclaim"),
						Locale.L("ui.common.button.sure"),
						Locale.L("ui.common.button.cancel"),
						(option) =>
						{
							if(option)
							{
								Bean<MailMan>.Instance.CommitDeleteMail(mailData.MailId);
							}
						});
				}else
				{
					Bean<MailMan>.Instance.CommitDeleteMail(mailData.MailId);
				}
			}
		}

		void OnGetAllAttachmentClick()
		{
			Bean<MailMan>.Instance.CommitGetAllAttachments();
		}

		public void OnShow()
		{
			// Both handlers share one event and each filters for its own kind, so a single change
			// raises at most one Refresh.
			Bean<MailMan>.Instance.OnMailsChanged += OnMailsChanged;
			Bean<MailMan>.Instance.OnMailsChanged += OnNewMailRecv;
			RefreshMailHeaders(true,true, 0);
			ShowMail(firstMail);
			Refresh();
		}

		public void RefreshMailCount()
		{
			var mailConst = Config.Get<ConfMailConst>();
			capacity.SetTextEx(Bean<MailMan>.Instance.MailListData.GetMailList().Count + "/" + mailConst.capacity);
		}

		public void OnHide()
		{
			Bean<MailMan>.Instance.OnMailsChanged -= OnMailsChanged;
			Bean<MailMan>.Instance.OnMailsChanged -= OnNewMailRecv;
			Bean<MailMan>.Instance.SendCachedReadMail();
		}

		public void Refresh(bool resetScroll = true)
		{
			RefreshMailCount();
			if(mailData != null)
			{
				ScrollView.SetActiveEx(true);
				noneMail.SetActiveEx(false);
				// Showing a mail marks it read locally, and the button and badge states below use
				// this value.
				mailData.IsRead = true;
				if (mailData.HasAttachment)
				{
					btnGetAllAttachment.SetActiveEx(mailData.IsRead);
				}

				btnGetAllAttachments.SetActiveEx(Bean<MailMan>.Instance.HasAttachmentsUnGet());
				btnGetAllAttachment.SetActiveEx(!mailData.IsRead);
				btnDelete.SetActiveEx(mailData.IsRead || mailData.HasCost);
				btnDelAll.SetActiveEx(true);

				// resetScroll defaults to true, so refreshes driven by events also jump back to
				// the top.
				if (resetScroll && mPanel)
				{
					ScrollView.ResetPosition();
				}
				title.SetTextEx(mailData.Title);
				content.SetTextEx(mailData.Content);
				from.SetTextEx(mailData.From);


				if (mailData.HasAttachment)
				{
					btnGetAllAttachment.SetActiveEx(!mailData.IsRead);
					attchementDrawed.SetActiveEx(mailData.IsRead);

					foreach (var item in bonusHidens)
					{
						item.SetActiveEx(true);
					}

					bonusProvider.Set(mailData.Attachements);
					bonus.SetData(bonusProvider);
				}else
				{
					foreach (var item in bonusHidens)
					{
						item.SetActiveEx(false);
					}
				}


				if (mailData.HasCost)
				{
					costPayed.SetActiveEx(mailData.IsRead);

					foreach (var item in costsHidens)
					{
						item.SetActiveEx(true);
					}

					costsProvider.Set(mailData.Costs);
					costs.SetData(costsProvider);
				}else
				{
					foreach (var item in costsHidens)
					{
						item.SetActiveEx(false);
					}
				}


				getAttachment.SetTextEx(mailData.HasAttachment ? Locale.L("ui.common.get") : Locale.L("ui.common.reclaim"));

				// Unpaid costs on an unread mail pick status "3"; every other mail picks "2".
				btnsStatus.SetStatus((mailData.HasCost && !mailData.IsRead) ? "3":"2");

			}else
			{
				noneMail.SetActiveEx(true);
				ScrollView.SetActiveEx(false);
				btnGetAllAttachment.SetActiveEx(false);
				btnGetAllAttachments.SetActiveEx(false);
				btnDelete.SetActiveEx(false);
				btnDelAll.SetActiveEx(false);
			}
			// Relayout runs in both branches because sections were shown or hidden above.
			layout.Relayout();
		}

		public void ShowMail(long mailId)
		{
            DataMailItem mail = Bean<MailMan>.Instance.GetMail(mailId);
			ShowMail(mail);
		}

		public void ShowMail(DataMailItem mail)
		{
			mailData = mail;
			Refresh();
        }

        public void OnGetAttachmentClick()
		{
			if(mailData!=null)
			{
				if(mailData.HasCost)
				{
					// The cost dialog calls OnGetAttachmentConfirm only on confirm, and that
					// method reads mailData again at that time.
					Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(
						new GUIMailCostDisplay.Cmd() {
							costs = mailData.Costs,
							onConfirm = OnGetAttachmentConfirm
						}
					);
				}else
				{
					OnGetAttachmentConfirm();
				}
			}
		}

		private void OnGetAttachmentConfirm()
		{
			if(mailData!=null)
			{
				// The request takes a list, which here holds just the current mail id.
				List<long> mailIds = new List<long>() { mailData.MailId };
				Bean<MailMan>.Instance.GetMailAttachment(mailIds);
			}
		}
		
		public void OnMailsChanged(MailMan.MailMsgFilter filter)
		{
			if(filter == MailMan.MailMsgFilter.Attachment)
			{
				Refresh();
			}
		}

		public void OnNewMailRecv(MailMan.MailMsgFilter filter)
		{
			// 有新邮件，刷新
			if (filter == MailMan.MailMsgFilter.NewMail)
			{
				Refresh();
			}
		}

		public void RefreshMailHeaders(bool resortMail, bool resetScroll, int selIdx)
		{
			if (Bean<MailMan>.Instance.MailListData != null)
			{
				List<GUIMailHeadListItem.MailHeaderData> mails = new List<GUIMailHeadListItem.MailHeaderData>();
				if(resortMail)
					Bean<MailMan>.Instance.ResortMailList();
				var dataMails = Bean<MailMan>.Instance.MailListData.GetMailList();
				int nums = dataMails.Count;
				// For example, with mails sorted as ids 42 then 17, firstMail becomes 42; with no
				// mails it becomes 0.
				firstMail = nums == 0 ? 0 : dataMails[0].MailId;
				for (int i = 0; i < nums; i++)
				{
					mails.Add(new GUIMailHeadListItem.MailHeaderData
					{
						id = dataMails[i].MailId,
						isHot = false,
						isNew = false,
						isRead = dataMails[i].IsRead,
						date = dataMails[i].SendDate,
						title = dataMails[i].Subject,
						isReclaim = dataMails[i].HasCost
					});
				}

				var dataProvider = new ListProvider(mails);

				mailList.SetData(dataProvider, false);

				if (resetScroll)
				{
					mailList.ScrollTo(0);
				}
				// A selIdx outside 0..count-1, such as 0 on an empty list, skips selection and
				// leaves the static selection unchanged.
				if(selIdx >=0 && selIdx < mails.Count)
				{
					// Updates the shared static selection before showing, so row highlighting
					// matches the newly built header object.
					GUIMailHeadListItem.SetCurrentSelIdx(selIdx, mails[selIdx]);
					GUIMailHeadListItem item = mailList.ItemAt(selIdx) as GUIMailHeadListItem;
					if (item)
						item.ShowMail(this, mails[selIdx]);
				}
			}else
			{
				firstMail = 0;
			}
		}

		public void UpdateCurrentItems()
		{
			mailList.UpdateCurrentItems();
		}

		public void OnDeleteAllReadMailClicked()
		{
			Bean<MailMan>.Instance.SendCachedReadMail();
			// Cached read marks are sent before the bulk removal; on failure, the message depends
			// on whether any mail still has an attachment.
			if (Bean<MailMan>.Instance.CommiteAllRemoveReadMails())
			{
				RefreshMailHeaders(true, false, 0);
			}else
			{
				// 提示操作失败
				if (Bean<MailMan>.Instance.IsExistHasAttachmentMail())
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui.mail.has.attachment.mail"));
				}else
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui.mail.no.read.mail"));
				}
			}
		}
	}
}
