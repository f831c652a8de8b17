/*
 * Fills an icon widget with the picture, title, count label, background frame and hover tip for
 * game goods: items, heroes, skills, equipment, currencies, rewards and costs. The public Show*
 * methods look up ids through Config or manager singletons, pass the result to the inherited
 * ShowData and SetCount, and store a TipCmdCreator in tipCmdCreator. The tip factories capture the
 * config so the tip command can be built later from just a rect. ShowBonus is the shared entry
 * that the ConfBonus, DataAward and ConfCost overloads funnel into, and it picks the currency,
 * item or hero path from the EGoodsType. The SetData override is a separate path: it resets the
 * extra sprites, then dispatches on the runtime type of the data object, with ConfBonus and
 * DataAward both ending in SetEGood.
 */
using System;
using UnityEngine;
using LitJson;
using Unique;
using CALTAVIA.Unity;
using CALTAVIA.Net;
using Client;

//类别：base
namespace CALTAVIA.Game
{
    //类的中文名称：绘制特定图标的基类

    public class UIIconCommon : UIIcon
    {


        /// <summary>
        /// icon_frame_bg, icon_overlay and icon_bglay are driven through SetSprite, which skips an
        /// unassigned field and hides the sprite when given an empty name; icon_small is toggled
        /// directly in SetData.
        /// </summary>
        public UISprite icon_frame_bg;
        public UISprite icon_overlay;
        public UISprite icon_bglay;
        public UISprite icon_small;

        // 以下这些函数不建议使用
        // 请修改使用方法
        // 应只使用带id或conf的函数

        public void ShowItem(int itemId, bool showTips = true)
        {
            // Config.Get gives null for an unknown id, and then this method returns without
            // touching the widget.
            ConfItem item = Config.Get<ConfItem>(itemId);
            if (item != null)
                ShowItem(item, showTips);
        }

        public void ShowItem(ConfItem item, bool showTips = true)
        {
            // The item config is the data object and its colored name is the title; the count
            // label is cleared because this overload carries no quantity.
            ShowData(item, item.NameWithColor);
            SetCount(string.Empty);

            // tipCmdCreator is assigned only when showTips is true; this method never clears it
            // otherwise.
            if (showTips)
                tipCmdCreator = CreateItemTip(item);

            // An empty icon_frame_path hides icon_frame_bg through SetSprite instead of showing a
            // stale frame name.
            SetBgFrame(item.icon_frame_path);
        }

        public void ShowItemWithCount(int itemId, int count, bool hideZeroCount = false, bool showTips = true,
            Func<int, string> countFormatter = null)
        {
            ConfItem item = Config.Get<ConfItem>(itemId);
            if (item != null)
            {
                ShowData(item, item.NameWithColor);
                SetCount(count, hideZeroCount, countFormatter);

                // The tip's count text is countFormatter(count) when a formatter is given,
                // otherwise count.ToString(), e.g. 5 becomes "5".
                if (showTips)
                    tipCmdCreator = CreateItemTipWithCount(item, countFormatter == null ? count.ToString() : countFormatter(count));

                SetBgFrame(item.icon_frame_path);
            }
        }

        public void ShowHero(int heroId, bool showTips = true)
        {
            ConfHero hero = Config.Get<ConfHero>(heroId);
            if (hero != null)
                ShowHero(hero, showTips);
        }

       
        public void ShowHeroWithCount(int heroId, int count, bool showTips = true)
        {
            ConfHero hero = Config.Get<ConfHero>(heroId);
            if (hero != null)
            {
                // ShowHero clears the count label, so SetCount(count) has to run after it or the
                // number would be wiped.
                ShowHero(hero, showTips);
                SetCount(count);
            }
        }

        public void ShowHero(ConfHero hero, bool showTips = true)
        {
			// The third ShowData argument is true here, unlike the item overloads; this method
			// sets no background frame.
			ShowData(hero, hero.Name, true);
			SetCount(string.Empty);            

            if (showTips)
                tipCmdCreator = CreateHeroTip(hero);
        }

        /// <summary>
        /// 显示武将技能
        /// </summary>
        /// <param name="data"></param>
        /// <param name="showTips"></param>
        public void ShowHeroSkill(HeroSkillData data, bool showTips = false)
        {
            // A null skill returns before any part of the widget changes.
            if (data == null)
                return;

            ShowData(data);

            if (showTips)
                tipCmdCreator = UITipTool.CreateSkillTip(data);
        }

