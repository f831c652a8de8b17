/*
 * Tracks red-dot hints per shop type and tab. A tab needs a hint when Check reports an item id it
 * has not seen before, and SetHintUnshow turns the hint off until another new id arrives. Data
 * lives in a private dictionary keyed by shop type as an int, with one ShopHintInfo per tab.
 * Queries ask ShopMan whether a shop, or the main shop above a sub shop, can open, and report no
 * hint for shops that cannot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRAREL;

namespace CALTAVIA
{
    [Serializable]
    public class DataSaveShopHint
    {
        [Serializable]
        public class ShopHintInfo
        {
            public int tab;
            public bool needHint;
            public List<int> shopItemIds = new List<int>();
        }
        /// <summary>
        /// Private, but still saved by binary serialization. Keys are ConfShopConst.ShopType values
        /// cast to int.
        /// </summary>
        Dictionary<int, List<ShopHintInfo>> dicShop = new Dictionary<int, List<ShopHintInfo>>();

        /// <summary>
        /// Loops over every stored shop type and stops at the first one that needs a hint, using
        /// the same open check as DoesShopNeedHint.
        /// </summary>
        public bool DoesAnyShopNeedHint()
        {
            var typeEnumerator = dicShop.Keys.GetEnumerator();
            while (typeEnumerator.MoveNext())
            {
                if (DoesShopNeedHint(typeEnumerator.Current))
                    return true;
            }
            return false;
        }

        // 主商店指所对应的框，如一个大框内制作有各种按钮控制，那么主商店按钮的红点如果还是根据按钮逐一判定那么会有浪费不必要的计算。
        // 同时由于Shop UI中的主shop按钮的点击判断用DoesShopNeedHint()会导致无法点开小红点对应的主shop内容里，因为里面移除了hint的设定
        public bool DoesShopNeedHintByMainShopType(ConfShopConst.ShopType shopType)
        {
            // Checks the main shop first and then each sub shop ShopMan lists for it. A null sub
            // shop list counts as having no sub shops.
            if (!Bean<ShopMan>.Instance.CanOpenShop(shopType)) return false;
            // 主shop需要显示
            if (DoesShopNeedHint(shopType)) return true;
            // 子shop需要显示
            var stList = Bean<ShopMan>.Instance.GetSubShopTypes(shopType);
            for(int i = 0;stList!=null && i < stList.Count;i++)
                if (DoesShopNeedHint(stList[i]))
                    return true;
            return false;
        }

        bool DoesShopNeedHint(int shopType)
        {
            return DoesShopNeedHint((ConfShopConst.ShopType)shopType);
        }

        /// <summary>
        /// Returns false without looking at tabs when the type belongs to a main shop whose config
        /// exists and which cannot open. A main shop id of 0 skips this check. Otherwise any one
        /// tab with needHint set is enough.
        /// </summary>
        bool DoesShopNeedHint(ConfShopConst.ShopType shopType)
        {
            // 往上找属于哪个主shop，子shop不需要显示则整个shop都不显示
            // 工会战商店要检查工会战商店配配置，某些条件不需要显示
            int mainShopId = Bean<ShopMan>.Instance.GetMainShopIdBySubShopType(shopType);
            if(mainShopId != 0)
            {
                var confShop = Config.Get<ConfShopConst>(mainShopId, true);
                if(confShop != null && !Bean<ShopMan>.Instance.CanOpenShop(confShop.shop_type))
                {
                    return false;
                }
            }

            int key = (int)shopType;
            if (dicShop.ContainsKey(key))
            {
                for (int i = 0; dicShop[key] != null && i < dicShop[key].Count; i++)
                {
                    if (dicShop[key][i].needHint) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks only at the given tab and does not ask ShopMan whether the shop can open, unlike
        /// the overloads above.
        /// </summary>
        public bool DoesShopNeedHint(ConfShopConst.ShopType shopType, int tab)
        {
            int key = (int)shopType;
            if (dicShop.ContainsKey(key))
            {
                var result = dicShop[key].Find(o => o.tab == tab);
                if (result != null) return result.needHint;
            }

            return false;
        }

        /// <summary>
        /// Starts with needHint set, because a tab entry is created only when its first item is
        /// reported.
        /// </summary>
        ShopHintInfo GenHintInfo(int tab, int itemId)
        {
            var info = new ShopHintInfo() { tab = tab, needHint = true };
            info.shopItemIds.Add(itemId);
            return info;
        }

        /// <summary>
        /// Example: Check(type, 1, 101) on an unknown shop creates tab 1 with needHint true. After
        /// SetHintUnshow(type, 1), calling Check with 101 again leaves the hint off, while 102
        /// turns it on. Types in ShopMan.donotneedhitShopType are skipped only when the shop has no
        /// entry yet.
        /// </summary>
        public void Check(ConfShopConst.ShopType shopType, int tab, int itemId)
        {
            int key = (int)shopType;
            if (!dicShop.ContainsKey(key))
            {
                // 不被认为需要添加红点的shop处理 check gold gift不需要在初始进入消除
                if (ShopMan.donotneedhitShopType.Contains(shopType)) return;
                dicShop.Add(key, new List<ShopHintInfo>() { GenHintInfo(tab, itemId) });
            }
            else
            {
                var result = dicShop[key].Find(o => o.tab == tab);
                if (result != null)
                {
                    if (!result.shopItemIds.Contains(itemId))
                    {
                        result.shopItemIds.Add(itemId);
                        result.needHint = true;
                    }
                }
                else
                {
                    dicShop[key].Add(GenHintInfo(tab, itemId));
                }
            }

        }
        public void SetHintUnshow(ConfShopConst.ShopType shopType, int tab)
        {
            if (dicShop.ContainsKey((int)shopType))
            {
                var result = dicShop[(int)shopType].Find(o => o.tab == tab);
                if (result != null) result.needHint = false;
            }
        }
    }



}
