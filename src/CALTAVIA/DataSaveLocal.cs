/*
 * Holds per-role data, saved in the folder GameSaveLoader picks from the selected server id and
 * role id. It covers UI flags, timestamps, lottery and purchase choices, and nested save objects
 * for new markers, fight, tasks, shop hints, farm help and gambling. Many members can be null on a
 * loaded save, so accessors create their list or dictionary on first use. Several setters write
 * the save at once through SettingsMan.SaveLocal.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    [System.Serializable]
    public class DataSaveLocal
    {
        public int magicstone_setting_option = 0;
        public int furnace_setting_option = 2;
        public long openGroupBuyingTime = 0;
        public long chargeFirstAwardGetTime;
        public bool chargeFirstOpened = false;
        public bool chargeFirstDungeonCompleted = false;
        public bool ignoreSummonCoinBuyInGemLottery = false;
        public bool ignoreSummonCoinBuyInEquipmentLottery = false;
        public bool ignoreSummonCoinBuyInPetLottery = false;
        public bool ignoreSummonCoinBuyInHeroLottery = false;
        public bool factionWarEnrollOpen = false;
        public bool todayTopArenaNotifyViewed = false;
        public bool cellphoneBindViewed = false;
        public bool fold = false;
        public long treasurePlunderRecordDate = 0;
        public long showFactionFortuneDungeonTime = 0;
        public DataSaveFactionGambling gamblingData;
        public bool isSwitchedDefenseWarTroopPosition;
        public int PVPSpeedIndex;
        public int PVESpeedIndex;
        public DataNewState newState = new DataNewState();
        public Dictionary<int, int> joyCardNormal = new Dictionary<int, int>();
        public Dictionary<int, int> joyCardPrime = new Dictionary<int, int>();
        public Dictionary<int, long> activityVisit = new Dictionary<int, long>();

        public long lastShareTime = 0;
        /// <summary>
        /// Null until the first SetTimeLimitedWindowPopedFlag; GetTimeLimitedWindowPopedFlag treats
        /// null as no flags.
        /// </summary>
        public List<int> timeLimitedWindowPopedFlags = null;

        public DataChatSetting chatSetting = new DataChatSetting();
        public DataSaveFight fight = new DataSaveFight();

        public long factionGamblingDiamondEndTime = 0;
        //股市是否更新
        public int stockDay = 0;
        public int stockNewslastHours = 0;
        public long dailyGiftTime = 0;
        public int dailyGiftId = 0;
        public long dailyGiftDuration = 0;
        public long loginGiftShowTime = 0;
        /// <summary>
        /// A null list reads as no delayed gifts. SetDelayGiftToLocal creates the list when needed
        /// and never adds an id twice.
        /// </summary>
        public bool GetDelayGiftFromLocal(int item)
        {
            if (delayGiftList == null) return false;
            return delayGiftList.Contains(item);
        }
        public void SetDelayGiftToLocal(int item)
        {
            if (delayGiftList == null) delayGiftList = new List<int>();
            if (!delayGiftList.Contains(item))
                delayGiftList.Add(item);
        }
        public DataSaveTaskInfo taskInfo = new DataSaveTaskInfo();
        public List<int> anim_played_chapters = new List<int>();

        public DataFarmHelpRecords friendHelpRecords = new DataFarmHelpRecords();
    
        public bool skipHeroLotteryAnim = true;
        public bool chargeBack = false;

        public bool starPraised = false;
        public int lastFortuneTipsDays = 0;
        public int displayLastTournamentRank = 0;

        public long checkFactionReinforceTime = 0;

        /// <summary>
        /// Private, and reached only through ShopHint, which recreates it when a loaded save left
        /// it null.
        /// </summary>
        DataSaveShopHint shopHint = new DataSaveShopHint();

        public bool isTowerEasyDiffculty = true;

        public long lastLoginTime = 0;
        public long lastVipWeeklyGiftTime = 0;

        /// <summary>
        /// There is no duplicate check, so an activity id may be listed more than once. This does
        /// not change the result of GetTimeLimitedWindowPopedFlag.
        /// </summary>
        public void SetTimeLimitedWindowPopedFlag(int activityId)
        {
            if (timeLimitedWindowPopedFlags == null) timeLimitedWindowPopedFlags = new List<int>();
            timeLimitedWindowPopedFlags.Add(activityId);
        }

        public bool GetTimeLimitedWindowPopedFlag(int activityId)
        {
            if (timeLimitedWindowPopedFlags == null) return false;

            return timeLimitedWindowPopedFlags.Contains(activityId);
        }

        /// <summary>
        /// Compares the start of the day containing loginGiftShowTime with the start of today, both
        /// as TimeMan computes them. Any time earlier on the same day gives true; a time on any
        /// other day gives false.
        /// </summary>
        public bool GetLoginGiftShowStatus()
        {
            bool b = false;
            var t = Bean<TimeMan>.Instance.BeginningOfToday();
            LogMan.Log(" logingift opentime :" + loginGiftShowTime + "   today:" + t);
            if (Bean<TimeMan>.Instance.BeginningOfDay(loginGiftShowTime) == t)
            {
                b = true;
            }
            return b;
        }

        public DataSaveShopHint ShopHint
        {
            get
            {
                if (shopHint == null)
                {
                    shopHint = new DataSaveShopHint();
                }
                return shopHint;
            }
        }

        public List<uint> farm_skill_check = new List<uint>();

        public int heroTrialLastRount = 0;
        public bool openedHeroTrialWindow = false;

        /// <summary>
        /// Creates the gambling record holder on first access, so callers never get null from this
        /// property.
        /// </summary>
        public DataSaveFactionGambling GamblingSave
        {
            get{ 
                if (gamblingData == null)
                    gamblingData = new DataSaveFactionGambling();
                return gamblingData;
            }

        }

        /// <summary>
        /// Null or empty input is ignored, so nothing is saved for an empty reply. Otherwise the
        /// records are merged into friendHelpRecords, which then sorts and drops redundant entries,
        /// and the save is written.
        /// </summary>
        public void RecvFarmHelpInfos(List<GFarmWormHelper> farmWormHelpers)
        {
            if (farmWormHelpers != null && farmWormHelpers.Count > 0)
            {
                if (friendHelpRecords == null)
                    friendHelpRecords = new DataFarmHelpRecords();
                friendHelpRecords.OnRecieveHelpRecords(farmWormHelpers);
                friendHelpRecords.SortAndRemoveRedundancyRecords();
                Bean<SettingsMan>.Instance.SaveLocal();
            }
        }

        /// <summary>
        /// Packs both ids into one uint key. The save is written only when the key is new, so
        /// repeated calls do not rewrite the file.
        /// </summary>
        public void SetFarmSkillChecked(ushort farmId, ushort skillId)
        {
            var intValue = MakeInt(farmId, skillId);
            if (farm_skill_check == null)
                farm_skill_check = new List<uint>();

            if (!farm_skill_check.Contains(intValue))
            {
                farm_skill_check.Add(MakeInt(farmId, skillId));
                Bean<SettingsMan>.Instance.SaveLocal();
            }
        }
        public bool GetFarmSkillChecked(ushort farmId, ushort skillId)
        {
            return farm_skill_check != null && farm_skill_check.Contains(MakeInt(farmId, skillId));
        }
        
        /// <summary>
        /// Puts high in the top 16 bits and low in the bottom 16. Farm 3 and skill 5 give 3 × 65536
        /// + 5 = 196613. Because each ushort fits in 16 bits, distinct pairs never share a key.
        /// </summary>
        private uint MakeInt(ushort high, ushort low)
        {
            return ((uint)high << 16) | low;
        }

        /// <summary>
        /// Runs before stored values are read and gives these three dictionaries empty instances,
        /// so they are not null when the stream lacks them. Dictionaries stored in the stream
        /// replace them.
        /// </summary>
        [OnDeserializing]
        void SetDefaultValue(StreamingContext context)
        {
            joyCardNormal = new Dictionary<int, int>();
            joyCardPrime = new Dictionary<int, int>();
            activityVisit = new Dictionary<int, long>();
            
        }
        public bool hadSubscribed = false;
        public List<int> delayGiftList = new List<int>();

        /// <summary>
        /// Null until the first SetFarmStartSave; the three farm-start methods all handle null.
        /// </summary>
        public Dictionary<int, DataSaveFarmStart> farmStartSave = null;
       
        public void SetFarmStartSave(int farmId, int heroId,int time)
        {
            if (farmStartSave == null)
                farmStartSave = new Dictionary<int, DataSaveFarmStart>();

            // Indexer assignment replaces any earlier entry for the farm, so there is at most one
            // record per farm id.
            farmStartSave[farmId] = (new DataSaveFarmStart()
            {
                heroId = heroId,
                time=time
            });
        }

        public void ClearFarmStartSave()
        {
            if (farmStartSave != null)
                farmStartSave.Clear();
        }

        /// <summary>
        /// Both outputs are 0 when nothing is stored for the farm. Callers cannot tell an absent
        /// record from one saved with zeros.
        /// </summary>
        public void GetFarmStartSave(int farmId, out int heroId,out int time)
        {
            heroId = 0;
            time = 0;
            DataSaveFarmStart param1 = null;
            if (farmStartSave != null && farmStartSave.TryGetValue(farmId, out param1))
            {
                heroId = param1.heroId;
                time = param1.time;
            }
        }
    }
}
