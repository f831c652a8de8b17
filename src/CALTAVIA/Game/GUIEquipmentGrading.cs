using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Growth grading of one troop slot's worn items: a score per treasure slot and their total.
    /// </summary>
    public class GUIEquipmentGrading : GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>
            /// The troop slot (hero index) whose items are graded.
            /// </summary>
            public int TroopIndex;

            public Cmd() : base(CmdID.CmdEquipmentGrading)
            {
            }
        }

        public class TreasureItem : GUIGrading.WearableItem<DataItemTreasure>
        {
        }

        /// <summary>
        /// One score item per treasure slot of a hero, in slot order.
        /// </summary>
        public GUITreasureScoreItem[] treasureItems;
        public UILabel labelTotalScore;
        public Collider btnClose;

        protected override void OnInit()
        {
            base.OnInit();
            if (btnClose != null) btnClose.OnClick(OnClickLockBack);
        }

        protected override void OnShow()
        {
            base.OnShow();
            Refresh();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            Refresh();
        }

        void Refresh()
        {
            var cmd = GetCmd<Cmd>();
            int troopIndex = cmd != null ? cmd.TroopIndex : 0;
            int total = 0;
            for (int slot = 0; slot < treasureItems.Length; slot++)
            {
                var treasure = Bean<TreasureMan>.Instance.GetDataItemTreasureByPositionIndex(troopIndex, slot);
                var item = new TreasureItem
                {
                    TroopIndex = troopIndex,
                    SlotIndex = slot,
                    Item = treasure,
                    Score = treasure != null ? Bean<WearablesGradingMan>.Instance.CalcTreasureScore(treasure) : 0,
                };
                total += item.Score;
                treasureItems[slot].TreasureViewer.ViewItem(item);
            }
            labelTotalScore.SetTextEx(total);
        }
    }
}
