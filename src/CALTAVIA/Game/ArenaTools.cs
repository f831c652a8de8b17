/*
 * Turns arena and tournament reward-tier config into localized rank-range strings and finds the
 * arena tier that holds a rank. Arena tiers run from an entry's min_rank to one below the next
 * entry's. The tournament overload runs from one above the left entry to the right entry's
 * min_rank. Each case picks a single-rank, bounded or open-ended format.
 */
using System;

using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class ArenaTools
    {
        public static string GetRankRangeFromConf(ConfArenaEveryDayReward left, ConfArenaEveryDayReward right)
        {
            if (left == null)
            {
                LogMan.Crash("GetRankRangeFromConf called but parameter left is null! ");
                return "error";
            }
            string str;
            if (right == null)
            {
                str = Locale.L("ui_tria_arena_rank_range_format_max", left.min_rank);
                return str;
            }

            // Example: left 11 with right 12 gives just 11; left 11 with right 21 gives 11 to 20.
            if (right.min_rank - left.min_rank == 1)
            {
                str = Locale.L("ui_tria_arena_rank_range_format_single", left.min_rank);
            }
            else
            {
                str = Locale.L("ui_tria_arena_rank_range_format_normal", left.min_rank, right.min_rank - 1);
            }
            return str;
        }

        /// <summary>
        /// Left 10 with right 20 gives 11 to 20, and left 10 with right 11 gives just 11. A null
        /// left shows right.min_rank alone, so right must then be non-null.
        /// </summary>
        public static string GetRankRangeFromConf(ConfTournamentRankingAward left, ConfTournamentRankingAward right)
        {
            string str;
            if (left == null)
            {
                str = Locale.L("ui_tria_arena_rank_range_format_single", right.min_rank);
                return str;
            }

            if (right == null)
            {
                str = Locale.L("ui_tria_arena_rank_range_format_max", left.min_rank);
                return str;
            }

            if (right.min_rank - left.min_rank == 1)
            {
                str = Locale.L("ui_tria_arena_rank_range_format_single", right.min_rank);
            }
            else
            {
                str = Locale.L("ui_tria_arena_rank_range_format_normal", left.min_rank + 1, right.min_rank);
            }
            return str;
        }
        /// <summary>
        /// Uses the tournament rule for a null left and the arena rule otherwise: left.min_rank
        /// through right.min_rank - 1.
        /// </summary>
        public static string GetRankRangeForTopTournamentFromConf(ConfTournamentRankingAward left, ConfTournamentRankingAward right)
        {
            string str;
            if (left == null)
            {
                str = Locale.L("ui_tria_arena_rank_range_format_single", right.min_rank);
                return str;
            }

            if (right == null)
            {
                str = Locale.L("ui_tria_arena_rank_range_format_max", left.min_rank);
                return str;
            }

            if (right.min_rank - left.min_rank == 1)
            {
                str = Locale.L("ui_tria_arena_rank_range_format_single", left.min_rank);
            }
            else
            {
                str = Locale.L("ui_tria_arena_rank_range_format_normal", left.min_rank, right.min_rank-1);
            }
            return str;
        }

        /// <summary>
        /// Appends chr until the width from GetStringRealLength reaches length, and returns text
        /// that is already that wide unchanged; "ab" padded to 5 with '.' gives "ab...".
        /// </summary>
        private static string PadLeft(string s, int length, char chr)
        {
            int originalLength = GetStringRealLength(s);
            if (length - originalLength < 0)
                length = originalLength;
            return s + (new String(chr, (length - originalLength)));
        }
        /// <summary>
        /// Characters above code 127 count as two columns and all others as one.
        /// </summary>
        private static int GetStringRealLength(string str)
        {
            int length = 0;
            string tempStr = "";
            int PerLength;
            for (int i = 0; i < str.Length; i++)
            {
                tempStr = str.Substring(i, 1);
                PerLength = Convert.ToChar(tempStr);
                if (PerLength < 0 || PerLength > 127)
                    length += 2;
                else
                    length++;
            }
            return length;
        }

        /// <summary>
        /// max ends as the largest min_rank not above curRange and min as the smallest min_rank
        /// above it, so min - 1 is the tier's last rank. With tiers 1, 4 and 11, rank 6 gives 4 to
        /// 10.
        /// </summary>
        public static string GetRankRange(int curRange)
        {
            var min = int.MaxValue;
            var max = int.MinValue;
            bool hasMinMax = false;//找到了比当前排名大的min_rank时置为true
            var configs = Config.ReadFullDict<ConfArenaEveryDayReward>().Values.GetEnumerator();
            while (configs.MoveNext())
            {
                var temp = configs.Current;
                if (temp == null)
                {
                    continue;
                }

                if (temp.min_rank > curRange && min > temp.min_rank)
                {
                    min = temp.min_rank;
                    hasMinMax = true;
                }
                else if (temp.min_rank <= curRange && max < temp.min_rank)
                {
                    max = temp.min_rank;
                }
            }
            // With no higher tier, min is still int.MaxValue, so min - 1 stays above max and
            // hasMinMax picks the open-ended format: rank 20 gives the max format with 11.
            min -= 1;
            if (min > max)
            {
                if (hasMinMax)
                {
                    return Locale.L("ui_tria_arena_rank_range_format_normal", max, min);
                }
                else
                {
                    return Locale.L("ui_tria_arena_rank_range_format_max", max);
                }
            }
            else
            {
                // Reached when the next tier starts one rank later; for example, tiers 1 and 2
                // with rank 1 make min 1, equal to max.
                return max.ToString(); 
            }
        }

        /// <summary>
        /// 从配置中查找符合某个排名的配置项
        /// </summary>
        /// <param name="rankValue"></param>
        /// <returns></returns>
        public static ConfArenaEveryDayReward GetFitRankEveryConfig(int rankValue)
        {
            // Keeps the entry with the largest min_rank not above rankValue, whatever the
            // enumeration order, or null if every min_rank is above it; tiers 1, 4 and 11 with
            // rank 6 give the tier at 4.
            ConfArenaEveryDayReward conf = null;
            var configs = Config.ReadFullDict<ConfArenaEveryDayReward>().Values.GetEnumerator();
            while (configs.MoveNext())
            {
                var temp = configs.Current;
                if (temp == null)
                {
                    continue;
                }
                if (rankValue >= temp.min_rank)
                {
                    if (conf == null || conf.min_rank < temp.min_rank)
                    {
                        conf = temp;
                    }
                }
            }
            return conf;
        }

        public static void OpenArenaNoDataMessage()
        {
            UIUtils.ShowSystemErrorMessage(Locale.L("ui_arena_no_enemy"));
            LogMan.Warning("Arena EnemyData is Null");
        }
    }
}
