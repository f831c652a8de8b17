/*
 * A crystal transport event list. OnShow subscribes to OnNewEvent and then asks the manager to
 * send events, and OnHide unsubscribes. Each list delivered replaces the list view's data and
 * scrolls back to the first item. OnShow and OnHide need to be called in pairs, or the handler is
 * added more than once.
 */
using UnityEngine;
using System.Collections.Generic;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportEventLog : GUIView
    {
        public UIListView itemList;
        public GUICrystalTransportEventLogItem listItem;

        public void OnShow()
        {
            Bean<CrystalTransportMan>.Instance.OnNewEvent += OnNewEvent;
            Bean<CrystalTransportMan>.Instance.ShowEvent();
        }

        public void OnHide()
        {
            Bean<CrystalTransportMan>.Instance.OnNewEvent -= OnNewEvent;
        }

        private void OnNewEvent(List<DataCrystalTransportRecord> list)
        {
            // A null list leaves the current entries in place.
            if (list != null)
            {
                itemList.SetData(new UILayoutViewDataProvider(list, UILayoutViewOption.None), true,true);
                itemList.ScrollTo(0);
            }
        }
    }
}
