/*
 * Holds the saved fashion state for the role: the equipped id and the set of owned fashion ids. A
 * catalogue of every fashion and suite is built from the full config dictionaries on first access
 * and kept in static fields, so all instances share it. Add and Update copy a fashion's strengthen
 * level onto its catalogue entry and mark it owned. RefreshGallery re-evaluates every suite and
 * raises a one-shot flag when any of them becomes active.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    // 保存时时装运行数据
    public class DataHeroFashionRun
    {
        public int EquippedId;

        /// <summary>
        /// These three static caches are shared by all instances, so Clear on any instance discards
        /// them for every one.
        /// </summary>
        private static Dictionary<int, int> toFashionIndex;
        private static List<DataHeroFashion> allFashions;
        private static List<DataHeroFashionGallery> allSuites;
        private HashSet<int> ownedMarks;
        /// <summary>
        /// Maps a config id to its position in AllFashions.
        /// </summary>
        public Dictionary<int, int> ToFashionIndex 
        {
            get 
            {
                LoadAllFashions();
                return toFashionIndex;
            }
        }
        public List<DataHeroFashion> AllFashions
        {
            get
            {
                LoadAllFashions();
                return allFashions;
            }
        }
        public List<DataHeroFashionGallery> AllSuites
        {
            get
            {
                LoadAllSuites();
                return allSuites;
            }
        }

        public void SetData(DataHeroFashionRun income) {
            EquippedId = income.EquippedId;
            // Takes the same HashSet object as income rather than a copy, so later Adds on either
            // instance affect both.
            ownedMarks = income.ownedMarks;
            RefreshGallery();
        }

        private bool hasNewSuiteActived = false;
        /// <summary>
        /// Reading returns the flag and resets it, so a second read returns false until the next
        /// RefreshGallery sets it again.
        /// </summary>
        public bool HasNewSuiteActived
        {
            get
            {
                bool result = hasNewSuiteActived;
                hasNewSuiteActived = false;
                return result;
            }
        }

        public DataHeroFashionRun()
        {
            ownedMarks = new HashSet<int>();
        }

        public void Clear() {
            EquippedId = 0;
            // Dropping the suites also drops their Actived latches, because the next access builds
            // new gallery objects.
            allSuites = null;
            // After Clear, Contains returns false until fashions are added again or SetData
            // supplies an owned set.
            ownedMarks = new HashSet<int>();
            allFashions = null;
            toFashionIndex = null;

            hasNewSuiteActived = false;
        }

        private static void LoadAllFashions()
        {
            // Rebuilds when either cache is missing, so the list and the index map are always
            // created together.
            if (null != allFashions && null != toFashionIndex) return;
            allFashions = new List<DataHeroFashion>();
            toFashionIndex = new Dictionary<int, int>();
            ConfigStreamReader.PauseSizeWarning(ConfigStreamReader.Reasons.Loading);
            var dict = Config.ReadFullDict<ConfHeroFashion>();
            foreach (var id in dict.Keys) {
                var data = new DataHeroFashion {
                    id = id,
                    uuid = 0,
                    strengthenLevel = 0,
                };
                // The position is taken before Add, so toFashionIndex[id] points at this entry.
                int index = allFashions.Count;
                toFashionIndex[id] = index;
                allFashions.Add(data);
            }
            ConfigStreamReader.ResumeSizeWarning(ConfigStreamReader.Reasons.Loading);
        }

        private static void LoadAllSuites()
        {
            if (null != allSuites) return;
            allSuites = new List<DataHeroFashionGallery>();
            ConfigStreamReader.PauseSizeWarning(ConfigStreamReader.Reasons.Loading);
            var dict = Config.ReadFullDict<ConfHeroFashionGallery>();
            foreach (var id in dict.Keys) {
                var data = new DataHeroFashionGallery {
                    id = id,
                };
                allSuites.Add(data);
            }
            ConfigStreamReader.ResumeSizeWarning(ConfigStreamReader.Reasons.Loading);
        }

        private int MapToIndex(int id)
        {
            // Returns -1 both for ids with no config and for a mapped index outside the list, and
            // logs a warning for each.
            if (!ToFashionIndex.ContainsKey(id)) {
                LogMan.Warning("id = {0}, unknown config", id);
                return -1;
            }

            int index = toFashionIndex[id];
            if (index < 0 || index >= AllFashions.Count) {
                LogMan.Warning("id = {0}, mapped index = {1}, out of range", id, index);
                return -1; // abnormal condition
            }

            return index;
        }

        public bool Contains(int id)
        {
            return null != ownedMarks && ownedMarks.Contains(id);
        }

        public void Add(DataHeroFashion data)
        {
            if (null == data) return;
            int id = data.id;
            // A second Add of an owned id is ignored with a warning, so its level is not
            // overwritten.
            if (Contains(id)) {
                LogMan.Warning("id = {0}, 已经拥有该时装啦！", id);
                return;
            }
            Update(data);
        }

        private void Update(DataHeroFashion data)
        {
            if (null == data) return;
            var id = data.id;
            // Ids without config return here and are never marked owned.
            var index = MapToIndex(id);
            if (index < 0) return;
            var old = AllFashions[index];
            if (old.id != id) {
                LogMan.Error("DataHeroFashionRun.Update: id not same.");
                return;
            }
            // Both sides go through the StrengthenLevel property, so the value read is the
            // role-wide level clamped to data's range, and the setter writes it back both to
            // old.strengthenLevel and to the role-wide store.
            old.StrengthenLevel = data.StrengthenLevel;
            ownedMarks.Add(id);
        }

        public DataHeroFashion Get(int id)
        {
            var index = MapToIndex(id);
            // Unknown ids get the shared Dummy rather than null.
            return (index >= 0) ? AllFashions[index] : DataHeroFashion.Dummy;
        }

        public void RefreshGallery()
        {
            int count = AllSuites.Count;
            // The flag is reset before the loop. Because Actived only goes from false to true, any
            // before/after difference below means a suite was newly activated on this pass.
            hasNewSuiteActived = false;
            for (int i = 0; i < count; ++i) {
                var suite = AllSuites[i];
                bool before = suite.Actived;
                suite.Refresh();
                bool after = suite.Actived;
                bool one_changed = before ^ after;
                hasNewSuiteActived |= one_changed;
            }
        }
    }
}