		public void ShowEquipment(ConfItemEquipment equipment, bool showTips = false)
		{
			// Unlike ShowItem, the count label is not touched here, and tips default to off.
			ShowData(equipment, equipment.NameWithColor);

            if (showTips) tipCmdCreator = CreateEquipmentTip(equipment);

            SetBgFrame(equipment.icon_frame_path);
		}
		
        /// <summary>
        /// Draws a currency from its CurrencyMan config, passing the drop icon path as the data and
        /// show_tip as the third ShowData argument.
        /// </summary>
        private void ShowCurrency(EGoodsType goods_type, int count, bool show_count, bool show_tip)
        {
            // As in SetCurrencyData, a missing config logs a warning and returns.
            var conf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(goods_type);
            if (conf == null)
            {
                LogMan.Warning(string.Format("@策划，{0} 该类型没有配置", goods_type.ToString()));
                return;
            }
            ShowData(conf.icon_drop_path, conf.Name, show_tip);

            if (show_tip)
                tipCmdCreator = UITipTool.CreateCommonTip(goods_type, count, show_count);

            // When show_count is false the label is cleared rather than keeping an earlier number.
            if (show_count)
                SetCount(count);
            else
                SetCount(string.Empty);

            SetBgFrame(conf.icon_frame_path);

        }

        /// <summary>
        /// 显示奖励
        /// </summary>
        /// <param name="type"></param>
        /// <param name="id"></param>
        /// <param name="num"></param>
        /// <param name="showCount"></param>
        /// <param name="showTips"></param>
        public void ShowBonus(EGoodsType type, int id, int num, bool showCount, bool showTips = false)
        {
            // Goods types with no case here, such as GOODS_EIDOLON or GOODS_TITLE, leave the
            // widget unchanged; SetEGood covers a different set of types.
            switch (type)
            {
                case EGoodsType.GOODS_CASH:
                case EGoodsType.GOODS_MONEY:
                case EGoodsType.GOODS_EXP:
                case EGoodsType.GOODS_ACTIVITY_POINT:
                case EGoodsType.GOODS_ACHIEVEMENT_POINT:
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                case EGoodsType.GOODS_ARENA_MONEY:
                case EGoodsType.GOODS_TOWER_MONEY:
                case EGoodsType.GOODS_SPIRIT:
                case EGoodsType.GOODS_FACTION_MONEY:
                case EGoodsType.GOODS_STAMINA:
                case EGoodsType.GOODS_HONOUR_POINT:
                case EGoodsType.GOODS_FACTION_TECH_POINT:
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                case EGoodsType.GOODS_FACTION_TRANSPORT_SCORE:
                case EGoodsType.GOODS_FACTION_FUNDS:
                case EGoodsType.GOODS_FACTION_WAR_SCORE:
                    ShowCurrency(type, num, showCount, showTips);
                    break;
                case EGoodsType.GOODS_ITEM:
                case EGoodsType.GOODS_GIFT_BAG:
                    // The counted item path passes hideZeroCount as true to ShowItemWithCount.
                    if (showCount)
                        ShowItemWithCount(id, num, true, showTips);
                    else
                        ShowItem(id, showTips);
                    break;
                case EGoodsType.GOODS_HERO:
                    if (showCount)
                        ShowHeroWithCount(id, num, showTips);
                    else
                        ShowHero(id, showTips);
                    break;
            }
        }

        public void ShowBonus(ConfBonus awardBonus, bool showCount = true, bool showTips = true)
        {
            // A null ConfBonus is ignored; otherwise its type, id and count map straight onto the
            // ShowBonus parameters.
            if (awardBonus != null)
            {
                ShowBonus(awardBonus.bonus_type, awardBonus.bonus_id, awardBonus.bonus_count, showCount, showTips);
            }
        }

        public void ShowDataAward(DataAward dataAward, bool showCount = true, bool showTips = true)
        {
            if (dataAward != null)
            {
                ShowBonus(dataAward.type, dataAward.id, dataAward.num, showCount, showTips);
            }
        }

        public void ShowCost(ConfCost cost, bool showCount = true, bool showTips = true)
        {
            if (cost != null)
            {
                ShowBonus(cost.cost_type, cost.cost_id, cost.cost_count, showCount, showTips);
            }
        }

