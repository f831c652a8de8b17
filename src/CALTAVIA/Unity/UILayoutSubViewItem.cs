/*
 * Layout-view item that accepts only IDataProvider data, and needs a UILayoutView on the same
 * object.
 */
using UnityEngine;


namespace CALTAVIA.Unity
{
    [RequireComponent(typeof(UILayoutView))]
    public class UILayoutSubViewItem:UILayoutViewItem
    {
        public override bool IsRightItemForData(object d, int level)
        {
            return (d is IDataProvider);
        }
    }
}
