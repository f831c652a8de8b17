/*
 * Shows one faction event log entry in a list row: the base class exposes the row's background
 * widget, and the subclass formats the event's time and its text onto two labels.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionLogItem : CALTAVIA.Unity.UIListItem
    {
        [SerializeField]
        private UIWidget background;

        public UIWidget BackgroundWidget { get { return background; } }
    }

    public class GUIFactionLogItemContentPart : GUIFactionLogItem
    {
        [SerializeField]
        private UILabel labelTime;
        [SerializeField]
        private UILabel labelContent;

        /// <summary>
        /// The type must match exactly, so an instance of a subclass of DataFactionEventLog would
        /// not select this row.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            return d.GetType() == typeof(DataFactionEventLog);
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            var e = d as DataFactionEventLog;
            if (e == null) return;
            long at = e.HappenedAt;
            labelTime.SetTextEx(Bean<TimeMan>.Instance.ServerTime(at,FactionStrings.Log.Time));
            labelContent.SetTextEx(FactionUITool.LiteralizeEventLog(e));
        }
    }
}