        /// <summary>
        /// Shows a requirement as "owned/needed" text, e.g. totalCount 3 and cost_count 10 give
        /// "3/10". Cost types other than item, money, cash and hero change nothing.
        /// </summary>
        public void ShowCostWithTotalCount(ConfCost cost, int totalCount, bool showTips = true)
        {
            if (cost == null)
                return;
            if (cost.cost_type == EGoodsType.GOODS_ITEM)
            {
                // ShowItem clears the count and sets a plain tip first; both are overwritten just
                // below, so this call has to come first.
                ShowItem(cost.cost_id, showTips);
                int count = cost.cost_count;
                SetCount(string.Format("{0}/{1}",totalCount, count));
                ConfItem item = Config.Get<ConfItem>(cost.cost_id);
                // The tip shows only the required amount, not the owned/needed pair.
                if (item != null& showTips)
                    tipCmdCreator = CreateItemTipWithCount(item, count.ToString());
            }
            else if (cost.cost_type == EGoodsType.GOODS_MONEY)
            {
                // Money and cash show the plain cost count; totalCount is not used for them.
                ShowCost(cost, true, showTips);
            }
            else if (cost.cost_type == EGoodsType.GOODS_CASH)
            {
                ShowCost(cost, true, showTips);
            }
            else if (cost.cost_type == EGoodsType.GOODS_HERO)
            {
                // For an unknown hero id no hero is drawn, but the "owned/needed" text is still
                // written.
                ConfHero hero = Config.Get<ConfHero>(cost.cost_id);
                if (hero != null)
                    ShowHero(hero, showTips);
                SetCount(string.Format("{0}/{1}", totalCount, cost.cost_count));
            }
        }


        public void SetCountLabelColor(Color col)
        {
            // The count label may be unassigned, so the color is only applied when it exists.
            if (labelCount != null)
                labelCount.color = col;
        }


        private TipCmdCreator CreateItemTip(ConfItem conf)
        {
            // The lambda ignores its first argument and builds a CmdTipItem for the captured
            // config each time it runs with a rect.
            return new TipCmdCreator((d, rect) =>
                new CmdTipItem(rect) { conf = conf });
        }

        private TipCmdCreator CreateItemTipWithCount(ConfItem conf, string countStr)
        {
            // Same as CreateItemTip but the tip also carries the given count text.
            return new TipCmdCreator((d, rect) =>
                new CmdTipItem(rect) { conf = conf, count = countStr });

        }
        private TipCmdCreator CreateHeroTip(ConfHero conf)
        {
            return new TipCmdCreator((d, rect) =>
                new CmdTipHero(rect) { conf = conf });

        }

        private TipCmdCreator CreateEquipmentTip(ConfItemEquipment conf)
        {
            return new TipCmdCreator((d, rect) =>
                new CmdTipEquipment(rect) { conf = conf });
        }

        /// <summary>
        /// Shows the sprite with the given name, or hides it when the name is null or empty; the
        /// name is only assigned when showing, so a hidden sprite keeps its previous name.
        /// </summary>
        private void SetSprite(UISprite sprite, string name)
        {
            if (sprite == null)
                return;
            bool bbb = !string.IsNullOrEmpty(name);
            if (bbb)
            {
                sprite.SetSpriteEx(name);
            }
            sprite.SetActiveEx(bbb);
        }

        protected void SetBgFrame(string sprite)
        {
            SetSprite(icon_frame_bg, sprite);
        }

        protected void SetOverlayIcon(string sprite)
        {
            SetSprite(icon_overlay, sprite);
        }
        protected void SetBglayIcon(string sprite)
        {
            SetSprite(icon_bglay, sprite);
        }

