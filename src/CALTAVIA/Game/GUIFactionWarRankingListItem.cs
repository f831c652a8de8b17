/*
 * Ranking row for the faction-war daily player score. It shows the player name, with a server
 * suffix when one resolves, plus the extra name and score. It also shows reward icons from the
 * personal-reward config tier that matches the rank and the current grade.
 */
using System.Text;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIFactionWarRankingListItem : GUICommonTopRankListItem
    {
        public UILabel field3;
        public UILabel field4;
        public UIUnifiedIcon[] bonuses;

        protected override bool HookRightItemForData(DataRank d)
        {
            // Only faction-war daily player score entries use this row type.
            return d.rankingType == RankingType.RankingFactionWarPlayerTodayScore;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            // extraId is treated as the server id for the name suffix.
            field2.SetTextEx(ConcatServerNameIfExists(dataRank.name, (int)dataRank.extraId));
            field3.SetTextEx(dataRank.extraName.IsNullOrEmpty() ? null : dataRank.extraName);
            field4.SetTextEx(dataRank.value);

            // Hides every icon first so a recycled row keeps none from its previous entry.
            for (int i = 0; i < bonuses.Length; i++)
            {
                bonuses[i].SetActive(false);
            }
            var confBonus = GetRankBonuses(dataRank.rank);
            // When config lists more rewards than there are icon slots, the row logs and shows no
            // rewards at all.
            if (bonuses.Length < confBonus.Length)
            {
                LogMan.Info("配置中的奖励比UI显示个数多");
                return;
            }
            for (int i = 0; i < confBonus.Length; i++)
            {
                bonuses[i].SetActive(true);
                bonuses[i].Params.ShowTip = true;
                bonuses[i].ShowEx(confBonus[i]);
            }
        }

        /// <summary>
        /// Scans tiers in order and takes the first whose rankThreshold is at least the rank; a
        /// rank past every threshold gets the last tier. Example: thresholds 1, 3, 10 give rank 2
        /// the second tier and rank 50 the last. Tiers must be ascending and there must be at least
        /// one.
        /// </summary>
        private ConfBonus[] GetRankBonuses(int rank)
        {
            var conf = Config.Get_E<FactionWarGroupType, ConfFactionWarPersonalReward>((FactionWarGroupType)Bean<FactionWarMan>.Instance.GradeIndex, true);
            int i = 0;
            for (i = 0; i < conf.personalBonuses.Length; i++)
            {
                if (rank <= conf.personalBonuses[i].rankThreshold)
                {
                    return conf.personalBonuses[i].bonuses;
                }
            }
            return conf.personalBonuses[i-1].bonuses;
        }

        private string ConcatServerNameIfExists(string playerName, int serverId)
        {
            // In a cross-server round the bare name is returned, as it is when no short server
            // name resolves.
            if (Bean<FactionWarMan>.Instance.Round.isForCrossServer)
            {
                return playerName;
            }
            var xSvrNam = Bean<EnterMan>.Instance.GetSimpleCrossServerName(serverId);
            if (xSvrNam == null)
            {
                return playerName;
            }
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            // Pooled builders can hold earlier text, so the length is reset before formatting and
            // the builder is returned after ToString.
            sb.Length = 0;
            sb.AppendFormat(Locale.L("ui.faction.war.ranking.xserver.name"), playerName, xSvrNam);
            var str = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);
            return str;
        }
    }
}
