/*
 * Static helpers for the crystal transport feature: comparators that sort transport records and
 * carriers, formatters that turn config durations and reward ranks into localized text, a check
 * for whether a carrier can be robbed, and helpers that place carriers on four display lines. The
 * comparators fit the Comparison<T> shape, and most of them break ties by carrierID so that equal
 * keys still get a fixed order. The remaining-time formatters subtract elapsed time from durations
 * in Config.crystaltransportconst and return an empty string once the time has run out. The line
 * helpers share TempLineList and the mLinePos buffer, so GetLinePositions returns the same array
 * on every call.
 */
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA
{
    public class CrystalTransportTool
    {

        #region list sort
        /**
         * the latest first
         */
        public static int SortRecordByTime(DataCrystalTransportRecord s1, DataCrystalTransportRecord s2)
        {
            // The operands are reversed to get the descending order; equal times compare as 0 and
            // have no tie-break.
            return s2.time.CompareTo(s1.time);
        }
        public static int SortCarrierByTime(DataCrystalTransportCarrier s1, DataCrystalTransportCarrier s2)
        {
            // Sorts by startTime ascending, so the earliest departure comes first; unlike the
            // other carrier comparators it has no carrierID tie-break.
            return s1.startTime.CompareTo(s2.startTime);
        }
        public static int SortCarrierByFactionRank(DataCrystalTransportCarrier a, DataCrystalTransportCarrier b)
        {
            // Higher score comes first, and equal scores fall back to ascending carrierID.
            // Example: scores 50 and 80 put the 80 carrier first.
            if (a.score != b.score)
                return b.score.CompareTo(a.score);
            return a.carrierID.CompareTo(b.carrierID);
        }

        public static int SortCarrierByFightPowerAsc(DataCrystalTransportCarrier a, DataCrystalTransportCarrier b)
        {
            // Lowest maxFightPower comes first, with ties broken by ascending carrierID.
            if (a.teamInfo.maxFightPower != b.teamInfo.maxFightPower)
                return a.teamInfo.maxFightPower.CompareTo(b.teamInfo.maxFightPower);
            return a.carrierID.CompareTo(b.carrierID);
        }

        public static int SortCarrierByFightPowerDesc(DataCrystalTransportCarrier a, DataCrystalTransportCarrier b)
        {
            // Works like the ascending version with the power comparison reversed; carrierID still
            // sorts ascending on ties.
            if (a.teamInfo.maxFightPower != b.teamInfo.maxFightPower)
                return b.teamInfo.maxFightPower.CompareTo(a.teamInfo.maxFightPower);
            return a.carrierID.CompareTo(b.carrierID);
        }

        public static int SortCarrierByQualityAsc(DataCrystalTransportCarrier a, DataCrystalTransportCarrier b)
        {
            // Orders by maxCrystalColor ascending, then by maxFightPower ascending, then by
            // carrierID.
            if (a.teamInfo.maxCrystalColor != b.teamInfo.maxCrystalColor)
                return a.teamInfo.maxCrystalColor.CompareTo(b.teamInfo.maxCrystalColor);
            else if (a.teamInfo.maxFightPower != b.teamInfo.maxFightPower)
                return a.teamInfo.maxFightPower.CompareTo(b.teamInfo.maxFightPower);
            else
                return a.carrierID.CompareTo(b.carrierID);
        }
        
        public static int SortCarrierByQualityDesc(DataCrystalTransportCarrier a, DataCrystalTransportCarrier b)
        {
            // Only the colour step is reversed here; within one colour, fight power and carrierID
            // still sort ascending.
            if (a.teamInfo.maxCrystalColor != b.teamInfo.maxCrystalColor)
                return b.teamInfo.maxCrystalColor.CompareTo(a.teamInfo.maxCrystalColor);
            else if (a.teamInfo.maxFightPower != b.teamInfo.maxFightPower)
                return a.teamInfo.maxFightPower.CompareTo(b.teamInfo.maxFightPower);
            else
                return a.carrierID.CompareTo(b.carrierID);
        }

        public static int SortCarrierByTimeLeftAsc(DataCrystalTransportCarrier a, DataCrystalTransportCarrier b)
        {
            // Remaining time is shippingTime minus (Now - startTime), so a later start leaves more
            // time. Ascending startTime therefore puts the carrier with the least time left first.
            // Example: starts of 100 and 200 put the 100 carrier first.
            var result = a.startTime > b.startTime ? 1 : (a.startTime < b.startTime ? -1 : 0);
            if (result == 0)
            {
                result = a.carrierID.CompareTo(b.carrierID);
            }
            return result;
        }

        public static int SortCarrierByTimeLeftDesc(DataCrystalTransportCarrier a, DataCrystalTransportCarrier b)
        {
            // The operands are reversed against the ascending version, so the latest start, which
            // has the most time left, comes first; carrierID still breaks ties ascending.
            var result = b.startTime > a.startTime ? 1 : (b.startTime < a.startTime ? -1 : 0);
            if (result == 0)
            {
                result = a.carrierID.CompareTo(b.carrierID);
            }
            return result;
        }
        #endregion

        #region useful tools
        /// <summary>
        /// Builds the rank-range label for one reward tier, where right is the next tier and its
        /// minRank bounds this tier from above.
        /// </summary>
        public static string GetRankRangeFromConf(ConfCrystalTransportRankReward left, ConfCrystalTransportRankReward right)
        {
            if(left == null)
            {
                // A null left tier is reported through LogMan.Crash, and the literal "error" is
                // returned instead of throwing.
                LogMan.Crash("GetRankRangeFromConf called but parameter left is null! ");
                return "error";
            }

            // With no next tier, this is the last range, open-ended from left.minRank.
            if (right == null)
                return Locale.L("ui_tria_arena_rank_range_format_max", left.minRank);

            // Adjacent minRanks mean the tier holds a single rank. Example: left 3 and right 4
            // give the single-rank text for 3.
            if (right.minRank - left.minRank == 1)
                return Locale.L("ui_tria_arena_rank_range_format_single", left.minRank);
                
            // Otherwise the range ends one below the next tier's start. Example: left 4 and right
            // 11 give 4 to 10.
            return Locale.L("ui_tria_arena_rank_range_format_normal", left.minRank, right.minRank-1);
        }

        public static string FormatCarrierLeftTimeForMain(DataCrystalTransportCarrier carrierData)
        { 
            //因为延迟展示的机制，会有动态展示时间和运转时间不一致的情况，所以这里使用了不同的方式来展示时间
            if(carrierData != null)
            {
                // Elapsed time is read from startShowPassTime rather than the clock. The
                // difference is truncated to long, and zero or less falls through to the empty
                // string.
                long leftTime =  (long)(Config.crystaltransportconst.shippingTime - carrierData.startShowPassTime);
                if (leftTime > 0)
                {
                    return TimeUtil.FormatTimeSpanDetailSecondSignificant(leftTime);
                }
            }
            return "";
        }

        public static string FormatRedShipEffectLeftTime(long redShipStartTime)
        {
            // Remaining effect time is redShipEffectTime minus how long ago the red ship started.
            // Example: an effect time of 600 with a start 450 ago shows 150.
            long leftTime = Config.crystaltransportconst.redShipEffectTime - (Bean<TimeMan>.Instance.Now - redShipStartTime);
            if(leftTime > 0)
            {
                return TimeUtil.FormatTimeSpanDetailSecondSignificant(leftTime);
            }
            return "";
        }
        public static string FormatCarrierLeftTime(DataCrystalTransportCarrier carrierData)
        {
            if (carrierData != null)
            {
                // Uses the same remaining-time rule as the red ship formatter, with shippingTime
                // and the carrier's real startTime; a null carrier or a finished trip gives an
                // empty string.
                long leftTime = Config.crystaltransportconst.shippingTime - (Bean<TimeMan>.Instance.Now - carrierData.startTime);
                if (leftTime > 0)
                {
                    return TimeUtil.FormatTimeSpanDetailSecondSignificant(leftTime);
                }
            }
            return "";
        }
        public static string FormatRaffleResultSuccessInfo(RaffleColorType raffleColor)
        {
            // Relies on the order of the RaffleColorType values: Orange and every value above it
            // use the top-tier message, and lower colours use the normal one.
            if (raffleColor >= RaffleColorType.Orange)
            {
                return Locale.L("ui_crystal_transport_raffle_success_top", GetColorString(raffleColor));
            }
            else
            {
                return Locale.L("ui_crystal_transport_raffle_success_normal", GetColorString(raffleColor));
            }
        }

        public static bool IsThisShipHasRedShipEffect(long thisShipStartTime, long factionRedShipStartTime)
        {
            // Both bounds are strict, so a ship that starts exactly at the red ship start, or
            // exactly redShipEffectTime later, is not affected. Example: a red start of 1000 with
            // an effect time of 300 covers starts from 1001 to 1299.
            return thisShipStartTime > factionRedShipStartTime && thisShipStartTime < factionRedShipStartTime + Config.crystaltransportconst.redShipEffectTime;
        }
        public static string GetColorString(RaffleColorType colorType)
        {
            switch(colorType)
            {
                case RaffleColorType.White:
                    return Locale.L("common_white_color");
                case RaffleColorType.Green:
                    return Locale.L("common_green_color");
                case RaffleColorType.Blue:
                    return Locale.L("common_blue_color");
                case RaffleColorType.Purple:
                    return Locale.L("common_purple_color");
                case RaffleColorType.Orange:
                    return Locale.L("common_orange_color");
                case RaffleColorType.Red:
                    return Locale.L("common_red_color");
                case RaffleColorType.Golden:
                    return Locale.L("common_golden_color");
                default:
                    // A colour value not listed above yields an empty string rather than a locale
                    // key.
                    return string.Empty;
            }
        }
        public static bool DataCrystalTransportCarrierCanRob(DataCrystalTransportCarrier carrier)
        {
            // A rob is refused when the carrier is null, the daily snatch count is used up, the
            // carrier belongs to the local faction, it already has plunderInfo, it has been robbed
            // twice, or its first robber is the current role. Example: a robList holding one other
            // role still allows a rob.
            if(carrier == null || Singleton<DataRun>.Instance.crystalTransportData.crystalTransportRobCount >= Config.crystaltransportconst.daily_snatch_count
                 || carrier.teamInfo.factionID == Bean<LocalUserFactionMan>.Instance.FactionId || carrier.plunderInfo != null || carrier.teamInfo.robList.Count >= 2
                 || (carrier.teamInfo.robList.Count > 0 && carrier.teamInfo.robList[0] == Bean<RoleMan>.Instance.RoleId)){
                return false;
            }
            return true;
        }

        public static bool HasCarrier(List<DataCrystalTransportCarrier> list, PlayerId carrierID)
        {
            // Scans the list linearly by carrierID; a null list throws and an empty list returns
            // false.
            var count = list.Count;
            for (var i = 0; i < count; i++)
            {
                if (list[i].carrierID == carrierID)
                {
                    return true;
                }
            }
            return false;
        }


		public static int ComputeDataCarrierFlagId(long departure_time)
        {
            // The flag id groups the departure's time of day into spans of
            // showAirshipTimeSpanSeconds, numbered from 1.
            int secondOfDay = (int)Bean<TimeMan>.Instance.TimeOfDay(departure_time);
            if (Config.crystaltransportconst.showAirshipTimeSpanSeconds < 1)
                return secondOfDay / 120 + 1;
            return secondOfDay / Config.crystaltransportconst.showAirshipTimeSpanSeconds + 1;
        }

        /**
         * 随机分配运输图的[min, max]以内的航线
         */
        public static int GetRandomDataCarrierLine(int minLine, int maxLine)
        {
            // maxLine + 1 is passed as the upper bound so that maxLine itself can be drawn; the
            // clamp below keeps the result at or under maxLine, whatever RandomInt returns for
            // that bound.
            int line = Rand.RandomInt(minLine, maxLine + 1);
            if (line > maxLine) 
                line = maxLine;
            return line;
        }

        /**
         * 根据已有航线分配航线
         */
        public static int GetRandomDataCarrierLineBasedOnOwned(List<int> nowlineList)
        {
            if (nowlineList != null)
            {
                var nCount = nowlineList.Count;
                if (nCount == 0)    // 无已有的，则随机航线
                {
                    return GetRandomDataCarrierLine(1, 4);
                }
                else if (nCount == 1)
                {
                    // A single owned line gets its partner: even lines pair 2 with 4 (6 - x), and
                    // odd lines pair 1 with 3 (4 - x). Example: owning 3 returns 1, and owning 2
                    // returns 4.
                    if (nowlineList[0] % 2 == 0)
                        return 6 - nowlineList[0];
                    else
                        return 4 - nowlineList[0];

                }
                else if (nCount < 4)    // 不到4个剩下的是随机一个剩下的
                {
                    // 剔除一样的，则为待选用的航线列表，则从中随机选择一个
                    var all = TempLineList.Except(nowlineList);
                    return Rand.RandomSelect(all.ToList());
                }
                else    // 全满额则随便一个
                {
                    return GetRandomDataCarrierLine(1, 4);
                }
            }
            else
            {
                // A null list is treated the same as an empty one.
                return GetRandomDataCarrierLine(1, 4);
            }
        }
        /// <summary>
        /// The full set of four lines, used as the base for the set difference above; it is shared
        /// by every call.
        /// </summary>
        private static List<int> TempLineList = new List<int>() { 1, 2, 3, 4 };

        /**
         * 根据已有“当前要占据的左侧航线”分配航线
         * 因为有些飞艇可能是抢来的，相当于占据了原来飞艇左侧的航线，则接着那个航线接着往下为本飞艇分配航线
         */
        public static int GetRandomDataCarrierLineBasedOnLeftFlagOwned(List<int> leftlineList)
        {
            if(leftlineList != null)
            {
                var nCount = leftlineList.Count;
                if (nCount == 0)    // 无已有的，则随机航线
                {
                    return GetRandomDataCarrierLine(1, 4);
                }
                // Only the first element is read, and the line after it is chosen, wrapping from 4
                // back to 1. Example: [2] gives 3, and [4] gives 1.
                var lastLeftFlag = leftlineList[0];
                return lastLeftFlag < 4 ? lastLeftFlag + 1 : 1;
            }
            else
            {
                return GetRandomDataCarrierLine(1, 4);
            }
        }

        public static float GetRandomLittleFloatForLine(float minFloat, float maxFloat)
        {
            // Linear interpolation that uses Rand.Random() as the factor; when that factor lies in
            // [0,1), the result lies in [minFloat, maxFloat).
            return minFloat + (maxFloat - minFloat) * Rand.Random();
        }

        /// <summary>
        /// Shared output buffer for GetLinePositions. Every call overwrites it, so callers must
        /// copy any values they need to keep.
        /// </summary>
        private static float[] mLinePos = new float[4];

        /**
         * 获取飞艇4条航线的y坐标,从上往下依次为:[[0]..[3]]
         */
        public static float[] GetLinePositions(float bottomFloat, float topFloat)
        {
            mLinePos[0] = topFloat;
            // The two inner lines sit at about two thirds and one third of the span. Example:
            // bottom 0 and top 300 give [300, 201, 99, 0].
            mLinePos[1] = bottomFloat + ((topFloat - bottomFloat) * 0.67f);
            mLinePos[2] = bottomFloat + ((topFloat - bottomFloat) * 0.33f);
            mLinePos[3] = bottomFloat;
            return mLinePos;
        }
		#endregion
	}
}
