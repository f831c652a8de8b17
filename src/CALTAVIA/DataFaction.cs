/*
 * Models one faction as a core record plus lazily created extended info, shadow values, and
 * member, facility and log collections. Master, member count and level read from the collections
 * once those hold data, and otherwise fall back to the shadow values. Patch copies the fields
 * chosen by PatchOption flags from another instance. Setting DonationProgressToday recomputes
 * which donation rewards are reached, using the config for the main hall's level.
 */
using CALTAVIA;
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataFaction
    {
        /// <summary>
        /// Set once to 60 times the configured recruitment advertisement interval; for example, an
        /// interval of 5 gives 300.
        /// </summary>
        public static readonly long AdvertisementCooldown;

        /// <summary>
        /// Maps donation reward indexes 0 to 3 onto their bits in the reward bitmask.
        /// </summary>
        public static readonly FactionDonationRewardBitmask[] DonationRewardOrdinals;

        /// <summary>
        /// Each flag selects one field for Patch, and flags combine with bitwise or. BaseInfo
        /// leaves out MemberCount, FightPower, Conditions, NotificationSent, AdCooldown and Logs,
        /// while All sets every bit.
        /// </summary>
        [Flags]
        public enum PatchOption : int
        {
            None = 0,
            Name = 1,
            Level = 2,
            Badge = 4,
            Code = 8,
            MemberCount = 16,
            Ranking = 32,
            Funds = 64,
            FightPower = 128,
            Bulletin = 256,
            Conditions = 512,
            NotificationSent = 1 << 10,
            AdCooldown = 1 << 11,
            Logs = 1 << 12,
            Master = 1 << 13,
            BaseInfo = Name | Level | Badge | Code | Ranking | Funds | Bulletin | Master,
            All = ~0
        }

        static DataFaction()
        {
            AdvertisementCooldown = 60 * Config.factionconst.recruitment_advertisement_interval;
            DonationRewardOrdinals = new FactionDonationRewardBitmask[4]
            {
                FactionDonationRewardBitmask.First,
                FactionDonationRewardBitmask.Second,
                FactionDonationRewardBitmask.Third,
                FactionDonationRewardBitmask.Fourth
            };
        }

        private DataFactionCore coreInfo;
        private DataFactionExtended extendedInfo;
        private DataFactionShadowValues shadowValues;
        private FactionMemberCollection members;
        private FactionFacilityCollection facilities;
        private FactionEventLogCollection logs;
        private FactionDonationRewardBitmask donationRewardBitmask;

        public long Uuid
        {
            get { return coreInfo.Uuid; }
        }

        public string Name
        {
            get { return coreInfo.Name; }
            set { coreInfo.Name = value; }
        }

        public int Badge
        {
            get { return coreInfo.Badge; }
            set { coreInfo.Badge = value; }
        }

        public int Alias
        {
            get { return coreInfo.Alias; }
            set { coreInfo.Alias = value; }
        }

        public int MaxDonorCount
        {
            get { return coreInfo.MaxDonorCount; }
        }

        /// <summary>
        /// Reward tiers come from the faction-level config at the main hall's
        /// LevelInDonationCalculation, and the result is null when no such config exists.
        /// </summary>
        public ConfFactionDonationReward[] Rewards
        {
            get
            {
                int listLevel = Facilities.MainHall.LevelInDonationCalculation;
                ConfFactionLevel level = Config.Get<ConfFactionLevel>(listLevel, true);

                if (level == null)
                    return null;

                return level.donation_rewards;
            }
        }

        public FactionRecruitConditions RecruitConditions { get; set;}

        public int Ranking
        {
            get { return ExtendedInfo.Ranking; }
            set { ExtendedInfo.Ranking = value; }
        }

        public long Funds
        {
            get { return ExtendedInfo.Funds; }
            set { ExtendedInfo.Funds = value; }
        }

        public int FightPower
        {
            get { return ExtendedInfo.FightPower; }
            set { ExtendedInfo.FightPower = value; }
        }

        public string Bulletin
        {
            get { return ExtendedInfo.Bulletin; }
            set { ExtendedInfo.Bulletin = value; }
        }

        /// <summary>
        /// Stored in the extended info as RemainingNotificationCount.
        /// </summary>
        public int NotificationSent
        {
            get { return ExtendedInfo.RemainingNotificationCount; }
            set { ExtendedInfo.RemainingNotificationCount = value; }
        }

        /// <summary>
        /// Setting the progress also recomputes RewardAvailability.
        /// </summary>
        public int DonationProgressToday
        {
            get { return ExtendedInfo.DonationProgressToday; }
            set
            {
                ExtendedInfo.DonationProgressToday = value;
                SetDonationAvailabilityFlags();
            }
        }

        public int DonorCountToday
        {
            get { return ExtendedInfo.DonorCountToday; }
            set { ExtendedInfo.DonorCountToday = value; }
        }

        public long AppliedWarSeasonRound
        {
            get { return ExtendedInfo.AppliedWarSeasonRound; }
            set { ExtendedInfo.AppliedWarSeasonRound = value; }
        }

        public FactionDonationRewardBitmask RewardAvailability
        {
            get { return donationRewardBitmask; }
        }

        /// <summary>
        /// With no member collection, the getter hands out a new empty TempList that is not stored.
        /// The setter creates the collection, clears the pending members and adds the entries of
        /// value, so assigning null leaves the collection empty.
        /// </summary>
        public IList<DataFactionApplicant> Applicants
        {
            get
            {
                if (members == null)
                {
                    return TempList<DataFactionApplicant>.Alloc();
                }

                return Members.MembersToBe;
            }

            set
            {
                Members.MembersToBe.Clear();
                if (value != null)
                {
                    Members.MembersToBe.AddRange(value);
                }
            }
        }

        public long LastAdvertisedAt
        {
            get { return ExtendedInfo.LastAdvertisedAt; }
            set { ExtendedInfo.LastAdvertisedAt = value; }
        }

        public FactionMemberCollection Members
        {
            get
            {
                if (members == null) members = new FactionMemberCollection();
                return members;
            }
        }

        /// <summary>
        /// Uses the shadow master until a member collection exists and has a master of its own.
        /// </summary>
        public DataFactionMember Master
        {
            get
            {
                if (members == null || members.Master == null)
                    return ShadowValues.Master;
                else
                    return members.Master;
            }
        }

        /// <summary>
        /// Reads the shadow count while the member collection is missing or empty. The setter
        /// writes only the shadow, so a value set here is no longer seen once members are loaded.
        /// </summary>
        public int CurrentMemberCount
        {
            get
            {
                if (members == null || members.Empty)
                    return ShadowValues.CurrentMemberCount;
                else
                    return members.Count;
            }
            set { ShadowValues.CurrentMemberCount = value; }
        }

        public int MaxMemberCount
        {
            get { return coreInfo.MaxMemberCount; }
        }

        public bool IsFullHouse
        {
            get { return CurrentMemberCount >= MaxMemberCount; }
        }

        /// <summary>
        /// Created on first access and subscribed to FacilityLevelUp at that time, so later main
        /// hall level-ups update the core level.
        /// </summary>
        public FactionFacilityCollection Facilities
        {
            get
            {
                if (facilities == null)
                {
                    facilities = new FactionFacilityCollection();
                    facilities.FacilityLevelUp += new Action<object, FacilityLevelUpEventArgs>(OnFacilityLevelUp);
                }
                return facilities;
            }
        }

        /// <summary>
        /// Reads the main hall level when there is one, otherwise the shadow level. The setter
        /// always updates the shadow, and writes the core level only when there is no main hall;
        /// otherwise the core level follows OnFacilityLevelUp.
        /// </summary>
        public int Level
        {
            get
            {
                if (facilities == null || facilities.MainHall == null)
                    return ShadowValues.Level;
                else
                    return facilities.MainHall.Level;
            }
            set
            {
                ShadowValues.Level = value;
                if (facilities == null || facilities.MainHall == null)
                    coreInfo.SetLevel(value);
            }
        }

        public FactionEventLogCollection Logs
        {
            get
            {
                if (logs == null) logs = new FactionEventLogCollection();
                return logs;
            }
        }

        private DataFactionExtended ExtendedInfo
        {
            get
            {
                if (extendedInfo == null) extendedInfo = new DataFactionExtended();
                return extendedInfo;
            }
        }

        private DataFactionShadowValues ShadowValues
        {
            get
            {
                if (shadowValues == null) shadowValues = new DataFactionShadowValues();
                return shadowValues;
            }
        }

        public DataFaction(long uuid)
        {
            coreInfo = new DataFactionCore(uuid);
        }

        public void SetShadowMaster(DataFactionMember shadowMaster)
        {
            ShadowValues.Master = shadowMaster;
        }

        /// <summary>
        /// Every field is reassigned through its setter, and a field whose flag is clear keeps its
        /// current value. Example: options Name | Funds copy only Name and Funds. Because Level and
        /// CurrentMemberCount go through their fallbacks, their shadow values are rewritten even
        /// when their flags are clear.
        /// </summary>
        public void Patch(DataFaction other, PatchOption options)
        {
            Name = PatchField(options, PatchOption.Name, other.Name, Name);
            Level = PatchField(options, PatchOption.Level, other.Level, Level);
            Badge = PatchField(options, PatchOption.Badge, other.Badge, Badge);
            Alias = PatchField(options, PatchOption.Code, other.Alias, Alias);
            CurrentMemberCount = PatchField(options, PatchOption.MemberCount, other.CurrentMemberCount, CurrentMemberCount);
            Ranking = PatchField(options, PatchOption.Ranking, other.Ranking, Ranking);
            Funds = PatchField(options, PatchOption.Funds, other.Funds, Funds);
            FightPower = PatchField(options, PatchOption.FightPower, other.FightPower, FightPower);
            Bulletin = PatchField(options, PatchOption.Bulletin, other.Bulletin, Bulletin);
            RecruitConditions = PatchField(options, PatchOption.Conditions, other.RecruitConditions, RecruitConditions);
            NotificationSent = PatchField(options, PatchOption.NotificationSent, other.NotificationSent, NotificationSent);
            LastAdvertisedAt = PatchField(options, PatchOption.AdCooldown, other.LastAdvertisedAt, LastAdvertisedAt);

            // Master and Logs are not plain fields. Master replaces the shadow master with other's
            // effective master and passes other's members to PatchAbdication. Logs merges other's
            // logs into this faction's logs.
            if ((options & PatchOption.Master) != 0)
            {
                SetShadowMaster(other.Master);
                Members.PatchAbdication(other.Members);
            }

            if ((options & PatchOption.Logs) != 0)
            {
                Logs.Merge(other.Logs.Logs);
            }
        }

        /// <summary>
        /// Only main hall level-ups change the faction's core level, and senders that are not a
        /// DataFactionFacility are ignored.
        /// </summary>
        private void OnFacilityLevelUp(object sender, EventArgs e)
        {
            DataFactionFacility fac = sender as DataFactionFacility;

            if (fac == null)
                return;

            if (fac.Type == FactionFacilityType.MainHall)
            {
                coreInfo.SetLevel(fac.Level);
            }
        }

        private T PatchField<T>(PatchOption bitmask, PatchOption flag, T newValue, T oldValue)
        {
            return (bitmask & flag) != 0 ? newValue : oldValue;
        }

        /// <summary>
        /// Sets bit i when today's progress reaches the qualification_value of tier i, checking at
        /// most four tiers and skipping null ones. Example: targets 10, 20, 40 and 80 with a
        /// progress of 25 give First | Second. Without a level config the mask is None.
        /// </summary>
        private void SetDonationAvailabilityFlags()
        {
            FactionDonationRewardBitmask rewardBitmask = FactionDonationRewardBitmask.None;

            int listLevel = Facilities.MainHall.LevelInDonationCalculation;
            ConfFactionLevel level = Config.Get<ConfFactionLevel>(listLevel, true);

            if (level == null)
            {
                donationRewardBitmask = rewardBitmask;
                return;
            }

            ConfFactionDonationReward[] rewards = level.donation_rewards;
            int progress = ExtendedInfo.DonationProgressToday;
            int count = rewards.Length;

            if (count > DonationRewardOrdinals.Length)
                count = DonationRewardOrdinals.Length;

            for (int i = 0; i < count; ++i)
            {
                ConfFactionDonationReward reward = rewards[i];

                if (reward == null)
                    continue;

                int target = reward.qualification_value;

                if (progress < target)
                    continue;

                rewardBitmask |= DonationRewardOrdinals[i];
            }

            donationRewardBitmask = rewardBitmask;
        }
    }
}
