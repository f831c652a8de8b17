/*
 * Runs the window that lists tower point missions. On init it caches the trial data and builds a
 * fixed pool of mission data objects, sized by the configured mission count. Each show updates the
 * highest-record label and rebuilds the list. The rebuild refills pooled objects from the reward
 * config entries with their finish states. It then sorts unfinished missions before finished ones,
 * orders each group by required points, and hands the list to the UI list.
 * OnTowerPointMissionStateChange runs the same rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUITowerPointMission : GUIWindow
    {
        public Collider closeButton;
        public UILabel curScore;
        public UIList uiList;
        DataTrialRun cachedData;
        /// <summary>
        /// Holds one reusable object per mission slot; UpdateData indexes it by position, so its
        /// size caps how many config entries can be shown.
        /// </summary>
        List<TowerPointMissionData> showDataPool;
        /// <summary>
        /// Created on the first UpdateData with the mission count as capacity, then cleared and
        /// refilled on each rebuild rather than reallocated.
        /// </summary>
        List<TowerPointMissionData> curShowData;
        protected override void OnInit()
        {
            base.OnInit();
            // Must run before the first show, because UpdateCurScore and UpdateData both read the
            // cached trial data.
            cachedData = Singleton<DataRun>.Instance.trials;
            InitUIEvent();
            InitData();
        }

        protected override void OnShow()
        {
            base.OnShow();
            UpdateCurScore();
            UpdateMissionItem();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        void OnClickCloseButton()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTowerPointMission);
        }

        void OnTowerPointMissionStateChange()
        {
            UpdateMissionItem();
        }

        void UpdateCurScore()
        {
            curScore.SetTextEx(Locale.L("ui_tower_point_mission_highest_historical_record_show", cachedData.towerPointMaxHistoricalRecord));
        }

        void UpdateMissionItem()
        {
            UpdateData();
            if (curShowData == null)
            {
                LogMan.Crash("ConfTowerPointMissionItemData error ! can't find cur level data!! curlevel {0}", Bean<RoleMan>.Instance.GetLevel());
                return;
            }
            uiList.SetData(new ListProvider(curShowData));
        }

        void UpdateData()
        {
            if (curShowData == null)
            {
                curShowData = new List<TowerPointMissionData>(Config.towerconst.tower_point_mission_count);
            }
            curShowData.Clear();
            var enumerator = Config.ReadFullDict<ConfTowerHighPointReward>().Values.GetEnumerator();
            // With more config entries than pool slots, showDataPool[index] would go out of range;
            // this path logs and returns with curShowData already cleared, so the list shows no
            // rows.
            if (Config.ReadFullDict<ConfTowerHighPointReward>().Count > Config.towerconst.tower_point_mission_count)
            {
                LogMan.Crash("UpdateData called but Config.towerhighpointrewards.Count > Config.towerconst.tower_point_mission_count dic count = {0}", Config.ReadFullDict<ConfTowerHighPointReward>().Count);
                return;
            }
            int index = 0;
            while(enumerator.MoveNext())
            {
                // The same pooled object is reused for the same position on every rebuild; a null
                // config entry still adds it, carrying whatever data it held before.
                TowerPointMissionData item = showDataPool[index];
                if (enumerator.Current != null)
                {
                    item.SetData(cachedData.GetTowerPointMissionFinishState(enumerator.Current.id), enumerator.Current, index);
                }
                curShowData.Add(item);
                index++;
            }
            curShowData.Sort(SortTowerPointMissionData);
        }

        /// <summary>
        /// For bool, CompareTo orders false before true, so unfinished missions come first; ties
        /// sort by ascending requirePoints. Example: unfinished 500, finished 100, unfinished 200
        /// sorts to 200, 500, 100.
        /// </summary>
        int SortTowerPointMissionData(TowerPointMissionData s1, TowerPointMissionData s2)
        {
            int state = s1.hasFinished.CompareTo(s2.hasFinished);
            if (state == 0)
            {
                return s1.confData.requirePoints.CompareTo(s2.confData.requirePoints);
            }
            return state;
        }

        void InitData()
        {
            int max = Config.towerconst.tower_point_mission_count;
            showDataPool = new List<TowerPointMissionData>(max);
            for (int i = 0; i < max; i++)
            {
                showDataPool.Add(new TowerPointMissionData());
            }
        }

        void InitUIEvent()
        {
            // closeButton is optional; without it no close handler is attached.
            if (closeButton != null)
            {
                closeButton.gameObject.OnClick(OnClickCloseButton);
            }
        }

    }
}
