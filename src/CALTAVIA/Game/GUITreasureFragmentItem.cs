/*
 * A fragment slot in the treasure plunder screen. ShowTreasureFragment stores the fragment config
 * and the owned count, darkens the icon and hides the effect when the count is zero, and binds the
 * click. A tap, or a tutorial click, goes one of two ways. With none owned, it asks
 * TreasurePlunderMan for opponents and opens the opponent list from the callback if any exist.
 * With some owned, it shows a message and, if an opponent list command exists, updates that
 * command's fragment id after a short delay.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITreasureFragmentItem : GUIView
    {
        public GameObject fxGameObject;
        public UIUnifiedIcon UnifiedIcon;
        public Collider     clickCollider;
        private ConfItemTreasureFragment confFragment;
        private int count;

        public int FragmentCount
        {
            get
            {
                return count;
            }
        }
        public void ShowTreasureFragment(ConfItemTreasureFragment item, int count)
        {
            this.confFragment = item;
            this.count = count;
            // The count stays visible on the icon even when it is zero.
            UnifiedIcon.Params.HideZeroCount = false;
            UnifiedIcon.ShowEx(confFragment);

            // 不足灰色、足够高亮
            UnifiedIcon.SetDarken(this.count == 0);
            fxGameObject.SetActiveEx(this.count != 0);

            // Existing click handlers are reset before binding, since this method can run again
            // for the same slot.
            clickCollider.ResetOnClick();
            clickCollider.OnClick(OnClick);
        }

        /// <summary>
        /// This lets the tutorial drive the same path as a real tap.
        /// </summary>
        public void TutorialClick()
        {
            OnClick();
        }

        void OnClick()
        {
            if (count == 0)
            {
                // ShowPlunder runs as the request's callback, so it checks the opponent data only
                // after the request returns.
                Bean<TreasurePlunderMan>.Instance.RequestPlunderOpponents(confFragment, ShowPlunder);

            }
            else
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui.treasure.have.fragment"));
                GUITreasurePlunderOpponentList.Cmd cmd = Bean<UIMan>.Instance.GetCmd<GUITreasurePlunderOpponentList.Cmd>(CmdID.CmdTreasurePlunderOpponentList);
                // The update runs only when the opponent list command exists. It is deferred 0.2
                // seconds through TimeMan and sets the list's fragment id from DataRun's plunder
                // fragment id.
                if (cmd != null)
                    Bean<TimeMan>.Instance.AddWaitTimeAction(0.2f, () => Bean<UIMan>.Instance.UpdateCmd<GUITreasurePlunderOpponentList.Cmd>(listCmd => listCmd.fragmentId = Singleton<DataRun>.Instance.plunders.PlunderFragmentId));
            }
        }

        void ShowPlunder()
        {
            // When no opponent is found for this fragment, only a warning is logged and no window
            // opens.
            if (Singleton<DataRun>.Instance.plunders.HasOpponent(confFragment))
            {
                Bean<UIMan>.Instance.NavigateShow(new GUITreasurePlunderOpponentList.Cmd(confFragment.id));
            }
            else
            {
                LogMan.Warning("没有找到夺宝对手");
            }
        }

    }
}
