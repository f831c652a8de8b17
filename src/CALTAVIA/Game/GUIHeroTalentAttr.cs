/*
 * List row for one talent attribute: the description is green when the attribute is active and
 * gray otherwise, and data of any other type is ignored.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroTalentAttr : UIListItem
    {
        public UILabel desc;

        public class TalentAttrData
        {
            public bool IsActive;
            public string Description;
        }

        public override bool IsRightItemForData(object d)
        {
            return d is TalentAttrData;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            TalentAttrData adData = d as TalentAttrData;
            if (null == adData) return;

            Color c = adData.IsActive ? Color.green : Color.gray;

            desc.SetTextEx(adData.Description);
            desc.SetColorEx(c);
        }
    }
}
