/*
 * Queues reward lists and shows them as floating dialogs, one batch at a time. OnRefresh hands the
 * command's bonus list to AddDialog, which splits it into batches of at most five and queues them
 * in datas. Update then takes one batch every 0.2 seconds and shows it in a pooled dialog. At most
 * five dialogs stay on screen, stacked by depth, and each goes back to the pool when its tween
 * finishes. The window hides itself once the queue and the shown dialogs are both empty.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 获得道具的飘字奖励窗口；变成独立的窗口，总显示，多个飘字可以叠加显示
    /// </summary>
    public class GUIGetItemPanel : GUIWindow
    {
        /// <summary>
        /// Pending batches, oldest first; each holds at most canShowItemMaxCount rewards.
        /// </summary>
        private LinkedList<List<ConfBonus>> datas = new LinkedList<List<ConfBonus>>();
        /// <summary>
        /// Dialogs on screen in the order they were shown; a dialog's list index becomes its panel
        /// depth.
        /// </summary>
        private List<GameObject> dialogs = new List<GameObject>();
        public GameObject goGetItem;
        private const int canShowDialogMaxCount = 5;
        private const int canShowItemMaxCount = 5;
        private GameObjectPool getItemPool; 

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        /// <summary>
        /// Time.time when the last batch was shown, so batches are spaced by at least waitTime.
        /// </summary>
        float time;
        private const float waitTime = 0.2f;

        void Update()
        {
            if (datas.Count > 0)
            {
                if ((Time.time - time) > waitTime)
                {
                    time = Time.time;
                    AddFloatDialog();
                }
            }
        }

        void AddDialog(List<ConfBonus> bonusDatas)
        {
            // The pool is built on first use, so goGetItem must be assigned before the first
            // refresh that carries rewards.
            if (getItemPool == null)
                getItemPool = new GameObjectPool(goGetItem);
            AddDatas(bonusDatas);
        }

        void AddDatas(List<ConfBonus> bonusDatas)
        {
            // The loop makes (Count - 1) / 5 + 1 batches: for 12 rewards it runs i = 0..2 with
            // sizes 5, 5 and 2. GetRange copies the range, so the caller may clear its list
            // afterwards.
            for (int i = 0; i <= (bonusDatas.Count - 1) / canShowItemMaxCount; i++)
            {
                int size = bonusDatas.Count - i * canShowItemMaxCount;
                if (size > canShowItemMaxCount)
                {
                    size = canShowItemMaxCount;
                }
                datas.AddLast(bonusDatas.GetRange(i * canShowItemMaxCount, size));
            }
        }

        void AddFloatDialog()
        {
            GameObject dialog = getItemPool.Alloc();
            GameObjectUtil.SetParent(dialog, this.transform, false);
            GUIGetItem guiGetItem = dialog.GetComponent<GUIGetItem>();
            LinkedListNode<List<ConfBonus>> value = datas.First;
            if (value != null) {
                // The batch is copied before its node is removed, so the dialog gets a list of its
                // own.
                List<ConfBonus> _value = new List<ConfBonus>();
                _value.AddRange(value.Value);
                datas.RemoveFirst();
                guiGetItem.SetDate(_value);

                // When the dialog's tween finishes, DeleteDialog is called with that dialog.
                guiGetItem.SetTweenFinishedEvent(DeleteDialog);

                dialogs.Add(dialog);
                // Only one dialog is added per call, so removing just the oldest keeps the count
                // at five or fewer.
                CheckDialogCount();
                ReSetDialogDepth();
            }
        }

        void ReSetDialogDepth()
        {
            for (int i = 0; i < dialogs.Count; i++)
            {
                // Later dialogs get a higher depth, so the newest one draws on top.
                dialogs[i].GetComponent<UIPanel>().depth = i;
            }
            SortUIPanels();
        }

        void CheckDialogCount()
        {
            if (dialogs.Count > canShowDialogMaxCount)
            {
                DeleteDialog(dialogs[0]);
            }
        }

        void DeleteDialog(GameObject go)
        {
            if (go == null)
            {
                LogMan.Crash("GetItemDialog is null,delete failed!");
                return;
            }
            getItemPool.Dealloc(go);
            dialogs.Remove(go);
            ReSetDialogDepth();
            // The window closes only when nothing is waiting and nothing is shown, so queued
            // batches still get shown after the last dialog leaves.
            if (datas.Count<=0 && dialogs.Count <= 0)
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGetItemPanel, null, false);
            }           
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            Cmd cmd = GetCmd<Cmd>();
                        
            //判空用if更为简洁
            if (cmd != null && cmd._bonusDatas != null && cmd._bonusDatas.Count != 0)
            {
                AddDialog(cmd._bonusDatas);
                // Clearing the command's list stops the same rewards from being queued again on a
                // later refresh; the queued batches are separate copies.
                cmd._bonusDatas.Clear();
            }
            else
            {
                //窗口打开状态才关闭
                if (datas.Count == 0 && dialogs.Count == 0)
                {
                    Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGetItemPanel, null, false);
                }
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Walks backwards because DeleteDialog removes each entry from dialogs.
            for (int i = dialogs.Count-1; i >= 0; i--)
                DeleteDialog(dialogs[i]);
        }

        public class Cmd : CmdBase
        {
            public List<ConfBonus> _bonusDatas;

            public Cmd() : base(CmdID.CmdGetItemPanel)
            {
            }

            public void SetDatas(List<ConfBonus> bonusDatas)
            {
                _bonusDatas = bonusDatas;
            }
        }
    }
}
