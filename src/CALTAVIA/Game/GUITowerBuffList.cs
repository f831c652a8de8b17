/*
 * Fills a window of three buff rows from the trial data's tower buff dictionary. The entries are
 * sorted by chapter id, so the three lowest chapters land in the three rows in order. OnInit wires
 * the close button once, and every OnShow rebuilds the rows from current data. Closing goes
 * through the UI manager's hide navigation for this window's command instead of deactivating the
 * object directly.
 */
using System;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITowerBuffList : GUIWindow
    {
        public Collider closeButton;
        public GUITowerBuffListItem[] listItem;

        protected override void OnInit()
        {
            base.OnInit();

            InitUIEvent();
        }

        protected override void OnShow()
        {
            base.OnShow();

            UpdateShow();
        }

        void OnClickCloseButton()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTowerBuffShow);
        }

        void UpdateShow()
        {
            // The row count is fixed at three; any other length, or a null array, logs a crash and
            // leaves every row showing whatever it showed before.
            if(listItem == null || listItem.Length != 3)
            {
                LogMan.Crash("GUITowerBuffList.UpdateShow called but listItem == null || listItem.Length != 3");
                return;
            }

            var data = Singleton<DataRun>.Instance.trials;

            if (data.totalTowerBuffDic == null)
            {
                LogMan.Crash("data.totalTowerBuffDic is null!");
                return;
            }

            var list = data.totalTowerBuffDic.Values.ToList();

            // The sort runs before the count check, so with chapter ids 3, 1, 2 the rows get
            // chapters 1, 2, 3. Entries past the third are sorted but never shown.
            list.Sort(SortListByChapterId);

            if(list.Count < 3)
            {
                LogMan.Crash("GUITowerBuffList.UpdateShow called but data.totalTowerBuffDic.count < 3");
                return;
            }

            for (int i = 0; i < listItem.Length; i++)
            {
                listItem[i].SetData(list[i]);
            }
        }

        /// <summary>
        /// Comparer that places nulls last: a null first argument returns 1, so it sorts after any
        /// real entry, and two nulls compare equal. Non-null entries compare by chapter id
        /// ascending.
        /// </summary>
        int SortListByChapterId(TowerBuffData d1, TowerBuffData d2)
        {
            if(d1 == null && d2 == null)
            {
                return 0;
            }

            if(d1 == null)
            {
                return 1;
            }

            if(d2 == null)
            {
                return -1;
            }

            return d1.chapterId.CompareTo(d2.chapterId);
        }

        void InitUIEvent()
        {
            UIEventUtils.OnClick(closeButton, OnClickCloseButton);
        }
    }
}
