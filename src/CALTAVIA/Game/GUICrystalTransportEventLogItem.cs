/*
 * Shows one crystal transport record's text in a list row.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportEventLogItem : UILayoutViewItem
    {
        public UILabel label;

        protected override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            // The explicit cast turns a null d into an empty label, while any object that is not a
            // record throws InvalidCastException.
            DataCrystalTransportRecord dataCrystalTransportRecord = (DataCrystalTransportRecord)d;
            if (dataCrystalTransportRecord != null)
                label.SetTextEx(dataCrystalTransportRecord.text);
            else
                label.SetTextEx("");
        }
    }
}
