/*
 * Lists module unlock rewards from ModuleUnlockRewardMan and shows the selected reward's
 * description, bonuses and acquire state. The nested RewardList wraps the UIList and owns the
 * wrapped list data and the selection, and the window drives it. OnInit wires it to the UIList and
 * slider, and OnShow selects the manager's Default and subscribes to AcquiredReward. OnRefresh
 * rebuilds the list and scrolls to the selection once per show. The acquire button asks the
 * manager for the reward, and the AcquiredReward event then shows the bonuses and moves the
 * selection to the new Default.
 */
using System.Collections.Generic;
using CALTAVIA.Game;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUISysComingSoon : CALTAVIA.Unity.GUIWindow
    {
        [SerializeField] private Collider             buttonClose;
        [SerializeField] private CALTAVIA.Unity.UIList      rewardList;
        [SerializeField] private UIPanel              listWindow;
        [SerializeField] private CALTAVIA.Unity.UIFlowLayout listLayout;
        [SerializeField] private UILabel      labelIntroduction;
        [SerializeField] private UIUnifiedIcon[]      bonuses;
        [SerializeField] private Collider             buttonAcquire;
        [SerializeField] private GameObject           goNotAvailable;
        private List<ConfBonus> acquiredBonuses = new List<ConfBonus>();
        private RewardList                  list                  = new RewardList();
        private CALTAVIA.Unity.ListEventListener  listEventListener;
        /// <summary>
        /// True from OnShow to the first OnRefresh, so the list scrolls to the selection once per
        /// show and not on every refresh.
        /// </summary>
        private bool                        autoScroll;

        public GUISysComingSoon()
        {
            listEventListener = new CALTAVIA.Unity.ListEventListener
            {
                onClickItem = OnClickListItem,
            };
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Must run before Setup, since RewardList pushes data only into a UIList it has been
            // given.
            rewardList.AddEventListener(listEventListener);
            list.SetList(rewardList);
            list.Slider = new FlowListSlider
            {
                List       = rewardList,
                ListLayout = listLayout,
                ListWindow = listWindow,
            };
            CALTAVIA.Unity.UIEventUtils.OnClick(buttonClose,   OnClickButtonClose);
            CALTAVIA.Unity.UIEventUtils.OnClick(buttonAcquire, OnClickButtonAcquire);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Each show starts from the manager's Default reward; OnHide clears the selection
            // again.
            list.Selection = Bean<ModuleUnlockRewardMan>.Instance.Default;
            Bean<ModuleUnlockRewardMan>.Instance.AcquiredReward += OnAcquiredReward;
            autoScroll = true;
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            Setup();
            if (autoScroll)
            {
                list.ScrollToDefault();
                autoScroll = false;
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            Bean<ModuleUnlockRewardMan>.Instance.AcquiredReward -= OnAcquiredReward;
            list.Selection = null;
        }

        public class Cmd : CALTAVIA.Unity.CmdBase
        {
            public Cmd() : base(CmdID.CmdSysComingSoon) {}
        }

        /// <summary>
        /// Refreshes items first. The bonuses shown in the dialog are those of the reward selected
        /// when the event arrives.
        /// </summary>
        private void OnAcquiredReward(ModuleUnlockRewardAcquisitionEventArgs e)
        {
            if (e == null) { return; }
            list.Refresh();
            if (list.Selection == null) { return; }

            // acquiredBonuses holds only the bonuses of the current acquisition.
            acquiredBonuses = new List<ConfBonus>(list.Selection.Bonuses);
            DialogCreator.ShowGetItemDialog(acquiredBonuses);

            var nextData = Bean<ModuleUnlockRewardMan>.Instance.Default;
            if (nextData == null) { return; }
            // SelectIndex looks rewards up by Ordinal, so each reward's Ordinal has to equal its
            // position in FullList.
            list.SelectIndex(nextData.Ordinal);
            list.Refresh();
            list.ScrollToDefault();
            SetupRewardDetails();
        }

        private void OnClickListItem(EventBase e)
        {
            if (e == null) { return; }
            var listEvt = e as CALTAVIA.Unity.ListEvent;
            if (listEvt == null) { return; }
            list.SelectIndex(listEvt.index);
            SetupRewardDetails();
        }

        private void OnClickButtonClose()
        {
            Finish();
        }

        /// <summary>
        /// Sends the selection's ordinal and reward identity; the window changes only when the
        /// AcquiredReward event comes back.
        /// </summary>
        private void OnClickButtonAcquire()
        {
            var d = list.Selection;
            if (d == null) { return; }
            var conf = d.Conf;
            if (conf == null) { return; }
            Bean<ModuleUnlockRewardMan>.Instance.AcquireReward(d.Ordinal, conf.system_reward_identity);
        }

        private void Setup()
        {
            if (list.Selection == null)
            { list.Selection = Bean<ModuleUnlockRewardMan>.Instance.Default; }

            if (list.Selection == null)
            { Clear(); }
            else
            {
                // ConditionViewableBy is a value shared by the datum type and is set before the
                // data. For example, a preview count of 3 and a next ordinal of 5 give 8; with no
                // next reward it is int.MaxValue.
                var nextData = Bean<ModuleUnlockRewardMan>.Instance.GetNextDataReward();
                GUIModuleUnlockRewardListDatum.ConditionViewableBy =
                    nextData == null
                    ? int.MaxValue
                    : Config.moduleunlockrewardconst.condition_preview_count + nextData.Ordinal;
                list.SetData(Bean<ModuleUnlockRewardMan>.Instance.FullList);
                SetupRewardDetails();
            }
        }

        /// <summary>
        /// Needs a non-null Selection. Fills icons pairwise with the bonuses up to the shorter
        /// length and clears the rest. For example, 4 icons and 2 bonuses show icons 0 and 1 and
        /// clear 2 and 3, while bonuses beyond the icon count are not shown.
        /// </summary>
        private void SetupRewardDetails()
        {
            labelIntroduction.SetTextEx(list.Selection.Description);
            buttonAcquire.SetActiveEx(list.Selection.Available);
            goNotAvailable.SetActiveEx(list.Selection.Locked);
            UIUnifiedIcon bonus    = null;
            ConfBonus     bonusRef = null;
            var           arr      = list.Selection.Bonuses;
            var           l0       = bonuses == null ? 0 : bonuses.Length;
            var           l1       = arr     == null ? 0 : arr.Length;
            var           len      = l0      < l1      ? l0 : l1;
            int           i        = 0;
            for (; i < len; ++i)
            {
                bonus = bonuses[i];
                if (bonus == null) { continue; }
                bonusRef = arr[i];
                // A null bonus entry clears its icon instead of leaving an old one in place.
                if (bonusRef == null) { bonus.Clear(); continue; }
                bonus.Show(bonusRef);
                bonus.SetCount(bonusRef.bonus_count);
            }
            for (; i < l0; ++i)
            {
                bonus = bonuses[i];
                if (bonus == null) { continue; }
                bonus.Clear();
            }
        }

        /// <summary>
        /// Used when there is no reward to select; the acquire button and the not-available marker
        /// are left as they were.
        /// </summary>
        private void Clear()
        {
            list.Clear();
            labelIntroduction.SetTextEx(string.Empty);
            UIUnifiedIcon bonus = null;
            var           l0    = bonuses == null ? 0 : bonuses.Length;
            int           i     = 0;
            for (; i < l0; ++i)
            {
                bonus = bonuses[i];
                if (bonus == null) { continue; }
                bonus.Clear();
            }
        }

        /// <summary>
        /// Keeps the selection as a DataModuleUnlockReward and the list entries as datum wrappers
        /// that carry a Selected flag.
        /// </summary>
        private class RewardList
        {
            private CALTAVIA.Unity.UIList                        list;
            private List<GUIModuleUnlockRewardListDatum>   dataList     = new List<GUIModuleUnlockRewardListDatum>();
            private CALTAVIA.Unity.ListProvider                  dataProvider = new CALTAVIA.Unity.ListProvider();
            public  DataModuleUnlockReward                 Selection { get; set; }
            public  FlowListSlider                         Slider    { get; set; }
            public  void                                   SetList(CALTAVIA.Unity.UIList list) { this.list = list; }

            public void SetData(IEnumerable<DataModuleUnlockReward> data)
            {
                dataList.Clear();
                // On null data the emptied list is not passed to the provider or the UIList, which
                // keep their old data.
                if (data == null) { return; }
                var iter = data.GetEnumerator();
                if (iter == null) { return; }
                while (iter.MoveNext())
                {
                    // Selected is matched by reference, so only the very object held in Selection
                    // is marked.
                    var datum = new GUIModuleUnlockRewardListDatum
                    {
                        InternalData = iter.Current,
                        Selected = object.ReferenceEquals(iter.Current, Selection),
                    };
                    dataList.Add(datum);
                }
                dataProvider.Set(dataList);
                if (list != null)
                { list.SetData(dataProvider, true); }
            }

            public void SelectIndex(int index)
            {
                if (index < 0 || dataList.Count <= index) { return; }
                if (Selection != null)
                {
                    // The previous selection is unmarked by using its Ordinal as the list
                    // position.
                    var dataSelected = dataList[Selection.Ordinal];
                    dataSelected.Selected = false;
                }
                var dataSelecting = dataList[index];
                dataSelecting.Selected = true;
                Selection = dataSelecting.InternalData;
                if (list != null) { list.UpdateCurrentItems(); }
            }

            /// <summary>
            /// Scrolls to the current selection, whatever it is, through the slider set in OnInit.
            /// </summary>
            public void ScrollToDefault()
            {
                if (Selection == null || Slider == null) { return; }
                Slider.ScrollListToIndex(Selection.Ordinal);
            }

            public void Refresh()
            {
                if (list != null) { list.UpdateCurrentItems(); }
            }

            /// <summary>
            /// Empties the UIList only; dataList and Selection stay as they are.
            /// </summary>
            public void Clear()
            {
                if (list != null) { list.SetData(null, true); }
            }
        }
    }
}
