/*
 * Drives the main-town top bar: role name, level and icon, the exp bar, spirit and stamina,
 * currencies, the VIP button, fight power, the clock, signal and battery. OnInit sets the fight
 * power and charge button and wires the handlers once. OnRefresh loads the main hero into
 * SetRoleInfo, which caches the level config and, for the main hero with a config, runs the other
 * refreshes. RefreshBySeconds and RefreshCurrency do nothing until that config is set, so they
 * rely on an earlier OnRefresh. Every click and press handler first asks
 * TutorialMan.MainTownButtonCannotJumpOut and returns when it is true.
 */
using CALTAVIA.Unity;
using CALTAVIA.Game;
using Client.Character;

namespace CALTAVIA.Game
{
	public class GUIMainTownTopInfo : CALTAVIA.Unity.GUIView
	{
		public UILabel roleName;
		public UILabel roleLevel;
		public UIUnifiedIcon roleIcon;
		public UILabel spiritLabel;
		public UILabel staminaLabel;
		public UILabel moneyLabel;
		public UILabel cashLabel;
		public UnityEngine.Collider spiritAddBtn;
		public UnityEngine.Collider spiritTipBtn;
		public UnityEngine.Collider moneyAddBtn;
		public UnityEngine.Collider cashAddBtn;
		public UnityEngine.Collider staminaAddBtn;
		public UnityEngine.Collider staminaTipBtn;
		public UISlider exp;
		public UILabel expLabel;
		public UILabel recoverCount;
		public GUIHeroFightPowerIndicator fightPowerIndicator;
		public UnityEngine.Collider btnMilitaryRank;
		public UnityEngine.GameObject mrEffectParent;
		public UnityEngine.GameObject mrEffectPerfab;
		public GUIButtonItem btnVip;
		
		// battery info
		public UILabel timeLabel;
		public UILabel signalLabel;
		public UISprite wifi;
		public UISlider battery;
		public UnityEngine.GameObject batteryCharging;
	
		/// <summary>
		/// Level-exp config for the main role's current level; it supplies the spirit and stamina
		/// maximums and the exp needed. It is null until SetRoleInfo finds one.
		/// </summary>
		private ConfRoleLevelExp conf;
		/// <summary>
		/// Last fight power shown; RefreshFightPower updates the indicator only when the value
		/// changes.
		/// </summary>
		private long _lastFightPower;
        private DataSystemPreview systemPreview;

		public void OnInit()
		{
			InitView();
			InitEventHandler();
		}

		private void InitView()
		{
			_lastFightPower = Bean<HeroMan>.Instance.GetTotalFightPower();
			fightPowerIndicator.RefreshInstantValue(_lastFightPower);
			// In server mode SerMode.VIP the charge button is hidden, and RefreshVip hides the VIP
			// button the same way.
			this.cashAddBtn.SetActiveEx(Bean<ServerMan>.Instance.GetSelectedServerMode() != SerMode.VIP);
		}

		/// <summary>
		/// A tap anywhere on the view opens role info and a hard press opens settings.
		/// </summary>
		private void InitEventHandler()
		{
			btnMilitaryRank.ResetOnClick();
			btnVip.OnClick(OnVipBtnClick);
			spiritAddBtn.OnClick(OnSpiritAddBtn);
			staminaAddBtn.OnClick(OnStaminaAddBtn);
			moneyAddBtn.OnClick(OnMoneyAddBtn);
			cashAddBtn.OnClick(OnCashAddBtn);
			spiritTipBtn.OnClick(OnSpiritTipClick);
			staminaTipBtn.OnClick(OnStaminaTipClick);
			this.OnClick(OnRoleInfoClick);
			this.OnHardPress(OnRoleInfoHardPress);
		}

		/// <summary>
		/// The add buttons drop any running unforced tutorial before opening the shop; the VIP and
		/// tip handlers do not.
		/// </summary>
		private void OnSpiritAddBtn()
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial();
			ShopTool.AddSpirit(false);
		}

