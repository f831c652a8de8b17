/*
 * Renders one attribute row of an eidolon intrinsic info list. The list picks this item only for
 * EidolonIntrinsicInfoListAttrData. On update, the item passes the data's activated flag and
 * attribute packs to its attribute group, or clears the group when the data is not of that type.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonIntrinsicInfoListAttrItem : UIListItem
    {
        [SerializeField] GUIEidolonIntrinsicAttrGroup attributeGroup;

        #region override
        public override bool IsRightItemForData(object d)
        {
            return base.IsRightItemForData(d) && d is EidolonIntrinsicInfoListAttrData;
        }
        public override void OnItemDataUpdated(int i, object d)
        {
            EidolonIntrinsicInfoListAttrData data = d as EidolonIntrinsicInfoListAttrData;
            // The base update runs first, even when d is null or of another type.
            base.OnItemDataUpdated(i, d);

            if (data == null)
            {
                Clear();
                return;
            }
            else
            {
                // attributeGroup may be left unassigned in the inspector; both Setup here and
                // Clear below skip it in that case.
                if (attributeGroup != null)
                {
                    attributeGroup.Setup(data.Activated, data.AttrPacks);
                }
            }
        }

        #endregion

        void Clear()
        {
            if(attributeGroup!=null)
            {
                attributeGroup.Clear();
            }
        }
    }
}
