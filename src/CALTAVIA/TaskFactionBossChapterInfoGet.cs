/*
 * Fetches faction boss chapter state as a versioned sync. The reply is stored as ReceiveProtocol
 * and its numeric version becomes the string Version. Its chapter, dungeon, challenge-count,
 * participation, and campaign damage and rank fields are copied under new names into a Result.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFactionBossChapterInfoGet : VersionSyncTask
    {
        protected override void RemoteTaskBegin()
        {
            var p = new FactionBossChapterInfoGet();
            Send(p, false);
        }

        void OnFactionBossChapterInfoGet_Re(FactionBossChapterInfoGet_Re p)
        {
            // ReceiveProtocol and Version are set before SetFinishAccept, so both already hold
            // this reply's values when the result is handed over.
            ReceiveProtocol = p;
            this.Version = p.version.ToString();
            SetFinishAccept(new Result()
            {
                factionBossInfo = p.info,
                awardFortuneDungeon = p.extra_dungones,
                roleFactionBossChallengeCount = p.faction_boss_campaign_challenge_count,
                roleModifyChallengeCountTime = p.faction_boss_campaign_participate_time,
                roleModifyChallengeCountFactionID = p.faction_boss_campaign_participate_factionid,
                roleFactionBossMaxChapter = p.faction_boss_campaign_max_chapter,
                factionBossCampaignDamage = p.faction_boss_campaign_damage,
                factionBossCampaignRank = p.faction_boss_campaign_rank,
            });
        }

        public class Result
        {
            public GFactionBossChapter factionBossInfo;//最大解锁的关卡信息
            /// <summary>
            /// Filled from the reply's extra_dungones list.
            /// </summary>
            public List<GFactionDungeon> awardFortuneDungeon;//副本怪物信息
            public int roleFactionBossChallengeCount;//挑战次数
            public long roleModifyChallengeCountTime;//每周重置挑战次数，判断
            public long roleModifyChallengeCountFactionID;//加入新公会重置挑战次数
            public int roleFactionBossMaxChapter;//角色最大挑战关卡
            public int factionBossCampaignRank;//总伤害排名,0表示未排名
            public long factionBossCampaignDamage;//总伤害值,0表示未排名
        }
    }
}
