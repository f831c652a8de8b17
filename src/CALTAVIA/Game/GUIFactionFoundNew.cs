/*
 * Runs the window for founding a new faction. Showing it clears the name field, resets the edited
 * flag and picks a random combined badge id; refresh draws the first founding cost, the badge and
 * the level requirement text. The badge button opens the badge-selection window, and its finish
 * event brings back a combined id. The found button runs a chain of checks before asking
 * LocalUserFactionMan to found the faction. The membership event is subscribed only while shown;
 * gaining membership closes the window and then opens the facilities window for a master or shows
 * a message otherwise.
 */
using UnityEngine;
using CALTAVIA.Unity;

using Cmd = CALTAVIA.Game.GUIFactionFoundNew.Cmd;
using System.Text;

namespace CALTAVIA.Game
{
	public class GUIFactionFoundNew : GUIWindow
	{
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdFactionFoundNew)
			{
			}
		}

		[SerializeField]
		Collider buttonClose;
		[SerializeField]
		Collider buttonBadge;
		[SerializeField]
		Collider buttonFound;

		[SerializeField]
		UILabel minLevel;
		[SerializeField]
		GUIFactionBadge badge;
		[SerializeField]
		UIUnifiedIcon cost;
		[SerializeField]
		UIInput factionName;
		/// <summary>
		/// Listener handed to the badge-selection window so its result comes back through
		/// OnSelectBadgeWindowFinish.
		/// </summary>
		UINodeEventListener uiNodeEventListener;

		/// <summary>
		/// Set by any change in the name input; founding is refused with a prompt until it is true,
		/// so an untouched field cannot be submitted.
		/// </summary>
		bool nameHasBeenEdited;
		int combinedBadgeId;

		protected override void OnInit()
		{
			RegisterInternalEvents();
			uiNodeEventListener = new UINodeEventListener { onNodeFinish = OnSelectBadgeWindowFinish };
		}

		protected override void OnShow()
		{
			RegisterExternalEvents();

			//强行修改  由于luna里设置了status Null-》No
			if (factionName != null)
			{
				factionName.label.SetTextEx(FactionStrings.Found.NamePlaceholder);
				factionName.value = string.Empty;
				factionName.isSelected = false;
			}
			nameHasBeenEdited = false;

			combinedBadgeId = Bean<FactionMan>.Instance.RandomBadge;
		}

		protected override void OnHide()
		{
			UnregisterExternalEvents();
			// Hiding while the local user is not a decent member of a faction navigates to the
			// join window.
			if (! Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIFactionJoin.Cmd());
			}

		}

		protected override void OnRefresh()
		{
			//1.refresh 消耗
			ConfCost[] costs = Config.factionconst.founding_costs;
			if (cost != null)
			{
				if (costs != null && costs.Length > 0)
				{
					cost.Params.OnlyMain = true;
					cost.ShowEx(Config.factionconst.founding_costs[0]);
				}
				else if (cost != null)
				{
					cost.Clear();
				}
			}

			//2.refresh badge
			if (badge != null)
			{
				badge.Setup(combinedBadgeId);
			}

			//3.refresh minLevel
			//当开放条件没达到的时候限定等级，创建需要的等级由服务器返回的VIP决定

			bool openCondition = Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.FACTION_CREATE);
			int requireOpenLevel = Bean<VIPMan>.Instance.GetPrivilegeOpenLevel(ConfVIP.PrivilegeType.FACTION_CREATE);
			int requireRoleLevel = Bean<VIPMan>.Instance.GetPrivilegeOpenRoleLevel(ConfVIP.PrivilegeType.FACTION_CREATE);

			StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
			builder.Length = 0;


			// Both texts receive the VIP open level and the role level; only the format string
			// differs, by whether the privilege is open.
			if (openCondition)
			{
				builder.AppendFormat(FactionStrings.Found.MetLevelCondition, requireOpenLevel, requireRoleLevel);
			}
			else
			{
				builder.AppendFormat(FactionStrings.Found.UnmetLevelCondition, requireOpenLevel, requireRoleLevel);
			}

			minLevel.SetTextEx(builder.ToString());
			ObjectPool<StringBuilder>.Dealloc(builder);
		}





		void RegisterExternalEvents()
		{
			var man = Bean<LocalUserFactionMan>.Instance;
			man.GainedMembership += OnGainedMemberShip;
		}

		void UnregisterExternalEvents()
		{
			var man = Bean<LocalUserFactionMan>.Instance;
			man.GainedMembership -= OnGainedMemberShip;
		}

		void RegisterInternalEvents()
		{
			if (factionName != null)
			{
				factionName.onChange.Add(new EventDelegate(OnNameEdited));
			}
			UIEventUtils.OnClick(buttonClose, OnClickButtonClose);
			UIEventUtils.OnClick(buttonBadge, OnClickButtonBadge);
			UIEventUtils.OnClick(buttonFound, OnClickButtonFound);
		}

		void OnGainedMemberShip()
		{
			Finish(null, false);

			if (Bean<LocalUserFactionMan>.Instance.IsMaster)
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIFactionFacilities.Cmd());
			}
			else
			{
				StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
				builder.Length = 0;
				builder.AppendFormat(FactionStrings.Membership.Gained, Bean<LocalUserFactionMan>.Instance.MyFaction.Name);
				UIUtils.ShowSystemNormalMessage(builder.ToString(), null);
				ObjectPool<StringBuilder>.Dealloc(builder);
			}
		}

		void OnSelectBadgeWindowFinish(UINodeEvent e)
		{
			if (e == null)
			{
				return;
			}
			int value = e.Int32Param;
			// Closing the selection window hands back the badge it was given, which matches here,
			// so the badge is not redrawn.
			if (value == combinedBadgeId)
			{
				return;
			}
			combinedBadgeId = value;

			if (badge != null)
			{
				badge.Setup(combinedBadgeId);
			}
		}

		void OnNameEdited()
		{
			nameHasBeenEdited = true;
		}

		void OnClickButtonClose()
		{
			Finish(null, false);
		}

		void OnClickButtonBadge()
		{
			GUIFactionSelectBadge.Cmd cmd;
			cmd = new GUIFactionSelectBadge.Cmd { Badge = combinedBadgeId };
			Bean<UIMan>.Instance.NavigateShow(cmd, uiNodeEventListener);
		}

		/// <summary>
		/// Checks run in order and stop at the first failure: VIP privilege, founding money, name
		/// edited, name length, a name that parses as a number (such as "3.5"), then sensitive
		/// words; only then is the request sent.
		/// </summary>
		void OnClickButtonFound()
		{
			if (factionName == null)
				return;

			if (! Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.FACTION_CREATE, true))
			{
				return;
			}
			if (!(Bean<LocalUserFactionMan>.Instance.HasEnoughMoneyToFoundNewFaction))
			{
				UIUtils.ShowSystemErrorMessage(FactionStrings.Found.CashNotEnough);
				return;
			}
			if (! nameHasBeenEdited)
			{
				UIUtils.ShowSystemErrorMessage(FactionStrings.Found.SpecifyName);
				factionName.isSelected = true;
				return;
			}

			if (! FactionUITool.CheckNameLength(factionName.value))
			{
				return;
			}
			double numberTest;
			if (double.TryParse(factionName.value, out numberTest))
			{
				UIUtils.ShowSystemErrorMessage(FactionStrings.Found.NumberNotAllowed);
				return;
			}

			if (SensitiveWords.Instance.CheckWordsForbidden(factionName.value) || SensitiveWords.Instance.CheckNamesForbidden(factionName.value))
			{
				UIUtils.ShowSystemErrorMessage(FactionStrings.Found.IllegalName);
				return;
			}

			Bean<LocalUserFactionMan>.Instance.FoundNew(factionName.value, combinedBadgeId);
		}
	}
}
