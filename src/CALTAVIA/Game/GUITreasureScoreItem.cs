/*
 * Grading slot item for a treasure. Its Viewer shows the treasure's score, icon, name, strengthen
 * level and refine level, or the empty state when the slot has no item. A click looks up the troop
 * hero's level and the real treasure slot. It then hides the equipment grading window and opens
 * the treasure selection window for that level and slot. TreasureViewer exposes the Viewer through
 * the grading interface.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 宝物成长评分子项目。
    /// </summary>
    public class GUITreasureScoreItem : GUIWearableScoreItem
    {
        private Viewer viewer;

        public GUITreasureScoreItem()
        {
            // The viewer keeps a back reference to this item and writes into its score, empty and
            // icon objects.
            viewer = new Viewer(this);
        }

        public GUIGrading.IWearableViewer<DataItemTreasure, GUIEquipmentGrading.TreasureItem> TreasureViewer { get { return viewer; } }

        /// <summary>表示尚未装备宝物，请求选择宝物装备。</summary>
        protected override void OnClickButton()
        {
            int level = GetHeroLevel();

            // GetHeroLevel returns 0 when the troop has no hero, so the click does nothing then.
            if (level <= 0)
                return;

            // TreasureMan maps the troop and slot index to the position index that the selection
            // window expects.
            int realSlot = Bean<TreasureMan>.Instance.GetPosIndex(TroopIndex, SlotIndex);
            // The grading window is hidden before the selection window opens.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentGrading, null, false);
            TreasureTool.OpenSelectTreasureWindow(level, realSlot);
        }

        /// <summary>
        /// 宝物子项显示器。
        /// </summary>
        private class Viewer : WearableViewer<DataItemTreasure, GUIEquipmentGrading.TreasureItem, GUITreasureScoreItem>
        {
            public Viewer(GUITreasureScoreItem guiItem) : base(guiItem) { }

            public override void ViewItem(GUIEquipmentGrading.TreasureItem gradingItem)
            {
                // Indexes are copied first, so a later click on an empty slot targets the right
                // troop and slot; a null entry keeps the old indexes.
                SetPosition(gradingItem);

                if (gradingItem == null || gradingItem.Item == null)
                {
                    SetStateEmpty(gradingItem);
                }
                else
                {
                    SetStateScore(gradingItem);
                }
            }

            private void SetStateEmpty(GUIEquipmentGrading.TreasureItem gradingItem)
            {
                GuiItem.GoScore.SetActiveEx(false);
                GuiItem.GoEmpty.SetActiveEx(true);
            }

            private void SetStateScore(GUIEquipmentGrading.TreasureItem gradingItem)
            {
                GuiItem.GoScore.SetActiveEx(true);
                GuiItem.GoEmpty.SetActiveEx(false);
                GuiItem.LabelScore.SetTextEx(FormatText(Strings.Score, gradingItem.Score));
                // count 代表强化等级，rank 代表精炼等级。
                GuiItem.ItemIcon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Level;
                // Info dialog is turned off for this icon.
                GuiItem.ItemIcon.Params.HasInfoDialog = false;
                GuiItem.ItemIcon.Show(gradingItem.Item);
                GuiItem.ItemIcon.SetName(gradingItem.Item.NameWithColor);
                GuiItem.ItemIcon.SetCount(gradingItem.Item.StrengthenLevel);
                // The display mode is switched between the two SetCount calls so one icon shows
                // both numbers. The icon is left in Rank mode, which the next call resets to Level
                // first.
                GuiItem.ItemIcon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Rank;
                GuiItem.ItemIcon.SetCount(gradingItem.Item.RefineLevel, UIUnifiedIcon.Kth._2);
            }
        }
    }
}
