/*
 * List view events for item clicks and selection changes, carrying the item's index, its rect and
 * a selected flag. Dispatch routes each event by name to the matching ListEventListener method,
 * which calls the assigned callback if there is one.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class ListEvent : EventBase
    {
        public const string ClickItem = "OnClickItem";
        public const string SelectChange = "OnSelectChange";

        public readonly int index;
        public readonly Rect itemRect;
        public readonly bool selected;

        public ListEvent(string name, int index, Rect itemRect, object param = null, bool selected = false) : base(name, param)
        {
            this.index = index;
            this.itemRect = itemRect;
            this.selected = selected;
        }

        public override void Dispatch(IEventListener listener)
        {
            // Listeners of other types are ignored, and a name other than the two constants
            // triggers nothing.
            if (!(listener is ListEventListener)) return;
            ListEventListener ell = listener as ListEventListener;
            if (name == ClickItem)
                ell.OnClickItemEvent(this);
            else if (name == SelectChange)
                ell.OnSelectChangeEvent(this);
        }
    }

    public class ListEventListener : IEventListener
    {
        public EventCallbackAction<ListEvent> onClickItem;
        public EventCallbackAction<ListEvent> onSelectChange;

        public void OnClickItemEvent(ListEvent evt)
        {
            // An unassigned callback makes the event a no-op.
            if (onClickItem != null) onClickItem(evt);
        }

        public void OnSelectChangeEvent(ListEvent evt)
        {
            if (onSelectChange != null) onSelectChange(evt);
        }
    }
}
