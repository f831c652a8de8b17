/*
 * One carrier row in the target list, filled by SetItem and kept in _data for the rob button.
 * SetItem shows the carrier sprites, a fight marker while a plunder is in progress, the faction
 * and member names, max fight power, the rob count, the rob button state and the income icons.
 * Clicking rob runs a chain of checks and, if all of them pass, opens the details window with this
 * carrier.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICrystalTransportTargetItem : GUIView
	{
		public UISprite        carrierSprite;
		public UISprite        carrierSpriteBg;
		public UISprite        isFightSprite;
		public UILabel         factionNameLabel;
		public UILabel         member1NameLabel;
		public UILabel         member2NameLabel;
		public UILabel         maxFightPowerLabel;
		public UILabel         incomeLabel;
		public UILabel         leftRobbedCountLabel;
		public UIUnifiedIcon[]       incomeIcon;
		public BoxCollider     robBtn;
		public UILabel         robBtnLabel;
		public UILabel         robByMeLabel;
		
		/// <summary>
		/// The label and click handler are set once on start; the handler reads _data, so clicks
		/// before SetItem do nothing.
		/// </summary>
		void Start()
		{
			this.incomeLabel.SetTextEx(Locale.L("common_income"));
			this.robBtn.gameObject.OnClick((()=>{this.OnRobBtnClick();}));
		}
		
		public void SetItem(DataCrystalTransportCarrier data)
		{
			// Stored first, so the rob button acts on the latest carrier even if the method
			// returns early below.
			this._data = data;
			
			CarrierSpriteHelp.SetCarrierSprite(this.carrierSprite, data.teamInfo.maxCrystalColor);
			CarrierSpriteHelp.SetCarrierBackgroundSprite(this.carrierSpriteBg, data.teamInfo.maxCrystalColor);
			
			if (data.plunderInfo == null)
			{
				this.isFightSprite.SetActiveEx(false);
			}
			else
			{
				this.isFightSprite.SetActiveEx(true);
			}
			
			this.factionNameLabel.SetTextEx(data.teamInfo.factionName);
			// members[1] is read only when the config requires more than one member; otherwise the
			// second name is hidden.
			this.member1NameLabel.SetTextEx(data.teamInfo.members[0].roleName);
			if (Config.crystaltransportconst.teamMemberMinCount > 1)
			{
				this.member2NameLabel.SetTextEx(data.teamInfo.members[1].roleName);
				this.member2NameLabel.SetActiveEx(true);
			}
			else
			{
				this.member2NameLabel.SetActiveEx(false);
			}
			this.maxFightPowerLabel.SetTextEx(Locale.L("common_fight_power", data.teamInfo.maxFightPower));
			
			// A fully robbed carrier shows the red count text and hides the rob button.
			if (data.isRobbedFull)
			{
				this.leftRobbedCountLabel.SetTextEx(Locale.L("ui_crystal_transport_target_robbed_count_red", data.teamInfo.robList.Count, ConfCrystalTransport.CRYSTAL_TRANSPORT_ROB_MAX_COUNT));
				this.robBtn.SetActiveEx(false);
			}
			else
			{
				this.leftRobbedCountLabel.SetTextEx(Locale.L("ui_crystal_transport_target_robbed_count", data.teamInfo.robList.Count, ConfCrystalTransport.CRYSTAL_TRANSPORT_ROB_MAX_COUNT));
				this.robBtn.SetActiveEx(true);
			}
			
			// Runs after the full check, so a carrier robbed by the local player always ends with
			// the button hidden and the marker shown.
			if (data.isRobbedByMe)
			{
				this.robBtn.SetActiveEx(false);
				this.robBtnLabel.SetTextEx(Locale.L("robed_by_me"));
				this.robByMeLabel.SetActiveEx(true);
			}
			else
			{
				this.robBtnLabel.SetTextEx(Locale.L("common_rob"));
				this.robByMeLabel.SetActiveEx(false);
			}
			
			// Without a faction, an error is shown and the town opens; the income icons keep their
			// previous state.
			if (Bean<LocalUserFactionMan>.Instance.MyFaction == null)
			{
				UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.Lost);
				Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true);
				return ;
			}
				
			List<ConfBonus> incomList = NetDataUtil.GetRobIncome(data.teamInfo.members[0].crystalColor, Bean<LocalUserFactionMan>.Instance.MyFaction.Level, data.startTime);
			
			ConfCrystalTransportConst incometData = Config.crystaltransportconst;
			if (incometData.teamMemberMinCount > 1)
			{
				incomList = NetDataUtil.MergeBonusList(incomList, NetDataUtil.GetRobIncome(data.teamInfo.members[1].crystalColor, Bean<LocalUserFactionMan>.Instance.MyFaction.Level, data.startTime));
			}

			int incomeLen = incomList.Count;
			// Icons show only non-null entries with a positive count; for example, an entry with
			// count 0, or a slot past the end of the list, is hidden.
			for (int i = 0, iMax = this.incomeIcon.Length; i < iMax; ++i)
			{
				UIUnifiedIcon icon = this.incomeIcon[i];
				if(icon != null && i < incomeLen)
				{
					if (incomList[i] != null && 0 < incomList[i].bonus_count)
					{
						icon.SetActiveEx(true);
						icon.Params.SetShowTip(true);
						icon.ShowEx(incomList[i]);
					}
					else
					{
						icon.SetActiveEx(false);
					}
				}
				else
				{
					icon.SetActiveEx(false);
				}
			}
		}
		
		DataCrystalTransportCarrier _data = null;
		
		void OnRobBtnClick()
		{
			if (_data != null)
			{
				// The checks run in order: daily limit, same faction, a plunder in progress, a
				// full rob list, then already robbed by self, and the first that fails shows its
				// message. For example, with a daily limit of 5 and 5 robberies done, nothing else
				// is checked.
				if (Singleton<DataRun>.Instance.crystalTransportData.crystalTransportRobCount >= Config.crystaltransportconst.daily_snatch_count)
				{
					UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_snatch_count_unenough"));
					return ;	
				}
				
				DataCrystalTransportCarrier data = _data;
				if (data.teamInfo.factionID == Bean<LocalUserFactionMan>.Instance.FactionId)
				{
					UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_rob_same_faction"));
				}
				else
				{
					if (data.plunderInfo == null)
					{
						if (data.teamInfo.robList.Count < ConfCrystalTransport.CRYSTAL_TRANSPORT_ROB_MAX_COUNT)
						{
							// Only the first rob list entry is compared with the local role id.
							if (data.teamInfo.robList.Count > 0 && data.teamInfo.robList[0] == Bean<RoleMan>.Instance.RoleId)
							{
								UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_rob_self_had_robbed"));
								return ;
							}
							
							// The details window receives the carrier through CmdActionOpen, which
							// sets its targetInfo on refresh.
							GUICrystalTransportTargetDetails.Cmd cmd = new GUICrystalTransportTargetDetails.Cmd(CmdID.CmdCrystalTransportDetails)
							{action = new GUICrystalTransportTargetDetails.CmdActionOpen() 
								{targetInfo = data}};
							Bean<UIMan>.Instance.NavigateShow(cmd);
						}
						else
						{
							UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_rob_lost_all"));
						}
					}
					else
					{
						UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_rob_open"));
					}
				}
			}
		}
	}
}
