using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// One eidolon of the role (ConfEidolon). It is unlocked once it has a uuid. Each level has
    /// Config.eidolonconst.activation_steps_per_level steps (stars); StarStep counts the steps
    /// activated in Level, a full level showing all its stars (NetDataUtil.ToUnlockedDataEidolon).
    /// Each step costs its level row's activation_costs and adds its attr_value_steps entry.
    /// The couple skill in effect follows the level of the eidolon's couple.
    /// </summary>
    public class DataEidolon
    {
        private readonly List<DataEidolonCoupleSkill> coupleSkills = new List<DataEidolonCoupleSkill>();
        private int currentCoupleSkill = -1;

        public DataEidolon(int id, long uuid, bool active, int level, int starStep)
        {
            ID = id;
            Uuid = uuid;
            Active = active;
            Level = level;
            StarStep = starStep;
            Conf = Config.Get<ConfEidolon>(id);
        }

        public int ID { get; private set; }
        public long Uuid { get; set; }
        public bool Active { get; set; }
        public DataEidolon EidolonWhoUnlocksMe { get; set; }
        public DataEidolon EidolonUnlockedByMe { get; set; }
        public DataEidolonCouple Couple { get; set; }
        public int Level { get; private set; }
        public int StarStep { get; private set; }
        public ConfEidolon Conf { get; private set; }

        public int MaxLevel { get { return Conf == null ? 0 : Conf.MaxLevel; } }
        public string Name { get { return Conf == null ? string.Empty : Conf.Name; } }
        public string NameWithColor { get { return Conf == null ? string.Empty : Conf.NameWithColor; } }
        public string Desc { get { return Conf == null ? string.Empty : Conf.Description; } }
        public string Icon { get { return Conf == null ? string.Empty : Conf.icon_path; } }
        public string IconFramePath { get { return Conf == null ? string.Empty : Conf.icon_frame_path; } }
        public string Model { get { return Conf == null ? string.Empty : Conf.model_path; } }
        public string StarMapSprite { get { return Conf == null ? string.Empty : Conf.star_map_sprite_path; } }
        /// <summary>
        /// The alpha texture goes by its colour texture's name with the "_alpha" suffix.
        /// </summary>
        public string StarMapAlphaMask { get { return StarMapSprite + "_alpha"; } }
        public ConfCommonAttrSetPack[] SummonsAttributeBuff { get { return Conf == null ? null : Conf.troop_attrs_on_summons; } }
        public int LevelNeededToUnlockNext { get { return Conf == null ? 0 : Conf.unlock_next_level; } }

        private static int StepsPerLevel { get { return Config.eidolonconst.activation_steps_per_level; } }

        public bool Unlocked { get { return Uuid != 0L; } }
        public bool IsStarMax { get { return StarStep >= StepsPerLevel; } }
        public bool IsLevelMax { get { return Level >= MaxLevel && IsStarMax; } }
        public bool CanUnlockNext { get { return Level >= LevelNeededToUnlockNext; } }
        public bool CanUpgrade { get { return Unlocked && !IsLevelMax; } }

        public bool HasObjectiveCondition
        {
            get { return Conf != null && Conf.unlock_conditions != null && Conf.unlock_conditions.Length > 0; }
        }

        public bool IsObjectiveConditionMet
        {
            get
            {
                string desc;
                return HasObjectiveCondition && Bean<TaskMan>.Instance.CheckObjectiveConditionDataState(Conf.unlock_conditions, out desc);
            }
        }

        public bool HasChainCondition { get { return EidolonWhoUnlocksMe != null; } }

        public bool IsChainConditionMet
        {
            get { return HasChainCondition && EidolonWhoUnlocksMe.Unlocked && EidolonWhoUnlocksMe.CanUnlockNext; }
        }

        public bool CanUnlock
        {
            get { return !Unlocked && (IsObjectiveConditionMet || IsChainConditionMet); }
        }

        /// <summary>
        /// Costs of the next step: the current level's row, or the next level's once this one is full.
        /// </summary>
        public ConfCost[] ActivationCosts
        {
            get
            {
                if (IsLevelMax)
                    return null;
                ConfEidolonLevel row = GetLevelRow(IsStarMax ? Level + 1 : Level);
                return row == null ? null : row.activation_costs;
            }
        }

        public bool HasResourcesToUpgrade
        {
            get { return ActivationCosts != null && Bean<ItemMan>.Instance.CheckCostEnough(ActivationCosts); }
        }

        public int CoinsSpentOnThis
        {
            get
            {
                int coins = 0;
                for (int level = 1; level <= Level; ++level)
                {
                    ConfEidolonLevel row = GetLevelRow(level);
                    if (row != null)
                        coins += row.CoinCost * (level < Level ? StepsPerLevel : StarStep);
                }
                return coins;
            }
        }

        /// <summary>
        /// What every step activated so far adds up to.
        /// </summary>
        public ConfCommonAttrSetPack[] TotalActivatedSetPacks
        {
            get
            {
                var total = new ConfEidolonAttrValues();
                for (int level = 1; level <= Level; ++level)
                {
                    int steps = level < Level ? StepsPerLevel : StarStep;
                    for (int step = 0; step < steps; ++step)
                        total = total + GetStepValues(level, step);
                }
                return Config.eidolonconst.ConvertToAttrSetPacks(total.Values);
            }
        }

        /// <summary>
        /// What the last step activated added.
        /// </summary>
        public ConfCommonAttrSetPack[] CurrentSetPacks
        {
            get { return ToPacks(Level, StarStep - 1); }
        }

        public ConfCommonAttrSetPack[] PrevSetPacks
        {
            get { return StarStep > 1 ? ToPacks(Level, StarStep - 2) : ToPacks(Level - 1, StepsPerLevel - 1); }
        }

        /// <summary>
        /// What the next upgrade adds (none at the last step).
        /// </summary>
        public ConfCommonAttrSetPack[] NextSetPacks
        {
            get
            {
                if (IsLevelMax)
                    return Config.eidolonconst.ConvertToAttrSetPacks(new int[0]);
                return IsStarMax ? ToPacks(Level + 1, 0) : ToPacks(Level, StarStep);
            }
        }

        public DataEidolonCoupleSkill CurrentCoupleSkill
        {
            get { return currentCoupleSkill < 0 ? null : coupleSkills[currentCoupleSkill]; }
        }

        public DataEidolonCoupleSkill NextCoupleSkill
        {
            get { return currentCoupleSkill + 1 < coupleSkills.Count ? coupleSkills[currentCoupleSkill + 1] : null; }
        }

        public void Unlock(long uuid)
        {
            Uuid = uuid;
            Level = 1;
            StarStep = 0;
        }

        /// <summary>
        /// One step more; a full level moves on to the first step of the next.
        /// </summary>
        public void Upgrade()
        {
            if (IsLevelMax)
                return;
            if (IsStarMax)
            {
                ++Level;
                StarStep = 1;
            }
            else
            {
                ++StarStep;
            }
        }

        /// <summary>
        /// Orders the config's couple skills by the couple level they need and takes the one the
        /// couple's level reaches.
        /// </summary>
        public void BuildCoupleSkillChain()
        {
            coupleSkills.Clear();
            currentCoupleSkill = -1;
            if (Conf != null && Conf.couple_skills != null)
            {
                for (int i = 0; i < Conf.couple_skills.Length; ++i)
                    coupleSkills.Add(new DataEidolonCoupleSkill(Conf.couple_skills[i]));
            }
            coupleSkills.Sort((a, b) => a.CoupleLevelRequired - b.CoupleLevelRequired);
            while (TryApplyNextCoupleSkill())
            {
            }
        }

        /// <summary>
        /// Skill id in effect at a couple level, 0 when that level reaches none.
        /// </summary>
        public int GetCoupleSkillAtLevel(int coupleLevel)
        {
            int skillId = 0;
            if (Conf == null || Conf.couple_skills == null)
                return skillId;
            int reached = -1;
            for (int i = 0; i < Conf.couple_skills.Length; ++i)
            {
                ConfEidolonCoupleSkill skill = Conf.couple_skills[i];
                if (skill.couple_level_required <= coupleLevel && skill.couple_level_required > reached)
                {
                    reached = skill.couple_level_required;
                    skillId = skill.skill_id;
                }
            }
            return skillId;
        }

        /// <summary>
        /// Moves to the next couple skill when the couple (activated) has reached its level.
        /// </summary>
        public bool TryApplyNextCoupleSkill()
        {
            DataEidolonCoupleSkill next = NextCoupleSkill;
            if (next == null || Couple == null || !Couple.Activated || Couple.Level < next.CoupleLevelRequired)
                return false;
            ++currentCoupleSkill;
            return true;
        }

        /// <summary>
        /// The first unlock condition: its type, key, target value and the value reached now.
        /// </summary>
        public void GetConditionValues(out ObjectiveConditionType type, out int key, out int value, out int current)
        {
            type = default(ObjectiveConditionType);
            key = value = current = 0;
            if (!HasObjectiveCondition)
                return;
            ObjectiveCondition condition = Conf.unlock_conditions[0];
            type = condition.condition_type;
            int.TryParse(condition.key, out key);
            int.TryParse(condition.value, out value);
            Bean<TaskMan>.Instance.CheckObjectiveConditionDataFinished(type, key, value, out current);
        }

        private ConfEidolonLevel GetLevelRow(int level)
        {
            if (Conf == null || Conf.levels == null || level < 1 || level > Conf.levels.Length)
                return null;
            return Config.Get<ConfEidolonLevel>(Conf.levels[level - 1]);
        }

        private ConfEidolonAttrValues GetStepValues(int level, int step)
        {
            ConfEidolonLevel row = GetLevelRow(level);
            if (row == null || row.attr_value_steps == null || step < 0 || step >= row.attr_value_steps.Length)
                return new ConfEidolonAttrValues();
            return row.attr_value_steps[step];
        }

        private ConfCommonAttrSetPack[] ToPacks(int level, int step)
        {
            return Config.eidolonconst.ConvertToAttrSetPacks(GetStepValues(level, step).Values);
        }
    }
}
