using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    /// <summary>
    /// One row of a repeated quick-raid. It shows drops, the main fragment result and the
    /// currencies.
    /// </summary>
    public class GUITreasurePlunderCleanoutItem : UIListItem
    {
        public UILabel orderLabel;
        public UILabel resultLabel;
        public UIUnifiedIcon[] monies;
        public UIUnifiedIcon[] dropItems;

        public override bool IsRightItemForData(object d)
        {
            return d is CleanoutData;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            // Every drop icon is hidden first because rows are reused. Awards beyond the icon
            // count are not shown.
            foreach (var item in dropItems)
            {
                item.SetActiveEx(false);
            }
            var data = d as CleanoutData;
            if (data != null)
            {
                if (data.awardList != null && data.awardList.Count > 0)
                {
                    for (int i = 0; i < data.awardList.Count; i++)
                    {
                        if (i < dropItems.Length)
                        {
                            dropItems[i].SetActiveEx(true);
                            dropItems[i].ShowEx(data.awardList[i]);
                        }
                    }
                }
                resultLabel.SetActiveEx(true);
                if (data.mainDropId > 0)
                {
                    // A mainDropId above zero means a fragment was taken, and its coloured name is
                    // shown.
                    resultLabel.SetTextEx(Locale.L("ui.treasure.grab.cleanout.success", Config.Get<ConfItemTreasureFragment>(data.mainDropId).NameWithColor));
                }
                else
                {
                    resultLabel.SetTextEx(Locale.L("ui.treasure.grab.cleanout.nothing"));
                }

                // The order text counts from 1, so index 0 shows as round 1.
                orderLabel.SetTextEx(Locale.L("ui_trial_cleanout_order_desc", index + 1));
                orderLabel.SetActiveEx(true);


                Setcurrency(data.moneyList);
            }
            else
            {
                LogMan.Warning("cleanoutData is null");
            }
        }


        void Setcurrency(List<ConfBonus> moneyList)
        {
            if (monies == null || monies.Length == 0) return;
            for (int i = 0; i < monies.Length; i++)
            {
                // Currency icons past the end of moneyList are hidden. The list itself must not be
                // null.
                if (i >= moneyList.Count)
                    monies[i].SetActiveEx(false);
                else
                {
                    monies[i].SetActiveEx(true);
                    monies[i].ShowEx(moneyList[i]);
                }
            }
        }
    }

    /// <summary>
    /// Result window for repeated quick raids. Closing it after fragments were gained also closes
    /// the opponent list and refreshes the plunder main screen.
    /// </summary>
    public class GUITreasurePlunderCleanoutResult : GUICleanoutResultBase
    {
        public UIList resultList;
        readonly ListProvider provider = new ListProvider();

        /// <summary>
        /// base.OnInit is not called here, so the handlers below are the only setup.
        /// </summary>
        protected override void OnInit()
        {
            InitEventHandler();
        }

        public override void OnClickLockBack()
        {
            OnClickClose();
        }

        void InitEventHandler()
        {
            btnClose.OnClick(OnClickClose);
            btnCleanoutAgain.OnClick(OnClickCleanoutAgain);
            btnCleanoutCompleted.OnClick(OnClickCompleted);
        }

        void OnClickCleanoutAgain()
        {
            var dungeon = Config.Get<ConfDungeon>(cleanoutController.DungeonId);
            if (dungeon != null)
            {
                //如果消耗品不足
                if (!DungeonTool.CheckDungeonCostIsEnough(dungeon.id))
                {
                    return;
                }
            }           
            // The controller is reset before the list is rebound, so old rows are replaced by the
            // new run's data.
            cleanoutController.Reset(cleanoutController.CleanoutAgainCount);

            RefreshGrid(false);
            provider.Set(cleanoutController.DataList, null);
            resultList.SetData(provider);
            ScrollToBottom();

            if (null != GUIHeroFightPowerIndicator.Instance)
            {
                // The power indicator animation is paused while the new raid results come in.
                GUIHeroFightPowerIndicator.Instance.PauseAnim = true;
            }
            // Starts showing results from the first entry.
            cleanoutController.RequestToDisplay(1);

        }

        protected override void OnSetResultList()
        {
            provider.Set(cleanoutController.DataList, null);
            resultList.SetData(provider);
        }

        protected override void ScrollToBottom()
        {
            resultList.ScrollToLast();
        }

        protected override void OnClickClose()
        {
            // A raid still running is stopped and finished before the window closes, so the finish
            // handling still runs.
            if (!cleanoutController.IsCleanoutFinished())
            {
                cleanoutController.StopCleanout();
                OnCleanoutFinish();
            }

            TreasurePlunderCleanoutController controller = cleanoutController as TreasurePlunderCleanoutController;
            if (controller != null && controller.GotFragments())
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasurePlunderOpponentList);
                Bean<UIMan>.Instance.UpdateCmd(CmdID.CmdTreasurePlunderMain);
            }
            if (Command != null)
            {
                Bean<UIMan>.Instance.NavigateHide(Command.ID);
            }
        }

        void OnClickCompleted()
        {
            // Nothing happens until the raid is finished. Unlike close, this path uses Command
            // without a null check.
            if (cleanoutController.IsCleanoutFinished())
            {
                TreasurePlunderCleanoutController controller = cleanoutController as TreasurePlunderCleanoutController;
                if (controller != null && controller.GotFragments())
                {
                    Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasurePlunderOpponentList);
                    Bean<UIMan>.Instance.UpdateCmd(CmdID.CmdTreasurePlunderMain);
                }
                Bean<UIMan>.Instance.NavigateHide(Command.ID);
            }
        }
    }
}
