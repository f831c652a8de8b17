/*
 * Hero star-up pane: shows the current stars, a comparison of attributes at this star and the
 * next, fragment progress toward the next star, and the star-up button. SetHero and
 * OnHeroStarUpSuccess both call RefreshAll, which at the top star hides the progress, icon and
 * button and shows the max marker instead. Clicking the button checks the current star's costs
 * before committing and pauses the fight power indicator. Four AttrDisplay objects are reused,
 * filled in place on each refresh and passed straight to the matching rows.
 */
using System;
using UnityEngine;
using System.Text;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
    public class GUIHeroStarUpPane : GUIView
    {
        // Properties
        public UISlider progress;
        public UILabel progressLabel;
        public GameObject maxRoot;
        public GameObject btnStarUp;
        public UIUnifiedIcon fragmentIcon;
        public GUIHeroStarUpAttr[] heroStarUpAttrs;
        public UIHeroStars heroStar;
        public UITransformStatus attrStatus;

        /// <summary>
        /// Exactly four entries, matching heroStarUpAttrs indices 0 to 3: aptitude, physical
        /// attack, physical defence and HP. RefreshAttrs indexes the rows array up to 3, so it
        /// needs at least four items.
        /// </summary>
        private GUIHeroStarUpAttr.AttrDisplay[] attrDatas = new GUIHeroStarUpAttr.AttrDisplay[] 
        { 
            new GUIHeroStarUpAttr.AttrDisplay(),
            new GUIHeroStarUpAttr.AttrDisplay(),
            new GUIHeroStarUpAttr.AttrDisplay(),
            new GUIHeroStarUpAttr.AttrDisplay(), 
        };

        private DataHero hero;

        public void OnInit()
        {
            UIEventUtils.OnClick(btnStarUp, OnStarUpClick);
            fragmentIcon.OnClickIcon += OnCostIconClicked;
        }

        /// <summary>
        /// Opens the first cost's item only; with no hero, no star config or no costs, nothing
        /// happens.
        /// </summary>
        private void OnCostIconClicked()
        {
            if(hero != null)
            {
                ConfHeroStar confStar = hero.ConfHeroStar;
                if(confStar != null && confStar.costs != null && confStar.costs.Length != 0)
                {
                    ConfItem confItem = Config.Get<ConfItem>(confStar.costs[0].cost_id, true);
                    if(confItem != null)
                        ItemTool.OpenItemInfoWithObtainWay(confItem);
                }
            }
        }

        public void SetHero(DataHero hero)
        {
            this.hero = hero;
            RefreshAll();
        }

        public void OnStarUpClick()
        {
            if (null == hero)
                return;

            ConfHeroStar confNextStar = hero.NextConfHeroStar;

            // At the top star there is no next star config, and the click does nothing.
            if (confNextStar != null)
            {
                ConfHeroStar confStar = hero.ConfHeroStar;
           
                // The cost of reaching the next star is stored on the current star's config.
                if (CostOrConditionCheckTool.CheckCostAndCondition(confStar.costs, true, 1))
                {
                    Bean<HeroMan>.Instance.CommitHeroStarUp(hero.uuid);
                    GUIHeroFightPowerIndicator.Instance.Pause();
                }
            }
        }

        //
        // Refresh
        //

        private void RefreshAll()
        {
            // Without a star config nothing is refreshed, so the widgets keep whatever they showed
            // before.
            if(hero == null || hero.ConfHeroStar == null)
                return;
            RefreshAttrs();
            heroStar.SetStarsNew(hero.Star, false);

            ConfHeroStar nextStar = hero.NextConfHeroStar;
            if (nextStar != null)
            {
                ConfHeroStar star = hero.ConfHeroStar;

                maxRoot.SetActiveEx(false);

                // Only the first cost is displayed.
                long item_count = Bean<ItemMan>.Instance.GetItemCostOwnedCount(star.costs[0]);

                // Progress
                progress.SetActiveEx(true);
                // Owned over required, clamped to 0..1: 30 of 50 gives 0.6, and 70 of 50 fills the
                // bar to 1 while the label still reads 70/50.
                progress.SetSliderValueEx(Mathf.Clamp01(item_count / (float)star.costs[0].cost_count));
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0}/{1}", item_count, star.costs[0].cost_count);
                progressLabel.SetTextEx(sb);

                // Material cost icon
                fragmentIcon.SetActiveEx(true);

                fragmentIcon.Params.HasInfoDialog = false;
                fragmentIcon.Show(star.costs[0]);

                // Button
                btnStarUp.SetActiveEx(true);
            }
            else
            {
                // Material cost icon
                fragmentIcon.SetActiveEx(false);

                maxRoot.SetActiveEx(true);
                // Progress
                progress.SetActiveEx(false);

                btnStarUp.SetActiveEx(false);
            }
        }

        public void OnHeroStarUpSuccess()
        {
            RefreshAll();
        }

        private void RefreshAttrs()
        {
            ConfHeroStar confThisStar = hero.ConfHeroStar;
            ConfHeroStar confNextStar = hero.NextConfHeroStar;

            // The aptitude row is refreshed only at the top star or when aptitude changes at the
            // next star; otherwise row 0 keeps its previous data.
            if (confNextStar == null || confThisStar.qualification != confNextStar.qualification)
            {
                attrStatus.SetStatus("4", true, true);
                attrDatas[0].Name = Locale.L("ui.hero.aptitude.title");
                attrDatas[0].Val1 = confThisStar.qualification.ToString();
                // At the top star Val2 is empty, so the row hides its arrow.
                attrDatas[0].Val2 = confNextStar != null ? confNextStar.qualification.ToString() : string.Empty;
                heroStarUpAttrs[0].OnItemDataUpdated(0, attrDatas[0]);
            }
            else
            {
                attrStatus.SetStatus("3", true, true);
            }

            ConfHeroAttributeUpgrade confAttribute = Config.Get<ConfHeroAttributeUpgrade>(confThisStar.attr_growth_id, true);
            // confNextAttribute is null at the top star, which leaves every Val2 below empty.
            ConfHeroAttributeUpgrade confNextAttribute = confNextStar == null ? null : Config.Get<ConfHeroAttributeUpgrade>(confNextStar.attr_growth_id, true);
            
            attrDatas[1].Name = Locale.L("ui.hero.info.physic_attack");
            attrDatas[1].Val1 = confAttribute.physic_attack_abs.ToString();
            attrDatas[1].Val2 = confNextAttribute != null ? confNextAttribute.physic_attack_abs.ToString() : string.Empty;
            heroStarUpAttrs[1].OnItemDataUpdated(1, attrDatas[1]);

            attrDatas[2].Name = Locale.L("ui.hero.info.physic_defence");
            attrDatas[2].Val1 = confAttribute.physic_defence_abs.ToString();
            attrDatas[2].Val2 = confNextAttribute != null ? confNextAttribute.physic_defence_abs.ToString() : string.Empty;
            heroStarUpAttrs[2].OnItemDataUpdated(2, attrDatas[2]);

            attrDatas[3].Name = Locale.L("ui.hero.info.hp");
            attrDatas[3].Val1 = confAttribute.hp.ToString();
            attrDatas[3].Val2 = confNextAttribute != null ? confNextAttribute.hp.ToString() : string.Empty;
            heroStarUpAttrs[3].OnItemDataUpdated(3, attrDatas[3]);
        }
    }
}
