/*
 * Event payload describing the role's standing in its faction, split into nested groups: base
 * membership, donation, tech, gambling, crystal transport, routine dungeon and restaurant. Each
 * group is its own class with settable properties, and the outer object holds one reference per
 * group. Every group property is null unless assigned, so handlers should check each before
 * reading it.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionRoleEventArgs : EventArgs
    {
        /// <summary>
        /// Core membership: faction id and name, the role's faction money, and when it last left a
        /// faction.
        /// </summary>
        public class RoleBase
        {
            public long FactionId
            {
                get;
                set;
            }

            public string FactionName
            {
                get;
                set;
            }

            public int FactionMoney
            {
                get;
                set;
            }

            /// <summary>
            /// Held as a long timestamp; defaults to 0 when not assigned.
            /// </summary>
            public long LastLeaveFactionAt
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Count of obtained donation awards and the time of the last donation.
        /// </summary>
        public class RoleDonation
        {
            public int ObtainedAwards
            {
                get;
                set;
            }

            public long LastDonatedAt
            {
                get;
                set;
            }
        }

        public class RoleTech
        {
            public int TechPoint
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Daily packet counters plus an end time for diamond packets, held as a long.
        /// </summary>
        public class RoleGambling
        {
            public int NumPacketsSentToday
            {
                get;
                set;
            }

            public int DiamondPacketsTodaySentCount
            {
                get;
                set;
            }

            public long DiamondPacketsEndTime
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Crystal transport state: the current position and colour, a separate list of colours,
        /// and the bingo roll, plunder and sail counts.
        /// </summary>
        public class RoleCrystalTransport
        {
            public int Position
            {
                get;
                set;
            }

            public int Colour
            {
                get;
                set;
            }

            /// <summary>
            /// Colours is null unless assigned and is not linked to the single Colour value.
            /// </summary>
            public List<int> Colours
            {
                get;
                set;
            }

            public int BingoRollCount
            {
                get;
                set;
            }

            public int PlunderCount
            {
                get;
                set;
            }

            public int SailCount
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Routine dungeon usage: uses spent, uses bought, and a list of obtained rewards stored as
        /// ints.
        /// </summary>
        public class RoleRoutineDungeon
        {
            public int UsedCount
            {
                get;
                set;
            }

            public int BoughtCount
            {
                get;
                set;
            }

            public List<int> ObtainedRewards
            {
                get;
                set;
            }
        }

        public class RoleRestaurant
        {
            /// <summary>
            /// FeastStatus is a raw int; this class defines no named values for it.
            /// </summary>
            public int FeastStatus
            {
                get;
                set;
            }

            public long LastFeastTime
            {
                get;
                set;
            }
        }

        public RoleBase Base
        {
            get;
            set;
        }

        public RoleDonation Donation
        {
            get;
            set;
        }

        public RoleTech Tech
        {
            get;
            set;
        }

        public RoleGambling Gambling
        {
            get;
            set;
        }

        public RoleCrystalTransport CrystalTransport
        {
            get;
            set;
        }

        public RoleRoutineDungeon RoutineDungeon
        {
            get;
            set;
        }

        public RoleRestaurant Restaurant
        {
            get;
            set;
        }
    }
}
