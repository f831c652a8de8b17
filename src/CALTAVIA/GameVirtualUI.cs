/*
 * Implements the game's UI interface by forwarding each request to the game's UI helpers, dialog
 * creator and UI manager. The dialog calls wrap the command returned by the dialog creator in a
 * GameVirtualWindow, so callers can later check or close the dialog. The isOverLockUI flag picks
 * between the normal dialog and the variant shown over the lock UI. ShowUI maps a command id to a
 * navigation command. OnInit hooks item recommendations to the item manager, and achievement
 * notices are passed on to the SDK manager.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// 游戏表现层的 UI 操作接口的具体实现
    /// </summary>
    public class GameVirtualUI : IVirtualUI
    {
        /// <summary>
        /// 显示一个简单信息提示
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMessage(string msg)
        {
            CALTAVIA.Game.UIUtils.ShowSystemNormalMessage(msg);
        }

        public void ShowErrorMessage(string msg)
        {
            CALTAVIA.Game.UIUtils.ShowSystemErrorMessage(msg);
        }

        public void ShowNetworkErrorMessage(string msg)
        {
            CALTAVIA.Game.UIUtils.ShowNetworkErrorMessage(msg);
        }

        public void DarkScreen(bool darken)
        {
            CALTAVIA.Game.UIUtils.DarkScreen(darken);
        }

        /// <summary>
        /// 显示一个 YES NO 的对话框
        /// </summary>
        /// <param name="title"></param>
        /// <param name="msg"></param>
        /// <param name="yes"></param>
        /// <param name="no"></param>
        /// <param name="result"></param>
        public IVirtualWindow ShowYesNoMessage(string title, string msg, string yes, string no, Action<bool> result, bool isOverLockUI)
        {
            if (isOverLockUI)
                return new GameVirtualWindow(CALTAVIA.Game.DialogCreator.ShowYesNoMessageOverLockUI(title, msg, yes, no, result));
            else
                return new GameVirtualWindow(CALTAVIA.Game.DialogCreator.ShowYesNoMessage(title, msg, yes, no, result));
        }

        public IVirtualWindow ShowYesMessage(string msg, string btn, Action clicked, bool isOverLockUI)
        {
            if (isOverLockUI)
                return new GameVirtualWindow(CALTAVIA.Game.DialogCreator.ShowYesMessageOverLockUI(msg, btn, clicked));
            else
                return new GameVirtualWindow(CALTAVIA.Game.DialogCreator.ShowYesMessage(msg, btn, clicked));
        }

        public void ShowReturnCityBox(string msg, string btn, bool isOverLockUI)
        {
            // The listener fires when the dialog node finishes. Its cleanup runs only if the
            // dungeon manager exists; otherwise closing the box has no further effect.
            UINodeEventListener listener = new UINodeEventListener();
            listener.onNodeFinish = delegate (UINodeEvent node)
            {
                if (Bean<DungeonMan>.Instance != null)
                {
                    //清除副本数据
                    Bean<DungeonMan>.Instance.Data.ClearCurDungeon();

                    // The exit operator is reset after the dungeon data is cleared and before
                    // ExitBattle is called, so the battle exit runs with no pending exit
                    // operation.
                    Singleton<DataRun>.Instance.dungeons.exitOperator = DungeonExitOperator.None;//清除当前操作类型
                    Singleton<CALTAVIA.Game.Game>.Instance.ExitBattle();
                }
            };
            // The dialog command is not returned here, so unlike ShowYesMessage the caller gets no
            // window handle to check or close.
            if (isOverLockUI)
                CALTAVIA.Game.DialogCreator.ShowYesMessageOverLockUI(msg, btn, listener);
            else
                CALTAVIA.Game.DialogCreator.ShowYesMessage(msg, btn, listener);

        }

        public void TryShowUrgentMessage()
        {
            CALTAVIA.Game.GUIUrgentMsg.TryShowUrgentMsg();
        }

        public void FindFaction(int alias)
        {
            CALTAVIA.Game.FactionUITool.OpenFactionFind(alias);
        }

        public void ShowUI(CmdID cmd, object data = null)
        {
            // Only the VIP branch returns early; the others end the method anyway. Ids matched by
            // no branch do nothing, and data is used only by the general popup.
            if (CmdID.CmdVIPMain == cmd)
            {
                CALTAVIA.Game.VipUITool.OpenVIPChargeView();
                return;
            }
            else if (CmdID.CmdAchievementGot == cmd)
            {
                UIMan.Instance.NavigateShow(new CALTAVIA.Game.GUIAchievementGot.Cmd());
            }
            else if (CmdID.CmdFactionWarReportsMainTown == cmd)
            {
                UIMan.Instance.NavigateShow(new Game.GUIFactionWarReports.Cmd());
            }
            else if (CmdID.CmdGeneralPopupWindow == cmd)
            {
                UIMan.Instance.NavigateShow(new Game.GUIPopupWindow.Cmd(data));
            }
            else if (CmdID.CmdServerBattleOnceReport == cmd)
            {
                // These two ids have no dedicated command class and open through the generic
                // CmdUniversal carrying the same id.
                UIMan.Instance.NavigateShow(new CmdUniversal(CmdID.CmdServerBattleOnceReport));
            }
            else if (CmdID.CmdWeddingCeremonyList == cmd)
            {
                UIMan.Instance.NavigateShow(new CmdUniversal(CmdID.CmdWeddingCeremonyList));
            }
        }

        public void HideUIIfActived(CmdID cmd)
        {
            UIMan.Instance.NavigateHide(cmd);
        }

        public void OpenModule(ModuleName module, int id)
        {
            CALTAVIA.Game.JumpTool.OpenModule(module, id, ActivityType.NONE);
        }

        public void CloseRoomUIByForce()
        {
            // Both room info views are hidden unconditionally, whichever of them is open.
            UIMan.Instance.NavigateHide(CmdID.CmdTeamDungeonRoomInfo);
            UIMan.Instance.NavigateHide(CmdID.CmdThreeTeamDungeonRoomInfo);
        }

        public string GetRemoteName(IRemoteName r)
        {
            // Returns the abbreviated form of the remote player's name.
            return Game.RemotePlayerTool.GetRemoteNameAbbr(r);
        }

        public void OnInit()
        {
            // init show item recommend callback
            ItemMan itemMan = Bean<ItemMan>.Instance;
            // Each call to OnInit adds one more subscription of the recommendation handler.
            itemMan.OnReceiveNewRecommandGift += Game.GUIItemRecommend.TryShowItemRecommend;
        }

        public void OpenUrl(string url)
        {
            Application.OpenURL(url);
        }

        public void DoAutoLogin()
        {
            // Auto login runs only when the enter command is active and at least one last-server
            // entry exists.
            if (UIMan.Instance.GetCmdActivity(CmdID.CmdEnter) && Bean<EnterMan>.Instance.lastServerListData.Count > 0)
            {
                UIMan.Instance.GetWindow<Game.GUIEnter>(WindowID.WinEnter).DoAutoLogin();
            }
        }

        public bool CheckCostAndCondition(ConfCost[] costs, bool prompt, int multiplicator)
        {
            return Game.CostOrConditionCheckTool.CheckCostAndCondition(costs, prompt, multiplicator);
        }

        public void NoticeAchievementOutside(ConfAchievementForOutside confOutside)
        {
            // A null config is ignored. The id is always logged, but the SDK is told only when a
            // description exists, and it receives the localized text.
            if (confOutside != null)
            {
                LogMan.Log("NoticeAchievementOutside : " + confOutside.id);
                if (!string.IsNullOrEmpty(confOutside.desc))
                    SDKMan.Instance.OnAchivementUnlocked(Locale.L(confOutside.desc));
            }
        }
    }
}
