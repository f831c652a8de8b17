/*
 * The carrier panel of the setout window. It has a carrier tab with the rolled carrier's sprite,
 * quality, income icons and PVP text, and an income tab listing the bonuses for each carrier
 * colour. RefreshUI reads the run's current carrier colour. With no colour it shows only the
 * income tab and locks the team and quick-sail buttons; otherwise it fills the carrier tab and
 * unlocks them. The lock flag set by ChangeBtnState gates the team, quick-sail and tab clicks, so
 * a locked panel cannot switch tabs or start a transport.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportSetoutCarrierInfo : GUIView
    {
        // ---- 飞船信息 ----
        public GameObject carrierArea;

        // 飞船图片
        public UISprite spriteCarrier;
        public UISprite spriteCarrierBg;

        // 飞船图片特效
        public GameObject goCarrierEffect;

        // 飞船品质
        public UILabel labelQuality;

        // 飞船收益
        public UITransformStatus statusIncome;
        public UIUnifiedIcon[] iconIncomes;

        // 飞船PVP收益
        public UILabel labelPVP;

        // ---- 功能按钮 ----
        public BoxCollider btnTeam;
        public BoxCollider btnQuick;
        /// <summary>
        /// True while the team and quick-sail buttons are darkened. The click handlers check this
        /// flag; the colliders themselves are not disabled.
        /// </summary>
        private bool btnIsLocked;

        // ---- 收益信息 ----
        public UILabel redTipLabel;

        public GameObject incomeArea;
        public GUICrystalTransportSetoutRankAwardItem[] rankAwardItems;
        public GameObject specialVip;
        public UILabel specialVipLabel;
        public UILabel specialTipLabel;

        // 按钮
        public GUICrystalTransportCarrierInfoTab carrierTab;
        public GUICrystalTransportCarrierInfoTab incomeTab;

        /// <summary>
        /// Starts locked; only RefreshUI unlocks, once a carrier colour is present.
        /// </summary>
        public void Init()
        {
            ChangeBtnState(true);
            RegisterUIEvents();
        }

        private void RegisterUIEvents()
        {
            UIEventUtils.OnClick(btnTeam, OnClickBtnTeam);
            UIEventUtils.OnClick(btnQuick, OnClickBtnQuick);

            UIEventUtils.OnClick(carrierTab, OnClickCarrierTab);
            UIEventUtils.OnClick(incomeTab, OnClickIncomeTab);
        }

        /// <summary>
        /// The income list is built first, then RefreshUI decides which tab is visible.
        /// </summary>
        public void OnShow()
        {
            RefreshIncomeArea();
            RefreshUI();
        }

        /// <summary>
        /// Slots 0 to 5 show White, Green, Blue, Purple, Orange and Red, in that order. With 8
        /// items, slots 6 and 7 are hidden. With 3 items, only White, Green and Blue are filled.
        /// </summary>
        public void RefreshIncomeArea()
        {
            var count = rankAwardItems.Length;
            if (count > 0)
            {
                rankAwardItems[0].SetActiveEx(true);
                rankAwardItems[0].OnRefresh(RaffleColorType.White);
            }
            if (count > 1)
            {
                rankAwardItems[1].SetActiveEx(true);
                rankAwardItems[1].OnRefresh(RaffleColorType.Green);
            }
            if (count > 2)
            {
                rankAwardItems[2].SetActiveEx(true);
                rankAwardItems[2].OnRefresh(RaffleColorType.Blue);
            }
            if (count > 3)
            {
                rankAwardItems[3].SetActiveEx(true);
                rankAwardItems[3].OnRefresh(RaffleColorType.Purple);
            }
            if (count > 4)
            {
                rankAwardItems[4].SetActiveEx(true);
                rankAwardItems[4].OnRefresh(RaffleColorType.Orange);
            }
            if (count > 5)
            {
                rankAwardItems[5].SetActiveEx(true);
                rankAwardItems[5].OnRefresh(RaffleColorType.Red);
            }

            for (int i = 6; i < count; i++)
            {
                rankAwardItems[i].SetActiveEx(false);
            }

            // The VIP hint is shown only while the special roll privilege is not open, together
            // with the VIP level that opens it.
            specialVip.SetActiveEx(!Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.FACTION_CRYSTAL_TRANSPORT_SPECIAL_ROLL));
            specialVipLabel.SetTextEx(Bean<VIPMan>.Instance.GetPrivilegeOpenLevel(ConfVIP.PrivilegeType.FACTION_CRYSTAL_TRANSPORT_SPECIAL_ROLL).ToString());
            specialTipLabel.SetTextEx(Locale.L("ui_crystal_transport_special_tip", Config.crystaltransportconst.special_income_factor * 100));
        }
        #region Refresh
        /// <summary>
        /// needShowEffct matters only when a colour is set; with no colour the effect object is
        /// always hidden.
        /// </summary>
        public void RefreshUI(bool needShowEffct = false)
        {
            DataFaction myFaction = Bean<LocalUserFactionMan>.Instance.MyFaction;
            // Income is looked up by faction level further down, so without a faction the panel
            // leaves for the main town instead of drawing.
            if (myFaction == null)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.Lost);
                Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true);
                return;
            }

            DataCrystalTransportRun run = Singleton<DataRun>.Instance.crystalTransportData;

            // No carrier has been rolled yet, so the carrier visuals are hidden, the income tab is
            // shown on its own and the buttons are locked.
            if (RaffleColorType.None == run.crystalColor)
            {
                // ---- 飞船信息 ----
                // 飞船主图片
                spriteCarrier.color = Color.white;
                spriteCarrier.SetActiveEx(false);
                // 飞船背景图片
                spriteCarrierBg.SetActiveEx(false);
                // 飞船图片特效
                goCarrierEffect.SetActiveEx(false);
                // 飞船品质
                labelQuality.SetActiveEx(false);
                // 飞船收益
                statusIncome.SetStatus("0", true);
                // 飞船pvp
                labelPVP.SetActiveEx(false);
                // The income area is forced on and the carrier tab hidden, because there is no
                // carrier to show.
                incomeArea.SetActiveEx(true);
                carrierArea.SetActiveEx(false);

                incomeTab.SetSelected(true);
                carrierTab.SetActiveEx(false);

                ChangeBtnState(true);
            }
            else
            {
                // ---- 飞船信息 ----
                // 飞船主图片
                spriteCarrier.SetActiveEx(true);
                CarrierSpriteHelp.SetCarrierSprite(spriteCarrier, run.crystalColor);
                // 飞船背景图片
                spriteCarrierBg.SetActiveEx(true);
                CarrierSpriteHelp.SetCarrierBackgroundSprite(spriteCarrierBg, run.crystalColor);
                // 飞船图片特效
                goCarrierEffect.SetActiveEx(needShowEffct);
                // 飞船品质
                labelQuality.SetActiveEx(true);
                labelQuality.SetTextEx(Locale.L("ui_crystal_transport_target_color",
                    CrystalTransportTool.GetColorString(run.crystalColor)));

                // Income depends on both the carrier colour and the faction's level.
                List<ConfBonus> bonuses = NetDataUtil.GetTransportIncome(run.crystalColor, myFaction.Level);
                // The count is capped at the number of icons: 5 bonuses with 3 icons shows 3.
                // Icons past the count keep whatever state they had before.
                int count = (bonuses.Count <= iconIncomes.Length) ? bonuses.Count : iconIncomes.Length;
                statusIncome.SetStatus(count.ToString(), true);
                for (int i = 0; i < count; ++i)
                {
                    // A null entry or one with a zero count hides its icon instead of showing an
                    // empty one.
                    if (bonuses[i] != null && bonuses[i].bonus_count > 0)
                    {
                        iconIncomes[i].SetActiveEx(true);
                        iconIncomes[i].ShowEx(bonuses[i]);
                    }
                    else
                    {
                        iconIncomes[i].SetActiveEx(false);
                    }
                }

                // 飞船pvp
                var quality = Config.crystaltransportconst.quality[(int)run.crystalColor];
                // The quality table is indexed by the colour's integer value; a null entry hides
                // the PVP text.
                if (quality == null)
                {
                    labelPVP.SetActiveEx(false);
                }
                else
                {
                    labelPVP.SetActiveEx(true);
                    labelPVP.SetTextEx(Locale.L(quality.incomeDesc));
                }

                // 航线提示文字
                redTipLabel.SetActiveEx(run.crystalColor == RaffleColorType.Red);
                // The tip text is set even when the label is hidden, using the special factor
                // times 100.
                redTipLabel.SetTextEx(Locale.L("ui_crystal_transport_special_tip", Config.crystaltransportconst.special_income_factor * 100));

                // With a carrier present, the carrier tab is shown and selected and the income tab
                // is deselected.
                incomeArea.SetActiveEx(false);
                carrierArea.SetActiveEx(true);

                incomeTab.SetSelected(false);
                carrierTab.SetActiveEx(true);
                carrierTab.SetSelected(true);

                // Unlocks the team and quick-sail buttons now that a carrier exists.
                ChangeBtnState(false);
            }
        }

        #endregion

        #region Event Handle

        /// <summary>
        /// Passing true locks the panel: both buttons are darkened and their handlers ignore input,
        /// as do the tab switches.
        /// </summary>
        public void ChangeBtnState(bool state)
        {
            btnIsLocked = state;
            btnTeam.SetDarkenEx(btnIsLocked);
            btnQuick.SetDarkenEx(btnIsLocked);
        }

        private void OnClickBtnTeam()
        {
            // Team entry does nothing while locked, whereas quick sail shows a message.
            if (!btnIsLocked)
            {
                Bean<RoomMan>.Instance.CommitCrystalTransportRoomEnter(0, 0);
            }
        }

        private void OnClickBtnQuick()
        {
            // A locked quick sail shows a localized message explaining the lock instead of doing
            // nothing.
            if (btnIsLocked)
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_sail_locked"));
            }
            else
            {
                CrystalTransportMan cstMan = Bean<CrystalTransportMan>.Instance;
                // Inside the double-time window the transport starts at once. Outside it, a yes/no
                // dialog asks first, and only a yes answer commits the same call.
                if (cstMan.IsInDoubleTime())
                {
                    cstMan.CommitCrystalTransportGo(0, true);
                }
                else
                {
                    LogMan.Log("IsInDoubleTime Is False CurTime:" + (Bean<TimeMan>.Instance.Now).ToString());
                    string title = Locale.L("ui_crystal_transport_double_time_confirm_title");
                    string content = Locale.L("ui_crystal_transport_double_time_confirm_content");
                    string yes = Locale.L("ui_crystal_transport_double_time_confirm_yes");
                    string no = Locale.L("ui_crystal_transport_double_time_confirm_no");
                    UINodeEventListener listener = new UINodeEventListener();
                    // BoolenParam carries the dialog's choice; a no answer leaves the transport
                    // unsent.
                    listener.onNodeFinish = (our) =>
                    {
                        if (our.BoolenParam)
                        {
                            cstMan.CommitCrystalTransportGo(0, true);
                        }
                    };
                    DialogCreator.ShowYesNoMessage(title, content, yes, no, listener);
                }
            }
        }

        /// <summary>
        /// Tab switches are blocked while locked. The tab views are null-checked before use, but
        /// the area objects are used directly.
        /// </summary>
        private void OnClickCarrierTab()
        {
            if (!btnIsLocked)
            {
                if (carrierTab != null)
                    carrierTab.SetSelected(true);
                carrierArea.SetActiveEx(true);

                if (incomeTab != null)
                    incomeTab.SetSelected(false);
                incomeArea.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Mirrors the carrier tab handler with the selection reversed, so exactly one area is
        /// active after a click.
        /// </summary>
        private void OnClickIncomeTab()
        {
            if (!btnIsLocked)
            {
                if (carrierTab != null)
                    carrierTab.SetSelected(false);
                carrierArea.SetActiveEx(false);

                if (incomeTab != null)
                    incomeTab.SetSelected(true);
                incomeArea.SetActiveEx(true);
            }
        }
        #endregion
    }
}