        /// <summary>
        /// Only the overlay sprite is cleared here; frame and bglay are left as they are.
        /// </summary>
        protected override void ClearSpecial()
        {
            SetOverlayIcon(null);
        }

      
        protected override void SetData(object data)
        {
            // Null data clears the main icon and returns before the overlay, bglay and icon_small
            // resets below.
            if ( data == null)
            {
                SetIcon((string)null);
                return;
            }
            else
                base.SetData(data);
            
            // These resets run before dispatch so an overlay, bglay or small icon left by earlier
            // data does not linger; the branches that need them turn them back on.
            SetOverlayIcon(null);
            SetBglayIcon(null);
			
			icon_small.SetActiveEx(false);
            
            // This test runs before the ConfItem check, so any data UIIconEquipment.DataAccepted
            // takes goes to the equipment path even if a later type test would also match.
            if (UIIconEquipment.DataAccepted(data))
            {
                SetUIIconEquipmentData(data);
            }
            else if (data is ConfItem)
            {
                SetConfItemData(data);
            }
            else if (data is ConfBonus)
            {
                ConfBonus bonus = (ConfBonus) data;
                SetBonusData(bonus);
            }
            else if (data is ConfCost)
            {
                SetConfCostData((ConfCost) data);
            }
            else if (data is ConfHero)
            {
                SetConfHeroData((ConfHero) data);
            }
            else if (data is string)
            {
                // A plain string is used directly as the sprite name.
                SetIcon(data as string);
            }
            else if (data is DataItemMagic)
            {
                SetIcon((data as DataItemMagic).Icon);
            }
            else if (data is ConfEidolon || data is DataEidolon)
            {
                // Config and runtime eidolon data share one path, which extracts the config.
                SetEidolonData(data);
            }
            else if (data is DataItem)
            {
                SetIcon((data as DataItem).Icon);
            }
            else if (data is DataAward)
            {
                SetDataAward(data);
            }
            else
            {
                // Unrecognised data types clear the icon and frame and log a warning.
                SetIcon((string)null);
                SetBgFrame(null);
                LogMan.Warning("@客户端：该处有一个配置并不能在UIIconCommon中显示，请添加上！");
            }
        }

        #region -------------- 设置属性--------------

        private void SetBonusData(ConfBonus bonus)
        {
            if (bonus == null)
            {
                LogMan.Warning("该处有ConfBonus配置为空");
                return;
            }

            // ConfBonus data reaches the same goods-type switch as DataAward.
            SetEGood(bonus.bonus_type, bonus.bonus_id, bonus.bonus_count);
        }

        /// <summary>
        /// Turns a goods type, id and amount into a drawn icon: currencies through CurrencyMan,
        /// items and heroes through Config, eidolons through EidolonMan, titles and gallery entries
        /// through Config. Types with no case draw nothing.
        /// </summary>
        private void SetEGood(EGoodsType type, int id, int count)
        {
            switch (type)
            {
                case EGoodsType.GOODS_CASH:
                case EGoodsType.GOODS_MONEY:
                case EGoodsType.GOODS_EXP:
                case EGoodsType.GOODS_HERO_POINT:
                case EGoodsType.GOODS_ACTIVITY_POINT:
                case EGoodsType.GOODS_ACHIEVEMENT_POINT:
                case EGoodsType.GOODS_SPIRIT:
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                case EGoodsType.GOODS_ARENA_MONEY:
                case EGoodsType.GOODS_TOWER_MONEY:
                case EGoodsType.GOODS_TOWER_POINT:
                case EGoodsType.GOODS_STAMINA:
                case EGoodsType.GOODS_BOUNTY_MISSION_MONEY:
                case EGoodsType.GOODS_PRESTIGE:
                case EGoodsType.GOODS_CHAT_ENERGY:
                case EGoodsType.GOODS_VIP_EXP:
                case EGoodsType.GOODS_FACTION_MONEY:
                case EGoodsType.GOODS_HONOUR_POINT:
                case EGoodsType.GOODS_FACTION_TECH_POINT:
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                case EGoodsType.GOODS_SUMMON_COIN:
                    SetCurrencyData(type, count);
                    break;
                case EGoodsType.GOODS_ITEM:
                case EGoodsType.GOODS_GIFT_BAG:
                    ConfItem confItem = Config.Get<ConfItem>(id);
                    if (confItem == null)
                    {
                        // WarningOnce is used for missing item and hero ids, unlike the per-call
                        // Warning used for currencies.
                        LogMan.WarningOnce(string.Format("can't find confItem, id == {0}",id.ToString()));
                        return;
                    }
                    SetConfItemData(confItem, count);
                    SetCount(count);
                    break;
                case EGoodsType.GOODS_HERO:
                    ConfHero confHero = Config.Get<ConfHero>(id);
                    // An unknown hero id logs a warning and draws nothing.
                    if (confHero == null)
                    {
                        LogMan.WarningOnce(string.Format("can't find confHero, id == {0}",id.ToString()));
                        return;
                    }
                    SetConfHeroData(confHero, count);
                    break;
                case EGoodsType.GOODS_EIDOLON:
                    // The eidolon comes from EidolonMan, not Config; a null result returns inside
                    // SetEidolonData.
                    var dataEi = Bean<EidolonMan>.Instance.GetEidolonById(id);
                    SetEidolonData(dataEi, count);
                    break;
                case EGoodsType.GOODS_TITLE:
                    ConfTitle title = Config.Get<ConfTitle>(id);
                    // A missing title or gallery config returns inside SetTitleData or
                    // SetGalleryData, leaving the widget unchanged.
                    SetTitleData(title, count);
                    break;
                case EGoodsType.GOODS_GALLERY:
                    ConfGalleryItem gItem = Config.Get<ConfGalleryItem>(id);
                    SetGalleryData(gItem, count);
                    break;
            }
        }

