/*
 * A list row that shows its data as text; data that is not a string becomes null through the as
 * cast.
 */
using UnityEngine;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIOverallAttrListItem : CALTAVIA.Unity.UIListItem
    {
        public UILabel desc;
        public override void OnItemDataUpdated(int index, object data)
        {
            base.OnItemDataUpdated(index, data);
            string str = data as string;
            desc.SetTextEx(str);
        }
    }
}
