/*
 * Customizes the bag item list for the homeland package: slots sort by ascending id, plain clicks
 * open the item info, and no red-dot hint is shown. Guaranteed-gift items get their own use flow,
 * which checks role level, then VIP level, then asks for confirmation if the item is a homeland
 * boss item while a boss is present. Whatever passes goes to CheckFull, which needs the package
 * not to be full and then either uses the gift once or opens a dialog when the stack exceeds the
 * recommended batch size.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class BagHomeLandInfo : BagItemInfo
    {
        public BagHomeLandInfo()
            : base()
        {
            SetDefaultEventHander();
            this.moduleName = ModuleName.MODULE_NAME_HOMELAND_PACKAGE;
            // The comparer orders slots by ascending id; ids 7 and 3 compare as 1, so slot 3 sorts
            // first.
            this.compare = ((DataBagSlot slotleft, DataBagSlot slotright) => slotleft.id.CompareTo(slotright.id));
        }

        protected override void OnClickItemUse(DataItem d)
        {
            // Both the type tag and the runtime conf class must match; any other item goes to the
            // base handler.
            if (d.Type == ConfItem.Type.ITEM_TYPE_GIFT_GUARANTEED &&
                d.Conf is ConfItemGiftGuaranteed)
            {
                var confItem = (ConfItemGiftGuaranteed)d.Conf;
                // The checks run in order and only the first failure shows a message; a required
                // level of 10 against a role level of 9 blocks use before VIP is looked at.
                if (confItem.req_level > Bean<RoleMan>.Instance.GetLevel())
                {
                    UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.level"), confItem.req_level));
                }
                else if (confItem.req_vip_level > Bean<VIPMan>.Instance.GetVIPLevel())
                {
                    UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.viplevel"), confItem.req_vip_level));
                }

                else if (Config.homelandbossconst != null && Config.homelandbossconst.item_ids.ContainsEx<int>(confItem.id) && Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("CALTAVIA.HomeLandBossMan", "HaveBoss"))
                {
                    // Reached only when the boss config exists, lists this item id and the Lua
                    // query reports a boss; the warning dialog holds back use until the player
                    // answers.
                    string dialogTitle = Locale.L("ui.homeland.boss.item.tip");
                    string dialogContent = Locale.L("ui.homeland.boss.item.desc");
                    string buttonConfirm = Locale.L("ui.homeland.boss.item.confirm");
                    string callInButton = StringConstants.ButtonTextCancel;
                    var listener = new UINodeEventListener();
                    listener.onNodeFinish = new EventCallbackAction<UINodeEvent>((evt) =>
                    {
                        // Only a confirming answer proceeds; cancel or a null event leaves the
                        // item unused.
                        if (evt != null && evt.BoolenParam)
                        {
                            CheckFull(d);
                        }
                    });
                    DialogCreator.ShowYesNoMessage(dialogTitle, dialogContent, buttonConfirm, callInButton, listener);
                }
                else
                    CheckFull(d);

            }
            else
            {
                base.OnClickItemUse(d);
            }
        }

        void CheckFull(DataItem d)
        {
            // A conf that is not a gift conf gives null and nothing happens; a full package also
            // stops use here without a message.
            var confItem = d.Conf as ConfItemGift;
            // 前置条件
            if (confItem != null && !ItemTool.CheckPackageIsFull())
            {
                // 满足可重复使用
                if (confItem.batch_stop_condition != null && confItem.recommend_batch_count > 0 && d.count > confItem.recommend_batch_count)
                {
                    // Stack larger than the batch size with a stop condition: the player can use
                    // one now or open the batch-get screen for this item id.
                    DialogExhaustItem dailog = new DialogExhaustItem(confItem.id);
                    dailog.ClickButtonOnce += (_, __) =>
                    {
                        ItemTool.UseItemGift(d.uuid);
                    };
                    dailog.ClickButtonExhaust += (_, __) =>
                    {
                        Bean<UIMan>.Instance.NavigateShow(new GUIBatchGetItem.Cmd
                        {
                            itemId = confItem.id
                        }, null);
                    };
                    dailog.Show();
                }
                // 不能重复使用, 但一次最多使用数量>0
                else if (confItem.recommend_batch_count > 0 && d.count > confItem.recommend_batch_count)
                {
                    // No stop condition but still over the batch size, e.g. 12 items with a batch
                    // count of 10: the consume dialog is shown instead of using directly.
                    DialogConsumeItem dailog = new DialogConsumeItem(confItem.id);
                    dailog.Show();
                }
                // 一直是1
                else
                {
                    // A batch count of 0 or a stack no larger than it, e.g. 5 items with a batch
                    // count of 10, uses the gift once right away.
                    ItemTool.UseItemGift(d.uuid);
                }
            }
        }

        public override bool HasRedDotHint()
        {
            return false;
        }

        protected override void OnClickItem(DataItem data)
        {
            ItemTool.OpenItemInfoInBag(data);
        }

    }
    
}