        private void SetCurrencyData(EGoodsType type, int count = 0)
        {
            var c = Bean<CurrencyMan>.Instance.GetCurrencyConfig(type);
            if (c == null)
            {
                LogMan.Warning(string.Format("@策划，{0} 该类型没有配置", type.ToString()));
                return;
            }

            // The tip is assigned before the visuals, but only after the config check, so a
            // missing config keeps the old tip.
            tipCmdCreator = UITipTool.CreateCommonTip(type, count);

            SetTitle(Locale.L(c.name));
            SetIcon(c.icon_drop_path);
            SetBgFrame(c.icon_frame_path);
            SetCount(count);

        }

        /// <summary>
        /// Both callers pass a non-null hero: SetData through its type test and SetEGood through
        /// its null check. The hero's two quality sprites become the frame and the bglay layer.
        /// </summary>
        private void SetConfHeroData(ConfHero hero, int count = 0)
        {
            SetIcon(hero.MainIcon);
            SetBgFrame(hero.quality_bg_1);
            SetBglayIcon(hero.quality_bg_2);

            icon_small.SetActiveEx(false);

            // The label is cleared and then set to count, so the final text is what
            // SetCount(count) produces.
            SetCount(string.Empty);
            SetTitle(hero.NameWithColor);

            SetCount(count);
        }

        private void SetConfCostData(ConfCost cost)
        {
            // Item and hero costs need a config for their icon; when it is missing LogMan.Crash
            // reports it and the icon is not set. Any other cost type gets its icon from
            // CommonTools by type alone.
            if (cost.cost_type == EGoodsType.GOODS_ITEM)
            {
                ConfItem itemConf = Config.Get<ConfItem>(cost.cost_id);
                if (itemConf != null)
                {
                    var iconName = itemConf.icon_path;
                    SetIcon(iconName);
                }
                else
                {
                    LogMan.Crash(string.Format("@策划，{0} {1} 该ConfCost类型没有配置", cost.cost_type, cost.cost_id));
                }
            }
            else if (cost.cost_type == EGoodsType.GOODS_HERO)
            {
                ConfHero heroConf = Config.Get<ConfHero>(cost.cost_id);
                if (heroConf != null)
                {
                    var iconName = heroConf.MainIcon;
                    SetIcon(iconName);
                }
                else
                {
                    LogMan.Crash(string.Format("@策划，{0} {1} 该ConfCost类型没有配置", cost.cost_type, cost.cost_id));
                }
            }
            else
            {
                string iconName = CommonTools.GetConcurrencyIcon(cost.cost_type);
                SetIcon(iconName);
            }
            // The count is set to cost_count on every branch, even when the config lookup failed.
            SetCount(cost.cost_count);
        }

        private void SetUIIconEquipmentData(object data)
        {
            // Equipment arrives either as a config or as runtime data holding EquipmentConf;
            // anything else, or runtime data with a null EquipmentConf, draws nothing here.
            ConfItemEquipment conf = data as ConfItemEquipment;
            if (conf != null)
            {
                SetIcon(conf.icon_path);
                SetBgFrame(conf.icon_frame_path);
                SetTitle(conf.NameWithColor);
            }
            else
            {
                DataItemEquipment dataEquip = data as DataItemEquipment;
                if (dataEquip != null)
                {
                    if (dataEquip.EquipmentConf != null)
                    {
                        SetIcon(dataEquip.EquipmentConf.icon_path);
                        SetBgFrame(dataEquip.EquipmentConf.icon_frame_path);
                        SetTitle(dataEquip.EquipmentConf.NameWithColor);
                    }
                }
            }
        }

