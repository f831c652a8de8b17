using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Growth grading of one troop slot's worn equipment and treasures: a score per treasure slot,
    /// the total and its grade sprite (WearablesGradingMan), as GUIGemGrading does for gems.
    /// </summary>
    public class GUIEquipmentGrading : GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Whose troop is graded; the player's own when not set.
            /// </summary>
            public TroopDataProvider TroopData;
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
        public UISprite gradeSprite;
        public Collider btnClose;

        protected override void OnInit()
        {
            base.OnInit();
            if (btnClose != null) btnClose.OnClick(OnClickLockBack);
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                return;
            }
            TroopDataProvider troop = cmd.TroopData ?? SelfTroopDataProvider.Default;
            int troopIndex = cmd.TroopIndex;
            var grading = Bean<WearablesGradingMan>.Instance;

            for (int slot = 0; slot < treasureItems.Length; slot++)
            {
                var viewer = treasureItems[slot].TreasureViewer;
                if (slot >= grading.TreasureSlotCount)
                {
                    viewer.Clear();
                    continue;
                }
                var treasure = troop.FindTreasureAt(troopIndex, slot);
                viewer.ViewItem(new TreasureItem
                {
                    TroopIndex = troopIndex,
                    SlotIndex = slot,
                    Item = treasure,
                    Score = treasure != null ? grading.CalcTreasureScore(troop, troopIndex, slot) : 0,
                });
            }

            int score = grading.CalcEquipmentsScore(troop, troopIndex);
            labelTotalScore.SetTextEx(score);
            gradeSprite.SetSpriteEx(grading.GetEquipmentGradeSprite(grading.GradeEquipmentsAndTreasures(score)));
        }
    }
}
