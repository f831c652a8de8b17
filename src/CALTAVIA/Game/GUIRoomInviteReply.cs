/*
 * Shows a room invitation dialog and lets the player accept or reject it. The window is opened
 * with a Cmd whose action, normally a CmdActionOpen, copies the invite, the accept callback and
 * optional texts into the window's fields. OnRefresh runs that action first and then ResetUI,
 * which reads those fields to fill the labels, the inviter's hero icon and the bonus slots.
 * Accepting passes the invite to the callback and closes the window. Rejecting or closing only
 * closes it.
 */
using System;
using CALTAVIA.Unity;
using Client;

namespace CALTAVIA.Game
{
    public class GUIRoomInviteReply : GUIWindow
    {
		public class Cmd : CmdBase
		{
			public ICmdAction<GUIRoomInviteReply> action;
			public Cmd( CmdID id):base(id){}
		}
	
		public class CmdActionOpen : ICmdAction<GUIRoomInviteReply>
		{
			public Action<DataRoomInvite> OnSend;
			public DataRoomInvite inviteInfo;
			/// <summary>
			/// Copies its data into the window. If inviteInfo or OnSend is null it logs an error
			/// and returns before copying anything, so the window keeps whatever values it already
			/// had.
			/// </summary>
			public void OnRefresh(GUIRoomInviteReply win)
			{
				if (inviteInfo == null)
				{
					LogMan.Error("GUIRoomInviteReply CmdActionOpen inviteInfo is null");
					return;
				}

				if(OnSend == null)
				{
					LogMan.Error("GUIRoomInviteReply CmdActionOpen OnSend is null");
					return;
				}

				win.OnSend = OnSend;
				win.inviteInfo = inviteInfo;
				// The optional strings are copied even when null. ResetUI falls back to locale
				// defaults only for the title and the fall-item text.
				win.titleStr = titleStr;
				win.dungeonNameStr = dungeonNameStr;
				win.extraOneStr = extraOneStr;
				win.extraTwoStr = extraTwoStr;
				win.fallItemStr = fallItemStr;
				win.hasRewards = hasRewards;
				win.bonuses = bonuses;
			}

			public string titleStr = null;
			public string dungeonNameStr = null;
			public string extraOneStr = null;
			public string extraTwoStr = null;
			public string fallItemStr = null;
			/// <summary>
			/// Defaults to true, so the bonus area is shown unless the caller turns it off.
			/// </summary>
			public bool hasRewards = true;
			public ConfBonus[] bonuses = null;
		}

		public UILabel titleLabel;

		public UILabel dungeonName;

		public UILabel extraOneLabel;

		public UILabel extraTwoLabel;

		public UILabel inviterLabel;

		public UILabel roomMasterName;

		public UILabel roomMasterFightPower;

		public UIUnifiedIcon heroIcon;


		// bonus area
		public UILabel fallItemLabel;

		public UnityEngine.GameObject bonusArea;

		public UIUnifiedIcon[] bonus;

		public UILabel rewardTimesZeroLabel;


		// bottom buttons
		public UnityEngine.GameObject rejectBtn;

		public UILabel rejectBtnLabel;

		public UnityEngine.GameObject receptionBtn;

		public UILabel receptionBtnLabel;

		public UnityEngine.GameObject closeBtn;


		// const locale strings
		const string LocaleTitleDefault = "ui_room_invite_title";
		const string LocaleInviterDefault = "ui_room_invite_subtitle";
		const string LocaleFallItem = "common_complete_fall";
		const string LocaleReject = "common_reject";
		const string LocaleReception = "common_reception";


		// private datas
		private string titleStr = null;

		public string dungeonNameStr = null;

		private string extraOneStr = null;

		private string extraTwoStr = null;

		private string fallItemStr = null;

		public bool hasRewards = true;

		private ConfBonus[] bonuses = null;

		private Action<DataRoomInvite> OnSend;

		private DataRoomInvite inviteInfo;

		protected override void OnInit()
		{
			base.OnInit();
			InitUI();
			InitEvent();
		}

		protected override void OnShow()
		{
			base.OnShow();
		}

		protected override void OnHide() {
			base.OnHide();
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
			
			// Reads the command the window was opened with. If the command or its action is
			// missing, the error is logged and the rest of the refresh is skipped.
			Cmd cmd = GetCmd<Cmd>();
			if (cmd == null)
			{
				LogMan.Error("GUIRoomInviteReply Cmd is null");
				return;
			}

			ICmdAction<GUIRoomInviteReply> action = cmd.action;

			if(action == null)
			{
				LogMan.Error("GUIRoomInviteReply action is null");
				return;
			}

			// The action must run before ResetUI, because ResetUI reads the fields that the action
			// fills in.
			action.OnRefresh(this);
			ResetUI ();
		}

