/*
 * Serves top arena data to callers. Military rank texts are read from the ConfTopArenaMilitaryRank
 * config. Award, fight power, formation and used battle count calls are passed to Lua functions in
 * the "FF.TopArenaMan" table. Hero lists are rebuilt as stripped copies of HeroMan's heroes and
 * sorted by fight power. GetHeroes and GetFightFormation both refill the shared cacheHeroes list
 * first, so formation uuids are matched against fresh copies. The daily notify flag is stored in
 * SettingsMan rather than in this class.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TopArenaMan : Bean<TopArenaMan>
    {
        /// <summary>
        /// Reads and writes go straight through to SettingsMan, so this class holds no copy of the
        /// flag.
        /// </summary>
        public bool TodayTopArenaNotifyViewed
        {
            set
            {
                Bean<SettingsMan>.Instance.TodayTopArenaNotifyViewed = value;
            }
            get
            {
                return Bean<SettingsMan>.Instance.TodayTopArenaNotifyViewed;
            }
        }

        public FFAction OnTopArenaRankAwardGotListChanged;
        public System.Action<int> OnBuyBattleCountChanged;
        public int HistoryHighestMltryRank;//玩家已达到历史最高世界赛等级(记录的是基础军衔等级,对应的显示军衔等级由军衔等级配置表决定)
        /// <summary>
        /// A value of 0 means no cached value yet, so MaxDisplayMltryRank scans the config again.
        /// </summary>
        public int maxDisplayMltryRank = 0;

        /// <summary>
        /// Returns the localized text of the first config row whose display rank matches, or null
        /// when none matches.
        /// </summary>
        public string GetDisplayMltryRankDescFromDisplayMltryRank(int displayMltryRank)
        {
            foreach (var item in Config.ReadFullDict<ConfTopArenaMilitaryRank>().Values)
            {
                if(displayMltryRank == item.displayMltryRank)
                {
                    return Locale.L(item.displayMltryRankDesc);
                }
            }
            return null;
        }

        public string HistoryHighestDisplayMltryRankDesc
        {
            get
            {
                // The base rank is the config's key; its row gives the display rank's text.
                var conf = Config.Get<ConfTopArenaMilitaryRank>(HistoryHighestMltryRank);
                return conf == null ? null : Locale.L(conf.displayMltryRankDesc);
            }
        }

        /// <summary>
        /// The scan keeps the displayMltryRank of whichever row is enumerated last and caches it.
        /// If that value is 0, every call repeats the scan.
        /// </summary>
        public int MaxDisplayMltryRank
        {
            get
            {
                if(maxDisplayMltryRank == 0)
                {
                    foreach (var item in Config.ReadFullDict<ConfTopArenaMilitaryRank>().Values)
                    {
                        maxDisplayMltryRank = item.displayMltryRank;
                    }
                }
                return maxDisplayMltryRank;
            }
        }

        /// <summary>
        /// Sorts by fight power from highest to lowest, and equal powers by lower cfgId first. For
        /// example, powers 500 and 300 give the 500 hero first; two heroes with power 400 and
        /// cfgIds 7 and 3 give cfgId 3 first.
        /// </summary>
        private int FightPowerComparer(DataHero lhv, DataHero rhv)
        {
            if (lhv.FightPower == rhv.FightPower)
                return lhv.cfgId < rhv.cfgId ? -1 : 1;
            else
                return lhv.FightPower > rhv.FightPower ? -1 : 1;
        }

        public bool CheckTopArenaRankAwardHasGot(int id)
        {
            return Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.TopArenaMan", "CheckTopArenaRankAwardHasGot", id);
        }

        public long GetPlayerFightPower()
        {
            return (long)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.TopArenaMan", "GetPlayerFightPower");
        }

        public void CommitTopRankReward(int id)
        {
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TopArenaMan", "CommitTopRankReward", id);
        }

        public void IncreaseUsedBattleCount(int countToUse)
        {
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TopArenaMan", "AddUsedChllngCount", countToUse);
        }

        /// <summary>
        /// Shared list that GetHeroes returns as the same instance. The next GetHeroes or
        /// GetFightFormation call clears and refills it.
        /// </summary>
        public List<DataHero> cacheHeroes = new List<DataHero>();

        /// <summary>
        /// Each slot of the Lua formation becomes one list entry, so positions are kept. An empty
        /// slot (uuid 0 or less) becomes null, and a uuid with no matching cached hero also yields
        /// null from List.Find.
        /// </summary>
        public List<DataHero> GetFightFormation()
        {
            UpdateHeroes();
            // Lua sends each uuid as a string that may end in a number type suffix. For example,
            // "1024L" is trimmed to "1024" and then parsed as 1024.
            char[] removeChars = new char[] { 'l', 'L', 'u', 'U' }; // 移除 LuA 传过来的类型后缀
            List<DataHero> fightFormationHeroes = new List<DataHero>();
            object[] fightFormationHeroUuids = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TopArenaMan", "GetFormationHeroesUIDs_CS", false);
            for (int i = 0; i < fightFormationHeroUuids.Length; i++)
            {
                string heroUuidStr = fightFormationHeroUuids[i] as string;             
                string actualUuid = heroUuidStr.TrimEnd(removeChars);
                // long.Parse throws a FormatException if anything other than a number is left
                // after the trim.
                long uuid = long.Parse(actualUuid);
                if (uuid > 0)
                    fightFormationHeroes.Add(cacheHeroes.Find(delegate (DataHero x) { return x.uuid == uuid; }));
                else
                    fightFormationHeroes.Add(null);
            }
            return fightFormationHeroes;
        }

        /// <summary>
        /// Heroes whose stripped copy is null are skipped. The list is then sorted with
        /// FightPowerComparer, so strongest heroes come first.
        /// </summary>
        private void UpdateHeroes()
        {
            cacheHeroes.Clear();
            DataHero heroToCopy = null;
            Dictionary<long, DataHero>.Enumerator enumerator = Bean<HeroMan>.Instance.GetHeroEnumerator();

            while(enumerator.MoveNext())
            {
                heroToCopy = CopyHero(enumerator.Current.Value);
                if (heroToCopy == null)
                    continue;
                cacheHeroes.Add(heroToCopy);
            }
            cacheHeroes.Sort(FightPowerComparer);
        }

        public List<DataHero> GetHeroes()
        {
            UpdateHeroes();
            return cacheHeroes;
        }

        /// <summary>
        /// Reads HeroMan's live entries directly, with no copy and no sort, so the order follows
        /// HeroMan's dictionary.
        /// </summary>
        public List<long> GetHeroUuIds()
        {
            Dictionary<long, DataHero>.Enumerator enumerator = Bean<HeroMan>.Instance.GetHeroEnumerator();
            List<long> uuIds = new List<long>();

            while(enumerator.MoveNext())
            {
                if (enumerator.Current.Value == null)
                    continue;
                uuIds.Add(enumerator.Current.Value.uuid);
            }
            return uuIds;
        }

        public void InvokeRankGotEvent()
        {
            if(OnTopArenaRankAwardGotListChanged != null)
            {
                OnTopArenaRankAwardGotListChanged();
            }
        }

        /// <summary>
        /// An empty array returns early, so Lua is only called when there is at least one uuid.
        /// </summary>
        public void OnResolveHeroes(long[] heroUuids)
        {
            if (heroUuids.Length <= 0)
                return;
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TopArenaMan", "OnResolveHeroes", heroUuids);
        }

        public bool IsAttackerFormationLegal()
        {
            return Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.TopArenaMan", "IsAttackerFormationLegal");
        }

        public DataHero CopyHero(DataHero origin)
        {
            return DataHero.CopyStripped(origin);
        }

        /// <summary>
        /// Same lookup as GetDisplayMltryRankDescFromDisplayMltryRank, except that null config rows
        /// are skipped.
        /// </summary>
        public string GetDisplayMltryRankDesc(int displayMltryrank)
        {
            foreach (ConfTopArenaMilitaryRank military in Config.ReadFullDict<ConfTopArenaMilitaryRank>().Values)
            {
                if (military == null)
                    continue;
                if (military.displayMltryRank == displayMltryrank)
                    return Locale.L(military.displayMltryRankDesc);
            }
            return null;
        }
    }
}
