/*
 * Renders one troop recommendation row. For each hero id, it looks up the hero config, counts
 * heroes ever owned, darkens icons of heroes not owned and shows a destiny link between
 * neighbouring heroes. It then picks which one of three award buttons is visible.
 * OnItemDataUpdated and OnItemRefresh run the same steps, except that only the first sets icon
 * names. Both store the row's config in conf, which the award and hero click handlers read later.
 * Only the can-get button's dialog carries a callback that commits the reward claim for this row.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroTroopRecommendListItem : UILayoutViewItem
    {
        public GameObject groupTitle;
        public UILabel groupTitleLabel;
        public UILabel countLabel;
        public UIUnifiedIcon[] hero_icons;
        public GameObject[] destiny_flags;
        public GameObject[] destiny_effects;
        public GameObject[] hero_colliders;
        public GameObject btnAwardCanNotGet;
        public GameObject btnAwardHasGot;
        public GameObject btnAwardCanGet;
        public VerticalLayout layout;

        /// <summary>
        /// Config of the row currently shown; it stays null until data arrives, and every click
        /// handler returns early while it is null.
        /// </summary>
        private ConfTroopRecommend conf;

        #region life circle callback
        protected override void OnStart()
        {
            // Exactly one of these three buttons is made active by the data update, so a click
            // always matches the row's reward state.
            UIEventUtils.OnClick(btnAwardCanNotGet, OnFirstPassAwardCanNotGet);
            UIEventUtils.OnClick(btnAwardCanGet, OnFirstPassAwardCanGet);
            UIEventUtils.OnClick(btnAwardHasGot, OnFirstPassAwardHasGot);
            int count = hero_colliders.Length;
            for (int i = 0; i < count; ++i)
            {
                // A for loop shares one i across iterations, so each lambda needs its own copy;
                // without it every collider would report hero_colliders.Length.
                int iIndex = i;
                UIEventUtils.OnClick(hero_colliders[i], () => OnClickCollider(iIndex));
            }
        }

        protected override void OnItemDataUpdated(int index, System.Object d)
        {
            base.OnItemDataUpdated(index, d);
            // A null row passes the cast as null and takes the else branch; an object of another
            // type throws InvalidCastException.
            conf = (ConfTroopRecommend)d;
            if (conf != null)
            {
                groupTitle.SetActiveEx(Bean<HeroMan>.Instance.TroopRecommendNeedShowGroupTitle(conf.id));
                groupTitleLabel.SetTextEx(conf.PeriodName);
                int max = conf.hero_ids.Length;
                int obtindCount = 0;
                int icons = hero_icons.Length;
                int flags = destiny_flags.Length;
                int effects = destiny_effects.Length;
                int colliders = hero_colliders.Length;
                // Starts true and is cleared by any resolvable hero not yet owned. Ids with no
                // ConfHero are skipped and never block the reward, and an empty hero list leaves
                // it true.
                bool canGetReward = true;
                for (int i = 0; i < max; ++i)
                {
                    ConfHero cHero = Config.Get<ConfHero>(conf.hero_ids[i]);
                    if (cHero != null)
                    {
                        bool heroOwned = Bean<HeroMan>.Instance.OnceOwnedCfgHero(cHero.id);
                        if (heroOwned)
                        {
                            ++obtindCount;
                        }
                        else
                            canGetReward = false;
                        // The icon, flag, effect and collider arrays are fixed in the scene and
                        // may be shorter than hero_ids; heroes beyond them are still counted.
                        if(i < icons)
                        {
                            hero_icons[i].Show(cHero).SetDarken(!heroOwned).SetName(cHero.Name);
                        }

                        // Flag i links hero i to hero i+1, so the last hero has none and i < max -
                        // 1 keeps i + 1 in range. With 3 heroes, only flags 0 and 1 can show.
                        if (i < flags && i < max - 1)
                        {
                            if (cHero.destiny_hero_id == conf.hero_ids[i + 1])
                            {
                                destiny_flags[i].SetActiveEx(true);
                                // The link is darkened unless both hero i and its destiny partner
                                // have been owned.
                                destiny_flags[i].SetDarkenEx(!heroOwned || !Bean<HeroMan>.Instance.OnceOwnedCfgHero(cHero.destiny_hero_id) );
                            }
                            else
                            {
                                destiny_flags[i].SetActiveEx(false);
                            }
                        }
                        if (i < effects && i < max - 1)
                        {
                            if (cHero.destiny_hero_id == conf.hero_ids[i + 1])
                            {
                                // The link effect plays only when both heroes of the pair have
                                // been owned.
                                destiny_effects[i].SetActiveEx(heroOwned && Bean<HeroMan>.Instance.OnceOwnedCfgHero(cHero.destiny_hero_id));
                            }
                            else
                            {
                                destiny_effects[i].SetActiveEx(false);
                            }
                        }
                    }
                }
                // If all heroes are owned, the row shows has-got when the reward was already taken
                // and can-get otherwise. If any hero is missing, it shows can-not-get.
                if (canGetReward)
                {
                    if (Bean<HeroMan>.Instance.HasTroopRecommemdRewardObatind(conf.id))
                    {
                        btnAwardCanGet.SetActiveEx(false);
                        btnAwardCanNotGet.SetActiveEx(false);
                        btnAwardHasGot.SetActiveEx(true);
                    }
                    else
                    {
                        btnAwardCanGet.SetActiveEx(true);
                        btnAwardCanNotGet.SetActiveEx(false);
                        btnAwardHasGot.SetActiveEx(false);
                    }
                }
                else
                {
                    btnAwardCanGet.SetActiveEx(false);
                    btnAwardCanNotGet.SetActiveEx(true);
                    btnAwardHasGot.SetActiveEx(false);
                }
                // For example, 2 owned heroes out of 3 ids pass obtindCount 2 and max 3 to the
                // progress text.
                this.countLabel.SetTextEx(Locale.L("ui.troop.recommend.award.progress", obtindCount, max));
            }
            else
            {
                // With no config, the title and count are cleared.
                groupTitle.SetActiveEx(false);
                this.countLabel.SetTextEx("");
            }
            // Relayout runs after all visibility changes so the layout measures the final state,
            // and the widget anchors are updated afterwards.
            layout.Relayout();
            Widget.UpdateAnchors();
        }

        /// <summary>
        /// Same work as OnItemDataUpdated for a redraw of existing rows (such as after a reward
        /// claim), except that icon names are not set again.
        /// </summary>
        protected override void OnItemRefresh(int index, System.Object d)
        {
            base.OnItemRefresh(index, d);
            conf = (ConfTroopRecommend)d;
            if (conf != null)
            {
                groupTitle.SetActiveEx(Bean<HeroMan>.Instance.TroopRecommendNeedShowGroupTitle(conf.id));
                groupTitleLabel.SetTextEx(conf.PeriodName);
                int max = conf.hero_ids.Length;
                int obtindCount = 0;
                int icons = hero_icons.Length;
                int flags = destiny_flags.Length;
                int effects = destiny_effects.Length;
                int colliders = hero_colliders.Length;
                bool canGetReward = true;
                for (int i = 0; i < max; ++i)
                {
                    ConfHero cHero = Config.Get<ConfHero>(conf.hero_ids[i]);
                    if (cHero != null)
                    {
                        bool heroOwned = Bean<HeroMan>.Instance.OnceOwnedCfgHero(cHero.id);
                        if (heroOwned)
                        {
                            ++obtindCount;
                        }
                        else
                            canGetReward = false;
                        if (i < icons)
                        {
                            // No SetName here, so each icon keeps the name set by the last data
                            // update.
                            hero_icons[i].Show(cHero).SetDarken(!heroOwned);
                        }

                        if (i < flags && i < max - 1)
                        {
                            if (cHero.destiny_hero_id == conf.hero_ids[i + 1])
                            {
                                destiny_flags[i].SetActiveEx(true);
                                destiny_flags[i].SetDarkenEx(!heroOwned || !Bean<HeroMan>.Instance.OnceOwnedCfgHero(cHero.destiny_hero_id));
                            }
                            else
                            {
                                destiny_flags[i].SetActiveEx(false);
                            }
                        }
                        if (i < effects && i < max - 1)
                        {
                            if (cHero.destiny_hero_id == conf.hero_ids[i + 1])
                            {
                                destiny_effects[i].SetActiveEx(heroOwned && Bean<HeroMan>.Instance.OnceOwnedCfgHero(cHero.destiny_hero_id));
                            }
                            else
                            {
                                destiny_effects[i].SetActiveEx(false);
                            }
                        }
                    }
                }
                if (canGetReward)
                {
                    if (Bean<HeroMan>.Instance.HasTroopRecommemdRewardObatind(conf.id))
                    {
                        btnAwardCanGet.SetActiveEx(false);
                        btnAwardCanNotGet.SetActiveEx(false);
                        btnAwardHasGot.SetActiveEx(true);
                    }
                    else
                    {
                        btnAwardCanGet.SetActiveEx(true);
                        btnAwardCanNotGet.SetActiveEx(false);
                        btnAwardHasGot.SetActiveEx(false);
                    }
                }
                else
                {
                    btnAwardCanGet.SetActiveEx(false);
                    btnAwardCanNotGet.SetActiveEx(true);
                    btnAwardHasGot.SetActiveEx(false);
                }
                this.countLabel.SetTextEx(Locale.L("ui.troop.recommend.award.progress", obtindCount, max));
            }
            else
            {
                groupTitle.SetActiveEx(false);
                this.countLabel.SetTextEx("");
            }
            layout.Relayout();
            Widget.UpdateAnchors();
        }
        #endregion


        /// <summary>
        /// The three award handlers open the same dialog with this row's awards. Only the last two
        /// flags differ between them, and the dialog here has no callback, so nothing can be
        /// claimed from it.
        /// </summary>
        private void OnFirstPassAwardCanNotGet()
        {
            if (conf != null)
            {
                DialogCreator.ShowAwardDialog(Locale.L("ui.troop.recommend.award.title"), Locale.L("ui.troop.recommend.award.dialog.desc"),
                    conf.awards, false, false);
            }
        }

        private void OnFirstPassAwardCanGet()
        {
            if (conf != null)
            {
                // The lambda reads conf when it runs, not when the dialog opens, so the claim uses
                // whatever config the row holds at confirm time.
                DialogCreator.ShowAwardDialog(Locale.L("ui.troop.recommend.award.title"), Locale.L("ui.troop.recommend.award.dialog.desc"),
                    conf.awards, false, true, ()=>Bean<HeroMan>.Instance.CommitHeroTroopRecommendGetReward(conf.id));
            }
        }

        private void OnFirstPassAwardHasGot()
        {
            if (conf != null)
            {
                DialogCreator.ShowAwardDialog(Locale.L("ui.troop.recommend.award.title"), Locale.L("ui.troop.recommend.award.dialog.desc"),
                    conf.awards, true, false);
            }
        }

        private void OnClickCollider(int index)
        {
            if (conf == null) return;

            // Guards colliders that outnumber this row's heroes, for example 5 colliders with 3
            // hero ids.
            if (index > -1 && index < conf.hero_ids.Length)
            {
                // The status passed to the info dialog is 1 if the hero was ever owned and 0
                // otherwise.
                int heroStatus = Bean<HeroMan>.Instance.OnceOwnedCfgHero(conf.hero_ids[index]) ? 1 : 0;
                HeroTool.OpenHeroInfoDialog(conf.hero_ids[index], heroStatus);
            }
        }
    }
}
