/*
 * History row in a layout view: sets its label to the item data as a string, then resizes the
 * widget and its collider to the label's height so longer text gets more room.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionGamblingPacketHistoryItem : UILayoutViewItem
    {
        public UIWidget widgetItem;

        public UILabel labelHistory;
        protected override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            labelHistory.text = d as string;

            widgetItem.height = labelHistory.height;
            widgetItem.ResizeCollider();
        }
    }
}
