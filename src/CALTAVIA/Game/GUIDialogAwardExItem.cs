/*
 * A list cell for GUIDialogAwardEx. OnItemDataUpdated stores the ItemData and draws gemIcon
 * according to its Type. A click on the cell opens a detail view, also chosen by Type. For each
 * Type, conf must be a specific class: ConfItemGem, ConfBonus, ConfEquipmentLottery or
 * ConfPetLottery. The two lottery kinds look up their ConfItem by itemId, and equipment lottery
 * and draw-hero entries branch again on the item type. Only DrawHero cells show the count label.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDialogAwardExItem : UIListItem
    {
        public UIUnifiedIcon gemIcon;
        /// <summary>
        /// Set by OnItemDataUpdated; a click before the first data update does nothing.
        /// </summary>
        private GUIDialogAwardEx.ItemData itemData;

        protected override void OnStart()
        {
            // The whole cell's GameObject takes the click, not just the icon.
            gameObject.OnClick(OnClickShowGemInfo);
        }

        private void OnClickShowGemInfo()
        {
            if (itemData != null)
            {
                switch (itemData.type)
                {
                    case GUIDialogAwardEx.Type.GemLotteryIllustrate:
                        // A direct cast, so for this Type conf must be a ConfItemGem or the cast
                        // throws.
                        GemTool.OpenGemInfoFromConf((ConfItemGem) itemData.conf);
                        break;
                    case GUIDialogAwardEx.Type.EquipmentLottery:
                        // With as, a conf of another class becomes null. For this Type conf must
                        // be a ConfEquipmentLottery whose itemId resolves to a ConfItem.
                        ConfEquipmentLottery lotteryConf = itemData.conf as ConfEquipmentLottery;
                        ConfItem itemConf = Config.Get<ConfItem>(lotteryConf.itemId);
                        // Equipment opens equipment info, equipment material opens fragment info,
                        // and any other item opens plain item info.
                        if (itemConf.type == ConfItem.Type.ITEM_TYPE_EQUIPMENT)
                        {
                            EquipmentTool.OpenEquipmentInfoFromShop(itemConf.id);
                        }
                        else if (itemConf.type == ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL)
                        {
                            EquipmentTool.OpenEquipmentFragmentInfoById(itemConf.id);
                        }
                        else
                        {
                            // Fetches the ConfItem again by its own id and shows it without any
                            // equipment-specific view.
                            ItemTool.OpenItemInfoOnly(Config.Get<ConfItem>(itemConf.id));
                        }
                        break;
                    case GUIDialogAwardEx.Type.DrawHero:
                        ConfBonus conf = (ConfBonus) itemData.conf;
                        // For DrawHero, conf is a ConfBonus. Heroes open the hero dialog, items
                        // branch on their item type, and every other bonus type gets a common tip.
                        switch (conf.bonus_type)
                        {
                            case EGoodsType.GOODS_HERO:
                                HeroTool.OpenHeroInfoDialog(conf.bonus_id, 0, 0);
                                break;
                            case EGoodsType.GOODS_ITEM:
                                // Loads the ConfItem for the bonus id to decide which item view to
                                // open.
                                ConfItem item = Config.Get_E<int, ConfItem>(conf.bonus_id);
                                switch (item.type)
                                {
                                    case ConfItem.Type.ITEM_TYPE_HERO_MATERIAL:
                                        HeroTool.OpenHeroFragmentInfoById(conf.bonus_id, 1);
                                        break;
                                    case ConfItem.Type.ITEM_TYPE_EQUIPMENT:
                                        EquipmentTool.OpenEquipmentInfoFromShop(conf.bonus_id);
                                        break;
                                    case ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL:
                                        EquipmentTool.OpenEquipmentFragmentInfoById(conf.bonus_id);
                                        break;
                                    case ConfItem.Type.ITEM_TYPE_GEM://宝石
                                        // Gem items are cast to ConfItemGem for the gem info view.
                                        GemTool.OpenGemInfoFromConf((ConfItemGem)item);    
                                        break;
                                    case ConfItem.Type.ITEM_TYPE_TREASURE://奇珍异宝
                                        TreasureTool.OpenTreasureInfoWithInfo(conf.bonus_id);
                                        break;
                                    default:
                                        // Item types not matched above get a tip. It is built as a
                                        // CmdTipItem anchored at the icon's rectangle in UI-root
                                        // space and shown through UIMan.
                                        TipCmdCreator data = (tipData, tipRect) =>
                                        {
                                            CmdTipItem tip = new CmdTipItem(tipRect);
                                            tip.conf = (ConfItem) tipData;
                                            return tip;
                                        };
                                        var rect = UIUtils.WidgetRectInUIRoot(gemIcon.gameObject);
                                        CmdTip cmd = data(item, rect);

                                        Bean<UIMan>.Instance.NavigateShow(cmd);
                                        break;
                                }
                                break;
                            default:
                                // A common tip built from the bonus type and count, anchored at
                                // the icon like the item tip above.
                                var commonTip = UITipTool.CreateCommonTip(conf.bonus_type, conf.bonus_count, true);
                                var rect0 = UIUtils.WidgetRectInUIRoot(gemIcon.gameObject);
                                CmdTip cmd0 = commonTip(conf, rect0);

                                Bean<UIMan>.Instance.NavigateShow(cmd0);
                                break;
                        }
                        break;
                    case GUIDialogAwardEx.Type.PetLottery:
                        ConfPetLottery petLotteryConf = itemData.conf as ConfPetLottery;
                        // Becomes null when the item is not a pet fragment or no item exists for
                        // itemId.
                        ConfItemPetFragment petConf = Config.Get<ConfItem>(petLotteryConf.itemId) as ConfItemPetFragment;
                        if (petConf != null)
                        {
                            // Pet fragment details are shown by a Lua function, called with the
                            // fragment id and false.
                            Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.PetMan", "ShowPetFragmentInfo", petConf.id, false);    
                        }
                        else
                        {
                            var petItemConf = Config.Get<ConfItem>(petLotteryConf.itemId);
                            // If the item is not a pet fragment, plain item info is shown; with no
                            // item at all, nothing happens.
                            if(petItemConf!=null)
                                ItemTool.OpenItemInfoOnly(Config.Get<ConfItem>(petItemConf.id));
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        #region implement of IConfigurableEntity

        /// <summary>
        /// Keeps the data for the click handler, which reads the same ItemData.
        /// </summary>
        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            this.itemData = (GUIDialogAwardEx.ItemData) d;
            // The count is hidden first and re-enabled only for DrawHero, so a reused cell does
            // not keep a count from its previous data.
            this.gemIcon.SetTextActive(UIUnifiedIcon.LabelUsage.Count, false);
            
            switch (itemData.type)
            {
                case GUIDialogAwardEx.Type.GemLotteryIllustrate:
                    gemIcon.ShowEx((ConfItemGem) itemData.conf);
                    break;
                case GUIDialogAwardEx.Type.DrawHero:
                    gemIcon.ShowEx((ConfBonus) itemData.conf);
                    this.gemIcon.SetTextActive(UIUnifiedIcon.LabelUsage.Count, true);
                    break;
                case GUIDialogAwardEx.Type.EquipmentLottery:
                    ConfEquipmentLottery lotteryConf = itemData.conf as ConfEquipmentLottery;
                    ConfItem itemConf = Config.Get<ConfItem>(lotteryConf.itemId);
                    // Uses the same item-type branching as the click handler; each branch also
                    // sets the colored item name.
                    if (itemConf.type == ConfItem.Type.ITEM_TYPE_EQUIPMENT)
                    {
                        gemIcon.Show((ConfItemEquipment) itemConf).SetName(itemConf.NameWithColor);
                    }
                    else if (itemConf.type == ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL)
                    {
                        gemIcon.Show((ConfItemEquipmentFragment) itemConf).SetName(itemConf.NameWithColor);
                    }
                    else
                    {
                        gemIcon.Show(itemConf).SetName(itemConf.NameWithColor);
                    }
                    break;
                case GUIDialogAwardEx.Type.PetLottery:
                    ConfPetLottery petLotteryConf = itemData.conf as ConfPetLottery;
                    // Pet lottery icons show the ConfItem found through itemId.
                    gemIcon.ShowEx(Config.Get<ConfItem>(petLotteryConf.itemId));
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
