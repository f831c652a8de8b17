/*
 * Holds the player's hero roster: every hero by uuid, plus troop and assist slots given as uuid
 * lists. Each slot list is resolved against the roster into a slot-aligned list containing nulls
 * and a compact list without them. It also holds the main hero, battle position lists per position
 * type, ids of heroes ever owned and ids of claimed troop recommendation rewards. Slot lists and
 * the main hero are resolved when set, so the roster must be filled before SetTroop, SetAssist or
 * SetMainHeroUUID. A sorted copy of the roster is rebuilt lazily, only after a change marks it
 * dirty.
 */
using System;
using System.Collections.Generic;
using LitJson;

namespace CALTAVIA
{
    public class DataHeroRun
    {
        private List<long> troopUUIDs = new List<long>();
        private List<long> assistUUIDs = new List<long>();
        private Dictionary<long, DataHero> allHeroes = new Dictionary<long, DataHero>();
        private Dictionary<int, List<int>> heroTroopInBattle = new Dictionary<int, List<int>>();
        private HashSet<int> ownedHeroCfgIds = new HashSet<int>();
        private List<int> troopRecommemdHasObatinReward = new List<int>();

        //with null entries, length is Config.heroconst.hero_count_per_troop
        private List<DataHero> troopHeroes = new List<DataHero>();
        //with null entries, length is Config.heroconst.hero_assist_count_per_troop
        private List<DataHero> assistHeroes = new List<DataHero>();
        
        //no null entris, exclude entries that are null
        private List<DataHero> troopHeroesNoNull = new List<DataHero>();
        //no null entris, exclude entries that are null
        private List<DataHero> assistHeroesNoNull = new List<DataHero>();

        private long mainHeroUUID;
        public long MainHeroUUID { get { return mainHeroUUID; } }

        private DataHero mainHero;
        public DataHero MainHero { get { return mainHero; } }

        /// <summary>
        /// Starts true so the first GetSortedHeroes builds the list. Every change to the roster or
        /// slots sets it again.
        /// </summary>
        private bool isAllHeroesDirty = true;
        private List<DataHero> sortedHeroes = new List<DataHero>();

        /// <summary>
        /// Enumerates the live dictionary, so adding or removing heroes during the enumeration
        /// makes the enumerator throw.
        /// </summary>
        public Dictionary<long, DataHero>.Enumerator HeroEnumerator { get { return allHeroes.GetEnumerator(); } }
        public int TotalHeroCount { get { return allHeroes.Count; } }
        public int NewHeroCount
        {
            get
            {
                var count = 0;
                foreach (var kv in allHeroes)
                {
                    var hero = kv.Value;
                    if (hero != null && hero.IsNew)
                        ++count;
                }
                return count;
            }
        }

        public void SetSortedHeroesDirtyFlag()
        {
            isAllHeroesDirty = true;
        }

        /// <summary>
        /// Battle positions, owned config ids and claimed reward ids are left as they are.
        /// </summary>
        public void Clear()
        {
            SetSortedHeroesDirtyFlag();
            troopUUIDs.Clear();
            assistUUIDs.Clear();
            allHeroes.Clear();
            troopHeroes.Clear();
            assistHeroes.Clear();
            sortedHeroes.Clear();
            troopHeroesNoNull.Clear();
            assistHeroesNoNull.Clear();
            mainHero = null;
            mainHeroUUID = 0;
        }

        public void SetData(DataHeroRun income)
        {
            // The roster is assigned first because the calls after it resolve uuids through it.
            // All collections are shared with income by reference, not copied.
            allHeroes = income.allHeroes;
            SetTroop(income.troopUUIDs);
            SetAssist(income.assistUUIDs);
            SetMainHeroUUID(income.mainHeroUUID);
            SetTroopInBattle(income.heroTroopInBattle);
            ownedHeroCfgIds = income.ownedHeroCfgIds;
            troopRecommemdHasObatinReward = income.troopRecommemdHasObatinReward;
        }

        public void SetMainHeroUUID(long uuid)
        {
            // Resolved once: an unknown uuid gives a null MainHero, and later roster changes do
            // not update it until this is called again.
            mainHero = GetHeroFromUUID(uuid);
            mainHeroUUID = uuid;
        }

        /// <summary>
        /// Adds to the existing roster. Dictionary.Add throws on a uuid that is already present or
        /// repeated within heroes.
        /// </summary>
        public void SetAllHeroes(IList<DataHero> heroes)
        {
            SetSortedHeroesDirtyFlag();
            foreach (var hero in heroes)
            {
                allHeroes.Add(hero.uuid, hero);
            }
        }

        void SetHeroes(List<long> uuids, List<DataHero> heroes, List<DataHero> heroes_no_null, int valid_hero_count)
        {
            // Example with four slots: uuids [a, b, c, d], where b is not in the roster, give
            // heroes [A, null, C, D] and heroes_no_null [A, C, D]. Slot indices stay aligned only
            // in the first list.
            Global.Assert(uuids != null && uuids.Count == valid_hero_count);
            SetSortedHeroesDirtyFlag();
            heroes.Capacity = valid_hero_count;
            heroes.Clear();
            heroes_no_null.Capacity = valid_hero_count;
            heroes_no_null.Clear();
            foreach (var uuid in uuids)
            {
                DataHero hero = GetHeroFromUUID(uuid);
                heroes.Add(hero);
                if (hero != null)
                {
                    heroes_no_null.Add(hero);
                }
            }
        }

        public void SetTroop(List<long> troop)
        {
            SetHeroes(troop, troopHeroes, troopHeroesNoNull, Config.heroconst.hero_count_per_troop);
            // The passed list is kept by reference, so GetTroopHeroUUIDs returns the caller's own
            // list.
            this.troopUUIDs = troop;
        }

