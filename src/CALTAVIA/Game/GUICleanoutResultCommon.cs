/*
 * Standard cleanout result window that binds the controller's results to a vertical layout and
 * keeps it scrolled to the newest entry. It also wires the close, again and finish buttons. An
 * update with a probable-drop list first shows that window, and the next request waits until it
 * closes.
 */
using System;
using CALTAVIA.Game;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICleanoutResultCommon : GUICleanoutResultBase
    {
        public UIScrollView scrollView;
        public VerticalDataSetLayout itemList;
        protected readonly ListProvider provider = new ListProvider();

        protected override void OnInit()
        {
            InitEventHandler();
        }

        void InitEventHandler()
        {
            btnClose.OnClick(OnClickClose);
            btnCleanoutAgain.OnClick(OnClickCleanoutAgain);
            btnCleanoutCompleted.OnClick(OnClickCleanoutNow);
        }

        protected override void OnClickClose()
        {
            if (cleanoutController.IsCleanoutFinished())
            {
                Bean<UIMan>.Instance.NavigateHide(Command.ID);
            }
            else
            {
                // Closing mid-cleanout keeps the window open and requests all remaining results at
                // once; for example, RealCount 10 with 4 shown requests 6.
                cleanoutController.RequestToDisplay(cleanoutController.RealCount - cleanoutController.DataList.Count);
            }
        }

        protected virtual void OnClickCleanoutAgain()
        {
            int cleanoutCount = cleanoutController.CleanoutAgainCount;
            ConfDungeon cd = Config.Get<ConfDungeon>(cleanoutController.DungeonId);
            if (cd != null)
            {
                // Stops without resetting when the cost cannot cover even one run.
                bool enough = DungeonTool.CheckDungeonCostIsEnough(cd.id, true, 1);
                if (!enough)
                {
                    return;
                }
                int maxteimes = DungeonMan.GetMaxTimesForDungeonCost(cleanoutController.DungeonId);
                // Caps the repeat count by how many runs the cost allows, so CleanoutAgainCount 10
                // with 3 affordable gives 3. When the dungeon config is missing, the uncapped
                // count is used.
                cleanoutCount = Mathf.Min(cleanoutController.CleanoutAgainCount, maxteimes);
            }
           
            
            cleanoutController.Reset(cleanoutCount);
            RefreshGrid(false);


            provider.Set(cleanoutController.DataList);
            itemList.SetData(provider);
            ScrollToBottom();
            if (GUIHeroFightPowerIndicator.Instance != null)
            {
                // Stays paused until ProcessLevelUp in the base class resumes it.
                GUIHeroFightPowerIndicator.Instance.PauseAnim = true;
            }
            // Restarts the one-by-one result loop.
            cleanoutController.RequestToDisplay(1);
        }

        protected virtual void OnClickCleanoutNow()
        {
            // Does nothing until the cleanout has finished.
            if (cleanoutController.IsCleanoutFinished())
            {
                Bean<UIMan>.Instance.NavigateHide(GetCmd<Cmd>().ID);
            }
        }

        protected override void OnSetResultList()
        {
            provider.Set(cleanoutController.DataList);
            itemList.SetData(provider);
        }

        protected override void OnControllerUpdate(int count)
        {
            provider.Set(cleanoutController.DataList);
            itemList.SetData(provider);
            ScrollToBottom();
            if (cleanoutController.ProbableDropList != null && cleanoutController.ProbableDropList.Count > 0)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIProbableDropList.Cmd(cleanoutController.ProbableDropList), new UINodeEventListener
                {
                    onNodeFinish = (evt) => _OnCleanoutSuccess()
                });
            }
            else
            {
                _OnCleanoutSuccess();
            }
        }

     
        protected override void ScrollToBottom()
        {
            scrollView.DisableSpring();
            // When the list is taller than the panel, moves by the overflow plus clip softness and
            // offset to bring the last entry into view; otherwise moves by the clip offset only.
            if (itemList.GetHeight() > scrollView.panel.height)
                scrollView.MoveRelative(
                    new Vector3(0, itemList.GetHeight() - scrollView.panel.height + scrollView.panel.clipSoftness.y + scrollView.panel.clipOffset.y, 0));
            else
            {
                scrollView.MoveRelative(new Vector3(0, scrollView.panel.clipOffset.y, 0));
            }
        }
    }
}
