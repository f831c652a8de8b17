/*
 * Bag slot view for prop items. OnItemDataUpdated shows the slot's item in a unified icon and sets
 * the use button's label. For gifts it runs SetUp, which swaps the use button for a countdown
 * while an interval-timed gift can't open yet. Clicks on the icon and the use button are forwarded
 * as events to the current slot's BagItemInfo. When the countdown ends, SetUp runs again to bring
 * the button back.
 */
using System;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIPropBagItemNew : UILayoutViewItem
    {
        public UIUnifiedIcon unifiedIcon;
        public UISprite newIcon;
        public UnityEngine.Collider btnUse;
        public UILabel useBtnLabel;
        public UILabel expiredLabel;
        public UILabel timeLabel;
        public GUICountdownLabel countdown;


        private DataItem itemData;
        private DataBagSlot slot;



        private DataFactionFacility currentDisplaying;

        /// <summary>
        /// Looked up from the current slot each time it is read, not cached.
        /// </summary>
        private BagItemInfo BagInfo
        {
            get { return ItemTool.GetBagInfo(slot); }
        }

        private void OnClick()
        {
            BagInfo.SendEvent("OnClickItem", itemData);
        }

        protected override void OnStart()
        {
            InitEventHandler();
            countdown.TimeDue += OnLabelCountdownTimeDue;
        }

        void OnLabelCountdownTimeDue(object sender, EventArgs e)
        {
            SetUp();
        }

        private void InitEventHandler()
        {
            // If the delay gift can't be used yet, no event is sent; the player is shown the
            // opening condition instead.
            btnUse.OnClick(delegate()
            {
                ItemMan.DelayGiftOpenType openType;
                if (Bean<ItemMan>.Instance.DelayGiftCanUse(itemData, out openType))
                {
                    BagInfo.SendEvent("OnClickItemUse", itemData);
                }
                else
                {
                    ShowDelayUnavailableTips(itemData, openType);
                }
            });
            unifiedIcon.OnClickIcon += OnClick;
        }

        /// <summary>
        /// An empty condition text shows no message.
        /// </summary>
        void ShowDelayUnavailableTips(DataItem data, ItemMan.DelayGiftOpenType openType)
        {
            string str = Bean<ItemMan>.Instance.GetDelayGiftOpenConditionWithoutprefixion(data.Conf as ConfItemGift, openType);
            if (!string.IsNullOrEmpty(str))
            {
                UIUtils.ShowSystemNormalMessage(str);
            }
        }

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            slot = d as DataBagSlot;


            if (slot != null)
            {
                var data = slot.dataItem;
                itemData = data;

                unifiedIcon.Params.HasNew = slot.isNew;
                unifiedIcon.Params.HasInfoDialog = false;
                // The count label shows only for items that can stack more than one.
                unifiedIcon.ShowEx(data).SetDescription(data.Desc).SetTextActive(
                    UIUnifiedIcon.LabelUsage.Count, data.Conf.pile_limit > 1);

                newIcon.SetActiveEx(slot.isNew);

                // The button is shown first, then hidden when there is no use-button text. An
                // expired item forces it back on, relabeled as delete.
                SetBtnState(true);

                var hasBtn = !String.IsNullOrEmpty(data.Conf.use_btn_desc);
                btnUse.SetActiveEx(hasBtn);
                // 让道具过期可以被删除
                if (Bean<ItemMan>.Instance.IsItemExpired(data))
                {
                    expiredLabel.SetActiveEx(true);
                    btnUse.SetActiveEx(true);
                    useBtnLabel.SetTextEx(Locale.L("ui.item.delete"));
                }
                else
                {
                    expiredLabel.SetActiveEx(false);
                    useBtnLabel.SetTextEx(Locale.L(data.Conf.use_btn_desc));
                }

                // Only gifts run the countdown logic; other items keep the button state set above.
                if (data.Type == ConfItem.Type.ITEM_TYPE_GIFT)
                {
                    SetUp();
                }
            }
        }

        /// <summary>
        /// A createTime of 0 shows the button. Otherwise, for gifts that open by interval, a true
        /// result from GetDelayGiftIntervalTime hides the button and starts the countdown from
        /// lastTime, and a false result ends the countdown and shows the button. Gifts without
        /// interval opening leave the state unchanged.
        /// </summary>
        private void SetUp()
        {
            if (itemData.createTime == 0)
            {
                SetBtnState(true);
            }
            else
            {
                var gift = itemData.Conf as ConfItemGift;
                if (gift != null)
                {
                    var types = Bean<ItemMan>.Instance.GetDelayGiftOpenType(gift);
                    if (types.Contains(ItemMan.DelayGiftOpenType.IntervalTimeOpen))
                    {
                        long lastTime = 0;
                        if (Bean<ItemMan>.Instance.GetDelayGiftIntervalTime(gift, itemData.createTime, out lastTime))
                        {
                            SetBtnState(false);
                            countdown.Begin(lastTime);
                        }
                        else
                        {
                            countdown.End();
                            SetBtnState(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The use button and the time label are never visible at the same time.
        /// </summary>
        private void SetBtnState(bool value)
        {
            btnUse.SetActiveEx(value);
            timeLabel.SetActiveEx(!value);
        }

        /// <summary>
        /// Accepts only bag slots whose item is a DataItemProp.
        /// </summary>
        public override bool IsRightItemForData(object d, int level)
        {
            var dataSlot = d as DataBagSlot;
            return dataSlot != null && dataSlot.dataItem is DataItemProp;
        }
    }
}
