/*
 * A list cell for award entries whose bonus type is an item. It shows the award through the
 * unified icon with tap tips turned on.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITreasureComposeItem : UIListItem
    {
        public UIUnifiedIcon icon;

        public override bool IsRightItemForData(object d)
        {
            var goods = d as ConfBonus;
            // Data that is not a ConfBonus, or is of any other goods type, does not match this
            // cell.
            return goods != null && goods.bonus_type == EGoodsType.GOODS_ITEM;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated (i, d);
            var goods = d as ConfBonus;
            if (goods != null)
            {
                icon.Params.SetShowTip(true);
                icon.ShowEx(goods);
            }
        }
    }
}
