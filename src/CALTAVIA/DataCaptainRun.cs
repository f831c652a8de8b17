/*
 * Keeps the client-side captain roster keyed by hero config id, together with the ids of passed
 * captain dungeons. SetAllObtainedCaptains rebuilds the roster from captain upgrade configs and
 * then applies server GCaptain records to mark owned captains, ignoring records whose hero id is
 * not in the roster. The two indicator counters walk the roster and count captains whose own
 * NumOfNewIndicator is positive. One counter filters by element and can include or exclude
 * captains outside the troop; the other covers troop captains of every element.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class DataCaptainRun
    {
        public IEnumerable<DataCaptain> AllCaptainsList { get { return allCaptains.Values; } }
        public Dictionary<int, DataCaptain> GetAllCaptains() { return allCaptains; }

        public List<int> passedCaptainDungeons = new List<int>();

        private Dictionary<int, DataCaptain> allCaptains = new Dictionary<int, DataCaptain>();

        /// <summary>
        /// Takes the incoming object's dictionary and list by reference rather than copying them,
        /// so later changes through either object show in both.
        /// </summary>
        public void Set(DataCaptainRun income)
        {
            allCaptains = income.allCaptains;
            passedCaptainDungeons = income.passedCaptainDungeons;
        }

        public void Clear()
        {
            allCaptains.Clear();
            passedCaptainDungeons.Clear();
        }

        public void SetAllObtainedCaptains(List<GCaptain> captains)
        {
            // Clearing first drops captains from any earlier call. Every qualifying config then
            // gets a fresh unobtained entry, so owned state comes only from the records passed in.
            allCaptains.Clear();
            //init captain, demand all generals
            var itr = Config.ReadFullDict<ConfCaptainUpgrade>().Values.GetEnumerator();
            while (itr.MoveNext())
            {
                ConfHero confHero = Config.Get<ConfHero>(itr.Current.id, true);
                // Upgrade configs without a matching ConfHero, or whose initial quality is below
                // captainconst.base_quality, get no roster entry.
                if (confHero != null && confHero.InitQuality >= Config.captainconst.base_quality)
                    allCaptains[itr.Current.id] = new DataCaptain(itr.Current.id);
            }
            //update captain info
            if (captains != null)
            {
                for (int i = 0, size = captains.Count; i < size; ++i)
                {
                    GCaptain captain = captains[i];
                    UpdateCaptainContent(captain);
                }
            }
        }

        /// <summary>
        /// Replaces the list contents item by item; a null list simply leaves it empty.
        /// </summary>
        public void SetDungeonRecords(List<int> records)
        {
            passedCaptainDungeons.Clear();
            if (records != null)
            {
                for (int i = 0, size = records.Count; i < size; ++i)
                {
                    passedCaptainDungeons.Add(records[i]);
                }
            }
        }

        /// <summary>
        /// Adds the id only when it is absent, so repeated passes of the same dungeon keep one
        /// entry.
        /// </summary>
        public void AddDungeonRecord(int dungeonId)
        {
            if (!passedCaptainDungeons.Contains(dungeonId))
                passedCaptainDungeons.Add(dungeonId);
        }

        /// <summary>
        /// Ids that are not in the list are skipped; a null list changes nothing.
        /// </summary>
        public void RemoveDungeonRecords(List<int> dungeonIds)
        {
            if (dungeonIds != null)
            {
                for (int i = 0, size = dungeonIds.Count; i < size; ++i)
                {
                    if (passedCaptainDungeons.Contains(dungeonIds[i]))
                        passedCaptainDungeons.Remove(dungeonIds[i]);
                }
            }
        }

        public DataCaptain GetDataCaptain(int captainCfgId)
        {
            if (allCaptains.ContainsKey(captainCfgId)) return allCaptains[captainCfgId];
            else return null;
        }

        /// <summary>
        /// Linear search over the roster. Only captains with a positive uuid can match, so a search
        /// for 0 or a negative uuid returns null even though unobtained captains hold uuid 0.
        /// </summary>
        public DataCaptain GetDataCaptain(long captainUuid)
        {
            var itr = allCaptains.Values.GetEnumerator();
            while (itr.MoveNext())
            {
                if (itr.Current.uuid > 0 && itr.Current.uuid == captainUuid) return itr.Current;
            }
            return null;
        }

        /// <summary>
        /// The GCaptain overload marks the stored captain obtained and sets its uuid; the
        /// DataCaptain overload below copies only grade, level and exp into the stored instance.
        /// </summary>
        public void UpdateCaptainContent(GCaptain captain)
        {
            if (captain != null && allCaptains.ContainsKey(captain.heroid))
            {
                allCaptains[captain.heroid].RefreshContent(
                    captain.uuid, captain.grade, captain.level, captain.exp
                    );
            }
        }

        public void UpdateCaptainContent(DataCaptain captain)
        {
            if (captain != null && allCaptains.ContainsKey(captain.CaptainId))
            {
                allCaptains[captain.CaptainId].RefreshParticalContent(
                    captain.grade, captain.level, captain.exp
                    );
            }
        }

        /// <summary>
        /// With includeNotTroop true, every captain of the element is checked; with false, only
        /// those HeroMan reports as in the troop. For example, three matching captains with
        /// indicators, one of them in the troop, give 3 or 1.
        /// </summary>
        public int NumOfHeroElementNewIndicator(HeroElement elementType, bool includeNotTroop = true)
        {
            int numOfNewIndicator = 0;
            var itr = AllCaptainsList.GetEnumerator();
            while (itr.MoveNext())
            {
                DataCaptain captain = itr.Current;
                if (captain != null && (int)elementType == captain.HeroElement && (includeNotTroop || Bean<HeroMan>.Instance.IsInTroopByCfgId(captain.CaptainId)))
                {
                    if (captain.NumOfNewIndicator() > 0) ++numOfNewIndicator;
                }
            }
            return numOfNewIndicator;
        }

        /// <summary>
        /// Unlike the element counter, this one always limits the count to troop captains, across
        /// all elements.
        /// </summary>
        public int AllNumOfHeroNewIndicator()
        {
            int numOfNewIndicator = 0;
            var itr = AllCaptainsList.GetEnumerator();
            while (itr.MoveNext())
            {
                DataCaptain captain = itr.Current;
                if (captain != null && Bean<HeroMan>.Instance.IsInTroopByCfgId(captain.CaptainId))
                {
                    if (captain.NumOfNewIndicator() > 0) ++numOfNewIndicator;
                }
            }
            return numOfNewIndicator;
        }

        public bool IsCaptainDungeonPassed(int dungeonId) { return passedCaptainDungeons.Contains(dungeonId); }
    }
}