        private void SetConfItemData(object data, int count = 0)
        {
			
            // Fragment types are tested before the general ConfItem cast in the last branch, so
            // each fragment draws its target's icon with its own icon as the overlay.
            if (data is ConfItemEquipmentFragment)
            {
                ConfItemEquipmentFragment fragment = (ConfItemEquipmentFragment)data;
                ConfItemEquipment confEquip = Config.Get<ConfItemEquipment>(fragment.target_equipment_id);
                SetIcon(confEquip.icon_path);
                SetBgFrame(confEquip.icon_frame_path);
                SetOverlayIcon(fragment.icon_path);
                SetTitle(fragment.NameWithColor);
                SetCount(count);
                // The tip of an equipment fragment describes the target equipment, not the
                // fragment.
                tipCmdCreator = CreateItemTip(confEquip);
            }
            else if (data is ConfItemHeroFragment)
            {
                ConfItemHeroFragment fragment = (ConfItemHeroFragment) data;
                ConfHero heroConf = Config.Get<ConfHero>(fragment.hero_id);
                SetIcon(heroConf.MainIcon);
                SetOverlayIcon(fragment.icon_path);
                // A hero fragment uses the hero's quality sprites for frame and bglay and sets no
                // tip here.
                SetBgFrame(heroConf.quality_bg_1);
                SetBglayIcon(heroConf.quality_bg_2);
                SetTitle(fragment.NameWithColor);
                SetCount(count);
            }
            else if (data is ConfItemTreasureFragment)
            {
                ConfItemTreasureFragment fragment = (ConfItemTreasureFragment) data;
                ConfItemTreasure treasureConf = Config.Get<ConfItemTreasure>(fragment.target_treasure_id);
                SetIcon(treasureConf.icon_path);
                // A treasure fragment takes its frame from the fragment, not from the treasure,
                // and its title is the localized fragment name.
                SetBgFrame(fragment.icon_frame_path);
                SetOverlayIcon(fragment.icon_path);
                SetTitle(Locale.L(fragment.name));
                SetCount(count);
                tipCmdCreator = CreateItemTip(treasureConf);
            }
			else
			{
                // Data reaching here has already passed a ConfItem type test in SetData, so the
                // cast holds for that caller.
                ConfItem itemConf = (ConfItem) data;
                SetIcon(itemConf.icon_path);
                SetBgFrame(itemConf.icon_frame_path);
                SetTitle(itemConf.NameWithColor);
                SetCount(count);
                tipCmdCreator = CreateItemTip(itemConf);
			}


		}
        /// <summary>
        /// 设置召唤兽数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="count">数量</param>
        private void SetEidolonData(object data, int count = 0)
        {
            ConfEidolon itemConf = null;
            // The config comes from the data itself or from DataEidolon.Conf; when neither yields
            // one, the method returns with nothing drawn. No title is set on this path.
            if (data is ConfEidolon)
                itemConf = (ConfEidolon) data;
            else if (data is DataEidolon)
                itemConf = ((DataEidolon) data).Conf;
            if(itemConf == null)
                return;
            SetIcon(itemConf.icon_path);
            SetBgFrame(itemConf.icon_frame_path);
            SetCount(count);
        }

        private void SetDataAward(object data)
        {
            // The type guard makes a non-DataAward argument a no-op.
            if (data is DataAward)
            {
                var dataAward = (DataAward)data;
                SetEGood(dataAward.type, dataAward.id, dataAward.num);
            }
        }

        /// <summary>
        /// 称号的显示
        /// </summary>
        /// <param name="data"></param>
        /// <param name="count"></param>
        private void SetTitleData(object data, int count = 0)
        {
            ConfTitle title = null;
            // Accepts a title config or runtime DataTitle; SetEGood passes the config, possibly
            // null, which returns here.
            if (data is ConfTitle)
                title = (ConfTitle) data;
            else if (data is DataTitle)
                title = ((DataTitle) data).TitleConf;
            if(title == null)
                return;
            SetIcon(title.icon_path);
            SetCount(count);
        }
        
        private void SetGalleryData(object data, int count = 0)
        {
            ConfGalleryItem galleryItem = null;
            // Only ConfGalleryItem is accepted; anything else, including null, returns without
            // changes.
            if (data is ConfGalleryItem)
                galleryItem = (ConfGalleryItem) data;
            if (galleryItem == null)
                return;
            SetIcon(galleryItem.icon_path);
            SetCount(count);
        }
        #endregion
    }
}
