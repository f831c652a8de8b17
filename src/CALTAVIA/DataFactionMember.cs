/*
 * A faction member: the shared player profile plus troop, remarks, donation figures, crystal
 * transport position, authorities and hire readiness. Patch refreshes it from a newer copy of the
 * same player.
 */
namespace CALTAVIA
{
    public class DataFactionMember : DataFactionPlayer
    {

        public DataFactionMember(long playerId) : base(playerId)
        {
        }

        public DataHero[] Troop { get; set; }
        public string Remarks { get; set; }
        public int DonationValue { get; set; }
        public FactionDonationLevel DonationToday { get; set; }
        public CrystalTransportPosition position { set; get; }
        public DataFactionMemberAuthorities MemberAuthorities { get; set; }
        public bool ReadyBeHired { get; set; }

        /// <summary>
        /// Returns the non-null hero with the lowest troopIndex, keeping the earlier one on a tie.
        /// For example, entries with troopIndex 2, a null, then troopIndex 0 give the last one.
        /// Null when the array is null or holds only nulls.
        /// </summary>
        public DataHero LeaderHero
        {
            get
            {
                if (Troop == null)
                {
                    return null;
                }

                DataHero ret = null;
                int size = Troop.Length;
                for (int i = 0; i < size; ++i)
                {
                    DataHero dh = Troop.GetItemEx(i);
                    if (dh == null)
                        continue;

                    if (ret != null && dh.troopIndex >= ret.troopIndex)
                        continue;

                    ret = dh;
                }

                return ret;
            }
        }

        public void Patch(DataFactionMember other)
        {
            // Ignores null or a copy for a different player, since PlayerId cannot be changed
            // after construction.
            if (other == null || PlayerId != other.PlayerId)
                return;
            
            Name = other.Name;
            HeroId = other.HeroId;
            Level = other.Level;

            FightPower = other.FightPower;
            CareerId = other.CareerId;
            HairId = other.HairId;
            HairColor = other.HairColor;
            FaceId = other.FaceId;
            VipLevel = other.VipLevel;
            LastLoginAt = other.LastLoginAt;
            LastLogoutAt = other.LastLogoutAt;
            IsOnline = other.IsOnline;
            LastJoinTime = other.LastJoinTime;
            MainHeroUpStars = other.MainHeroUpStars;
            // Takes the other copy's Troop array itself, so both members then refer to the same
            // array.
            Troop = other.Troop;

            DonationToday = other.DonationToday;
            DonationValue = other.DonationValue;

            position = other.position;
            MemberAuthorities = other.MemberAuthorities;
            Remarks = other.Remarks;
            ReadyBeHired = other.ReadyBeHired;
        }
    }
}
