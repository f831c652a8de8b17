/*
 * Lets the player pick several candidate treasures and cast them all at once toward the treasure
 * named in the command. OnShow fills the grid with candidates from TreasureMan and resets the
 * selection. Each row click goes through OnListItemClicked, which updates treasureList and calls
 * RefreshCosts to rebuild the merged cost totals and the icons. OnConfirm checks the latest costs,
 * sends the selected uuids to TreasureMan and closes the window. treasureList and costs are shared
 * between the click handler and confirm, so costs only matches a selection after a click has
 * refreshed it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITreasureBatchCasting : GUIWindow
    {
        public GridLayout hasLayout;
        public Collider confirmBtn;
        public Collider closeBtn;
        public UIUnifiedIcon iconTarget;
        public UIUnifiedIcon[] iconConsumes;

        /// <summary>
        /// Only this many consume icons are filled; merged costs past the second are not displayed.
        /// </summary>
        private const int MaxCostsCount = 2;
        /// <summary>
        /// 普通初始化
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            // Closing finishes the window with no result and commits nothing.
            this.closeBtn.OnClick(() => { this.Finish(null, false); });
            this.confirmBtn.OnClick(OnConfirm);

        }
        protected override void OnShow()
        {

            // 从命令中获取数据
            var cmd = this.GetCmd<Cmd>();
            // The selection is reset only after a command is found, so each valid showing starts
            // with nothing picked.
            if (cmd == null)
                return;
            // 获取可批量铸造的宝物数据
            this.treasureList.Clear();
            var itemList = Bean<TreasureMan>.Instance.GetTreasuresListForBatchingCastToTarget(cmd.treasure);
            var mLists = new List<GUITreasureFoodList.FoodListItem>();
            for (int i = 0; i < itemList.Count; ++i)
            {
                // Rows start unselected; each click is routed to OnListItemClicked, which decides
                // whether the row toggles.
                mLists.Add(new GUITreasureFoodList.FoodListItem
                {
                    OnListItemClicked = OnListItemClicked,
                    treasure = itemList[i],
                    choosed = false,
                    index = i,
                    OnConsumerRefresh = (GUITreasureFoodListItem item) =>
                    {
                        // The shared list row also carries an experience label, and it is hidden
                        // on every row in this window.
                        item.exp_label.SetActiveEx(false);
                    },
                });
            }
            this.hasLayout.SetData(new ListProvider(mLists));
            this.hasLayout.Relayout();
            // Target and cost icons stay hidden until at least one treasure is picked.
            this.ShowIcons(false);
        }
        /// <summary>
        /// Selected treasures in click order; the first entry decides which casting result the
        /// target icon shows.
        /// </summary>
        private List<DataItemTreasure> treasureList = new List<DataItemTreasure>();
        /// <summary>
        /// Merged cost totals for the current selection, rebuilt from scratch by RefreshCosts.
        /// </summary>
        private List<ConfCost> costs = new List<ConfCost>();
        #region
        /// <summary>
        /// Adding ignores duplicates and removing an absent treasure changes nothing; returning
        /// true lets every click through.
        /// </summary>
        private bool OnListItemClicked(bool add, DataItemTreasure treasure)
        {
            if (add)
            {
                if (!treasureList.Contains(treasure))
                    treasureList.Add(treasure);
            }
            else
            {
                treasureList.Remove(treasure);
            }
            RefreshCosts();
            return true;
        }
        #endregion


        /// <summary>
        /// Sums casting costs across the selection, keyed by cost_type plus cost_id. Example: two
        /// picks each costing item 5 ×3 give one entry with cost_count 6. Treasures with no
        /// MultipCastingConsts add nothing.
        /// </summary>
        private void MergeCosts()
        {
            for (int i = 0; i < treasureList.Count; ++i)
            {
                if (treasureList[i].MultipCastingConsts != null)
                {
                    for (int k = 0; k < treasureList[i].MultipCastingConsts.Length; ++k)
                    {
                        ConfCost existed = this.costs.Find(o => o.cost_type == treasureList[i].MultipCastingConsts[k].cost_type && o.cost_id == treasureList[i].MultipCastingConsts[k].cost_id);
                        if (existed == null)
                            this.costs.Add(ConfCost.GetCopyedConfCost(treasureList[i].MultipCastingConsts[k]));
                        else
                        {
                            existed.cost_count += (treasureList[i].MultipCastingConsts[k].cost_count);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Besides showing or hiding, this turns tips on for every consume icon.
        /// </summary>
        private void ShowIcons(bool isShow)
        {
            this.iconTarget.SetActive(isShow);
            for (int i = 0; i < this.iconConsumes.Length; ++i)
                this.iconConsumes[i].SetActive(isShow).Params.SetShowTip(true);
        }
        private bool SelectedNothing()
        {
            return this.treasureList.Count <= 0;
        }
        private void RefreshCosts()
        {
            if (this.SelectedNothing())
                this.ShowIcons(false);
            else
            {
                this.ShowIcons(true);
                // 刷新ICON
                this.costs.Clear();
                this.MergeCosts();
                for (int i = 0; i < GUITreasureBatchCasting.MaxCostsCount; i++)
                {
                    // Example: one merged cost shows icon 0 and hides icon 1.
                    this.iconConsumes[i].SetActive(i < costs.Count);
                    if (i < costs.Count)
                    {
                        var ownedCount = Bean<ItemMan>.Instance.GetItemCostOwnedCount(costs[i]);
                        this.iconConsumes[i].Show(costs[i]).
                             SetCount(ownedCount, costs[i].cost_count);
                    }
                }
                // The count equals the number selected; three picks show 3.
                this.iconTarget.Show(this.treasureList[0].CastingTreasureConf).
                    SetCount(this.treasureList.Count);
            }
        }
        private void OnConfirm()
        {
            // With nothing picked the window stays open and shows an error.
            if (this.SelectedNothing())
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.select.treasure.for.casting"));
                return;
            }
            // Commits only if the check passes; the window closes either way.
            if (CostOrConditionCheckTool.CheckCostAndCondition(this.costs.ToArray(), true))
            {
                var uuidList = new List<long>();
                for (int i = 0; i < this.treasureList.Count; ++i)
                    uuidList.Add(this.treasureList[i].uuid);
                Bean<TreasureMan>.Instance.CommitTreasureBatchCasting(uuidList);
            }
            this.Finish(null, false);
        }


        /// <summary>
        /// Carries the treasure the batch is cast toward.
        /// </summary>
        public class Cmd : CmdBase
        {
            public DataItemTreasure treasure;
            public Cmd()
                : base(CmdID.CmdTreasureBatchCasting)
            {
            }
        }
    }
}