		private void OnStaminaAddBtn()
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial();
			ShopTool.AddStamina(false);
		}

		private void OnMoneyAddBtn()
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial();
			ShopTool.AddCoin(false);
		}

		private void OnCashAddBtn()
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial();
			VipUITool.OpenVIPChargeView();
		}

		private void OnVipBtnClick()
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			VipUITool.OpenVipPrevilegeView(Bean<VIPMan>.Instance.GetVIPLevel());
		}

		private void OnRoleInfoClick()
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			// Skipped while UIMan reports the common-setting command as active.
			if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdCommonSetting)) return;
			Bean<UIMan>.Instance.NavigateShow(new GUIRoleInfo.Cmd());
		}

		private void OnRoleInfoHardPress()
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdCommonSetting)) return;
			Bean<UIMan>.Instance.NavigateShow(new GUISetting.Cmd(false));
		}

		public void OnRefresh()
		{
			DataHero hero = Bean<HeroMan>.Instance.GetMain();
			SetRoleInfo(hero);
			RefreshSignalAndBattery();
		}

		/// <summary>
		/// Formats current over maximum; for example, spirit 45 with spirit_max 120 gives "45/120".
		/// The clock gets time_extra_detail appended when that setting is non-empty.
		/// </summary>
		public void RefreshBySeconds()
		{
			if (conf == null) return;
			RoleMan role = Bean<RoleMan>.Instance;

			int spirit = role.GetSpirit();
			int spirit_max = conf.spirit_max;
			spiritLabel.SetTextEx(string.Format("{0}/{1}", spirit, spirit_max));

			int stamina = role.GetStamina();
			int stamina_max = conf.stamina_max;
			staminaLabel.SetTextEx(string.Format("{0}/{1}", stamina, stamina_max));

			if (string.IsNullOrEmpty(AppConfig.functionswitchconst.time_extra_detail))
				timeLabel.SetTextEx(Bean<TimeMan>.Instance.FormatDateTimeDetailByHM(Bean<TimeMan>.Instance.Now));
			else timeLabel.SetTextEx(string.Format("{0}{1}", Bean<TimeMan>.Instance.FormatDateTimeDetailByHM(Bean<TimeMan>.Instance.Now), AppConfig.functionswitchconst.time_extra_detail));
		}

		public void RefreshCurrency()
		{
			if (conf == null) return;
			RoleMan role = Bean<RoleMan>.Instance;
			cashLabel.SetTextEx(role.Cash);
			moneyLabel.SetTextEx(role.Money);
		}

		/// <summary>
		/// Hidden in VIP server mode. Otherwise the indicator lights if any level from 0 to the
		/// maximum, inclusive, has a claimable privilege award (the scan stops at the first one) or
		/// if the gift state is positive.
		/// </summary>
		public void RefreshVip()
		{
			if (Bean<ServerMan>.Instance.GetSelectedServerMode() == SerMode.VIP)
			{
				this.btnVip.SetActiveEx(false);
				return;
			}

			this.btnVip.SetActiveEx(true);
			int vipLevel = Bean<VIPMan>.Instance.GetVIPLevel();
	
			this.btnVip.btnNameLabel.SetTextEx(vipLevel);
			bool canGetVipPrivilegeAwrad = false;

			int vipMaxLevel = Bean<VIPMan>.Instance.GetMaxVIPLevel();
			for (int lv = 0; lv <= vipMaxLevel; lv++)
			{
				if (Bean<VIPMan>.Instance.CanPrivilegeAward(lv))
				{
					canGetVipPrivilegeAwrad = true;
					break;
				}
			}

			byte state = Bean<VIPMan>.Instance.GetVipGiftState();
			if (state > 0)
			{
				canGetVipPrivilegeAwrad = true;
			}

			this.btnVip.btnNewIndicator.SetActiveEx(canGetVipPrivilegeAwrad);
		}

		public void RefreshFightPower()
		{
			long newFightPower = Bean<HeroMan>.Instance.GetTotalFightPower();
			if (_lastFightPower != newFightPower)
			{
				fightPowerIndicator.RefreshInstantValue(newFightPower);
				_lastFightPower = newFightPower;
			}
		}

		/// <summary>
		/// The main hero shows the role's level, and any other hero shows its own. For a non-main
		/// hero, conf, exp and the chained refreshes are left as they were; for the main hero, a
		/// missing level config sets conf to null, which stops RefreshBySeconds and
		/// RefreshCurrency.
		/// </summary>
		private void SetRoleInfo(DataHero hero)
		{
			if (hero == null) return;

			bool main = Bean<HeroMan>.Instance.IsMain(hero.uuid);
			roleName.SetTextEx(hero.Name);
			roleLevel.SetTextEx(main ? Bean<RoleMan>.Instance.GetRole().level : hero.level);
			roleIcon.Params.OnlyMain = true;
			roleIcon.Show(hero);

			if (main)
			{
				conf = Config.Get<ConfRoleLevelExp>(Bean<RoleMan>.Instance.GetRole().level);
				if (conf != null)
				{
					DataRoleRun roleRun = Bean<RoleMan>.Instance.GetRole();
					long curExp = roleRun.exp;
					long maxExp = conf.exp;
					// Cast to float before dividing, so exp 300 of 1200 gives 0.25 rather than an
					// integer result.
					float expRatio = (float)(curExp) / maxExp;
					exp.SetSliderValueEx(expRatio);
					expLabel.SetTextEx(string.Format("{0}/{1}", curExp, maxExp));
					
					RefreshBySeconds();
					RefreshCurrency();
					RefreshVip();
					RefreshFightPower();
				}
			}
		}

		/// <summary>
		/// The signal label shows only on carrier data and the wifi icon only on a local network;
		/// both are hidden when the network is unreachable.
		/// </summary>
		public void RefreshSignalAndBattery()
		{
			battery.SetSliderValueEx(DeviceStatus.BatteryPower);
			batteryCharging.SetActiveEx(DeviceStatus.IsBatteryCharging);
			var networkReachability = UnityEngine.Application.internetReachability;
			signalLabel.SetActiveEx(networkReachability == UnityEngine.NetworkReachability.ReachableViaCarrierDataNetwork);
			wifi.SetActiveEx(networkReachability == UnityEngine.NetworkReachability.ReachableViaLocalAreaNetwork);
		}

		/// <summary>
		/// The tip is anchored to the tip button's game object.
		/// </summary>
		private void OnSpiritTipClick()
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			Bean<UITipMan>.Instance.ShowCurrencyTip(EGoodsType.GOODS_SPIRIT, spiritTipBtn.gameObject);
		}

		private void OnStaminaTipClick()
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			Bean<UITipMan>.Instance.ShowCurrencyTip(EGoodsType.GOODS_STAMINA, staminaTipBtn.gameObject);
		}
	}
}