		private void InitUI()
		{
			// These texts are set once at init. ResetUI later overwrites the inviter and fall-item
			// labels for each invite.
			UIExtension.SetTextEx(inviterLabel, Locale.L(LocaleInviterDefault));
			UIExtension.SetTextEx(fallItemLabel, Locale.L(LocaleFallItem));
			UIExtension.SetTextEx(rejectBtnLabel, Locale.L(LocaleReject));
			UIExtension.SetTextEx(receptionBtnLabel, Locale.L(LocaleReception));
		}

		private void InitEvent()
		{
			UIEventUtils.OnClick(closeBtn, OnClickCloseButton);
			// The reject button shares the close handler, so rejecting sends nothing and only
			// closes the window.
			UIEventUtils.OnClick(rejectBtn, OnClickCloseButton);
			UIEventUtils.OnClick(receptionBtn, OnClickReceptionButton);
		}

		private void ResetUI()
		{
			UIExtension.SetTextEx (titleLabel, string.IsNullOrEmpty (titleStr) ? Locale.L (LocaleTitleDefault) : titleStr);
			UIExtension.SetTextEx (extraOneLabel, extraOneStr);
			UIExtension.SetTextEx (extraTwoLabel, extraTwoStr);
			UIExtension.SetTextEx (dungeonName, dungeonNameStr);

			// For an inviter on the same server the default subtitle is shown. Otherwise the label
			// shows the cross-server name looked up from the inviter's serverId.
			if (Bean<ServerMan>.Instance.IsSameServer (inviteInfo.inviterPlayerId)) 
				UIExtension.SetTextEx (inviterLabel, Locale.L (LocaleInviterDefault)); 
			else
				UIExtension.SetTextEx (inviterLabel, Bean<EnterMan>.Instance.GetFullCrossServerName (inviteInfo.inviterPlayerId.serverId));
			UIExtension.SetTextEx (roomMasterName, Locale.L ("ui_room_invite_title_master", 
				inviteInfo.inviterLevel.ToString(), 
				inviteInfo.inviterName));

			UIExtension.SetTextEx (roomMasterFightPower, Locale.L ("common_fight_power", inviteInfo.inviterFightPower));

			// Assembled from the invite fields only so that the hero icon can render the inviter's
			// look and VIP frame.
			PlayerInfo playerInfo = new PlayerInfo (inviteInfo.inviterPlayerId)
			{
				VipLevel = inviteInfo.viplevel,
				FaceStyle = inviteInfo.inviterFaceId,
				HairStyle = inviteInfo.inviterHairId,
				CareerId = inviteInfo.inviterCareerId,
                HairColorID = inviteInfo.inviterHairColor,
				HeroId = inviteInfo.inviterMainHeroId,
				HeroUpStars = inviteInfo.inviterMainHeroUpStar
			};
			heroIcon.Params.HasVipFrame = true;
			heroIcon.Params.VipLevel = playerInfo.VipLevel;
			heroIcon.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show (playerInfo);

			// bonus ---------------
			// sync texts
			UIExtension.SetTextEx (fallItemLabel, string.IsNullOrEmpty (fallItemStr) ? Locale.L (LocaleFallItem) : fallItemStr);
			rewardTimesZeroLabel.SetActiveEx (!hasRewards);
			bonusArea.SetActiveEx (hasRewards);
			if (hasRewards)
			{
				// set bonuses
				UIStatus.SetStatus(bonusArea, bonuses != null ? (bonuses.Length > 4 ? "4" : bonuses.Length.ToString()) : "0");

				if (bonuses != null)
				{
					if (bonus != null)
					{
						// Slot i shows bonuses[i] with its count and a tip. Slots past the end of
						// the array are hidden, so 2 bonuses with 4 slots hide slots 2 and 3. When
						// bonuses is null the slots are left unchanged.
						for (int i = 0; i < bonus.Length; ++i)
						{
							if (i < bonuses.Length)
							{
								bonus[i].Params.SetShowTip(true);
								bonus [i].ShowEx (bonuses [i]).SetCount (bonuses [i].bonus_count);

								continue;
							}
							else
							{
								bonus [i].SetActiveEx (false);
							}

						}
					}
				}
			}
		}

		private void OnClickCloseButton()
		{
			Finish(null, false);
		}

		private void OnClickReceptionButton()
		{
			// The callback receives the invite before the window closes.
			OnSend (inviteInfo);
			Finish(null, false);
		}
	}
}
