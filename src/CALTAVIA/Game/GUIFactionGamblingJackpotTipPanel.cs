/*
 * Overlay panel that queues jackpot notices and shows them one after another from a pool of
 * GUIFactionGamblingJackpotTip objects. Each refresh takes tipData from the command and clears it
 * so the same entry is not queued twice, then schedules ShowTip after a delay that grows with the
 * queue length. ShowTip moves the oldest entry into a pooled tip. When a tip's tween ends, HideTip
 * returns it to the pool, restacks panel depths, and closes the window once nothing is queued or
 * showing.
 */
using System.Collections.Generic;
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionGamblingJackpotTipPanel : GUIWindow
    {
        #region UI
        public GameObject goJackpotTip;
        #endregion

        public class Cmd : CmdBase
        {
            public DataFactionGamblingPacketHistory tipData = null;

            public Cmd() : base(CmdID.CmdFactionGamblingJackpotTip)
            {
            }
        }

        private GameObjectPool tipPool = null;
        private LinkedList<DataFactionGamblingPacketHistory> tipDatas = new LinkedList<DataFactionGamblingPacketHistory>();
        private List<GameObject> activeTips = new List<GameObject>();
        /// <summary>
        /// Spacing in seconds between queued tips. Example: the first entry added to an empty queue
        /// shows after 0.2 s, and a second one added right after shows after 0.4 s.
        /// </summary>
        private const float intervalTime = 0.2f;

        protected override void OnInit()
        {
            tipPool = new GameObjectPool(this.goJackpotTip);
        }

        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            if(cmd != null)
            {
                if (cmd.tipData != null)
                {
                    AddTip(cmd.tipData);
                    cmd.tipData = null;
                }
            }
        }

        private void AddTip(DataFactionGamblingPacketHistory tipData)
        {
            tipDatas.AddLast(tipData);

            // Each delay is measured from the moment its entry is added, and ShowTip always takes
            // the oldest entry rather than this specific one.
            Bean<TimeMan>.Instance.AddWaitTimeAction(tipDatas.Count * intervalTime, ShowTip);
        }

        private void ShowTip()
        {
            LinkedListNode<DataFactionGamblingPacketHistory> node = tipDatas.First;
            if(node == null)
            {
                return;
            }

            tipDatas.RemoveFirst();

            GameObject go = tipPool.Alloc();
            GameObjectUtil.SetParent(go, this.transform, false);
            GUIFactionGamblingJackpotTip tipItem = go.GetComponent<GUIFactionGamblingJackpotTip>();
            tipItem.SetTweenFinishedEvent(HideTip);
            tipItem.SetData(node.Value);

            activeTips.Add(go);

            ResetTipDepth();
        }

        /// <summary>
        /// Each tip's panel depth equals its index in activeTips, so tips shown later get higher
        /// depths; the panels are then re-sorted.
        /// </summary>
        private void ResetTipDepth()
        {
            for (int i = 0, iLength = activeTips.Count; i < iLength; i++)
            {
                activeTips[i].GetComponent<UIPanel>().depth = i;
            }

            SortUIPanels();
        }

        private void HideTip(GameObject goTip)
        {
            if(null == goTip)
            {
                LogMan.Crash("Jackpot tip is null,delete failed!");
                return;
            }

            activeTips.Remove(goTip);
            tipPool.Dealloc(goTip);

            ResetTipDepth();

            // The window closes only when no tip is on screen and none is waiting in the queue.
            if(0 >= activeTips.Count && 0 >= tipDatas.Count)
            {
                Finish();
            }
        }
    }
}
