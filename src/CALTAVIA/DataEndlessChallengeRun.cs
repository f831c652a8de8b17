/*
 * Keeps endless challenge state. SyncData overwrites the floor, counts, stars, buffs, award lists
 * and win records from a sync result. The cached floor, dungeon and star values for network use,
 * together with the unlock flag, are reset on logout. The award checks read the opened-award
 * lists, which stay null until SyncData or a setter provides them.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataEndlessChallengeRun
    {
        /// <summary>
        /// The value OnLogOut restores CachedFloorIdForDungeonNet to.
        /// </summary>
        public const int BasementFloorId = 0;

        public int CachedFloorIdForDungeonNet { get; set; }

        public int CachedDungeonIdForDungeonNet { get; set; }

        public int CachedLevelStarCountForNet { get; set; }

        private bool isModlueUnlocked = false;

        public bool IsModlueUnlocked
        {
            get
            {
                return isModlueUnlocked;
            }
            set
            {
                isModlueUnlocked = value;
            }
        }

        public int currFloorId;

        public int myRank = 1000;

        public int remainingChallengeCount;

        public int remainingResetCount;

        public int myHighestStarCountThisRound;

        public int remainingStarCount;

        public int challengingFloor;

        public int historyHighestStarCount;

        public List<int> buffInUseList;

        public int maxChallengeCount = 0;

        public int maxResetCount = 0;

        Dictionary<int, List<int>> buffMap;

        public Dictionary<int, List<int>> BuffMap
        {
            get
            {
                return buffMap;
            }

            set
            {
                buffMap = value;
            }
        }

        public List<int> BuffInUseList
        {
            get
            {
                return buffInUseList;
            }

            set
            {
                buffInUseList = value;
            }
        }

        List<int> openedStarAwardList;

        public List<int> OpenedStarAwardList
        {
            get
            {
                return openedStarAwardList;
            }

            set
            {
                openedStarAwardList = value;
            }
        }

        List<int> openedFloorAwardList;

        public List<int> OpenedFloorAwardList
        {
            get
            {
                return openedFloorAwardList;
            }

            set
            {
                openedFloorAwardList = value;
            }
        }

        /// <summary>
        /// The getter creates an empty list whenever the field is null, so readers of
        /// DungeonWinRecords never see null, even after null has been assigned.
        /// </summary>
        List<long> dungeonWinRecords;

        public List<long> DungeonWinRecords
        {
            get
            {
                if (dungeonWinRecords == null)
                    dungeonWinRecords = new List<long>();
                return dungeonWinRecords;
            }

            set
            {
                dungeonWinRecords = value;
            }
        }

        public int starsSum;

        /// <summary>
        /// Needs OpenedStarAwardList to have been set, since calling Contains on a null list
        /// throws; the same holds for OpenedFloorAwardList below.
        /// </summary>
        public bool HasStarAwardsGot(int id)
        {
            return OpenedStarAwardList.Contains(id);
        }

        public bool HasFirstPassAwardsGot(int id)
        {
            return OpenedFloorAwardList.Contains(id);
        }

        /// <summary>
        /// Refills to maxChallengeCount, which starts at 0.
        /// </summary>
        public void ResetChallengeCount()
        {
            remainingChallengeCount = maxChallengeCount;
        }

        /// <summary>
        /// The lists and the buff map are taken by reference from the result, not copied.
        /// maxChallengeCount, maxResetCount, starsSum and myRank are left untouched.
        /// </summary>
        public void SyncData(TaskEndlessChallengeSync.Result result)
        {
            currFloorId = result.floorId;
            remainingChallengeCount = result.battleCount;
            remainingResetCount = result.resetCount;
            myHighestStarCountThisRound = result.star;
            remainingStarCount = result.starRemain;
            historyHighestStarCount = result.highestStar;
            challengingFloor = result.challengingFloor;
            BuffInUseList = result.buffInUseList;
            BuffMap = result.buffMap;
            OpenedStarAwardList = result.openedStarAwardList;
            OpenedFloorAwardList = result.openedFloorAwardList;
            DungeonWinRecords = result.dungeonWinRecords;
        }

        /// <summary>
        /// Resets only the unlock flag and the cached network values, so synced fields keep their
        /// values until the next SyncData.
        /// </summary>
        public void OnLogOut()
        {
            isModlueUnlocked = false;
            CachedFloorIdForDungeonNet = BasementFloorId;
            CachedDungeonIdForDungeonNet = 0;
            CachedLevelStarCountForNet = 0;
        }
    }
}
