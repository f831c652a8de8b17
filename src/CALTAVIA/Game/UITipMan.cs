/*
 * Shows hover tips by turning each request into a tip command and passing it to the UI manager's
 * navigation. Most methods convert the source widget into a rectangle in UI-root space so the tip
 * can be placed beside it. The Rect overloads let callers that already have that rectangle skip
 * the conversion. OnInit hooks the module manager's locked-module prompt to this class, so that
 * hook only exists after OnInit has run. HideAllTips closes tips through the tip command id.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UITipMan : Bean<UITipMan>
    {
        public override void OnInit()
        {
            // Replaces whatever handler the module manager held, so locked-module messages then go
            // to the system error display.
            Bean<ModuleMan>.Instance.OnShowModuleLockedPrompt = ShowModuleLockedPrompt;
        }
        #region 货币Tips
        /// <summary>
        /// 显示货币Tips
        /// </summary>
        /// <param name="currencyType">货币类型</param>
        public void ShowCurrencyTip(EGoodsType currencyType, GameObject srcGo)
        {
            var cmd = Bean<UIMan>.Instance;
            // The command receives a Rect value computed now, so later movement of srcGo does not
            // shift the tip.
            var showTipCurrency = new CmdTipCurrency(UIUtils.WidgetRectInUIRoot(srcGo), currencyType);
            cmd.NavigateShow(showTipCurrency, null);
        }
        #endregion
        #region 系统图标Tips
        /// <summary>
        /// 显示系统图标Tips
        /// </summary>
        /// <param name="iconType">系统图标类型</param>
        public void ShowSystemIconTip(SystemIconType iconType, GameObject srcGo)
        {
            var cmd = Bean<UIMan>.Instance;
            var showTipSystemIcon = new CmdTipSystemIcon(UIUtils.WidgetRectInUIRoot(srcGo), iconType);
            cmd.NavigateShow(showTipSystemIcon, null);
        }
        #endregion
        #region 货币Tips
        /// <summary>
        /// 显示货币Tips
        /// </summary>
        /// <param name="currencyType">货币类型</param>
        /// <param name="count">货币数量，为String型是为了和策划配置表兼容</param>
        public void ShowCurrencyTipWithCount(EGoodsType currencyType, string count, GameObject srcGo)
        {
            var cmd = Bean<UIMan>.Instance;
            // Uses the same command type as the plain currency tip; the extra constructor argument
            // carries the count text.
            var showTipWithCountCurrency = new CmdTipCurrency(UIUtils.WidgetRectInUIRoot(srcGo), currencyType, count);
            cmd.NavigateShow(showTipWithCountCurrency, null);
        }

        #endregion

        #region 技能Tips
        /// <summary>
        /// Copies every argument onto the skill tip command. disableDragHide defaults to false and
        /// showDestiny defaults to true.
        /// </summary>
        public void ShowSkillTip(int skillId, DataHero hero, int skillLv, int unlockStar, int heroStar, GameObject srcGo, bool activedDestiny, bool disableDragHide = false, bool showDestiny = true)
        {
            var cmd = Bean<UIMan>.Instance;
            var showTipSkill = new CmdTipSkill(UIUtils.WidgetRectInUIRoot(srcGo));
            showTipSkill.hero = hero;
            showTipSkill.skillId = skillId;
            showTipSkill.skillLv = skillLv;
            showTipSkill.heroStar = heroStar;
            showTipSkill.unlockStar = unlockStar;
            showTipSkill.destinyActived = activedDestiny;
            showTipSkill.disableDragHide = disableDragHide;
            showTipSkill.destinyShowed = showDestiny;
            cmd.NavigateShow(showTipSkill, null);
        }
        #endregion

        #region 魔法石能量Tips
        public void ShowMagicStoneEnergyTip(int energyPoint, GameObject srcGo)
        {
            var cmd = Bean<UIMan>.Instance;
            var showTipMagicStone = new CmdTipMagicStoneEnergy(UIUtils.WidgetRectInUIRoot(srcGo));
            showTipMagicStone.energyPoint = energyPoint;
            cmd.NavigateShow(showTipMagicStone, null);
        }
        #endregion

        #region 物品Tips
        public void ShowItemTip(ConfItem conf, GameObject srcGo)
        {
            // Delegates to the Rect overload after measuring srcGo, so both entry points build the
            // same command.
            ShowItemTip(conf, UIUtils.WidgetRectInUIRoot(srcGo));
        }

        public void ShowItemTip(ConfItem conf, Rect itemRect)
        {
            var cmd = Bean<UIMan>.Instance;
            var showTipItem = new CmdTipItem(itemRect);
            showTipItem.conf = conf;
            cmd.NavigateShow(showTipItem, null);
        }
        #endregion

        #region 物品Tips,带数量
        public void ShowItemTipWithCount(ConfItem conf, string count, GameObject srcGo)
        {
            // The count is passed through as text without any parsing.
            ShowItemTipWithCount(conf, count, UIUtils.WidgetRectInUIRoot(srcGo));
        }

        public void ShowItemTipWithCount(ConfItem conf, string count, Rect itemRect)
        {
            var cmd = Bean<UIMan>.Instance;
            var showTipItem = new CmdTipItem(itemRect);
            showTipItem.conf = conf;
            showTipItem.count = count;
            cmd.NavigateShow(showTipItem, null);
        }
        #endregion

        #region 主角佣兵Tips
        public void ShowHeroTip(ConfHero conf, GameObject srcGo)
        {
            ShowHeroTip(conf, UIUtils.WidgetRectInUIRoot(srcGo));
        }

        public void ShowHeroTip(ConfHero conf, Rect itemRect)
        {
            var cmd = Bean<UIMan>.Instance;
            var showTipHero = new CmdTipHero(itemRect);
            showTipHero.conf = conf;
            cmd.NavigateShow(showTipHero, null);
        }
        #endregion

        //通用Tip
        public void ShowCommonTip(String iconPath, String name, String info, String desc, GameObject srcGo)
        {
            // Generic tip: the caller supplies all four strings ready-made, and they are copied
            // onto the command.
            var cmd = Bean<UIMan>.Instance;
            var commonTip = new CmdTipCommon(UIUtils.WidgetRectInUIRoot(srcGo));
            commonTip.iconPath = iconPath;
            commonTip.name = name;
            commonTip.info = info;
            commonTip.desc = desc;
            cmd.NavigateShow(commonTip, null);
        }

        public void ShowEquipmentTip(int equipment_id)
        {
        }

        #region 显示模块功能未解锁错误信息
        /// <summary>
        /// Called both directly and through the module manager hook set in OnInit.
        /// </summary>
        public void ShowModuleLockedPrompt(string info)
        {
            UIUtils.ShowSystemErrorMessage(info);
        }
        #endregion

        #region 异次元
        public void ShowEidolonInfoTip(DataEidolon eidolon, GameObject srcGo)
        {
            var cmd = Bean<UIMan>.Instance;
            // Eidolon tips pass their data through the constructor rather than through fields.
            var showTipEidolonInfo = new CmdTipEidolonInfo(UIUtils.WidgetRectInUIRoot(srcGo), eidolon);

            cmd.NavigateShow(showTipEidolonInfo, null);
        }

        public void ShowEidolonSkillTip(int skillId, GameObject srcGo)
        {
            var cmd = Bean<UIMan>.Instance;
            var showTipEidolonSkill = new CmdTipEidolonSkill(UIUtils.WidgetRectInUIRoot(srcGo), skillId);

            cmd.NavigateShow(showTipEidolonSkill, null);
        }

        #endregion

        #region 特效属性
        /// <summary>
        /// The bonus array and the display strings are stored exactly as given; none of them is
        /// checked for null here.
        /// </summary>
        public void ShowBonusesTip(ConfBonus[] bonuses, GameObject srcGo, string name, string icon, string desc, string info, string title)
        {
            var cmd = Bean<UIMan>.Instance;
            var showTipBonuses = new CmdTipBonuses(UIUtils.WidgetRectInUIRoot(srcGo));

            showTipBonuses.name = name;
            showTipBonuses.icon = icon;
            showTipBonuses.desc = desc;
            showTipBonuses.info = info;
            showTipBonuses.title = title;
            showTipBonuses.bonuses = bonuses;

            cmd.NavigateShow(showTipBonuses, null);
        }
        #endregion

        #region 变身
        public void ShowTransformationTip(GameObject srcGo)
        {
            // Shows only while the role is transformed, meaning change_npc_id is non-zero, and
            // only if that NPC template exists in config. Otherwise the call does nothing.
            if (Singleton<DataRun>.Instance.role.change_npc_id != 0)
            {
                var get = Config.Get<Metadata.NPCPresentTemplate>(Singleton<DataRun>.Instance.role.change_npc_id);
                if (get != null)
                {
                    var cmd = Bean<UIMan>.Instance;
                    var cmdShowTips = new CmdTipTransformation(UIUtils.WidgetRectInUIRoot(srcGo));

                    cmdShowTips.iconPath = Config.transformationconst.iconSprite;
                    cmdShowTips.name = Locale.L("ui.tip.transformation.title");
                    // The remaining transform time in seconds is formatted as hours, minutes and
                    // seconds; for example, 3725 seconds is 1 hour, 2 minutes and 5 seconds.
                    cmdShowTips.info = Locale.L("ui.tip.transformation.info", TimeUtil.ConvertSecondToHMS(Bean<PlayerTransformationMan>.Instance.TransformLeftTime()));
                    // The template's display info is itself a locale key and is localized before
                    // being inserted into the description.
                    cmdShowTips.desc = Locale.L("ui.tip.transformation.desc", Locale.L(get.GetDisplayInfo()));

                    // Uses the NavigateShow overload without the null argument, as the farm skill
                    // tip does too.
                    cmd.NavigateShow(cmdShowTips);
                }
            }
        }
        #endregion

        #region 农场技能
        public void ShowFarmSkillTip(ConfFarmArea.ConfFarmAssistant conf, GameObject srcGo)
        {
            // A null assistant config shows nothing.
            if (conf == null)
            {
                return;
            }

            var cmd = Bean<UIMan>.Instance;
            var showTipFarmSkill = new CmdTipFarmSkill(UIUtils.WidgetRectInUIRoot(srcGo));

            showTipFarmSkill.conf = conf;

            cmd.NavigateShow(showTipFarmSkill);
        }
        #endregion

        public void HideAllTips()
        {
            var cmd = Bean<UIMan>.Instance;
            // Hides whatever is open under CmdID.CmdTip.
            cmd.NavigateHide(CmdID.CmdTip, null);
        }

        #region 宠物技能
        public void ShowPetSkillTip(int petId, int currentStars, GameObject srcGo)
        {
        }

        #endregion
    }//END CLASS
}
