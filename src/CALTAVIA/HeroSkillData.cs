
/*
 * Describes one skill slot of a hero: the skill config resolved from SkillId, whether the hero's
 * star unlocks it, its current and maximum level, the item costs of the next level-up and the
 * message explaining why a level-up is refused. Level and costs come from the hero and from the
 * hero-skill level-up config, with global constants as fallbacks.
 */
namespace CALTAVIA
{
    public class HeroSkillData
    {
        public DataHero Hero;
        public int SkillId;
        public int UnlockStar;
        public int SlotIndex;

        private ConfSkill Skill_ = null;
        public ConfSkill Skill
        {
            get
            {
                // The lookup is cached and redone only when SkillId has changed or nothing was
                // found, so a missing skill config is looked up again on every access.
                if (Skill_ == null || Skill_.id != SkillId)
                {
                    Skill_ = Config.Get<ConfSkill>(SkillId, true);
                }
                return Skill_;
            }
        }

        public SkillType Type
        {
            get { return null != Skill ? Skill.skill_type : SkillType.SGTYPE_NORMAL; }
        }

        public bool IsUnlocked
        {
            get { return Hero.Star >= UnlockStar; }
        }

        public bool IsDestinyActived
        {
            get { return Bean<HeroMan>.Instance.IsInTroop(Hero) && Bean<HeroMan>.Instance.IsHeroDestinyActive(Hero.uuid); }
        }

        public int SkillLevel
        {
            // Without a hero the level reads as 1; otherwise it is the hero's skill level for this
            // slot index.
            get { return null != Hero ? Hero.GetSkillLevelByIndex(SlotIndex) : 1; }
        }

        public int MaxLevel
        {
            get
            {
                ConfHeroSkillLevelUp data = Config.Get<ConfHeroSkillLevelUp>(SkillId, true);
                // Each level-up entry adds one level above level 1, so 4 entries give a max level
                // of 5. Without a level-up config, the global skillMaxLevel applies.
                return null != data ? data.skillDatas.Length + 1 : Config.heroconst.skillMaxLevel;
            }
        }

        public bool IsMaxLevel
        {
            get { return SkillLevel >= MaxLevel; }
        }

        public ConfCost[] GetLevelUpCosts()
        {
            ConfHeroSkillLevelUp hsconf = Config.Get<ConfHeroSkillLevelUp>(SkillId, true);
            // Costs are those for leaving the current skill level. The result is null when either
            // the skill config or the data for that level is missing.
            ConfHeroSkillLeveUpData levelUpData = null != hsconf ? hsconf.GetSkillLevelupData(SkillLevel) : null;
            return null != levelUpData ? levelUpData.costs : null;
        }

        public string GetUpgradeErrorInfo()
        {
            return GetUpgradeErrorInfo(GetLevelUpCosts());
        }

        /// <summary>
        /// 获取进阶时的错误信息
        /// </summary>
        public string GetUpgradeErrorInfo(ConfCost[] item_costs)
        {
            int star = Config.heroconst.GetHeroQualityByStar(UnlockStar);
            // Quality 1 maps to RaffleColorType.White, and each higher quality maps to the next
            // enum value after it.
            string colorName = CrystalTransportTool.GetColorString(RaffleColorType.White + (star - 1));
            int heroStarReplaceCount = Config.heroconst.GetHeroStarDisplayCount(UnlockStar);
            // The checks run in a fixed order, and the first failure's message is returned: star
            // requirement, skill level below the hero level, max level, then item counts. An empty
            // string means every check passed.
            if (UnlockStar > Hero.Star) return Locale.L("ui.hero.skill.levelup.hero.star.not.meet", colorName, heroStarReplaceCount);
            if (SkillLevel >= Hero.level) return Locale.L("ui.hero.skill.levelup.cannot.over.hero.level");
            if (IsMaxLevel) return Locale.L("ui.hero.skill.levelup.maxlevel");

            // A null cost array skips the item check entirely. Otherwise the first cost whose
            // owned count is below cost_count fails the check.
            if (item_costs != null)
            {
                int count = item_costs.Length;
                for (int i = 0; i < count; i++)
                {
                    ConfCost cost = item_costs[i];
                    long owned = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost.cost_type, cost.cost_id);
                    if (owned < cost.cost_count)
                    {
                        return Locale.L("ui.hero.skill.levelup.short.of.items");
                    }
                }
            }
            return string.Empty;
        }
    }
}
