/*
 * Lets the player pick up to five treasures to consume as strengthening material for another
 * treasure. OnRefresh rebuilds the candidate grid from the manager's food list, seeds the working
 * selection treasureList from the Cmd's remembered lastChoosedList, and marks those rows as
 * chosen. Row clicks call back into OnListItemClicked, which edits treasureList and updates the
 * exp summary. Confirm sorts the selection and passes it to the Cmd's callback. Hiding the window
 * clears both the working selection and the remembered list.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public class GUITreasureFoodList : GUIWindow {
        public class Cmd : CmdBase
        {
            public DataItemTreasure treasure;
            public System.Action<List<DataItemTreasure>> OnChoosedFoods;
            //此法宝上次所选择的吞噬材料
            public List<DataItemTreasure> lastChoosedList;

            public Cmd()
                : base(CmdID.CmdTreasureFoodList)
            {
            }
        }

        /// <summary>
        /// Row data shared with GUITreasureFoodListItem; the row flips choosed itself, and
        /// OnListItemClicked is its path back into this window's selection.
        /// </summary>
        public class FoodListItem
        {
            public System.Func<bool, DataItemTreasure, bool> OnListItemClicked;
            public DataItemTreasure treasure;
            public bool choosed;
            public int index;
            public System.Action<GUITreasureFoodListItem> OnConsumerRefresh;
        }

        public GridLayout hasLayout;
        public GridLayout recommondLayout;
        public VerticalLayout verticalLayout;
        public UILabel need_exp_label;
        public UILabel choosed_exp_label;
        public Collider confirm_btn;
        public Collider close_btn;
        /// <summary>
        /// Working selection, unique by uuid and capped at five entries; it is cleared on each
        /// refresh and on hide.
        /// </summary>
        private List<DataItemTreasure> treasureList = new List<DataItemTreasure>(); 
        
        protected override void OnInit() {
            InitView();
            InitEventHandler();
        }

        private void InitView() {
        }

        private void InitEventHandler()
        {
            MessengerOperator(true);
            close_btn.OnClick(OnCloseWindow);
            confirm_btn.OnClick(OnConfirmChoose);
        }

        private void OnCloseWindow()
        {
            //没有点击确认按钮，不记录上次选择
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureFoodList);
        }

        private void OnConfirmChoose()
        {
            Cmd cmd = GetCmd<Cmd>();
            if(cmd != null)
            {
                if(cmd.OnChoosedFoods != null) {
                    // The callback receives this window's own treasureList, sorted in place.
                    treasureList.Sort(TreasureTool.TreasureIsOnHeroCompare);
                    cmd.OnChoosedFoods(treasureList);
                }
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureFoodList);
            }
        }

        private void MessengerOperator(bool addOrRemove) {
        }

        protected override void OnBeforeDestroy()
        {
            MessengerOperator(false);
        }

        /// <summary>
        /// Clears both the working selection and the command's remembered list, when there is one.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            treasureList.Clear();
            //不再缓存上次所选的吞噬法宝
            Cmd cmd = GetCmd<Cmd>();
            if(cmd != null && cmd.lastChoosedList != null) {
                cmd.lastChoosedList.Clear();
            }
        }

        protected override void OnRefresh() {
            Cmd cmd = GetCmd<Cmd>();
            if(null == cmd) return;
			OnRefreshTreasures();
            OnRefreshTab();
        }

        private void OnRefreshTreasures()
        {
            Cmd cmd = GetCmd<Cmd>();
            if(cmd == null) return;
            
            // cmd.treasure must be set, since its uuid selects the candidate list.
            List<DataItemTreasure> list = Bean<TreasureMan>.Instance.GetFoodTreasureList(cmd.treasure.uuid);
            treasureList.Clear();
            // Restores the remembered selection before rows are built, so the row flags and the
            // exp total agree.
            if(cmd.lastChoosedList != null) treasureList.AddRange(cmd.lastChoosedList);
            List<FoodListItem> itemDataList = new List<FoodListItem>();
            for(int i = 0; i < list.Count; i++) {
                itemDataList.Add(new FoodListItem { 
                    OnListItemClicked = OnListItemClicked,
                    treasure = list[i],
                    choosed = IsLastChoosed(list[i].uuid),
                    index = i,
                });
            }
            // Sorting happens after index is assigned, so index keeps each row's position in the
            // manager's list rather than its place on screen.
            TreasureTool.SortFoodTreasureListForFood(itemDataList);
            hasLayout.SetData(new ListProvider(itemDataList));
            // The recommended grid always holds the two configured ids, whatever treasures the
            // player has.
            List<int> recommondDataList = new List<int>();
            recommondDataList.Add(Config.treasureconst.treasure_refine_recommond_id_1);
            recommondDataList.Add(Config.treasureconst.treasure_refine_recommond_id_2);
            recommondLayout.SetData(new ListProvider(recommondDataList));

            // Relayout runs after both grids are filled, so the vertical layout uses their new
            // sizes.
            verticalLayout.Relayout();
        }

        private void OnRefreshTab()
        {
            Cmd cmd = GetCmd<Cmd>();
            if(cmd != null) {
                // Shows the exp still missing for the next strengthen level; for example, 500
                // needed and 120 already held shows 380.
                int needExpAll = Bean<TreasureMan>.Instance.GetStrengthenUpgradeNeedExp(cmd.treasure.uuid);
                need_exp_label.SetTextEx(string.Format(Locale.L("ui.treasure.strengthen.upgrade.need.exp"), 
                                                       needExpAll - cmd.treasure.StrengthenExp));
                choosed_exp_label.SetTextEx(string.Format(Locale.L("ui.treasure.strengthen.upgrade.choosed.exp"), GetAllExp()));
            }
        }

        private bool IsLastChoosed(long uuid)
        {
            Cmd cmd = GetCmd<Cmd>();
            if(cmd == null || cmd.lastChoosedList == null) return false;
            for(int i = 0; i < cmd.lastChoosedList.Count; i ++) {
                if(uuid == cmd.lastChoosedList[i].uuid)
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// Sums the strengthening exp each selected treasure would give.
        /// </summary>
        private int GetAllExp()
        {
            int expAll = 0;
            for(int i = 0; i < treasureList.Count; i ++)
            {
                DataItemTreasure treasure = treasureList[i];
                expAll += Bean<TreasureMan>.Instance.GetTreasureStrengthenExp(treasure);
            }
            return expAll;
        }

        /// <summary>
        /// Returns false only when adding to a full selection of five, which the row uses to undo
        /// its toggle. Adding a treasure already present, and every removal, return true. The exp
        /// labels are refreshed on every accepted call.
        /// </summary>
        private bool OnListItemClicked(bool add, DataItemTreasure treasure) {
            if (add) {
                if (treasureList.Count >= 5) {
                    return false;
                }
                if (!IsInList(treasure)) { 
                    treasureList.Add(treasure);
                }
            } else {
                RemoveTreasure(treasure);
            }
            
            OnRefreshTab();
            return true;
        }

        private bool IsInList(DataItemTreasure treasure)
        {
            for(int i = 0; i < treasureList.Count; i ++)
            {
                if(treasure.uuid == treasureList[i].uuid)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Entries are matched by uuid, not by object reference.
        /// </summary>
        private void RemoveTreasure(DataItemTreasure treasure)
        {
            for(int i = 0; i < treasureList.Count; i ++)
            {
                if(treasure.uuid == treasureList[i].uuid) {
                    treasureList.RemoveAt(i);
                }
            }
        }
    }
}
