/*
 * Data holders for the crystal transport activity: per-carrier state, plunder and team details,
 * log records, and a run object with the player's counters, chosen position, crystal color and
 * roll results. Clear resets the carriers, the player's carrier id and the plunder colors, then
 * calls ClearCrystalTransportData. That method resets the position, the color, the roll count and
 * the roll sections. Neither method touches the rob or setout counts, so those keep their values
 * across both resets.
 */
using System.Collections.Generic;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA
{
    public class DataCrystalTransportCarrier
    {
        public PlayerId carrierID;
        public long startTime;
        public long special_color_departure_time = 0;//特殊紫色护送开始时间
        public float progress = 0f;
        public float randFloat = 0f;
        public bool isSelf;
        public bool isSpecial;
        public bool isMyFaction;
        public bool isRobbedByMe;
        public bool isRobbedFull;
        public long startShowBasePassTime;
        public float startShowPassTime;
        public int flagId;
        public int score = 0;
        public int scoreRank = 0;
        public bool hasYLined;
        public float lineY;
        public int line;
        public bool hasSelected;
        public bool beingSelected;
        public DataCrystalTransportTeamInfo teamInfo;
        public DataCrystalTransportPlunderInfo plunderInfo = null;
    }

    public class DataCrystalTransportPlunderInfo
    {
        public string factionName;
        public string roleName;
    }

    public class DataCrystalTransportRecord
    {
        public long time;
        public string text;
    }

    public class DataCrystalTransportRun
    {
        /// <summary>
        /// 滚色子记数
        /// </summary>
        public int crystalTransportRollCount = 0;
        /// <summary>
        /// 抢水晶记数
        /// </summary>
        public int crystalTransportRobCount = 0;
        /// <summary>
        /// 水晶护送出发记数
        /// </summary>
        public int crystalTransportSetoutCount = 0;

        public CrystalTransportPosition crystalTransportPosition;
        public RaffleColorType crystalColor;
        public List<RaffleColorType> crystalTransportRollSections = new List<RaffleColorType>(); 

        public void Clear()
        {
            carriers.Clear();
            // Resets to PlayerId(0, 0), the same value the field starts with.
            selfCarrierID = new PlayerId(0, 0);
            plunderMaxColor = RaffleColorType.None;
            plunderColor1 = RaffleColorType.None;
            plunderColor2 = RaffleColorType.None;
            ClearCrystalTransportData();
        }

        public void ClearCrystalTransportData()
        {
            crystalTransportPosition = CrystalTransportPosition.None;
            crystalColor = RaffleColorType.None;
            crystalTransportRollCount = 0;
            // The roll sections field is public and could be set to null, so it is checked before
            // clearing.
            if(crystalTransportRollSections != null)
            {
                crystalTransportRollSections.Clear();
            }
        }

        /// <summary>
        /// Clear empties this list in place rather than replacing it, so any holder of the list
        /// sees it empty.
        /// </summary>
        public List<DataCrystalTransportCarrier> carriers = new List<DataCrystalTransportCarrier>();

        public PlayerId selfCarrierID = new PlayerId(0, 0);

        public RaffleColorType plunderColor1 = RaffleColorType.None;
        public RaffleColorType plunderColor2 = RaffleColorType.None;
        public RaffleColorType plunderMaxColor = RaffleColorType.None;
    }

    public class DataCrystalTransportTeamInfo
    {
        public long teamID;
        public long masterID;
        public long factionID;
        public string factionName;
        public long maxFightPower;
        public RaffleColorType maxCrystalColor;
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them directly.
        /// </summary>
        public List<DataCrystalTransportTeamMemberInfo> members = new List<DataCrystalTransportTeamMemberInfo>();
        public List<long> robList = new List<long>();
    }

    public class DataCrystalTransportTeamMemberInfo
    {
        public CrystalTransportPosition position;
        public RaffleColorType crystalColor;
        public long roleID;
        public string roleName;
        public int level;
        public long fightPower;
        public int career;
        public int hairID;
        public int hairColor;
        public int faceID;
        public string factionName;
        public long factionID;
    }
}
