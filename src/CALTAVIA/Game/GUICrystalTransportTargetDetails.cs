/*
 * Window that shows one carrier's details and lets the player start a robbery of it. It is opened
 * with a Cmd whose action, on each refresh, copies the target carrier into targetInfo before
 * RefreshUI draws the sprites, quality colour, PvP reduction, members, income and cost. The fight
 * button checks the snatch cost and a fight power threshold, stores the target's crystal colours
 * in the shared run data, then asks to enter the transport dungeon. While shown, the window closes
 * itself when its carrier disappears.
 */
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUICrystalTransportTargetDetails : GUIWindow
	{
		public UILabel       titleLabel;
		public GameObject    btnClose;

		public UISprite      carrierSp;
		public UISprite      carrierBg;
		public UILabel       colorLable;
		public UILabel       pvpLabel;
		public UILabel       factionNameLable;
		public UILabel[]     memberNames;
		public UILabel       maxFightPowerLabel;
		public UILabel       robIncomeTitleLabel;
		public UIUnifiedIcon[]     incomeIcon;
		public GameObject    btnFight;
		public UILabel       fightCostLabel;
		
		// 切换部队
		public GameObject btnChangeFormation;
		public UILabel changeFormationLabel;
		
		/// <summary>
		/// Set only through CmdActionOpen.OnRefresh; RefreshUI draws nothing while it is null.
		/// </summary>
		public DataCrystalTransportCarrier targetInfo = null;

		/// <summary>
		/// Navigation command for this window; its action is applied on every refresh.
		/// </summary>
		public class Cmd : CmdBase
		{
			public ICmdAction<GUICrystalTransportTargetDetails> action;
			public Cmd(CmdID id) : base(id)
			{
			}
		}
		/// <summary>
		/// Hands the chosen carrier to the window; the carrier list row creates it when its rob
		/// button passes all checks.
		/// </summary>
		public class CmdActionOpen : ICmdAction<GUICrystalTransportTargetDetails>
		{
			public DataCrystalTransportCarrier targetInfo;
			public void OnRefresh(GUICrystalTransportTargetDetails win)
			{
				win.targetInfo = this.targetInfo;
			}
		}

		protected override void OnInit()
		{
			base.OnInit();
			this.InitUI();
			this.InitEvent();
		}
		private void InitUI()
		{
			this.titleLabel.SetTextEx(Locale.L("ui_crystal_transport_target_details_title"));
			this.robIncomeTitleLabel.SetTextEx(Locale.L("ui_crystal_transport_target_rob_income_title"));
			changeFormationLabel.SetTextEx(Locale.L("ui.common.text.btn.change.troop"));
		}
		private void InitEvent()
		{
			this.btnClose.OnClick(this.OnCloseBtnClick);
			this.btnFight.OnClick(this.OnFightBtnClick);
			btnChangeFormation.OnClick(OnClickFormationButton);
		}

		// 打开切换部队窗口
		void OnClickFormationButton()
		{
			// Opens the attack troop switch dialog for the transport dungeon id.
			HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack, 
			                                  Config.crystaltransportconst.dungeonID);
		}
		
		private void OnCloseBtnClick()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdCrystalTransportDetails);
		}
		private void OnFightBtnClick()
		{
			// The cost depends on how many robberies the player has already made; a failed cost or
			// condition check stops here.
			int robCount = Singleton<DataRun>.Instance.crystalTransportData.crystalTransportRobCount;
			if (!CostOrConditionCheckTool.CheckCostAndCondition(Config.crystaltransportconst.GetSnatchCost(robCount)))
				return;

			// The required power is the target's max power scaled by the robber ratio and
			// truncated to long; for example, 10000 * 0.8 = 8000, so a player at 7999 only gets
			// the message.
			long maxFightPower = (long)(this.targetInfo.teamInfo.maxFightPower * Config.crystaltransportconst.robberFightpowerRatio);
			if (Bean<FightPowerMan>.Instance.FightPower < maxFightPower)
			{
				DialogCreator.ShowYesMessage(Locale.L("ui_crystal_transport_detail_fightpower_low_desc", maxFightPower));
				return;
			}
			
			// The colours are written to the shared run data before the dungeon is entered; the
			// second member is read only when teams must have more than one member.
			Singleton<DataRun>.Instance.crystalTransportData.plunderColor1 = this.targetInfo.teamInfo.members[0].crystalColor;
			if (Config.crystaltransportconst.teamMemberMinCount > 1)
			{
				Singleton<DataRun>.Instance.crystalTransportData.plunderColor2 = this.targetInfo.teamInfo.members[1].crystalColor;
			}
			Singleton<DataRun>.Instance.crystalTransportData.plunderMaxColor = this.targetInfo.teamInfo.maxCrystalColor;

			// Enters with the carrier's role id and server id as the target.
			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.CrystalTransport, Config.crystaltransportconst.dungeonID, this.targetInfo.carrierID.roleId, 0, 
			                                             this.targetInfo.carrierID.serverId);
		}
		
		/// <summary>
		/// The subscription lasts only while the window is shown; OnHide removes it.
		/// </summary>
		protected override void OnShow()
		{
			Bean<CrystalTransportMan>.Instance.OnCarrierDisappear += OnCarrierDisappear;
		}
		protected override void OnHide()
		{
			Bean<CrystalTransportMan>.Instance.OnCarrierDisappear -= OnCarrierDisappear;
		}
		protected override void OnRefresh()
		{
			base.OnRefresh();
			
			// Without a Cmd or an action, the error is logged and nothing is redrawn.
			Cmd cmd = GetCmd<Cmd>();
			if (cmd == null)
			{
				LogMan.Error("GUICrystalTransportTargetDetails Cmd is null");
				return;
			}
			
			ICmdAction<GUICrystalTransportTargetDetails> action = cmd.action;
			if (action == null)
			{
				LogMan.Error("GUICrystalTransportTargetDetails action is null");
				return;
			}
			
			// Must run before RefreshUI, since it is what sets targetInfo.
			action.OnRefresh(this);
			
			this.RefreshUI();
		}

		private void RefreshUI()
		{
			
			if (this.targetInfo != null)
			{
				CarrierSpriteHelp.SetCarrierSprite(this.carrierSp, this.targetInfo.teamInfo.maxCrystalColor);
				CarrierSpriteHelp.SetCarrierBackgroundSprite(this.carrierBg, this.targetInfo.teamInfo.maxCrystalColor);
				string color = string.Empty;
				// A colour without a case leaves the name empty in the label.
				switch(this.targetInfo.teamInfo.maxCrystalColor)
				{
				case RaffleColorType.White:
					color = Locale.L("common_white_color");
					break;
				case RaffleColorType.Green:
					color = Locale.L("common_green_color");
					break;
				case RaffleColorType.Blue:
					color = Locale.L("common_blue_color");
					break;
				case RaffleColorType.Purple:
					color = Locale.L("common_purple_color");
					break;
				case RaffleColorType.Orange:
					color = Locale.L("common_orange_color");
					break;
				case RaffleColorType.Red:
					color = Locale.L("common_red_color");
					break;
				}
				this.colorLable.SetTextEx(Locale.L("ui_crystal_transport_target_color", color));
				
				// The quality table is indexed by the colour's enum value.
				ConfCrystalTransportConst.ConfCrystalTransportQuality tranQualityData = Config.crystaltransportconst.quality[(int)this.targetInfo.teamInfo.maxCrystalColor];
				int attributeBuffLength = tranQualityData.pvpFactor.attributeBuff.Length;
				float pvpDamageReduceRate = 0.0f;
				// Uses the first buff of the PvP damage reduction type; for example, a value of
				// 0.15 shows as 15, and a zero value or a missing buff hides the label.
				for (int i = 0; i < attributeBuffLength; ++i)
				{
					if (tranQualityData.pvpFactor.attributeBuff[i].type == RealAttributeType.REAL_PVP_DAMAGE_REDUCE_RATE)
					{
						pvpDamageReduceRate = tranQualityData.pvpFactor.attributeBuff[i].value;
						break;
					}
				}
				
				if (pvpDamageReduceRate > 0.0f)
				{
					this.pvpLabel.SetActiveEx(true);
					this.pvpLabel.SetTextEx(Locale.L("ui_crystal_transport_pvp", pvpDamageReduceRate*100));
				}
				else
				{
					this.pvpLabel.SetActiveEx(false);
				}
				
				this.factionNameLable.SetTextEx(this.targetInfo.teamInfo.factionName);
				
				int memberNamesLen = this.memberNames.Length;
				// Two name labels are expected; a different count is only logged, and the loop
				// below still uses two.
				if (memberNamesLen != 2)
				{
					LogMan.Error("GUICrystalTransportTargetDetails memberNames len error");
				}
				// Members beyond the team's count hide their label; for example, a one-member team
				// hides the second name.
				for (int i = 0; i < 2; ++i)
				{
					if (i < this.targetInfo.teamInfo.members.Count)
					{
						this.memberNames[i].SetTextEx(this.targetInfo.teamInfo.members[i].roleName);
						this.memberNames[i].SetActiveEx(true);
					}
					else
					{
						this.memberNames[i].SetActiveEx(false);
					}
				}
				
				this.maxFightPowerLabel.SetTextEx(Locale.L("ui_crystal_transport_target_detail_fightpower", this.targetInfo.teamInfo.maxFightPower));
				
				// Without a faction, an error is shown and navigation returns to the main town;
				// income and cost are then left as they were.
				if (Bean<LocalUserFactionMan>.Instance.MyFaction == null)
				{
					UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.Lost);
					Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true);
					return ;
				}
					
				// Income uses the local faction level and the carrier's start time; the second
				// member's income is merged in only when teams need more than one member.
				var incomeList = NetDataUtil.GetRobIncome(this.targetInfo.teamInfo.members[0].crystalColor, 
				                                          Bean<LocalUserFactionMan>.Instance.MyFaction.Level, this.targetInfo.startTime);
				ConfCrystalTransportConst incometData = Config.crystaltransportconst;
				if (incometData.teamMemberMinCount > 1)
				{
					incomeList = NetDataUtil.MergeBonusList(incomeList,
					                                        NetDataUtil.GetRobIncome(this.targetInfo.teamInfo.members[1].crystalColor, 
					                                                                 Bean<LocalUserFactionMan>.Instance.MyFaction.Level, this.targetInfo.startTime));
				}
				
				int incomeLen = incomeList.Count;
				// Icons past the end of the income list are hidden; within the list, non-null
				// entries with a count of zero or less are hidden.
				for (int i = 0, iMax = this.incomeIcon.Length; i < iMax; ++i)
				{
					UIUnifiedIcon icon = this.incomeIcon[i];
					if (icon != null && i < incomeLen)
					{
						if (incomeList[i] != null && 0 >= incomeList[i].bonus_count)
						{
							icon.SetActiveEx(false);
						}
						else
						{
							icon.SetActiveEx(true);
							icon.Params.SetShowTip(true);
							icon.ShowEx(incomeList[i]);
						}
					}
					else
					{
						icon.SetActiveEx(false);
					}
				}
				
				// Uses the same rob-count cost as the fight button; a cost of zero shows as free.
				var robCost = incometData.GetSnatchCost(Singleton<DataRun>.Instance.crystalTransportData.crystalTransportRobCount);
				int fightCost = robCost.cost_count;
				if (fightCost > 0)
				{
					this.fightCostLabel.SetTextEx(Locale.L("common_cost_diamond", fightCost));
				}
				else
				{
					this.fightCostLabel.SetTextEx(Locale.L("common_cost_free"));
				}
			}
		}
		
		private void OnCarrierDisappear(PlayerId carrierId)
		{
			// Closes the window only if the disappearing carrier is the one shown.
			if (this.targetInfo != null && 
				this.targetInfo.carrierID == carrierId)
			{
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdCrystalTransportDetails);
			}
		}

	}
}
