/*
 * Wraps one fashion config id and derives its attribute data for the current strengthen level. The
 * level always comes from the role-wide value held by RoleMan, clamped to this fashion's
 * 0..MaxStrengthenLevel range, and is used as an index into two lazily built per-instance caches.
 * The first cache holds the talent attributes unlocked at each level. The second holds running
 * totals of those attributes up to each level. Personal attributes are read straight from config
 * for levels 1..max and replaced by a zero-count copy otherwise. Hero builds a DataHero once and
 * re-syncs it from the main hero on every read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CALTAVIA
{
    // 时装 DataHeroFashion
    public class DataHeroFashion
    {
        /// <summary>
        /// Sentinel returned for unknown ids; the StrengthenLevel setter ignores writes to this
        /// instance.
        /// </summary>
        public static readonly DataHeroFashion Dummy = new DataHeroFashion { id = -1, uuid = -1, strengthenLevel = -1 };

        /// <summary>
        /// A single empty list used for level 0 and for every level without talents, shared by all
        /// instances, so anything added to a list returned for such a level would show up in all of
        /// them.
        /// </summary>
        private static readonly List<ConfCommonAttrSetPack> DummyTalentAttrs = new List<ConfCommonAttrSetPack>();
        /// <summary>
        /// Index equals strengthen level, so the list holds MaxStrengthenLevel + 1 entries; it is
        /// built on first read and never rebuilt.
        /// </summary>
        private List<List<ConfCommonAttrSetPack>> unlockTalentAttrsList;
        private List<List<ConfCommonAttrSetPack>> UnlockTalentAttrsList {
            get
            {
                if (null == unlockTalentAttrsList) {
                    var max_level = MaxStrengthenLevel;
                    var conf = ConfFashion;

                    unlockTalentAttrsList = new List<List<ConfCommonAttrSetPack>>(max_level + 1);
                    // Placeholder at index 0 so that entry i belongs to strengthen level i.
                    unlockTalentAttrsList.Add(DummyTalentAttrs);
                    for (int i = 1; i <= max_level; ++i) {
                        var conf_strengthen = conf.GetConfStrengthen(i);
                        var talent_attrs = conf_strengthen.TalentAttrs;
                        if (0 == talent_attrs.Length) {
                            unlockTalentAttrsList.Add(DummyTalentAttrs);
                        }
                        else {
                            // A new list over the config array's elements, so the config array
                            // itself is never resized through this list.
                            var attrs_of_level = new List<ConfCommonAttrSetPack>(talent_attrs);
                            unlockTalentAttrsList.Add(attrs_of_level);
                        }
                    }
                }
                return unlockTalentAttrsList;
            }
        }

        /// <summary>
        /// Entry i sums attrset_count per attrset_id over levels 0..i; for example, level 1 {A:2}
        /// and level 2 {A:3, B:1} give entry 1 {A:2} and entry 2 {A:5, B:1}.
        /// </summary>
        private List<List<ConfCommonAttrSetPack>> accumulatedTalentAttrsList;
        private List<List<ConfCommonAttrSetPack>> AccumulatedTalentAttrsList {
            get {
                if (null == accumulatedTalentAttrsList) {
                    // The dictionary is deliberately shared across loop iterations so it carries
                    // the running totals from one level to the next.
                    var dictionary = new Dictionary<int, ConfCommonAttrSetPack>();
                    var unlockList = UnlockTalentAttrsList;
                    var count = unlockList.Count;
                    accumulatedTalentAttrsList = new List<List<ConfCommonAttrSetPack>>(count);
                    for (int i = 0; i < count; ++i) {
                        var attr_list = unlockList[i];
                        AccumulateAttributes(dictionary, attr_list);
                        // Snapshots the totals into fresh objects, so later levels adding to the
                        // dictionary do not change lists already stored for lower levels.
                        var new_list = GenAccumulatedList(dictionary);
                        accumulatedTalentAttrsList.Add(new_list);
                    }
                }
                return accumulatedTalentAttrsList;
            }
        }

        /// <summary>
        /// Adds each entry's count to the running total for its attrset_id, and duplicates inside
        /// one list are summed too; a null list counts as empty.
        /// </summary>
        private void AccumulateAttributes(Dictionary<int, ConfCommonAttrSetPack> dictionary, List<ConfCommonAttrSetPack> attr_list)
        {
            int count = null != attr_list ? attr_list.Count : 0;
            for (int i = 0; i < count; ++i) {
                var attr = attr_list[i];
                ConfCommonAttrSetPack attr_total = null;
                if (dictionary.TryGetValue(attr.attrset_id, out attr_total)) {
                    attr_total.attrset_count += attr.attrset_count;
                }
                else {
                    // A new total object is created on first sight, so the += above never modifies
                    // a config-owned entry.
                    attr_total = new ConfCommonAttrSetPack {
                        attrset_id = attr.attrset_id,
                        attrset_count = attr.attrset_count,
                    };
                    dictionary.Add(attr.attrset_id, attr_total);
                }
            }
        }

        /// <summary>
        /// Copies every running total into a new list in dictionary enumeration order; with no
        /// totals it returns the shared empty list.
        /// </summary>
        private List<ConfCommonAttrSetPack> GenAccumulatedList(Dictionary<int, ConfCommonAttrSetPack> dictionary)
        {
            int count = dictionary.Count;
            if (count <= 0) return DummyTalentAttrs;

            var attr_list = new List<ConfCommonAttrSetPack>(count);
            using (var e = dictionary.GetEnumerator()) {
                while (e.MoveNext()) {
                    var src = e.Current.Value;
                    var dst = new ConfCommonAttrSetPack
                    {
                        attrset_id = src.attrset_id,
                        attrset_count = src.attrset_count,
                    };
                    attr_list.Add(dst);
                }
            }
            return attr_list;
        }

        /// <summary>
        /// Joins each AttrSetDesc with a full-width comma and trims the trailing one, so {A, B}
        /// gives "A，B" and an empty list gives an empty string.
        /// </summary>
        public static string GetFormattedAttibutesDescription(List<ConfCommonAttrSetPack> list)
        {
            int index = 0, count = list.Count;
            var sb = ObjectPool<StringBuilder>.Alloc();
            // A pooled builder may still hold text from its last use, so it is emptied before
            // appending.
            sb.Remove(0, sb.Length);
            for (; index < count; ++index) {
                var attr = list[index];
                sb.Append(attr.AttrSetDesc).Append('，');
            }
            string result = sb.ToString().TrimEnd('，');
            ObjectPool<StringBuilder>.Dealloc(sb);
            return result;
        }

        public long uuid;
        public int id;
        public int strengthenLevel;

        public ConfHeroFashion ConfFashion {
            get {
                // Looked up again on every read; falls back to ConfHeroFashion.Dummy when the id
                // has no config.
                var conf = Config.Get<ConfHeroFashion>(id, true);
                return null != conf ? conf : ConfHeroFashion.Dummy;
            }
        }
        private DataHero hero;
        public DataHero Hero {
            get {
                // Created once with the main hero's uuid and the fashion's hero_id; the fields
                // below are refreshed from the main hero on each read, so callers see current
                // progression.
                if (null == hero) {
                    hero = new DataHero {
                        cfgId = ConfFashion.hero_id,
                        uuid = Bean<HeroMan>.Instance.GetMainUUID(),
                        isFashionHero = true,
                    };
                }

                var main = Bean<HeroMan>.Instance.GetMain();
                hero.level = main.level;
                hero.grade = main.grade;
                hero.upStar = main.upStar;
                hero.SkillSlotLevels = main.SkillSlotLevels;

                return hero;
            }
        }
        public ConfHero ConfHero {
            get { return ConfFashion.Hero; }
        }
        public string Name {
            get
            {
                return (null != ConfHero) ? ConfHero.Name : string.Empty;
            }
        }

        public ConfCommonAttrSetPack[] BaseAttrs {
            get { return ConfFashion.BaseAttrs; }
        }

        public ConfCommonAttrSetPack[] PersonalAttrs {
            // At level 0 this yields the zero-count array built by GetPersonalAttrs.
            get { return GetPersonalAttrs(StrengthenLevel); }
        }

        // 获取天赋属性，是累加后的属性列表
        public List<ConfCommonAttrSetPack> TalentAttrs {
            get {
                // Indexes by the level, which StrengthenLevel clamps to 0..max.
                return AccumulatedTalentAttrsList[StrengthenLevel];
            }
        }

        // 获取解锁天赋属性，是被解锁的属性列表，而不是累加后属性列表
        public List<ConfCommonAttrSetPack> UnlockTalentAttrs {
            // Non-accumulated counterpart of TalentAttrs, indexed by the same clamped level.
            get {
                return UnlockTalentAttrsList[StrengthenLevel];
            }
        }

        public int NextUnlockTalentLevel {
            get
            {
                // Returns the first level above the current one with any unlocked talents, or -1
                // if none remain; for example, at level 2 with max 5 and talents only at 4, this
                // returns 4.
                int level = StrengthenLevel + 1, max_level = MaxStrengthenLevel;
                for (int i = level; i <= max_level; ++i) {
                    if (UnlockTalentAttrsList[i].Count > 0) return i;
                }
                return -1;
            }
        }

        public int TalentAttrsListLength {
            get {
                // Always MaxStrengthenLevel + 1, because index 0 is the placeholder.
                return UnlockTalentAttrsList.Count;
            }
        }

        public bool HasOwned {
            get { return Bean<HeroFashionMan>.Instance.HasOwned(id); }
        }

        public bool IsEquipped {
            get { return Bean<HeroFashionMan>.Instance.IsEquipped(id); }
        }

        public int MaxStrengthenLevel {
            get
            {
                // The number of strengthen ids in config; a fashion with none has a max level of
                // 0.
                return ConfFashion.StrengthenIds.Length;
            }
        }

        public int StrengthenLevel {
            get
            {
                // Reads a single role-wide value, so every fashion instance reports the same
                // level. Out-of-range values are clamped to this fashion's 0..max.
                int level = Bean<RoleMan>.Instance.HeroFashionStrengthenLevel;
                if (level < 0 || level > MaxStrengthenLevel) {
                    LogMan.Warning("id = {0}, strengthen level = {1} is out of range, clamp it.", id, level);
                    level = Math.Max(0, Math.Min(level, MaxStrengthenLevel));
                }
                return level;
            }
            set
            {
                // Writes to the shared Dummy are dropped.
                if (this == Dummy) return;
                // Unlike the getter, which clamps, an out-of-range set is rejected and nothing is
                // written.
                if (value < 0 || value > MaxStrengthenLevel) {
                    LogMan.Warning("id = {0}, set strengthen level = {1} is out of range, do nothing.", id, value);
                    return;
                }
                // The getter never reads this field, so only the role-wide write below affects
                // what StrengthenLevel returns.
                strengthenLevel = value;
                Bean<RoleMan>.Instance.HeroFashionStrengthenLevel = value;
            }
        }

        public bool Strengthenable {
            get { return Bean<HeroFashionMan>.Instance.IsStrengthenable(id); }
        }

        public bool HasMaxStrengthened {
            get { return StrengthenLevel >= MaxStrengthenLevel; }
        }

        public bool Rebornable {
            get { return StrengthenLevel > 0; }
        }

        private ConfCommonAttrSetPack[] zeroPerosnalAttrs;
        /// <summary>
        /// Levels 1..max read PersonalAttrs from config; any other level returns a cached array
        /// with level 1's attrset_ids and every count set to 0.
        /// </summary>
        public ConfCommonAttrSetPack[] GetPersonalAttrs(int strengthen_level)
        {
            if (0 < strengthen_level && strengthen_level <= MaxStrengthenLevel) {
                return ConfFashion.GetConfStrengthen(strengthen_level).PersonalAttrs;
            }

            if (null == zeroPerosnalAttrs) {
                var attrs = ConfFashion.GetConfStrengthen(1).PersonalAttrs;
                int count = attrs.Length;
                zeroPerosnalAttrs = new ConfCommonAttrSetPack[count];
                for (int i = 0; i < count; ++i) {
                    var attr = attrs[i];
                    // New objects are created so the config entries for level 1 keep their real
                    // counts.
                    zeroPerosnalAttrs[i] = new ConfCommonAttrSetPack
                    {
                        attrset_id = attr.attrset_id,
                        attrset_count = 0,
                    };
                }
            }
            return zeroPerosnalAttrs;
        }

        // 获取天赋的解锁提示信息
        public string GetUnlockTalentInfo(int level)
        {
            // Empty for levels outside 0..max, and also for levels with no unlocked talents, since
            // formatting an empty list gives an empty string.
            var unlock_list = UnlockTalentAttrsList;
            var count = unlock_list.Count;
            if (level < 0 || level >= count) return string.Empty;
            var unlock_attrs = unlock_list[level];
            return GetFormattedAttibutesDescription(unlock_attrs);
        }

        // 获取解锁天赋的提示信息是否有效
        public bool HasUnlockTalentInfo(int level)
        {
            // True only for an in-range level whose unlock list is non-empty.
            var unlock_list = UnlockTalentAttrsList;
            var count = unlock_list.Count;
            if (level < 0 || level >= count) return false;
            var unlock_attrs = unlock_list[level];
            return unlock_attrs.Count > 0;
        }
    }
}
