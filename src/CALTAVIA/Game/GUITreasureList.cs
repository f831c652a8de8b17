/*
 * Lists the treasures that can be put into one hero slot: owned treasures for that slot's side
 * from the treasure bag, and recommended config treasures for the hero's level. Cmd supplies the
 * slot and hero level. Each refresh rebuilds both grids, relayouts and scrolls to the top. A check
 * box toggles hiding treasures already worn by any hero and reruns the refresh. Tutorial hooks
 * find or press the equip button of the first listed row.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	//宝物列表界面（宝物界面）
	public class GUITreasureList : GUIWindow
	{
	    /// <summary>
	    /// treasurePos picks the side by its parity; heroLevel selects the recommendations.
	    /// </summary>
	    public class Cmd : CmdBase {
	        public int treasurePos;
	        public int heroLevel;

	        public Cmd() : base(CmdID.CmdTreasureList) {
	        }
	    }

	    /// <summary>
	    /// Row data for has_layout; GUITreasureListItem shows Treasure and equips it into Pos.
	    /// </summary>
	    public class SelectTreasureData {
	        public int Pos;
	        public DataItemTreasure Treasure;
	    }

	    protected override void OnInit () {
	        InitView();
	        InitEventHandler();
	    }

	    private void InitView () {
	        
	    }

		private void InitEventHandler()
		{
			MessengerOperator(isAdd: true);
			// Shows the hiding flag, which starts true, on the check box before its click handler
			// is bound.
			check_box.value = notShowEquippedTreasures;
			close_btn.OnClick(OnCloseWindow);
			check_box.OnClick(OnClickCheckBox);
		}

		private void MessengerOperator(bool isAdd)
		{
		}

	    protected override void OnBeforeDestroy() {
	        MessengerOperator(false);
	    }

	    /// <summary>
	    /// Returns early without a Cmd. Otherwise both lists are filled before the relayout, and
	    /// the scroll resets after it.
	    /// </summary>
	    protected override void OnRefresh() {
			var cmd = GetCmd<Cmd>();
			if (cmd == null) return;
            RefreshList();
            ReLayout();
            ScrollToTop();
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelTreasureListShow");
		}

        private void RefreshList() {
            //已有的
            RefreshTreasureHas();
            //系统推荐
            RefreshTreasureRecommend();
        }

        private void ReLayout() {
            layout.Relayout();
        }

        private void ScrollToTop() {
            scroll_view.ResetPosition();
        }

        /// <summary>
        /// Keeps only bag cells on the slot's side: an odd treasurePos means Left and any other
        /// value Right, so 3 gives Left and 4 gives Right. When equipped treasures are hidden, any
        /// item worn by a hero is skipped. A null cell list returns before the grid or the
        /// no_treasure label change.
        /// </summary>
        private void RefreshTreasureHas() {
            var bagCells = Bean<ItemMan>.Instance.GetPageCells(BagType.TREASURE_PACK, ConfItem.Type.ITEM_TYPE_TREASURE);
            if (bagCells == null) return;

            var cmd = GetCmd<Cmd>();
            var data = new System.Collections.Generic.List<SelectTreasureData>();
            var v = cmd.treasurePos % 2;
            var position = v == 1 ? ConfItemTreasure.TreasurePosition.Left : ConfItemTreasure.TreasurePosition.Right;
            for (var i = 0; i < bagCells.Count; i++) {
                var treasure = bagCells[i].dataItem as DataItemTreasure;
                if (treasure.TreasureConf.treasure_position == position) {
                    if (notShowEquippedTreasures) {
                        if (!Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(treasure.uuid)) {
                            data.Add(new SelectTreasureData {Pos = cmd.treasurePos, Treasure = bagCells[i].dataItem as DataItemTreasure});
                        }
                    } else {
                        data.Add(new SelectTreasureData {Pos = cmd.treasurePos, Treasure = bagCells[i].dataItem as DataItemTreasure});
                    }
                }
            }
            //装备状态，排最前
            data.Sort(TreasureTool.TreasureIsOnHeroCompare);
            has_layout.SetData(new ListProvider(data));
            // The empty label shows whenever the filter leaves nothing, including when the check
            // box hid every item.
            no_treasure.SetActiveEx(data.Count == 0);
        }

        private void RefreshTreasureRecommend() {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;
            //只取出当前部位的宝物（根据位置取出不同的套宝）
            var v = 2 - cmd.treasurePos % 2;
            var data = Bean<TreasureMan>.Instance.GetTreasureRecommends(cmd.heroLevel, (ConfItemTreasure.TreasurePosition) v);
            // A null result returns before the recommend grid is set.
            if (data == null) return;
            //排序，质量高的排在前面
            data.Sort(TreasureTool.TreasureConfCompareNormal);
            recommend_layout.SetData(new ListProvider(data));
        }

        private void OnCloseWindow() {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureList);
        }

	    /// <summary>
	    /// Starts true, so treasures already worn are hidden until the check box is cleared.
	    /// </summary>
	    private bool notShowEquippedTreasures = true;
	    /// <summary>
	    /// Reads the new check box value and rebuilds through OnRefresh, which also scrolls back to
	    /// the top.
	    /// </summary>
	    private void OnClickCheckBox() {
	        notShowEquippedTreasures = check_box.value;
	        OnRefresh();
	    }

	    /// <summary>
	    /// Returns the equip button of the first SelectTreasureData row whose item exists and has
	    /// an equip_btn, or null if none does.
	    /// </summary>
	    public override GameObject GetButton(string buttonAlias, int param) {
	        if (buttonAlias == "ClickFirstTreasurePutOnButton") {
	            var data = has_layout.GetData() as ListProvider;
	            if (data != null) {
	                for (var i = 0; i < data.Count; i++) {
	                    var dataItem = data[i] as GUITreasureList.SelectTreasureData;
	                    if (dataItem == null)
	                        continue;
	                    var item = has_layout.ItemAt(i) as GUITreasureListItem;
	                    if (item != null && item.equip_btn != null) {
	                        return item.equip_btn.gameObject;
	                    }
	                }
	            }
	        }
	        return null;
	    }

        /// <summary>
        /// Presses the first matched row by calling OnTreasureChange, which puts that treasure into
        /// its slot and closes the list.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param) {
            if (buttonAlias == "ClickFirstTreasurePutOnButton") {
                var data = has_layout.GetData() as ListProvider;
                if (data != null) {
                    for (var i = 0; i < data.Count; i++) {
                        var dataItem = data[i] as GUITreasureList.SelectTreasureData;
                        if (dataItem == null)
                            continue;
                        var item = has_layout.ItemAt(i) as GUITreasureListItem;
                        if (item != null) {
                            item.OnTreasureChange();
                            break;
                        }
                    }
                }
            }
        }

        //宝物列表分已有宝物和系统推荐宝物
	    public GridLayout has_layout;
	    public GridLayout recommend_layout;
	    public UIScrollView scroll_view;
	    public VerticalLayout layout;
	    public UILabel no_treasure;

	    public Collider close_btn;
	    public UIToggle check_box;
	}
}
