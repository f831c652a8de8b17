/*
 * A list row that shows one alert message: its title, its content, the time since it was sent, and
 * an optional jump button. The crystal-transport robbed alert gets its own handling. If the player
 * has not yet revenged and the revenge window (sendTime plus revengeTime minus 5) is still open, a
 * countdown replaces the time label and the button opens a revenge dialog. Once the player has
 * revenged, a fixed label replaces the button. When the countdown ends, TimeDue re-runs
 * RefreshContent so the row changes layout; other alerts jump to their configured path when one is
 * set.
 */
using CALTAVIA.Unity;
using LuaInterface;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class UIAlertMsgListItem : UIListItem
    {
        #region ui控件

        public UILabel title;
        public UILabel content;
        public UILabel timeLabel;
        public GameObject btnJump;
        public UILabel jumpLabel;
        public UILabel noBtnLabel;
        public GUICountdownLabel countDownLabel;

        #endregion

        #region 生命周期

        protected override void OnStart()
        {
            base.OnStart();

            UIEventUtils.OnClick(btnJump, OnJumpClicked);

            // Subscribed in OnStart, so the handler is added each time OnStart runs.
            if (countDownLabel != null)
                countDownLabel.TimeDue += (sender, e) => OnTimeDueRefresh();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (countDownLabel != null)
            {
                // Installs the localized countdown formatter unless one of this type is already
                // set.
                LabelCountdownTextCustomizer customizer = countDownLabel.Customizer as LabelCountdownTextCustomizer;
                if (customizer == null)
                {
                    countDownLabel.Customizer = new LabelCountdownTextCustomizer();
                }
            }
        }

        protected void OnDisable()
        {
            // Stops the running countdown when the row is disabled.
            if (countDownLabel != null)
                countDownLabel.End();
        }

        #endregion

        #region 点击事件

        private void OnJumpClicked()
        {
            DataAlertItem alertItem = DataItem.data as DataAlertItem;
            if (alertItem == null)
                return;

            ConfAlertMessage confAM = alertItem.Conf; //alert config
            if (confAM != null)
            {
                // Uses the same window check as RefreshContent. Once the window has passed, a
                // robbed alert falls through to the normal jump path when one is set.
                if (confAM.id == Config.alertmessageconst.crystal_transport_be_robbed_message_id
                    && Bean<TimeMan>.Instance.Now < alertItem.sendTime + Config.crystaltransportconst.revengeTime - 5)
                {
                    LocalUserFactionMan factionMan = Bean<LocalUserFactionMan>.Instance;
                    if (factionMan.MyFaction != null)
                    {
                        // Alert arguments by position: 3 revenge ID, 4 target role ID, 5 quality,
                        // 6 double reward, 8 server ID.
                        string revengeIdStr = alertItem.ArgAtIndex(3);
                        string destRoleIdStr = alertItem.ArgAtIndex(4);
                        string qualityStr = alertItem.ArgAtIndex(5);
                        string doubleRewardStr = alertItem.ArgAtIndex(6);
                        string serverIdStr = alertItem.ArgAtIndex(8);
                        ShowCrystalTransportRevengeUI(revengeIdStr, destRoleIdStr, qualityStr, doubleRewardStr, serverIdStr);
                    }
                    else
                    {
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui_crystal_transport_revenge_no_faction"));
                    }
                }
                else if (confAM.jump_path != 0)
                {
                    JumpTool.JumpTo(confAM.jump_path);
                }
            }
        }

        #endregion

        public override bool IsRightItemForData(object d)
        {
            return d is DataAlertItem;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            RefreshContent(d as DataAlertItem);
        }

        private void OnTimeDueRefresh()
        {
            RefreshContent(DataItem.data as DataAlertItem);
        }

        class LabelCountdownTextCustomizer : GUICountdownLabel.PostCustomizer
        {
            /// <summary>
            /// Wraps the remaining-time text in a localized button string.
            /// </summary>
            public override string Customize(string remainingTimeText, System.TimeSpan remaining)
            {
                return Locale.L("ui.alert.msg.btn.left.time", remainingTimeText);
            }
        }

        #region 刷新显示

        private void RefreshContent(DataAlertItem alertItem)
        {
            if (alertItem == null) return;

            title.SetTextEx(alertItem.title);
            content.SetTextEx(alertItem.content);
            timeLabel.SetTextEx(TimeUtil.FormatTimeSpanBrief(Bean<TimeMan>.Instance.Now - alertItem.sendTime));

            //控件的显示隐藏
            bool timeVisible = true;
            bool jumpBtnVisible = false;
            bool revengeAlreadyBtnVisible = false;
            bool countDownLabelVisible = false;

            ConfAlertMessage confAM = alertItem.Conf; //alert config
            if (confAM != null)
            {
                if (confAM.id == Config.alertmessageconst.crystal_transport_be_robbed_message_id)
                {
                    // Argument 7 is parsed as an int, and a value above 0 counts as revenged;
                    // otherwise the local revenge state for the ID in argument 3 is checked. An
                    // empty argument 7 skips this whole block, leaving only the time label.
                    string doubleRewardStr = alertItem.ArgAtIndex(7);
                    if (!string.IsNullOrEmpty(doubleRewardStr))
                    {
                        bool revenged = int.Parse(doubleRewardStr) > 0;
                        if (!revenged)
                        {
                            string revengeIdStr = alertItem.ArgAtIndex(3);
                            if (!string.IsNullOrEmpty(revengeIdStr))
                            {
                                revenged = Bean<CrystalTransportMan>.Instance.IsLocalRevenged(long.Parse(revengeIdStr));
                            }
                        }
                        if (revenged)
                        {
                            revengeAlreadyBtnVisible = true;
                            noBtnLabel.SetTextEx(Locale.L("ui.alert.msg.btn.jump.crystal.transport.revenge.already"));
                        }
                        else
                        {
                            // For example, with revengeTime 600 and sendTime 1000, revenge is
                            // offered while Now is below 1595. The countdown starts from 1600
                            // minus Now, so this layout stays until the countdown ends and TimeDue
                            // refreshes the row.
                            if (Bean<TimeMan>.Instance.Now < alertItem.sendTime + Config.crystaltransportconst.revengeTime - 5)
                            {
                                timeVisible = false;
                                jumpBtnVisible = true;
                                countDownLabelVisible = true;
                                countDownLabel.SetActiveEx(true);
                                jumpLabel.SetTextEx(Locale.L("ui.alert.msg.btn.jump.crystal.transport.revenge"));
                                if (countDownLabel != null)
                                    countDownLabel.Begin(alertItem.sendTime + Config.crystaltransportconst.revengeTime - Bean<TimeMan>.Instance.Now);
                            }
                            else if (confAM.jump_path != 0)
                            {
                                jumpBtnVisible = true;
                                jumpLabel.SetTextEx(Locale.L(confAM.jumpText));
                            }
                        }
                    }
                }
                else if (confAM.jump_path != 0)
                {
                    jumpBtnVisible = true;
                    jumpLabel.SetTextEx(Locale.L(confAM.jumpText));
                }
            }

            timeLabel.SetActiveEx(timeVisible);
            btnJump.SetActiveEx(jumpBtnVisible);
            noBtnLabel.SetActiveEx(revengeAlreadyBtnVisible);
            countDownLabel.SetActiveEx(countDownLabelVisible);
        }

        /// <summary>
        /// Parses the argument strings, with an empty string giving 0 or false. Without a positive
        /// target role ID, nothing happens. The player data is requested with a callback: on a
        /// result, the callback opens the revenge dialog with the parsed values; on null, it logs
        /// an error.
        /// </summary>
        void ShowCrystalTransportRevengeUI(string revengeIdstr, string desRoleIdStr, string qualityStr, string doubleRewardStr, string serverIdStr)
        {
            long playerid = string.IsNullOrEmpty(desRoleIdStr) ?
                0 : long.Parse(desRoleIdStr);
            if (playerid > 0)
            {
                long revengeId = string.IsNullOrEmpty(revengeIdstr) ?
                    0 : long.Parse(revengeIdstr);
                int quality = string.IsNullOrEmpty(qualityStr) ?
                    0 : int.Parse(qualityStr);
                bool doubleReward = !string.IsNullOrEmpty(doubleRewardStr) && int.Parse(doubleRewardStr) > 0;
                int serverId = string.IsNullOrEmpty(serverIdStr) ?
                    0 : int.Parse(serverIdStr);

                Bean<RemotePlayerMan>.Instance.RequestSimplePlayerData(
                    new PlayerId(playerid),
                    (DataRemotePlayerTroop info) =>
                    {
                        if (info == null)
                        {
                            LogMan.Error("OpenPlayerInfo: RequestRemotePlayerSimpleRoleInfo: info is null.");
                        }
                        else
                        {
                            var uiManager = Bean<UIMan>.Instance;
                            var cmd = new GUIDialogCrystalTransportRevenge.Cmd();
                            cmd.CurrentRemotePlayerInfo = info;
                            cmd.RevengeId = revengeId;
                            cmd.ServerId = serverId;
                            cmd.Quality = quality;
                            cmd.DoubleReward = doubleReward;
                            uiManager.NavigateShow(cmd);
                        }
                    });
            }
        }

        #endregion
    }
}
