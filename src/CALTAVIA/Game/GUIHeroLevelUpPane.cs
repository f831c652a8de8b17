/*
 * Drives the hero level-up panel. SetHero caches the hero, then fills the level, experience,
 * attributes and material icons, and sets the state of the level-up-to-top button. Both level-up
 * buttons lead to OnClickLevelUp. It checks the role level and the costs, commits through HeroMan,
 * and replays a material effect for each experience item consumed. Material icons and effects
 * share the order of HeroMan's ordered experience items, so index i in cost_materials and
 * material_effects refers to the same item.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroLevelUpPane : GUIView
    {
        public UILabel hero_lv;
        public UILabel hero_exp;
        public UISlider hero_exp_slider;

        public UILabel[] attr_name;
        public UILabel[] attr_val;

        public UIUnifiedIcon[] cost_materials;
        public GameObject[] material_effects;

        public UILabel cost_val;
        public GameObject btnLevelUp;

        public GameObject levelUpToTop;
        public GameObject btnLevelUpToTop;
        public UILabel cost_val_levelUpToTop;
        public UISprite btnBGSprite;
        public UITransformStatus levelupBtnTransStatus;

        private DataHero data;

        public void OnInit()
        {
            InitEventHandler();
            // The cost label for level-up-to-top lives under its own parent object, which starts
            // hidden.
            cost_val_levelUpToTop.transform.parent.gameObject.SetActiveEx(false);
        }

        void OnDisable()
        {
            // Effects restarted by a level-up are turned off whenever the pane is disabled, so
            // they do not show when it returns.
            HideEffects();
        }

        public void OnShow()
        {
            ClickLimitTool.Add(btnLevelUp, OnClickLevelUp, ConfClickLimit.ButtonName.HeroInfoCommitLevelUp);
        }

        public void OnHide()
        {
            // Clears the cached button state so nothing from the last hero carries over until the
            // next refresh recomputes it.
            btnLevelUpToTopState = (int)BtnLevelUpToTopState.Hide;
            ClickLimitTool.Remove(btnLevelUp);
        }

        private void HideEffects()
        {
            var length = material_effects.Length;
            for(int i = 0; i < length; ++i)
            {
                GameObject effectObj = material_effects[i];
                effectObj.SetActiveEx(false);
            }
        }
        private void InitEventHandler()
        {
            UIEventUtils.OnAccessLimitedClick(btnLevelUpToTop, ModuleName.MODULE_HERO_LEVELUPTOTOP, OnClickLevelUpToTop);
        }

        private void OnDestroy()
        {

        }

        /// <summary>
        /// True only during OnClickLevelUpToTop's call into OnClickLevelUp; it selects the to-top
        /// mode for the darken check and the commit.
        /// </summary>
        bool isLevelUpToTop = false;

        public void OnClickLevelUpToTop()
        {
            isLevelUpToTop = true;
            // The shared flag on CostOrConditionCheckTool mirrors the local one only for this call
            // and is reset right after, so later single level-ups see false.
            CostOrConditionCheckTool.isLevelUpToTop = isLevelUpToTop;
            OnClickLevelUp();
            isLevelUpToTop = false;
            CostOrConditionCheckTool.isLevelUpToTop = isLevelUpToTop;
        }

        public void OnClickLevelUp()
        {
            if(data == null)
            {
                LogMan.Info("OnClickLevelUp: data is null");
                return;
            }
            else
            {
                // A hero may not reach or pass the role's level; a hero already at or above it
                // gets an error and nothing is spent.
                if (data.level >= Bean<RoleMan>.Instance.GetLevel())
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.hero.info.levelup.greater.than.main.hero"));
                    return;
                }

                TempList<ConfCost> costs = null;
                ConfCost consumeConf = null;
                // In to-top mode, the click is ignored when the button state is exactly Darken
                // (visible but locked); the state is recomputed before this check.
                if(isLevelUpToTop && (RefreshLevelUpToTopBtn() == (int)BtnLevelUpToTopState.Darken))
                {
                    return;
                }
                Bean<HeroMan>.Instance.GetHeroLevelUpCosts(data, out costs, out consumeConf);
                if (!CostOrConditionCheckTool.CheckCostAndCondition(data, prompt: true))
                {
                    return;
                }

                Bean<HeroMan>.Instance.CommitHeroLevelUp(data.uuid, isLevelUpToTop);
                var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(data.uuid);
                if (hero != null) Bean<UITrackerMan>.Instance.StartTrackHeroAttr(hero);
                using (var expItems = Bean<HeroMan>.Instance.GetOrderedExpConfItems())
                {                    
                    int num = costs.Count;
                    for (int i = 0; i < num; i++)
                    {
                        ConfCost cost = costs[i];
                        if (cost == null)
                        {
                            continue;
                        }

                        // Costs with a zero or negative count have index -1 and play no effect.
                        // Otherwise the position of the cost's item among the ordered experience
                        // items selects the effect object.
                        int index = (cost.cost_count <= 0) ? -1 : expItems.FindIndex(x => x.id == cost.cost_id);

                        if (index >= 0)
                        {
                            GameObject effectObj = material_effects[index];
                            // Turning the effect off and then on restarts it even if it is still
                            // active from an earlier click.
                            effectObj.SetActiveEx(false);
                            effectObj.SetActiveEx(true);
                        }
                    }
                }
                if (costs != null) costs.Dispose();
            }
        }

        #region RefreshUI
        /// <summary>
        /// The level and progress slider change only when updateAll is set, while the current/base
        /// experience text is always rewritten.
        /// </summary>
        private void RefreshBaseInfo(bool updateAll)
        {
            if(updateAll)
            {
                hero_lv.SetTextEx(data.level);
                hero_exp_slider.SetSliderValueEx(data.GetExpProgress());
            }
            hero_exp.SetTextEx(string.Format("{0}/{1}",data.GetCurLevelExp(),data.GetCurLevelExpBase()));
        }

        /// <summary>
        /// Labels past the number of display attributes are hidden, and a name or value label with
        /// an empty string is hidden too.
        /// </summary>
        private void RefreshBaseAttrs()
        {
            using (TempList<DataFightAttrForDisplay> attrs = HeroUtils.GetDisplayAttrs(data))
            {
                int count = attr_name.Length;
                int numOfDisplayAttrs = attrs.Count;
                for (int i = 0; i < count; i++)
                {
                    string displayType;
                    string displayValue;
                    if (i < numOfDisplayAttrs)
                    {
                        displayType = attrs[i].GetDisplayType();
                        displayValue = attrs[i].GetDisplayValue();
                        attr_name[i].SetActiveEx(!string.IsNullOrEmpty(displayType));
                        attr_name[i].SetTextEx(displayType);
                        attr_val[i].SetActiveEx(!string.IsNullOrEmpty(displayValue));
                        attr_val[i].SetTextEx(displayValue);

                    }
                    else
                    {
                        attr_name[i].SetActiveEx(false);
                        attr_val[i].SetActiveEx(false);
                    }
                }
            }
        }

        private void RefreshCostIcons()
        {
            using (var expItems = Bean<HeroMan>.Instance.GetOrderedExpConfItems())
            {
                int num = cost_materials.Length;
                for (int i = 0; i < num; i++)
                {
                    UIUnifiedIcon icon = cost_materials[i];
                    if (i < expItems.Count)
                    {
                        int costId = expItems[i].id;
                        ConfItem confItem = Config.Get<ConfItem>(costId, true);
                        int ownedCount = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, costId);

                        icon.Params.ShowTip = true;
                        icon.ShowEx(confItem);
                        // An icon is darkened when the main bag holds none of that item; icons
                        // beyond the number of experience items are left untouched.
                        icon.SetDarkenEx(ownedCount <= 0);
                    }
                }
            }
        }

        private void RefreshLevelUpCosts()
        {
            TempList<ConfCost> costs = null;
            ConfCost consumeConf = null;
            // The shown cost is consumeConf's count when HeroMan reports valid costs, otherwise 0;
            // the temporary cost list is disposed afterward.
            bool valid = Bean<HeroMan>.Instance.GetHeroLevelUpCosts(data, out costs, out consumeConf);
            if (valid)
            {
                cost_val.SetTextEx(consumeConf.cost_count);
            }
            else
            {
                cost_val.SetTextEx(0);
            }

            RefreshCostIcons();
            if (costs != null) costs.Dispose();
        }

        /// <summary>
        /// Combines two module checks as bits: visible adds Darken (2), unlocked adds Show (4).
        /// Example: visible and unlocked gives 2 | 4 = 6, so the button shows undarkened with
        /// status 1. Visible but locked gives 2, which darkens it. Neither gives 0, which hides it.
        /// The value is stored and also returned for the click check.
        /// </summary>
        private int RefreshLevelUpToTopBtn()
        {
            btnLevelUpToTopState = (int)BtnLevelUpToTopState.Hide;

            if(Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_HERO_LEVELUPTOTOP))
            {
                btnLevelUpToTopState |= (int)BtnLevelUpToTopState.Darken;
            }

            if(Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_HERO_LEVELUPTOTOP))
            {
                btnLevelUpToTopState |= (int)BtnLevelUpToTopState.Show;
            }

            // The darkening is cleared first, so only the Darken case leaves the sprite dark.
            btnBGSprite.SetDarkenEx(false);
            switch (btnLevelUpToTopState)
            {
                case (int)BtnLevelUpToTopState.Hide:
                    levelUpToTop.SetActiveEx(false);
                    levelupBtnTransStatus.SetStatus(0);
                    break;
                case (int)BtnLevelUpToTopState.Darken:
                    levelUpToTop.SetActiveEx(true);
                    btnBGSprite.SetDarkenEx(true);
                    levelupBtnTransStatus.SetStatus(1);
                    break;
                case (int)BtnLevelUpToTopState.Show:
                    levelUpToTop.SetActiveEx(true);
                    levelupBtnTransStatus.SetStatus(1);
                    break;
                case ((int)BtnLevelUpToTopState.Darken + (int)BtnLevelUpToTopState.Show):
                    levelUpToTop.SetActiveEx(true);
                    levelupBtnTransStatus.SetStatus(1);
                    break;
            }

            return btnLevelUpToTopState;
        }
        #endregion

        public void SetHero(long hero,bool refreshAll = true)
        {
            // For the main hero the method returns before anything is assigned, so the pane keeps
            // its previous hero and display.
            if (Bean<HeroMan>.Instance.IsMain(hero))
            {
                return;
            }
            data = Bean<HeroMan>.Instance.GetHeroFromUUID(hero);
            if (data == null)
            {
                return;
            }
            RefreshBaseInfo(refreshAll);
            if(refreshAll)
            {
                RefreshBaseAttrs();
            }
            
            RefreshLevelUpCosts();
            RefreshLevelUpToTopBtn();
        }

        private int btnLevelUpToTopState = (int)BtnLevelUpToTopState.Hide;
        private enum BtnLevelUpToTopState
        {
            Hide = 0b0000,
            Darken = 0b0010,
            Show = 0b0100
        }
    }
}
