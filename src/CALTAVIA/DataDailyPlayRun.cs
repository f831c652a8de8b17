/*
 * Holds the player's daily play state and the config-derived lists that screens show from it.
 * RootPlays lists daily plays whose parent id is not itself a daily play config id and whose play
 * type ModuleMan does not mask. SetDailyDungeons collects the child plays of one play and sorts
 * them, and SetCurrentDungeons collects the dungeons belonging to one play. InitHintDictionary
 * marks every Daily1 to Daily5 play as hinted. SetData copies play counts and the login level from
 * another instance and stamps the start of today.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class DataDailyPlayRun
    {
        public int firstLoginLevelOfToday { get; set; }
        public long firstLoginDateOfToday { get; private set; }
        public Dictionary<int, int> playTimesDict { get; set; }
        public List<ConfDailyPlay> currentDailyDungeons { get; private set; }
        public List<ConfDailyDungeon> currentDungeons { get; private set; }
        public ConfDailyDungeon playingDungeon { get; set; }
        public Dictionary<int, bool> dungeonHintDict { get; private set; }
        public List<int> RootPlays
        {
            get
            {
                // Computed once and cached for the object's lifetime, so later changes to the mask
                // or config are not reflected.
                if (rootPlays == null)
                {
                    rootPlays = new List<int>();
                    var dict = Config.ReadFullDict<ConfDailyPlay>();
                    if (dict != null && dict.Keys != null)
                    {
                        foreach (int key in dict.Keys)
                        {
                            ConfDailyPlay conf = dict[key];
                            if (conf != null && !dict.ContainsKey(conf.parent_id))
                            {
                                if (!Bean<ModuleMan>.Instance.CheckDailyPlayTypeIsMask(conf.play_type))
                                    rootPlays.Add(key);
                            }
                        }
                    }
                }
                return rootPlays;
            }
        }

        private List<int> rootPlays;

        public void SetData(DataDailyPlayRun income)
        {
            // Shares the incoming dictionary by reference rather than copying it.
            playTimesDict = income.playTimesDict;
            firstLoginLevelOfToday = income.firstLoginLevelOfToday;
            // The date is taken from the current day, not from the incoming instance.
            firstLoginDateOfToday = Bean<TimeMan>.Instance.BeginningOfToday();
            InitHintDictionary();
        }

        /// <summary>
        /// Leaves the dungeon lists, hint dictionary, playingDungeon and cached RootPlays
        /// unchanged.
        /// </summary>
        public void Clear()
        {
            if (playTimesDict != null)
                playTimesDict.Clear();
            firstLoginLevelOfToday = 0;
            firstLoginDateOfToday = 0;
        }

        public void SetDailyDungeons(int dailyPlayId)
        {
            if (currentDailyDungeons != null)
                currentDailyDungeons.Clear();
            else
                currentDailyDungeons = new List<ConfDailyPlay>();

            var dict = Config.ReadFullDict<ConfDailyPlay>();
            // An unknown play id returns early, leaving the list empty after the clear above.
            if (!(dict != null && dict.Keys != null) || !dict.ContainsKey(dailyPlayId))
                return;

            foreach (int key in dict.Keys)
            {
                ConfDailyPlay conf = dict[key];
                if (conf != null && conf.parent_id == dailyPlayId)
                {
                    currentDailyDungeons.Add(conf);
                }
            }

            // Unlocked plays sort before locked ones, and ids ascend within each group; for
            // example, unlocked 7, locked 2 and unlocked 3 become 3, 7, 2.
            currentDailyDungeons.Sort((l, r) =>
            {
                if (!Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(l)) return Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(r) ? 1 : l.id.CompareTo(r.id);
                else if (Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(r)) { return l.id.CompareTo(r.id); }
                else return -1;
            });
        }

        public void SetCurrentDungeons(int dailyPlayId)
        {
            if (currentDungeons != null)
                currentDungeons.Clear();
            else
                currentDungeons = new List<ConfDailyDungeon>();

            var dict = Config.ReadFullDict<ConfDailyDungeon>();
            // With no config dictionary, the list stays empty.
            if (dict == null) return;
            foreach (int key in dict.Keys)
            {
                ConfDailyDungeon conf = dict[key];
                if (conf != null && conf.daily_play_id == dailyPlayId)
                {
                    currentDungeons.Add(conf);
                }
            }
        }

        public void InitHintDictionary()
        {
            if (dungeonHintDict != null)
            {
                dungeonHintDict.Clear();
            }
            else
            {
                dungeonHintDict = new Dictionary<int, bool>();
            }

            var dict = Config.ReadFullDict<ConfDailyPlay>();
            if (dict == null || dict.Keys == null) return;

            foreach (int key in dict.Keys)
            {
                ConfDailyPlay conf = dict[key];
                if (conf == null) continue;
                // Other play types get no entry at all, so lookups for them find no key rather
                // than false.
                switch (conf.play_type)
                {
                    case DailyPlayType.Daily1:
                    case DailyPlayType.Daily2:
                    case DailyPlayType.Daily3:
                    case DailyPlayType.Daily4:
                    case DailyPlayType.Daily5:
                        dungeonHintDict[conf.id] = true;
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
