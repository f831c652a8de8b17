/*
 * Models one faction facility: its level, its maximum level and what the next upgrade costs, all
 * drawn from its config entry. A timed upgrade is tracked by a finish time. Reading Level or
 * IsUpgrading after that time applies the upgrade: it raises the level by one, recomputes the next
 * requirements and raises FacilityLevelUp. Setting Level directly also recomputes and raises the
 * event, while Patch copies state silently.
 */
using System;

namespace CALTAVIA
{
    public class DataFactionFacilityUpgradeRequirement
    {
        public TimeSpan TimeCost { get; set; }
        public int FundCost { get; set; }
        public ConfFactionFacilityUpgradeLevelRequirement[] FacilityLevels { get; set; }
    }

    public class DataFactionFacility
    {
        public event Action<object, FacilityLevelUpEventArgs> FacilityLevelUp;

        private int level;
        private bool isUpgrading;
        private long upgradeFinishesAt;

        protected DataFactionFacility(ConfFactionFacility conf)
        {
            Conf = conf;
            Name = Locale.L(conf.name);
            // MaxLevel is the highest level any requirement entry names, 0 when there are none; it
            // must be set before AdjustUpgradeRequirements, which compares against it.
            int maxLevel = 0;
            int levels = conf.upgrade_requirements == null ? 0 : conf.upgrade_requirements.Length;
            for (int i = 0; i < levels; ++i)
            {
                int r = conf.upgrade_requirements[i].level;
                if (r > maxLevel)
                    maxLevel = r;
            }

            MaxLevel = maxLevel;
            AdjustUpgradeRequirements();
        }

        /// <summary>
        /// Returns null for a null conf; main hall, research and restaurant types get their own
        /// subclasses, and every other type gets the base class.
        /// </summary>
        public static DataFactionFacility New(ConfFactionFacility conf)
        {
            if (conf == null)
                return null;

            switch (conf.facility_type)
            {
            case FactionFacilityType.MainHall:
                return new DataFactionMainHall(conf);
            case FactionFacilityType.Research:
                return new DataFactionFacilityResearch(conf);
            case FactionFacilityType.Restaurant:
                return new DataFactionFacilityRestaurant(conf);
            default:
                return new DataFactionFacility(conf);
            }
        }

        public FactionFacilityType Type { get { return Conf.facility_type; } }

        public int Level
        {
            get
            {
                // May apply a finished upgrade first, so a plain read can change the level and
                // raise FacilityLevelUp.
                CheckUpgrading();
                return level;
            }
            set
            {
                int from = level;
                bool levelChanged = (level != value);
                level = value;
                // Assigning the current value does nothing, so no event is raised.
                if (!levelChanged)
                    return;

                // If the tracked upgrade has already finished, this assignment is taken as its
                // result, so the flag is cleared to stop CheckUpgrading adding another level on
                // the next read.
                if (isUpgrading && Bean<TimeMan>.Instance.Now >= upgradeFinishesAt)
                    isUpgrading = false;

                AdjustUpgradeRequirements();
                OnFacilityLevelUp(new FacilityLevelUpEventArgs() { From = from, To = value });
            }
        }

        public string Name { get; protected set; }
        public int MaxLevel { get; protected set; }
        protected ConfFactionFacility Conf { get; set; }
        public DataFactionFacilityUpgradeRequirement UpgradeRequirements { get; protected set; }

        /// <summary>
        /// Reads the field directly, so an upgrade that has finished but has not yet been applied
        /// by a Level or IsUpgrading read does not count.
        /// </summary>
        public bool IsMaxLevel { get { return level >= MaxLevel; } }
        public string IconPath { get { return Conf.icon_path; } }
        public string CurrentLevelDescription { get { return GetLevelDescription(level); } }
        public string NextLevelDescription { get { return GetLevelDescription(level + 1); } }

        public virtual int UnhandledEvents { get { return 0;} }
        public int AvailableFromFactionLevel { get { return Conf.unlock_level; } }

        public long UpgradeFinishesAt
        {
            get { return upgradeFinishesAt; }
            // Sets the upgrading flag only when the finish time lies after Now; a time already
            // passed clears it without applying any level.
            set
            {
                upgradeFinishesAt = value;
                isUpgrading = upgradeFinishesAt > Bean<TimeMan>.Instance.Now;
            }
        }
        
        public bool IsUpgrading
        {
            get
            {
                CheckUpgrading();
                return isUpgrading;
            }
            set
            {
                isUpgrading = value;
            }
        }

        /// <summary>
        /// Copies level and upgrade state without raising FacilityLevelUp; a type mismatch is only
        /// logged, and the copy still happens.
        /// </summary>
        public virtual void Patch(DataFactionFacility other)
        {
            if (Conf.facility_type != other.Conf.facility_type)
                LogMan.Warning("Facility type mismatch!");

            level = other.level;
            isUpgrading = other.isUpgrading;
            upgradeFinishesAt = other.upgradeFinishesAt;
            AdjustUpgradeRequirements();
        }

        protected virtual void OnFacilityLevelUp(FacilityLevelUpEventArgs e)
        {
            if (FacilityLevelUp != null)
                FacilityLevelUp(this, e);
        }

        protected string GetLevelDescription(int atLevel)
        {
            ConfFactionFacilityUpgradeRequirement conf = GetConfUpgradeRequirement(atLevel);
            if (conf == null)
                return string.Empty;

            return conf.description;
        }

        protected void AdjustUpgradeRequirements()
        {
            if (UpgradeRequirements == null)
                UpgradeRequirements = new DataFactionFacilityUpgradeRequirement();

            // Looks up the step to level + 1; at MaxLevel there is none.
            ConfFactionFacilityUpgradeRequirement req = GetConfUpgradeRequirement(level + 1);
            if (req == null)
            {
                // No next step: the time cost becomes TimeSpan.MaxValue and no facility levels are
                // required, while FundCost keeps its previous value.
                UpgradeRequirements.TimeCost = TimeSpan.MaxValue;
                UpgradeRequirements.FacilityLevels = new ConfFactionFacilityUpgradeLevelRequirement[0];
            }
            else
            {
                UpgradeRequirements.TimeCost = TimeSpan.FromSeconds(req.construction_time_in_seconds);
                UpgradeRequirements.FundCost = req.faction_fund_cost;
                UpgradeRequirements.FacilityLevels = req.facility_level_requirements;
            }
        }

        protected ConfFactionFacilityUpgradeRequirement GetConfUpgradeRequirement(int atLevel)
        {
            ConfFactionFacilityUpgradeRequirement ret = null;
            // Levels above MaxLevel are rejected before the scan; otherwise the first entry whose
            // level matches is returned, or null if none does.
            if (atLevel > MaxLevel)
                return null;

            if (Conf == null || Conf.upgrade_requirements == null)
                return null;

            #region pick out conf by level
            int levelCount = Conf.upgrade_requirements.Length;
            for (int i = 0; i < levelCount; ++i)
            {
                ret = Conf.upgrade_requirements[i];
                if (ret.level == atLevel)
                    return ret;
            }
            #endregion

            return null;
        }

        void CheckUpgrading()
        {
            // Does nothing unless an upgrade is flagged and Now has reached its finish time. For
            // example, level 3 with a passed finish time becomes level 4 and raises the event with
            // From 3 and To 4.
            if (!isUpgrading || Bean<TimeMan>.Instance.Now < UpgradeFinishesAt)
                return;

            isUpgrading = false;
            ++level;
            AdjustUpgradeRequirements();
            OnFacilityLevelUp(new FacilityLevelUpEventArgs() { From = level - 1, To = level });
        }

        
    }
}
