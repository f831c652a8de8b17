using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// A pair of eidolons (ConfEidolonCouple). Once activated it gives its activation attributes;
    /// each level gained (Level counts them, Level 3 = levels 1 to 3 of the config) adds that
    /// level's attributes. The next level asks for its costs and for all its conditions met.
    /// </summary>
    public class DataEidolonCouple
    {
        private static readonly ConfCost[] NoCosts = new ConfCost[0];

        private readonly List<DataEidolonCoupleCondition> conditions = new List<DataEidolonCoupleCondition>();

        public DataEidolonCouple(int id, bool activated, int level)
        {
            ID = id;
            Activated = activated;
            Level = level;
            Conf = Config.Get<ConfEidolonCouple>(id);
        }

        public int ID { get; private set; }
        public ConfEidolonCouple Conf { get; private set; }
        public bool Activated { get; private set; }
        public int Level { get; private set; }
        public DataEidolon Eidolon1 { get; set; }
        public DataEidolon Eidolon2 { get; set; }

        public int ID1
        {
            get { return Conf == null ? 0 : Conf.eidolon_1_id; }
        }

        public int ID2
        {
            get { return Conf == null ? 0 : Conf.eidolon_2_id; }
        }

        public string Name
        {
            get { return Conf == null ? string.Empty : Conf.Name; }
        }

        public ConfEidolonCoupleLevel[] Levels
        {
            get { return Conf == null ? null : Conf.levels; }
        }

        public bool IsMaxLevel
        {
            get { return Levels == null || Level >= Levels.Length; }
        }

        public ConfCommonAttrSetPack[] ActivationAttrs
        {
            get { return Conf == null ? null : Conf.attr_packs_on_activation; }
        }

        /// <summary>
        /// The activation attributes and those of every level gained; nothing before activation.
        /// </summary>
        public IEnumerable<ConfCommonAttrSetPack[]> AttrsInEffect
        {
            get
            {
                if (!Activated || Conf == null)
                    yield break;
                if (ActivationAttrs != null)
                    yield return ActivationAttrs;
                for (int i = 0; i < Level && i < Levels.Length; ++i)
                {
                    if (Levels[i].attr_packs_on_levelup != null)
                        yield return Levels[i].attr_packs_on_levelup;
                }
            }
        }

        private ConfEidolonCoupleLevel NextLevel
        {
            get { return IsMaxLevel ? null : Levels[Level]; }
        }

        /// <summary>
        /// Activation is free; afterwards the costs of the next level.
        /// </summary>
        public ConfCost[] ActionCosts
        {
            get { return !Activated || NextLevel == null || NextLevel.costs == null ? NoCosts : NextLevel.costs; }
        }

        /// <summary>
        /// The conditions of the next level, as last checked by RefreshLevelupConditions.
        /// </summary>
        public List<DataEidolonCoupleCondition> Conditions
        {
            get { return conditions; }
        }

        public bool CondsAllMet
        {
            get { return FirstUnmetCondition == null; }
        }

        public DataEidolonCoupleCondition FirstUnmetCondition
        {
            get
            {
                for (int i = 0; i < conditions.Count; ++i)
                {
                    if (!conditions[i].IsMet)
                        return conditions[i];
                }
                return null;
            }
        }

        /// <summary>
        /// A couple is activated once both its eidolons are unlocked.
        /// </summary>
        public bool CanActivate
        {
            get { return !Activated && Eidolon1 != null && Eidolon1.Unlocked && Eidolon2 != null && Eidolon2.Unlocked; }
        }

        public bool CanLevelup
        {
            get { return Activated && !IsMaxLevel && CondsAllMet; }
        }

        public bool ContainsActiveEidolon
        {
            get { return (Eidolon1 != null && Eidolon1.Active) || (Eidolon2 != null && Eidolon2.Active); }
        }

        /// <summary>
        /// Description of a level by its ordinal (1 = first level); empty outside the config.
        /// </summary>
        public string GetLevelDesc(int level)
        {
            if (Levels == null || level < 1 || level > Levels.Length)
                return string.Empty;
            return Locale.L(Levels[level - 1].desc);
        }

        public void Activate()
        {
            Activated = true;
        }

        /// <summary>
        /// Gains the next level; false when already at the last one.
        /// </summary>
        public bool Levelup()
        {
            if (IsMaxLevel)
                return false;
            ++Level;
            return true;
        }

        public void RefreshLevelupConditions(EidolonCoupleConditionSnapshot snapshot)
        {
            conditions.Clear();
            if (NextLevel == null || NextLevel.conditions == null)
                return;
            for (int i = 0; i < NextLevel.conditions.Length; ++i)
            {
                var condition = new DataEidolonCoupleCondition();
                condition.Conf = NextLevel.conditions[i];
                condition.CheckMet(snapshot);
                conditions.Add(condition);
            }
        }
    }
}
