/*
 * Shows one recommended gift item from ItemMan, with buttons to use it or dismiss it, and follows
 * changes to the item pack. RefreshPromoteItem is the core: it takes the current recommendation,
 * shows its icon and count, and decides whether one press uses one or several. When no
 * recommendation is left, it finishes the window and runs ItemMan's pending delay callback once.
 * Recommendations expire after recommendDuration in Update. TryShowItemRecommend is the static
 * entry: it opens the window in the main city and closes it again when a configured visible
 * window's node finishes.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    using Client;

    public class GUIItemRecommend : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdItemRecommend) { }
        }

        public GameObject btnClose;
        public GameObject btnUseGift;
        public UIUnifiedIcon itemInfo;
        public UILabel useText;

        /// <summary>
        /// Windows whose nodes TryShowItemRecommend listens to, read from item config.
        /// </summary>
        static WindowID[] CheckWindowIds
        {
            get { return Config.itemconst.recommend_window_ids; }
        }
        protected override void OnInit()
        {
            UIEventUtils.OnClick(btnClose, OnCloseClicked);
            UIEventUtils.OnClick(btnUseGift, OnItemUsedClicked);
        }

        /// <summary>
        /// Refreshing before subscribing can finish the window at once when nothing is recommended.
        /// </summary>
        protected override void OnShow()
        {
            RefreshPromoteItem();
            Bean<ItemMan>.Instance.OnItemPackChanged += OnItemPackChanged;
            var maintown = Bean<UIMan>.Instance.GetWindow<GUIMainTown>(WindowID.WinMainTown);
            if (maintown)
            {
                // Undone in OnHide, so the main town's NPK talk button is shifted left only while
                // this window is shown.
                maintown.SetNpkTalkButtonLeft(true);  // 设置NPK左转
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            Bean<ItemMan>.Instance.OnItemPackChanged -= OnItemPackChanged;
            var maintown = Bean<UIMan>.Instance.GetWindow<GUIMainTown>(WindowID.WinMainTown);
            if (maintown)
            {
                maintown.SetNpkTalkButtonLeft(false);
            }
        }

        /// <summary>
        /// Recommendation on display; null once it expires or when none remain.
        /// </summary>
        DataNewState.ItemNewState currentItem = null;
        /// <summary>
        /// Count owned at the last refresh; the use button acts on this value, not on a fresh
        /// count.
        /// </summary>
        int cachedItemCount;
        /// <summary>
        /// Highest count seen while the same item id stays recommended and reset when the id
        /// changes, so multi-use survives a drop in count: with a limit of 10 and 12 owned,
        /// multi-use stays on after 10 are used and 2 remain.
        /// </summary>
        int currentItemMaxCount = 0;
        bool isMultiUse = false;

        public void RefreshPromoteItem()
        {
            int lastId = 0;
            if (currentItem != null)
            {
                lastId = currentItem.itemId;
            }
            currentItem = Bean<ItemMan>.Instance.GetRecommendItem();


            if (currentItem != null)
            {
                cachedItemCount = Bean<ItemMan>.Instance.GetItemCountByID(currentItem.itemId);

                var info = Config.Get<ConfItemGift>(currentItem.itemId, true);
                // A missing gift config leaves the old icon and text on screen although
                // currentItem has already been replaced.
                if (info == null) return;

                itemInfo.ShowEx(new ConfBonus
                {
                    bonus_type = CALTAVIA.EGoodsType.GOODS_ITEM,
                    bonus_count = cachedItemCount,
                    bonus_id = currentItem.itemId
                });

                if (lastId == currentItem.itemId)
                {
                    if (cachedItemCount > currentItemMaxCount)
                        currentItemMaxCount = cachedItemCount;
                }
                else
                {
                    currentItemMaxCount = cachedItemCount;
                }

                int maxReccommendUse = Config.Get<ConfItemConst>().maxRecommendUseCount;
                // Multi-use is chosen only when the tracked maximum reaches maxRecommendUseCount
                // and the gift is not a choose-type gift.
                if (currentItemMaxCount >= maxReccommendUse)
                {
                    if (info.gift_type == ConfItemGift.GiftType.GIFT_TYPE_CHOOSE)
                    {
                        isMultiUse = false;
                    }
                    else
                        isMultiUse = true;
                }
                else
                {
                    isMultiUse = false;
                }


                if (isMultiUse)
                {
                    // The shown amount is capped at the limit: with a limit of 10, owning 25 shows
                    // 10 and owning 4 shows 4.
                    useText.SetTextEx("ui.item.recommend".L(cachedItemCount >= maxReccommendUse ? maxReccommendUse : cachedItemCount));
                }
                else
                    useText.SetTextEx("ui.item.recommend".L(1));
            }
            else
            {
                Finish();
                // The delay callback runs once and is then cleared so it cannot fire again.
                if (Bean<ItemMan>.Instance.DelayGiftFinishLister != null)
                {
                    Bean<ItemMan>.Instance.DelayGiftFinishLister();
                    Bean<ItemMan>.Instance.DelayGiftFinishLister = null;
                }
            }
        }

        void Update()
        {
            if (currentItem != null)
            {
                // Expiry compares TimeMan's Now minus the item's getTime with recommendDuration;
                // clearing currentItem first makes lastId 0, so the next item's maximum starts
                // from its own count.
                if (Bean<TimeMan>.Instance.Now - currentItem.getTime > Config.Get<ConfItemConst>().recommendDuration)
                {
                    Bean<ItemMan>.Instance.RemoveRecommendItem(currentItem.itemId);
                    currentItem = null;
                    RefreshPromoteItem();
                }
            }
        }

        public void OnItemPackChanged()
        {
            RefreshPromoteItem();
        }

        public void OnCloseClicked()
        {
            // Dismisses only this recommendation; the refresh may show the next one or finish the
            // window.
            if (currentItem != null)
            {
                Bean<ItemMan>.Instance.RemoveRecommendItem(currentItem.itemId);
                RefreshPromoteItem();
            }
        }

        public void OnItemUsedClicked()
        {
            if (currentItem != null)
            {
                if (isMultiUse)
                {
                    // Uses min(owned, limit) through the package check, e.g. 25 owned with a limit
                    // of 10 uses 10.
                    if (cachedItemCount > Config.Get<ConfItemConst>().maxRecommendUseCount)
                    {
                        ItemTool.TryUseItemsByIdWithPackageCheck(currentItem.itemId, Config.Get<ConfItemConst>().maxRecommendUseCount);
                    }
                    else
                    {
                        ItemTool.TryUseItemsByIdWithPackageCheck(currentItem.itemId, cachedItemCount);
                    }

                }
                else
                {
                    ItemTool.UseItemGiftById(currentItem.itemId);
                }
            }

        }

        public static void TryShowItemRecommend()
        {
            //判断当前是否在主城
            if (Singleton<Game>.Instance.IsInMainCity())
            {
                // The window opens only when ItemMan has a recommendation.
                DataNewState.ItemNewState gift = Bean<ItemMan>.Instance.GetRecommendItem();
                if (gift != null)
                {
                    //协议要点过去了 才弹出该窗口，所以要监听它
                    foreach (WindowID id in CheckWindowIds)
                    {
                        GUIWindow win = Bean<UIMan>.Instance.architectureMan.GetWindow(id);
                        if (win != null && win.IsVisible)
                        {
                            UINode node = win.GetNode();
                            if (node != null)
                            {
                                // A listener is added on each call for each visible listed window,
                                // so when any of those nodes finishes, the recommendation window
                                // closes.
                                node.AddEventListener(new UINodeEventListener
                                {
                                    onNodeFinish = evt => OnNodeFinished()
                                });
                            }
                        }
                    }
                    Bean<UIMan>.Instance.NavigateShow(new Cmd());
                }
            }
        }

        /// <summary>
        /// Closes the recommendation window only if it exists and is visible, so listeners that
        /// fire after it has closed do nothing.
        /// </summary>
        static void OnNodeFinished()
        {
            GUIItemRecommend win = Bean<UIMan>.Instance.GetWindow<GUIItemRecommend>(WindowID.WinItemRecommend);
            if (win && win.IsVisible)
            {
                win.Finish();
            }
        }
    }
}
