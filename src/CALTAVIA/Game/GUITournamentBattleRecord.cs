/*
 * Renders one battle record line in a layout list. The item data is shown as the label text, then
 * the layout and anchors are recomputed so the item's size follows the text.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITournamentBattleRecord : UILayoutViewItem
    {
        public UILabel recordLabel;
        public VerticalLayout layout;

        protected override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            string s = d as String;

            recordLabel.SetTextEx(s);

            layout.Relayout();

            Widget.UpdateAnchors();
        }
    }
}