        public void SetAssist(List<long> assist)
        {
            SetHeroes(assist, assistHeroes, assistHeroesNoNull, Config.heroconst.hero_assist_count_per_troop);
            this.assistUUIDs = assist;
        }

        public void SetHerosOnceGot(List<int> herosGot)
        {
            ownedHeroCfgIds.Clear();
            foreach (int cfgId in herosGot)
                ownedHeroCfgIds.Add(cfgId);
        }

        public void SetHeroTroopRecommendRewardObtained(List<int> heroTroopRecommendHasObtainReward)
        {
            troopRecommemdHasObatinReward = heroTroopRecommendHasObtainReward;
        }

        public void SetTroopInBattle(Dictionary<int, List<int>> hero_war_troops )
        {
            // A null map is ignored with a warning, and the previous positions stay.
            if (hero_war_troops == null)
            {
                LogMan.Warning("SetTroopInBattle, hero_war_troops is null");
                return;
            }

            heroTroopInBattle = hero_war_troops;
        }

        public void SetTroopInBattle(BattlePositionType type, List<int> p)
        {
            Global.Assert(p != null && p.Count == Config.heroconst.hero_count_per_troop);
            heroTroopInBattle[(int)type] = p;
        }
            
        public void UpdateTroopIndex()
        {
            SetSortedHeroesDirtyFlag();
            int troop_count = troopHeroes.Count;
            int assist_count = assistHeroes.Count;
            // Troop heroes get 1-based slot numbers (slot 0 gets 1) and assist heroes get 0.
            // Heroes in neither list keep whatever troopIndex they had.
            for (int i = 0; i < troop_count; ++i)
            {
                DataHero hero = troopHeroes[i];
                if (hero != null)
                    hero.troopIndex = i + 1;
            }
            for (int i = 0; i < assist_count; ++i)
            {
                DataHero hero = assistHeroes[i];
                if (hero != null)
                    hero.troopIndex = 0;
            }
        }

        public List<DataHero> GetSortedHeroes()
        {
            if (isAllHeroesDirty)
            {
                // The same list instance is returned every time and refilled in place on rebuild,
                // so callers holding it see it change.
                sortedHeroes.Clear();
                foreach (var kv in allHeroes)
                {
                    sortedHeroes.Add(kv.Value);
                }
                sortedHeroes.Sort(Bean<SortMan>.Instance.SortInHeroList);
                sortedHeroes.TrimExcess();
                isAllHeroesDirty = false;
            }
            return sortedHeroes;
        }

        public DataHero GetHeroFromUUID(long uuid)
        {
            DataHero hero = null;
            allHeroes.TryGetValue(uuid, out hero);
            return hero;
        }

        public bool Add(DataHero hero)
        {
            // The config id is recorded even when the hero is rejected as a duplicate uuid. Only a
            // non-null hero with a new uuid is added, and only then does the method return true.
            if (hero != null)
                ownedHeroCfgIds.Add(hero.cfgId);
            bool ret = hero != null && !Exists(hero.uuid);
            if (ret)
            {
                allHeroes.Add(hero.uuid, hero);
                SetSortedHeroesDirtyFlag();
            }
            return ret;
        }

        public bool Remove(long uuid)
        {
            // Only the roster changes. Troop, assist and main-hero references to the hero stay
            // until those are set again.
            bool ret = allHeroes.Remove(uuid);
            if (ret)
            {
                SetSortedHeroesDirtyFlag();
            }
            return ret;
        }

        public bool Remove(DataHero hero)
        {
            return hero != null && Remove(hero.uuid);
        }

        public bool Exists(long uuid)
        {
            return allHeroes.ContainsKey(uuid);
        }

        DataHero GetHero(List<DataHero> list, int index)
        {
            // Out-of-range indices, including negative ones, give null instead of throwing.
            return 0 <= index && index < list.Count ? list[index] : null;
        }

        public DataHero GetTroopHero(int index)
        {
            return GetHero(troopHeroes, index);
        }

        public List<long> GetTroopHeroUUIDs()
        {
            return troopUUIDs;
        }

        public List<DataHero> GetTroopHeroes(bool allow_null = true)
        {
            // true gives the slot-aligned list with nulls, false gives the compact list; both are
            // the live internal lists.
            return allow_null ? troopHeroes : troopHeroesNoNull;
        }
        

        public DataHero GetAssistHero(int index)
        {
            return GetHero(assistHeroes, index);
        }

        public List<long> GetAssistHeroUUIDs()
        {
            return assistUUIDs;
        }

        public List<DataHero> GetAssistHeroes(bool allow_null = true)
        {
            return allow_null ? assistHeroes : assistHeroesNoNull;
        }

        public List<int> GetTroopInBattle(BattlePositionType type)
        {
            List<int> v = null;
            // Returns null when no list is stored for the position type.
            heroTroopInBattle.TryGetValue((int)type, out v);

            return v;
        }

        public bool OnceOwnedCfgHero(int heroCfgId)
        {
            return ownedHeroCfgIds.Contains(heroCfgId);
        }

        public bool HasTroopRecommemdRewardObatind(int troopRecommendCfgId)
        {
            return troopRecommemdHasObatinReward.Contains(troopRecommendCfgId);
        }

        public void SetTroopRecommemdRewardObatind(int troopRecommendCfgId)
        {
            // Appends without checking for an existing entry; lookups still work because Contains
            // only needs one match.
            troopRecommemdHasObatinReward.Add(troopRecommendCfgId);
        }
    }
}
