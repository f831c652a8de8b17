/*
 * Event payload for faction boss state: the current chapter, the fortune dungeons, and the role's
 * challenge count, best chapter and campaign rank and damage.
 */
using LANRAREL.Realm;
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionBossEventArgs : EventArgs
    {
        public GFactionBossChapter FactionBossChapter
        {
            get;
            set;
        }

        public List<GFactionDungeon> FortuneDungeons
        {
            get;
            set;
        }

        public int RoleFactionBossChallengeCount
        {
            get;
            set;
        }

        /// <summary>
        /// Time of the last change to the challenge count, held as a long and 0 if never assigned.
        /// </summary>
        public long RoleFactionBossChallengeCountModifyTime
        {
            get;
            set;
        }

        /// <summary>
        /// Faction id stored alongside that challenge count change, kept apart from any other
        /// faction id.
        /// </summary>
        public long RoleFactionBossChallengeCountModifyFactionID
        {
            get;
            set;
        }

        public int RoleFactionBossMaxChapter
        {
            get;
            set;
        }

        public int FactionBossCampaignRank
        {
            get;
            set;
        }

        public long FactionBossCampaignDamage
        {
            get;
            set;
        }
    }
}
