/*
 * Shows a shortcut for using a recommended item from the main bag. RefreshView hides the view,
 * then shows the first configured recommended item the player owns, with its icon and owned count,
 * and stores it in currentItem. Clicking use checks the level and VIP requirements on that stored
 * config and then uses one owned instance of it by uuid.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
/// <summary>
/// 使用物品推荐view
/// </summary>
public class GUIItemRecommendView: GUIView
{
    public UIUnifiedIcon icon;
    public Collider btnUse;
    public UILabel useText;
    ConfItemGift currentItem = null;
    void Start()
    {
        UIEventUtils.OnClick(btnUse,OnItemUsedClicked);
        useText.SetTextEx(Locale.L("ui.item.use"));
    }

    public void RefreshView()
    {
        // Hiding comes first, so the view stays hidden when the list is empty or nothing in it is
        // owned.
        gameObject.SetActiveEx(false);
        int[] items = Config.treasureplunderconst.recommentUseItems;
        if(items == null || items.Length == 0)
            return;

        //选出拥有数量不为0的配置
        foreach (int itemId in items)
        {
            int count = Bean<ItemMan>.Instance.GetItemCountWithCfgId(BagType.MAIN_PACK, itemId);
            ConfItemGift conf = Config.Get<ConfItemGift>(itemId);
            if (conf != null && count > 0)
            {
                currentItem = conf;
                gameObject.SetActiveEx(true);
                icon.ShowEx(new ConfBonus()
                {
                    bonus_type = EGoodsType.GOODS_ITEM,
                    bonus_count = count,
                    bonus_id = itemId
                });
                // The config array order sets priority and the first owned entry wins. For
                // example, with items [a, b], owning 0 of a and 3 of b shows b with count 3.
                break;
            }
        }
    }

    private void OnItemUsedClicked()
    {
        if (currentItem != null)
        {
            if(currentItem.req_level > Bean<RoleMan>.Instance.GetLevel())
            {
                UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.level"), currentItem.req_level));
                return;
            }
            if(currentItem.req_vip_level > Bean<VIPMan>.Instance.GetVIPLevel())
            {
                UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.viplevel"), currentItem.req_vip_level));
                return;
            }
            using (var dataItems = Bean<ItemMan>.Instance.GetItems(BagType.MAIN_PACK, currentItem.id))
            {
                if (dataItems != null && dataItems.Count > 0)
                {
                    // Only the first instance returned for this config id is used.
                    ItemTool.UseItemWithCondition(dataItems[0].uuid);
                }
                else
                {
                    LogMan.Error("肿么回事，刚刚还有的宝箱{0}不见了",currentItem.id);
                    // The item is gone from the bag, so the view refreshes to show the next owned
                    // item or to hide.
                    RefreshView();
                }
            }
        }
        else
        {
            RefreshView();
        }
    }
}

}
