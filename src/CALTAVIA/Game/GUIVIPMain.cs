/*
 * Main VIP window with three switchable views: privileges, diamond charge and gifts. The privilege
 * view is driven by Cmd.level_tab, the VIP level being browsed. OnRefreshTop fills the player's
 * level and progress bar, then OnRefreshMain fills the browsed level's privilege list, level gift,
 * price, claim button and arrow hints. VIPMan keeps the chosen view in CurView; OnRefreshViewType
 * re-applies it after each refresh. While the window is shown, VIPMan award and view-change events
 * and the gift view's hint callback are subscribed through MessengerOperator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIVIPMain : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd () : base (CmdID.CmdVIPMain)
            {
            }
            
            /// <summary>
            /// VIP level shown on the privilege page. The arrow buttons move it between 0 and the
            /// maximum VIP level, and refreshes raise it back to 0 if it is negative.
            /// </summary>
            public int level_tab = 0;

            public void SetViewType(VIPMan.ViewType type)
            {
            }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency () : base (CmdID.CmdVIPMainCommonCurrency)
            {
            }
        }

        //VIP 礼包类型
        public enum VIPAwardType
        {
            Privilege = 0,
            Daily     = 1,
            Weekly    = 2,
            Level     = 3,
        }

        public enum VIPPrivilegeDescType
        {
            None = 0,
            RechargeDesc = 1,
            PreLevelDesc = 2,
            Normal = 3
        }

        /// <summary>
        /// One row of the privilege list. For Normal rows privilege holds the config entry;
        /// recharge and previous-level rows use only level.
        /// </summary>
        public class VIPPrivilegeDesc
        {
            public VIPPrivilegeDescType type = VIPPrivilegeDescType.None;
            public int level = 0;
            public ConfVIP.Privilege privilege = null;
        }

        public UILabel top_level_label;
        public UISlider slider;
        public UILabel slider_text;
        public UILabel rechange_label;
        public Transform recharge;
        public UILabel recharge_max;

        public UILabel top_next_level_label;
        public UILabel top_next_level;

        public UILabel previous_price;
        public UILabel now_price;




        public UILabel tab_level_label;
        public UILabel tab_level_award;
        public UIUnifiedIcon[] gifts;

        public Collider show_next_btn;
        public Collider show_pre_btn;

        public UILabel show_next_level_label;
        public UILabel show_pre_level_label;

        public UIList privilege_list;

        public Collider privilege_award_btn;
        public UILabel privilege_award_label;

        #region    优化新需求

        public GameObject vipPrivelegeView; //特权页面

        public GUIChargeMain chargeView; //钻石充值

        public GUIVipGiftMain giftView;     //礼包领取

        public Collider chargeSwitchBtn;

        public Collider privlgSwitchBtn;

        public Collider giftSwitchBtn;

        public GameObject chargeChosen;

        public GameObject prvlgChosen;

        public GameObject giftChosen;

        #endregion

        public GameObject privilege_hint;
        public GameObject privilege_next_hint;
        public GameObject privilege_pre_hint;
        public GameObject gift_hint;

        public GameObject title;
        public UILabel tile_label;

        public GameObject menu;

        public GameObject btnChargeTutorial;
        public UILabel chargeBtnDesc;

        public UILabel chargeBtnDesc_Two;

        /// <summary>
        /// Returns the command this window was opened with; the handlers below fetch it again with
        /// GetCmd each time.
        /// </summary>
        Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit()
        { 
            InitView();
            InitEventHandler();
            // The charge and gift child views are set up only after this window has bound its own
            // buttons.
            chargeView.OnInit();
            giftView.OnInit();
        }

        private void InitView()
        { }

        private void InitEventHandler()
        {
            show_next_btn.OnClick(OnShowNextLevel);
            show_pre_btn.OnClick(OnShowPreLevel);
            privilege_award_btn.OnClick(OnGetAward);

            privlgSwitchBtn.OnClick(OnPrivlgSwichClick);
            chargeSwitchBtn.OnClick(OnChargeSwichClick);
            giftSwitchBtn.OnClick(OnGiftSwichClick);
            btnChargeTutorial.OnClick(OnShowChargeTutorial);
        }

        void OnPrivlgSwichClick()
        {
            // Each switch handler first stores the view in VIPMan, then shows only its own panel,
            // then SetBtnChosen reads CurView back to place the selection markers.
            Bean<VIPMan>.Instance.CurView = VIPMan.ViewType.Privelege;
            vipPrivelegeView.SetActiveEx(true);
            chargeView.SetActiveEx(false);
            giftView.SetActiveEx(false);
            SetBtnChosen();
        }

        void OnChargeSwichClick()
        {
            Bean<VIPMan>.Instance.CurView = VIPMan.ViewType.Charge;
            vipPrivelegeView.SetActiveEx(false);
            chargeView.SetActiveEx(true);
            giftView.SetActiveEx(false);
            SetBtnChosen();

        }

        void OnGiftSwichClick()
        {
            Bean<VIPMan>.Instance.CurView = VIPMan.ViewType.Award;
            vipPrivelegeView.SetActiveEx(false);
            chargeView.SetActiveEx(false);
            giftView.SetActiveEx(true);
            SetBtnChosen();

        }

        void OnShowNextLevel()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;
            // Stops at the maximum level, so level_tab never goes above it. Only the privilege
            // section is redrawn, not the top bar.
            if (!Bean<VIPMan>.Instance.IsMaxVIPLevel(cmd.level_tab))
            {
                ++cmd.level_tab;
                OnRefreshMain(cmd.level_tab);
            }
        }

        void OnShowPreLevel()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            // Stops at 0, so the previous-level label never shows a negative number.
            if (cmd.level_tab > 0)
            {
                --cmd.level_tab;
                OnRefreshMain(cmd.level_tab);
            }
        }

        void OnGetAward()
        {
            var cmd = GetCmd<Cmd>();
            // A level gift can only be bought for a level the player has reached. Example: at VIP
            // 2, trying to buy the VIP 4 gift shows an error with 4 in it.
            if (cmd.level_tab > Bean<VIPMan>.Instance.GetVIPLevel())
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("vip_level_error", cmd.level_tab));
                return;
            }
            var confLevel = Bean<VIPMan>.Instance.GetVIPLevelGifts(cmd.level_tab);
            // If the cost or condition check fails, no dialog is opened.
            if (!CostOrConditionCheckTool.CheckCostAndCondition(confLevel.cost, true, 1))
                return;
            string title = Locale.L("ui.vip.award.title");
            string content = Locale.L("ui.vip.award.content");
            string confirmStr = Locale.L("ui.common.button.sure");
            string cancleStr = Locale.L("ui.common.button.cancel");
            var listener = new UINodeEventListener();
            listener.onNodeFinish = (UINodeEvent evt) =>
            {
                // The purchase is sent only when the dialog returns true. It uses the level_tab
                // captured when the button was clicked, even if the tab changes before the dialog
                // closes.
                if (evt != null && evt.BoolenParam)
                {
                    // The type sent is 3 (Level), the same type that OnRefreshGifts passes to
                    // HasAwarded.
                    Bean<VIPMan>.Instance.CommitVipAward((int)VIPAwardType.Level, cmd.level_tab);
                }
            };
            DialogCreator.ShowYesNoMessage(title, content, confirmStr, cancleStr, listener);
        }

        void OnShowChargeTutorial()
        {
            LogMan.Log("press third btn");
            // The checks are in priority order: a configured tip URL is opened first; next, on
            // iPhone with the iOS third-party flag, the SDK payment page opens; only otherwise is
            // the tutorial screen shown.
            if (!string.IsNullOrEmpty(AppConfig.functionswitchconst.charge_tip_url))
            {
                LogMan.Log("bad error:印尼定制");
                Application.OpenURL(AppConfig.functionswitchconst.charge_tip_url);
                return;
            }
            if (Platform.iPhone == PlatformInfo.Platform && AppConfig.functionswitchconst.show_thirdparty_charge_interface_ios)
            {
                LogMan.Log("IOS Third Channel Open");
                Bean<SDKMan>.Instance.OpenThirdPay("PAY_IOS_1");
                return;
            }
            LogMan.Log("---------------CmdChargeIOSTutorial");
            var cmd = new CmdUniversal(CmdID.CmdChargeIOSTutorial);
            Bean<UIMan>.Instance.NavigateShow(cmd, null);
        }

        protected override void OnShow()
        {
            chargeView.OnShow();
            // In server mode SerMode.VIP the title and menu are hidden and the gift view is never
            // shown, so its OnShow is skipped.
            if (SerMode.VIP == Bean<ServerMan>.Instance.GetSelectedServerMode())
            {
                title.SetActiveEx(false);
                menu.SetActiveEx(false);
            }
            else
            {
                title.SetActiveEx(true);
                menu.SetActiveEx(true);
                giftView.OnShow();
            }
            // Handlers are added here and removed in OnHide and OnBeforeDestroy. Removing a
            // handler that is not present is a no-op for C# events, so calling both removals is
            // harmless.
            MessengerOperator(true);
            SetChargeTutorialVisible();

            //iGaworks弹窗控制
            Bean<SDKMan>.Instance.OpenIgaworksPopupSales();
        }



        /// <summary>
        /// The order sets the result: hide, then show for a tip URL or for the editor or iPhone,
        /// then the Viet rules, then the Korea rule. Example: a Korea build on iPhone ends hidden.
        /// </summary>
        void SetChargeTutorialVisible()
        {
            btnChargeTutorial.SetActiveEx(false);
            if (!string.IsNullOrEmpty(AppConfig.functionswitchconst.charge_tip_url))
            {
                btnChargeTutorial.SetActiveEx(true);
            }
            else
            {
                if (PlatformInfo.IsEditor || PlatformInfo.Platform == Platform.iPhone)
                    btnChargeTutorial.SetActiveEx(true);
            }
            SetChargeTutorialStatusForViet();

            SetChargeTutorialStatusForKorea();
        }

        void SetChargeTutorialStatusForViet()
        {
            if (!Bean<SDKMan>.Instance.IsViet()) return;
            // On iPhone the button is shown again below, so this hide only lasts on other
            // platforms.
            if (AppConfig.functionswitchconst.show_thirdparty_charge_interface_android)
            {
                btnChargeTutorial.SetActiveEx(false);
            }
            if (Platform.iPhone == PlatformInfo.Platform)
            {
                btnChargeTutorial.SetActiveEx(true);
                // Both description labels get the same text, chosen by whether the iOS third-party
                // payment flag is on.
                if (AppConfig.functionswitchconst.show_thirdparty_charge_interface_ios)
                {
                    chargeBtnDesc.SetTextEx(Locale.L("ui.vip.main.charge.tips"));
                    chargeBtnDesc_Two.SetTextEx(Locale.L("ui.vip.main.charge.tips"));
                }
                else
                {
                    chargeBtnDesc.SetTextEx(Locale.L("ui.vip.main.charge.tips.forios"));
                    chargeBtnDesc_Two.SetTextEx(Locale.L("ui.vip.main.charge.tips.forios"));
                }
            }
        }

        void SetChargeTutorialStatusForKorea()
        {
            if (!Bean<SDKMan>.Instance.IsKorea()) return;
            btnChargeTutorial.SetActiveEx(false);
        }


        protected override void OnHide ()
        {
            base.OnHide();
            chargeView.OnHide();
            giftView.OnHide();
            MessengerOperator(false);
        }


        /// <summary>
        /// Handler for giftView.OnRefreshGiftHint; it shows the gift tab hint when any gift-state
        /// bit is set.
        /// </summary>
        void RefreshGiftHint(bool active)
        {
            gift_hint.SetActiveEx(active); 
        }




        protected override void OnBeforeDestroy ()
        {
            base.OnBeforeDestroy ();
            MessengerOperator(false);
        }

        private void MessengerOperator(bool addOrRemove)
        {
            if (addOrRemove)
            {
                Bean<VIPMan>.Instance.OnGetAward += OnRefreshAuto;
                Bean<VIPMan>.Instance.OnChangeViewType += OnRefreshViewType;
                giftView.OnRefreshGiftHint += RefreshGiftHint;
            }
            else
            {
                Bean<VIPMan>.Instance.OnGetAward -= OnRefreshAuto;
                Bean<VIPMan>.Instance.OnChangeViewType -= OnRefreshViewType;
                giftView.OnRefreshGiftHint -= RefreshGiftHint;
            }
        }

        void OnChangeViewType()
        {
            OnRefreshViewType();
        }

        /// <summary>
        /// Runs on VIPMan.OnGetAward. It matches OnRefresh except that the gift list keeps its
        /// scroll position.
        /// </summary>
        void OnRefreshAuto()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            // Raises a negative level to 0 before any label or config lookup uses it.
            if (cmd.level_tab < 0)
                cmd.level_tab = 0;

            OnRefreshTop(cmd.level_tab);
            chargeView.OnRefresh();
            giftView.OnRefresh(false);

            // Re-applying the stored view after the child refreshes keeps the visible panel and
            // markers matched to VIPMan.CurView.
            OnRefreshViewType();
        }

        protected override void OnRefresh ()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            if (cmd.level_tab < 0)
                cmd.level_tab = 0;

            OnRefreshTop(cmd.level_tab);
            chargeView.OnRefresh();
            giftView.OnRefresh();
            
            OnRefreshViewType();
        }

        /// <summary>
        /// Calls the switch handler for the stored view, so panel visibility and markers are set
        /// again. A view value matching none of the three branches leaves the panels as they are.
        /// </summary>
        void OnRefreshViewType ()
        {        
            VIPMan.ViewType type = Bean<VIPMan>.Instance.CurView;
            if (type ==  VIPMan.ViewType.Award)
            {
                OnGiftSwichClick();
            }
            else if (type == VIPMan.ViewType.Charge)
            {
                OnChargeSwichClick();
            }
            else if (type == VIPMan.ViewType.Privelege)
            {
                OnPrivlgSwichClick();
            }
        }

        void SetBtnChosen()
        {
            VIPMan.ViewType type = Bean<VIPMan>.Instance.CurView;
            giftChosen.SetActive(type == VIPMan.ViewType.Award);
            chargeChosen.SetActive(type == VIPMan.ViewType.Charge);
            prvlgChosen.SetActive(type == VIPMan.ViewType.Privelege);
        }

        void OnRefreshTop (int level_tab)
        {
            int cur_level = Bean<VIPMan>.Instance.GetVIPLevel();
            // next_level holds the experience required for the next VIP level, not a level number.
            int next_level = Bean<VIPMan>.Instance.GetReqExpByLevel(cur_level + 1);
            top_level_label.SetTextEx(string.Format("VIP{0}", cur_level));
            top_next_level_label.SetTextEx(Locale.L("ui.top.next.level.label"));
            top_next_level.SetTextEx(cur_level + 1);
            // Fill ratio = total VIP exp / total recharge needed for the next level. Example: 300
            // exp against 500 gives 0.6 and the text 300/500.
            slider.SetSliderValueEx(Bean<VIPMan>.Instance.GetVIPTotalExp() / (float)Bean<VIPMan>.Instance.GetTotalRechargeCount(cur_level + 1));
            slider_text.SetTextEx(string.Format("{0}/{1}", Bean<VIPMan>.Instance.GetVIPTotalExp(), Bean<VIPMan>.Instance.GetTotalRechargeCount(cur_level + 1)));
            // The amount still to charge is the required exp minus the current VIP exp, turned
            // into money by GetExpRelatedMoney.
            rechange_label.SetTextEx(string.Format(Locale.L("ui.vip.rechange.more"), Bean<VIPMan>.Instance.GetExpRelatedMoney(next_level - Bean<VIPMan>.Instance.GetVIPExp())));

            // At the maximum level the max label replaces the recharge prompt.
            recharge_max.SetActiveEx(Bean<VIPMan>.Instance.IsMaxVIPLevel(cur_level));
            recharge.SetActiveEx(!Bean<VIPMan>.Instance.IsMaxVIPLevel(cur_level));

            OnRefreshMain(level_tab);

            // The title text comes from the player's own level config, not the browsed level_tab.
            var confVip = Bean<VIPMan>.Instance.GetConfVip(cur_level);
            tile_label.SetTextEx(Locale.L(confVip.desc));
        }

        void OnRefreshMain (int level_tab)
        {
            tab_level_label.SetTextEx(level_tab);
            tab_level_award.SetTextEx(level_tab);
            
			OnRefreshPrivileges(level_tab);
			OnRefreshGifts(level_tab);
            OnRefreshTabButtons(level_tab);
            OnRefreshPrivilegeHint(level_tab);
			// Both arrow labels are formatted before visibility is set. Example: at tab 0 the
			// previous label gets -1 but is hidden by the level_tab > 0 checks below.
			show_next_level_label.SetTextEx(string.Format(Locale.L("ui.vip.show.level"), level_tab + 1));
            show_pre_level_label.SetTextEx(string.Format(Locale.L("ui.vip.show.level"), level_tab - 1));

            show_next_level_label.SetActiveEx(!Bean<VIPMan>.Instance.IsMaxVIPLevel(level_tab));
			show_next_btn.SetActiveEx(!Bean<VIPMan>.Instance.IsMaxVIPLevel(level_tab));
			show_pre_level_label.SetActiveEx(level_tab > 0);
			show_pre_btn.SetActiveEx(level_tab > 0);

            
        }

        void OnRefreshPrivileges(int level_tab)
        {
            var privileges = Bean<VIPMan>.Instance.GetVIPPrivileges(level_tab);
            List<VIPPrivilegeDesc> privilegeData = new List<VIPPrivilegeDesc>();
            // Levels above 0 have a recharge-target row first and a previous-level row last, with
            // the normal privileges between them. Level 0 has normal rows only.
            if (level_tab > 0)
            {
                privilegeData.Add(new VIPPrivilegeDesc() { type = VIPPrivilegeDescType.RechargeDesc, level = level_tab });
            }
            for (int i = 0; i < privileges.Length; i++)
            {
                // A privilege is skipped when its key is empty or its localized text is empty.
                if (!String.IsNullOrEmpty(privileges[i].desc) && !String.IsNullOrEmpty(Locale.L(privileges[i].desc)))
                {
                    privilegeData.Add(new VIPPrivilegeDesc() { type = VIPPrivilegeDescType.Normal, privilege = privileges[i], level = level_tab });
                }
            }
            if (level_tab > 0)
            {
                privilegeData.Add(new VIPPrivilegeDesc() { type = VIPPrivilegeDescType.PreLevelDesc, level = level_tab });
            }
            var provider = new ListProvider(privilegeData);
            privilege_list.SetData(provider, true);
        }

        void OnRefreshGifts(int level_tab)
        {
            var conf = Bean<VIPMan>.Instance.GetVIPLevelGifts(level_tab);
			int i = 0;
            // Config items fill the gift icons in order, and the loop below hides the unused ones.
            // The item count must not exceed gifts.Length.
            for (; i < conf.items.Length; ++i)
			{
				gifts [i].SetActiveEx (true);
                gifts [i].Show(conf.items[i]).SetCount(conf.items[i].bonus_count).Params.SetShowTip(true);
			}
            for (int j = conf.items.Length; j < gifts.Length; ++j)
			{
				gifts [j].SetActiveEx (false);
			}
            previous_price.SetTextEx(conf.original_price);
            now_price.SetTextEx(conf.cost.cost_count);

			// Type 3 is the level gift. Once it has been bought the button is disabled, darkened
			// and relabelled.
			bool hasGet = Bean<VIPMan>.Instance.HasAwarded (3, level_tab);
			privilege_award_btn.SetButtonEnabledEx (!hasGet);
			privilege_award_btn.SetDarkenEx (hasGet);
			if (hasGet)
				privilege_award_label.SetTextEx (Locale.L ("ui.gifts.has.buy"));
			else
				privilege_award_label.SetTextEx (Locale.L ("ui.gifts.buy"));
			
        }

        void OnRefreshPrivilegeHint(int level_tab)
        {
            privilege_pre_hint.SetActiveEx(false);
            privilege_next_hint.SetActiveEx(false);
            privilege_hint.SetActiveEx(false);
            int maxLevel = Bean<VIPMan>.Instance.GetMaxVIPLevel();


            // Three separate scans: levels below the tab light the previous-arrow hint, levels
            // above it up to the maximum light the next-arrow hint, and all levels light the main
            // hint. Example: at tab 2 with only level 4 claimable, the next hint and main hint
            // show and the previous hint stays off.
            for (int i = 0; i < level_tab; ++i)
            {
                if (Bean<VIPMan>.Instance.CanPrivilegeAward(i))
                {
                    privilege_pre_hint.SetActiveEx(true);
                    break;
                }
            }

            for (int i = level_tab + 1; i <= maxLevel; ++i)
            {
                if (Bean<VIPMan>.Instance.CanPrivilegeAward(i))
                {
                    privilege_next_hint.SetActiveEx(true);
                    break;
                }
            }

            for (int i = 0; i <= maxLevel; ++i)
            {
                if (Bean<VIPMan>.Instance.CanPrivilegeAward(i))
                {
                    privilege_hint.SetActiveEx(true);
                    break;
                }
            }
        }

        void OnRefreshTabButtons(int level_tab)
        {
        }
    }
}
