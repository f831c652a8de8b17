/*
 * Holds one role's data as public fields and converts it to and from an OctetsStream one field at
 * a time, choosing the field by its name. MarshalField and UnmarshalField each test the given name
 * against a chain of string comparisons. On a match they handle that single field and return true;
 * if no name matches they return false. For every field the reading side consumes the same layout
 * the writing side produces: nested objects and ints are written directly, lists as a count
 * followed by their elements, and dictionaries as a count followed by key and value pairs.
 * AppendTo renders the same fields, in declaration order, as a brace-and-bracket text.
 */
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    /// <summary>
    ///     玩家信息
    /// </summary>
    public class GRoleData : MarshalData
    {
        /// <summary>
        /// Nested record written and read whole through the stream's object overloads. Unlike the
        /// list fields, MarshalField has no null check for it, so what a null here produces depends
        /// on OctetsStream.marshal.
        /// </summary>
        public GRoleBase rolebase = new GRoleBase();
        /// <summary>
        /// Handled as a single object like rolebase. UnmarshalField replaces this reference with
        /// the object the stream returns, cast to GRoleStatus.
        /// </summary>
        public GRoleStatus rolestatus = new GRoleStatus();
        /// <summary>
        /// A single GHero held apart from partners, which keeps further GHero entries. Both use the
        /// same object overloads of the stream.
        /// </summary>
        public GHero hero = new GHero();
        /// <summary>
        /// Written as a count, then each GHero in index order. A null list is written as count 0
        /// and reads back as a new empty list, never as null.
        /// </summary>
        public List<GHero> partners = new List<GHero>();
        /// <summary>
        /// List of GHeroFashion objects, encoded in the same count-then-elements layout as
        /// partners.
        /// </summary>
        public List<GHeroFashion> herofashions = new List<GHeroFashion>();
        /// <summary>
        /// List of GRoleBag objects. Its encoding is a count followed by each bag in index order.
        /// </summary>
        public List<GRoleBag> rolebags = new List<GRoleBag>();
        /// <summary>
        /// List of GEidolon objects, encoded as a count followed by the elements.
        /// </summary>
        public List<GEidolon> eidolons = new List<GEidolon>();
        /// <summary>
        /// List of GEidolonCouple objects. Despite the singular name it holds any number of entries
        /// and is encoded like the other lists.
        /// </summary>
        public List<GEidolonCouple> eidolonCouple = new List<GEidolonCouple>();
        /// <summary>
        /// Single nested object with no count prefix, handled like rolebase.
        /// </summary>
        public GRoleSurface rolesurface = new GRoleSurface();
        /// <summary>
        /// List of GDungeonHistory objects, encoded as a count followed by the elements.
        /// </summary>
        public List<GDungeonHistory> roledungeonhistories = new List<GDungeonHistory>();
        /// <summary>
        /// Plain int written with marshal and read back with unmarshal_int. The write call and the
        /// read call must agree on the type.
        /// </summary>
        public int dungeonid = 0;
        /// <summary>
        /// Single nested GTaskInfo, written and read whole with no count prefix.
        /// </summary>
        public GTaskInfo task_info = new GTaskInfo();
        /// <summary>
        /// List of long values. MarshalField picks the long overload of marshal from the element
        /// type, and UnmarshalField reads each element back with unmarshal_long.
        /// </summary>
        public List<long> hero_troops = new List<long>();
        /// <summary>
        /// Same layout as hero_troops: a count, then each long element.
        /// </summary>
        public List<long> hero_assist_troops = new List<long>();
        /// <summary>
        /// Map from an int key to a list of ints. It is encoded as an entry count, then for each
        /// entry the key, the inner count and the inner ints. A null inner list is written with
        /// inner count 0.
        /// </summary>
        public Dictionary<int, List<int>> hero_war_troops = new Dictionary<int, List<int>>();
        /// <summary>
        /// Map from an int key to a long value, encoded as a count followed by key and value pairs.
        /// The key order on the wire follows the dictionary's enumeration order.
        /// </summary>
        public Dictionary<int, long> equipment_slots = new Dictionary<int, long>();
        /// <summary>
        /// List of GChapterHistory objects, encoded as a count followed by the elements.
        /// </summary>
        public List<GChapterHistory> rolechapterhistories = new List<GChapterHistory>();
        /// <summary>
        /// List of ints, each read back with unmarshal_int.
        /// </summary>
        public List<int> activity_point_award = new List<int>();
        /// <summary>
        /// List of ints with the same layout as activity_point_award.
        /// </summary>
        public List<int> achievement_point_award = new List<int>();
        /// <summary>
        /// List of GShop objects, encoded as a count followed by the elements.
        /// </summary>
        public List<GShop> shops = new List<GShop>();
        /// <summary>
        /// List of GBountyMission objects, encoded as a count followed by the elements.
        /// </summary>
        public List<GBountyMission> bounty_missions = new List<GBountyMission>();
        /// <summary>
        /// List of GHeroLotteryStatistic objects, encoded as a count followed by the elements.
        /// </summary>
        public List<GHeroLotteryStatistic> hero_lottery_statistics = new List<GHeroLotteryStatistic>();
        /// <summary>
        /// Int-to-long map with the same shape and encoding as equipment_slots.
        /// </summary>
        public Dictionary<int, long> treasure_slots = new Dictionary<int, long>();
        /// <summary>
        /// Int-to-int map. Both its keys and its values are read with unmarshal_int, not
        /// unmarshal_long.
        /// </summary>
        public Dictionary<int, int> daily_dungeons = new Dictionary<int, int>();
        /// <summary>
        /// List of GCaptain objects, encoded as a count followed by the elements.
        /// </summary>
        public List<GCaptain> captains = new List<GCaptain>();
        /// <summary>
        /// List of GCaptainPlane objects, encoded as a count followed by the elements.
        /// </summary>
        public List<GCaptainPlane> captain_planes = new List<GCaptainPlane>();
        /// <summary>
        /// List of ints, encoded as a count followed by the elements.
        /// </summary>
        public List<int> captain_record = new List<int>();
        /// <summary>
        /// List of GTitle objects, kept separate from the titleInShow int below.
        /// </summary>
        public List<GTitle> titles = new List<GTitle>();
        /// <summary>
        /// Plain int scalar with no count prefix. It is read back with unmarshal_int.
        /// </summary>
        public int titleInShow = 0;
        /// <summary>
        /// List of ints, encoded as a count followed by the elements.
        /// </summary>
        public List<int> hero_awaken_joints = new List<int>();
        /// <summary>
        /// Map from an int key to a list of GVipAward objects. It has the same nested shape as
        /// hero_war_troops, but its inner elements are objects rather than ints.
        /// </summary>
        public Dictionary<int, List<GVipAward>> vip_bonuses = new Dictionary<int, List<GVipAward>>();
        /// <summary>
        /// Single nested GTowerRemain, written and read whole.
        /// </summary>
        public GTowerRemain tower_remained_data = new GTowerRemain();
        /// <summary>
        /// List of ints, encoded as a count followed by the elements.
        /// </summary>
        public List<int> arena_obtained_records = new List<int>();
        /// <summary>
        /// List of ints, encoded as a count followed by the elements.
        /// </summary>
        public List<int> tower_obtained_records = new List<int>();
        /// <summary>
        /// Int-to-int map, encoded like daily_dungeons.
        /// </summary>
        public Dictionary<int, int> team_dungeon_today_single_count = new Dictionary<int, int>();
        /// <summary>
        /// List of ints, encoded as a count followed by the elements.
        /// </summary>
        public List<int> team_dungeon_has_pass = new List<int>();
        /// <summary>
        /// List of ints, encoded as a count followed by the elements.
        /// </summary>
        public List<int> hero_trial_chapter_award = new List<int>();
        /// <summary>
        /// List of ints. The name is used exactly as spelled here in all three methods, so every
        /// string match depends on that spelling.
        /// </summary>
        public List<int> team_dungeon_has_obatin_first_pass_reward = new List<int>();
        /// <summary>
        /// Plain int scalar, read back with unmarshal_int.
        /// </summary>
        public int team_dungeon_total_time = 0;
        /// <summary>
        /// Int-to-long map, encoded like equipment_slots.
        /// </summary>
        public Dictionary<int, long> gem_slots = new Dictionary<int, long>();
        /// <summary>
        /// List of ints, encoded as a count followed by the elements.
        /// </summary>
        public List<int> heroGot = new List<int>();
        /// <summary>
        /// List of ints, encoded as a count followed by the elements.
        /// </summary>
        public List<int> heroRecommendHasObtainReward = new List<int>();
        /// <summary>
        /// Single nested object and the last field in declaration order. It is the last name both
        /// marshalling methods test and the last item AppendTo writes.
        /// </summary>
        public GRoleFactionIndispensableData roleFactionIndispensableData = new GRoleFactionIndispensableData();

        /// <summary>
        /// Returns a constant type code that does not depend on any field value, so every instance
        /// reports the same one.
        /// </summary>
        public override int GetDataType()
        {
            return 14;
        }

        /// <summary>
        /// Writes the single field named by fieldName to __os__ and returns true. When the name
        /// matches none of the fields, it writes nothing and returns false. Names are compared with
        /// case-sensitive ordinal string equality, so "RoleBase" would not match. For a list, a
        /// partners list of two heroes writes the count 2, then partners[0], then partners[1]. The
        /// matching branch in UnmarshalField must read the same shape.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            // Nested objects are written directly with no count prefix. The matching
            // UnmarshalField branch reads them the same way through unmarshal.
            if (fieldName == "rolebase")
            {
                __os__.marshal(rolebase);
                return true;
            }
            if (fieldName == "rolestatus")
            {
                __os__.marshal(rolestatus);
                return true;
            }
            if (fieldName == "hero")
            {
                __os__.marshal(hero);
                return true;
            }
            if (fieldName == "partners")
            {
                // The null check makes a null list marshal like an empty one: count 0 and no
                // elements. UnmarshalField then turns this into a new empty list.
                if (partners != null)
                {
                    // The count is cast to uint and written before any element, so the reader
                    // knows how many elements to consume.
                    __os__.compact_uint32((uint) partners.Count);
                    for (var i = 0; i < partners.Count; i++)
                        __os__.marshal(partners[i]);
                }
                else
                    __os__.compact_uint32(0);
                // Each matched branch returns immediately, so the remaining name comparisons are
                // skipped.
                return true;
            }
            if (fieldName == "herofashions")
            {
                // Same count-then-elements layout as partners. Each GHeroFashion goes through the
                // object overload of marshal.
                if (herofashions != null)
                {
                    __os__.compact_uint32((uint) herofashions.Count);
                    for (var i = 0; i < herofashions.Count; i++)
                        __os__.marshal(herofashions[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "rolebags")
            {
                if (rolebags != null)
                {
                    // The element count is written first; an empty list and a null list both
                    // produce count 0 here.
                    __os__.compact_uint32((uint) rolebags.Count);
                    for (var i = 0; i < rolebags.Count; i++)
                        __os__.marshal(rolebags[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "eidolons")
            {
                if (eidolons != null)
                {
                    // The count prefix is followed by each GEidolon in index order.
                    __os__.compact_uint32((uint) eidolons.Count);
                    for (var i = 0; i < eidolons.Count; i++)
                        __os__.marshal(eidolons[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "eidolonCouple")
            {
                if (eidolonCouple != null)
                {
                    // Null and empty both write count 0, so the two cannot be told apart on the
                    // wire.
                    __os__.compact_uint32((uint) eidolonCouple.Count);
                    for (var i = 0; i < eidolonCouple.Count; i++)
                        __os__.marshal(eidolonCouple[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "rolesurface")
            {
                // Single object with no null guard, unlike the surrounding list branches.
                __os__.marshal(rolesurface);
                return true;
            }
            if (fieldName == "roledungeonhistories")
            {
                if (roledungeonhistories != null)
                {
                    // The count prefix is followed by each GDungeonHistory in index order.
                    __os__.compact_uint32((uint) roledungeonhistories.Count);
                    for (var i = 0; i < roledungeonhistories.Count; i++)
                        __os__.marshal(roledungeonhistories[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "dungeonid")
            {
                // The int overload of marshal is chosen from the field's type. UnmarshalField
                // reads this value back with unmarshal_int.
                __os__.marshal(dungeonid);
                return true;
            }
            if (fieldName == "task_info")
            {
                // Written whole with no count prefix.
                __os__.marshal(task_info);
                return true;
            }
            if (fieldName == "hero_troops")
            {
                if (hero_troops != null)
                {
                    // The elements are long, so the long overload of marshal is used for them.
                    // UnmarshalField must read them with unmarshal_long to match.
                    __os__.compact_uint32((uint) hero_troops.Count);
                    for (var i = 0; i < hero_troops.Count; i++)
                        __os__.marshal(hero_troops[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "hero_assist_troops")
            {
                if (hero_assist_troops != null)
                {
                    // Same long-element layout as hero_troops.
                    __os__.compact_uint32((uint) hero_assist_troops.Count);
                    for (var i = 0; i < hero_assist_troops.Count; i++)
                        __os__.marshal(hero_assist_troops[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            // Nested map: for {7:[1,2], 9:null} this writes the count 2, then 7, 2, 1, 2, then 9,
            // 0. The inner list of 9 is null, so only its key and an inner count of 0 follow.
            if (fieldName == "hero_war_troops")
            {
                if (hero_war_troops != null)
                {
                    __os__.compact_uint32((uint) hero_war_troops.Count);
                    // Entries come out in the dictionary's enumeration order. UnmarshalField
                    // rebuilds the map by key, so it does not depend on that order.
                    foreach (var e in hero_war_troops)
                    {
                        var i = e.Key;
                        // The key is written before its list, and the reader consumes them in the
                        // same order.
                        __os__.marshal(i);
                        var w = e.Value;
                        // A null inner list gets inner count 0, exactly like an empty one.
                        if (w != null)
                        {
                            __os__.compact_uint32((uint) w.Count);
                            for (var q = 0; q < w.Count; q++)
                                __os__.marshal(w[q]);
                        }
                        else
                            __os__.compact_uint32(0);
                    }
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            // Each entry is an int key followed by a long value, with no per-entry count. For
            // example, {1:100, 4:250} writes 2, 1, 100L, 4, 250L.
            if (fieldName == "equipment_slots")
            {
                if (equipment_slots != null)
                {
                    __os__.compact_uint32((uint) equipment_slots.Count);
                    foreach (var e in equipment_slots)
                    {
                        var i = e.Key;
                        __os__.marshal(i);
                        var w = e.Value;
                        // The value is a long, so this uses the long overload; UnmarshalField
                        // reads it with unmarshal_long.
                        __os__.marshal(w);
                    }
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "rolechapterhistories")
            {
                if (rolechapterhistories != null)
                {
                    // The count prefix is followed by each GChapterHistory in index order.
                    __os__.compact_uint32((uint) rolechapterhistories.Count);
                    for (var i = 0; i < rolechapterhistories.Count; i++)
                        __os__.marshal(rolechapterhistories[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "activity_point_award")
            {
                if (activity_point_award != null)
                {
                    // Int elements go through the int overload of marshal.
                    __os__.compact_uint32((uint) activity_point_award.Count);
                    for (var i = 0; i < activity_point_award.Count; i++)
                        __os__.marshal(activity_point_award[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "achievement_point_award")
            {
                if (achievement_point_award != null)
                {
                    // Same int-list layout as activity_point_award.
                    __os__.compact_uint32((uint) achievement_point_award.Count);
                    for (var i = 0; i < achievement_point_award.Count; i++)
                        __os__.marshal(achievement_point_award[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "shops")
            {
                if (shops != null)
                {
                    // The count prefix is followed by each GShop in index order.
                    __os__.compact_uint32((uint) shops.Count);
                    for (var i = 0; i < shops.Count; i++)
                        __os__.marshal(shops[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "bounty_missions")
            {
                if (bounty_missions != null)
                {
                    // The count prefix is followed by each GBountyMission in index order.
                    __os__.compact_uint32((uint) bounty_missions.Count);
                    for (var i = 0; i < bounty_missions.Count; i++)
                        __os__.marshal(bounty_missions[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "hero_lottery_statistics")
            {
                if (hero_lottery_statistics != null)
                {
                    // The count prefix is followed by each GHeroLotteryStatistic in index order.
                    __os__.compact_uint32((uint) hero_lottery_statistics.Count);
                    for (var i = 0; i < hero_lottery_statistics.Count; i++)
                        __os__.marshal(hero_lottery_statistics[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            // Same int-to-long entry layout as equipment_slots: the count, then a key and a value
            // per entry.
            if (fieldName == "treasure_slots")
            {
                if (treasure_slots != null)
                {
                    __os__.compact_uint32((uint) treasure_slots.Count);
                    foreach (var e in treasure_slots)
                    {
                        var i = e.Key;
                        __os__.marshal(i);
                        var w = e.Value;
                        __os__.marshal(w);
                    }
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            // Int-to-int map, so each entry is two int writes. For example, {3:5} writes 1, 3, 5.
            if (fieldName == "daily_dungeons")
            {
                if (daily_dungeons != null)
                {
                    __os__.compact_uint32((uint) daily_dungeons.Count);
                    foreach (var e in daily_dungeons)
                    {
                        var i = e.Key;
                        __os__.marshal(i);
                        var w = e.Value;
                        __os__.marshal(w);
                    }
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "captains")
            {
                if (captains != null)
                {
                    // The count prefix is followed by each GCaptain in index order.
                    __os__.compact_uint32((uint) captains.Count);
                    for (var i = 0; i < captains.Count; i++)
                        __os__.marshal(captains[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "captain_planes")
            {
                if (captain_planes != null)
                {
                    // The count prefix is followed by each GCaptainPlane in index order.
                    __os__.compact_uint32((uint) captain_planes.Count);
                    for (var i = 0; i < captain_planes.Count; i++)
                        __os__.marshal(captain_planes[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "captain_record")
            {
                if (captain_record != null)
                {
                    // Int list with a count prefix.
                    __os__.compact_uint32((uint) captain_record.Count);
                    for (var i = 0; i < captain_record.Count; i++)
                        __os__.marshal(captain_record[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "titles")
            {
                if (titles != null)
                {
                    // The count prefix is followed by each GTitle in index order.
                    __os__.compact_uint32((uint) titles.Count);
                    for (var i = 0; i < titles.Count; i++)
                        __os__.marshal(titles[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "titleInShow")
            {
                // Int scalar written with no count prefix.
                __os__.marshal(titleInShow);
                return true;
            }
            if (fieldName == "hero_awaken_joints")
            {
                if (hero_awaken_joints != null)
                {
                    // Int list with a count prefix.
                    __os__.compact_uint32((uint) hero_awaken_joints.Count);
                    for (var i = 0; i < hero_awaken_joints.Count; i++)
                        __os__.marshal(hero_awaken_joints[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            // Same nested shape as hero_war_troops, except that the inner elements are GVipAward
            // objects written through the object overload.
            if (fieldName == "vip_bonuses")
            {
                if (vip_bonuses != null)
                {
                    __os__.compact_uint32((uint) vip_bonuses.Count);
                    foreach (var e in vip_bonuses)
                    {
                        var i = e.Key;
                        __os__.marshal(i);
                        var w = e.Value;
                        // A null award list is written as inner count 0, so it reads back as an
                        // empty list.
                        if (w != null)
                        {
                            __os__.compact_uint32((uint) w.Count);
                            for (var q = 0; q < w.Count; q++)
                                __os__.marshal(w[q]);
                        }
                        else
                            __os__.compact_uint32(0);
                    }
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "tower_remained_data")
            {
                // Single object written with no null guard.
                __os__.marshal(tower_remained_data);
                return true;
            }
            if (fieldName == "arena_obtained_records")
            {
                if (arena_obtained_records != null)
                {
                    // Int list with a count prefix.
                    __os__.compact_uint32((uint) arena_obtained_records.Count);
                    for (var i = 0; i < arena_obtained_records.Count; i++)
                        __os__.marshal(arena_obtained_records[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "tower_obtained_records")
            {
                if (tower_obtained_records != null)
                {
                    // Int list with a count prefix.
                    __os__.compact_uint32((uint) tower_obtained_records.Count);
                    for (var i = 0; i < tower_obtained_records.Count; i++)
                        __os__.marshal(tower_obtained_records[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            // Int-to-int map: the count, then a key and a value per entry, both ints.
            if (fieldName == "team_dungeon_today_single_count")
            {
                if (team_dungeon_today_single_count != null)
                {
                    __os__.compact_uint32((uint) team_dungeon_today_single_count.Count);
                    foreach (var e in team_dungeon_today_single_count)
                    {
                        var i = e.Key;
                        __os__.marshal(i);
                        var w = e.Value;
                        __os__.marshal(w);
                    }
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "team_dungeon_has_pass")
            {
                if (team_dungeon_has_pass != null)
                {
                    // Int list with a count prefix.
                    __os__.compact_uint32((uint) team_dungeon_has_pass.Count);
                    for (var i = 0; i < team_dungeon_has_pass.Count; i++)
                        __os__.marshal(team_dungeon_has_pass[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "hero_trial_chapter_award")
            {
                if (hero_trial_chapter_award != null)
                {
                    // Int list with a count prefix.
                    __os__.compact_uint32((uint) hero_trial_chapter_award.Count);
                    for (var i = 0; i < hero_trial_chapter_award.Count; i++)
                        __os__.marshal(hero_trial_chapter_award[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "team_dungeon_has_obatin_first_pass_reward")
            {
                if (team_dungeon_has_obatin_first_pass_reward != null)
                {
                    // Int list with a count prefix. The field name and this string must be spelled
                    // identically.
                    __os__.compact_uint32((uint) team_dungeon_has_obatin_first_pass_reward.Count);
                    for (var i = 0; i < team_dungeon_has_obatin_first_pass_reward.Count; i++)
                        __os__.marshal(team_dungeon_has_obatin_first_pass_reward[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "team_dungeon_total_time")
            {
                // Int scalar written with no count prefix.
                __os__.marshal(team_dungeon_total_time);
                return true;
            }
            // Int-to-long map encoded like equipment_slots and treasure_slots.
            if (fieldName == "gem_slots")
            {
                if (gem_slots != null)
                {
                    __os__.compact_uint32((uint) gem_slots.Count);
                    foreach (var e in gem_slots)
                    {
                        var i = e.Key;
                        __os__.marshal(i);
                        var w = e.Value;
                        __os__.marshal(w);
                    }
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "heroGot")
            {
                if (heroGot != null)
                {
                    // Int list with a count prefix.
                    __os__.compact_uint32((uint) heroGot.Count);
                    for (var i = 0; i < heroGot.Count; i++)
                        __os__.marshal(heroGot[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "heroRecommendHasObtainReward")
            {
                if (heroRecommendHasObtainReward != null)
                {
                    // Int list with a count prefix.
                    __os__.compact_uint32((uint) heroRecommendHasObtainReward.Count);
                    for (var i = 0; i < heroRecommendHasObtainReward.Count; i++)
                        __os__.marshal(heroRecommendHasObtainReward[i]);
                }
                else
                    __os__.compact_uint32(0);
                return true;
            }
            if (fieldName == "roleFactionIndispensableData")
            {
                // Last name checked, so an unknown name is compared against every earlier string
                // before falling through.
                __os__.marshal(roleFactionIndispensableData);
                return true;
            }
            // Reached only when fieldName matches none of the names above, and nothing has been
            // written to __os__ in that case.
            return false;
        }

        /// <summary>
        /// Reads the single field named by fieldName from __os__, stores it and returns true. When
        /// the name is unknown it returns false without reading. Every list and dictionary branch
        /// assigns a new container, so earlier contents are dropped rather than merged, and the
        /// field is non-null afterwards even if it was null before. Each branch mirrors the layout
        /// its MarshalField branch writes.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "rolebase")
            {
                // The current instance is passed to unmarshal, and the returned object, cast to
                // GRoleBase, becomes the field. An incompatible returned type makes the cast throw
                // InvalidCastException.
                rolebase = (GRoleBase) __os__.unmarshal(rolebase);
                return true;
            }
            if (fieldName == "rolestatus")
            {
                // Same pattern as rolebase: pass the current object and keep the cast result.
                rolestatus = (GRoleStatus) __os__.unmarshal(rolestatus);
                return true;
            }
            if (fieldName == "hero")
            {
                // The result replaces hero, so any reference held elsewhere to the old object is
                // no longer this field.
                hero = (GHero) __os__.unmarshal(hero);
                return true;
            }
            if (fieldName == "partners")
            {
                // The count is read first, matching compact_uint32 in MarshalField. A count of 0
                // leaves partners as a new empty list.
                var count = __os__.uncompact_uint32();
                partners = new List<GHero>();
                for (var i = 0; i < count; i++)
                {
                    // A fresh GHero is created for each element and passed to unmarshal. The
                    // returned object, cast back to GHero, is what the list keeps.
                    var e = new GHero();
                    e = (GHero) __os__.unmarshal(e);
                    partners.Add(e);
                }
                return true;
            }
            if (fieldName == "herofashions")
            {
                // The count comes first; each element is then read into a freshly created
                // GHeroFashion.
                var count = __os__.uncompact_uint32();
                herofashions = new List<GHeroFashion>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GHeroFashion();
                    e = (GHeroFashion) __os__.unmarshal(e);
                    herofashions.Add(e);
                }
                return true;
            }
            if (fieldName == "rolebags")
            {
                // The list is rebuilt from the count, with one new GRoleBag per element.
                var count = __os__.uncompact_uint32();
                rolebags = new List<GRoleBag>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GRoleBag();
                    e = (GRoleBag) __os__.unmarshal(e);
                    rolebags.Add(e);
                }
                return true;
            }
            if (fieldName == "eidolons")
            {
                // The list is rebuilt from the count, with one new GEidolon per element.
                var count = __os__.uncompact_uint32();
                eidolons = new List<GEidolon>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GEidolon();
                    e = (GEidolon) __os__.unmarshal(e);
                    eidolons.Add(e);
                }
                return true;
            }
            if (fieldName == "eidolonCouple")
            {
                // The list is rebuilt from the count, with one new GEidolonCouple per element.
                var count = __os__.uncompact_uint32();
                eidolonCouple = new List<GEidolonCouple>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GEidolonCouple();
                    e = (GEidolonCouple) __os__.unmarshal(e);
                    eidolonCouple.Add(e);
                }
                return true;
            }
            if (fieldName == "rolesurface")
            {
                // Single object read without a count prefix.
                rolesurface = (GRoleSurface) __os__.unmarshal(rolesurface);
                return true;
            }
            if (fieldName == "roledungeonhistories")
            {
                // The list is rebuilt from the count, with one new GDungeonHistory per element.
                var count = __os__.uncompact_uint32();
                roledungeonhistories = new List<GDungeonHistory>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GDungeonHistory();
                    e = (GDungeonHistory) __os__.unmarshal(e);
                    roledungeonhistories.Add(e);
                }
                return true;
            }
            if (fieldName == "dungeonid")
            {
                // Read with unmarshal_int to match the int written by MarshalField.
                dungeonid = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "task_info")
            {
                // Single object read without a count prefix.
                task_info = (GTaskInfo) __os__.unmarshal(task_info);
                return true;
            }
            if (fieldName == "hero_troops")
            {
                var count = __os__.uncompact_uint32();
                hero_troops = new List<long>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0L;
                    // Elements are read with unmarshal_long because MarshalField wrote them as
                    // long.
                    e = __os__.unmarshal_long();
                    hero_troops.Add(e);
                }
                return true;
            }
            if (fieldName == "hero_assist_troops")
            {
                var count = __os__.uncompact_uint32();
                hero_assist_troops = new List<long>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0L;
                    // Same long-element reading as hero_troops.
                    e = __os__.unmarshal_long();
                    hero_assist_troops.Add(e);
                }
                return true;
            }
            if (fieldName == "hero_war_troops")
            {
                // The number of map entries is read first. Each entry then supplies a key, an
                // inner count and that many ints.
                var count = __os__.uncompact_uint32();
                hero_war_troops = new Dictionary<int, List<int>>();
                for (var i = 0; i < count; i++)
                {
                    var key = 0;
                    // The key is read before the inner list, mirroring the write order.
                    key = __os__.unmarshal_int();
                    var value = new List<int>();
                    // The inner count is read immediately after the key. A value of 0 yields an
                    // empty list, whether the source list was empty or null.
                    var count2 = __os__.uncompact_uint32();
                    value = new List<int>();
                    for (var i2 = 0; i2 < count2; i2++)
                    {
                        var e = 0;
                        e = __os__.unmarshal_int();
                        value.Add(e);
                    }
                    // Dictionary.Add throws ArgumentException if the stream holds the same key
                    // twice; data written by MarshalField from one dictionary has distinct keys.
                    hero_war_troops.Add(key, value);
                }
                return true;
            }
            if (fieldName == "equipment_slots")
            {
                // Reads count pairs, each an int key followed by a long value.
                var count = __os__.uncompact_uint32();
                equipment_slots = new Dictionary<int, long>();
                for (var i = 0; i < count; i++)
                {
                    var key = 0;
                    key = __os__.unmarshal_int();
                    var value = 0L;
                    value = __os__.unmarshal_long();
                    // Add rather than the indexer, so a repeated key throws instead of
                    // overwriting.
                    equipment_slots.Add(key, value);
                }
                return true;
            }
            if (fieldName == "rolechapterhistories")
            {
                // The list is rebuilt from the count, with one new GChapterHistory per element.
                var count = __os__.uncompact_uint32();
                rolechapterhistories = new List<GChapterHistory>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GChapterHistory();
                    e = (GChapterHistory) __os__.unmarshal(e);
                    rolechapterhistories.Add(e);
                }
                return true;
            }
            if (fieldName == "activity_point_award")
            {
                // The list is rebuilt from the count, with each int read by unmarshal_int.
                var count = __os__.uncompact_uint32();
                activity_point_award = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    activity_point_award.Add(e);
                }
                return true;
            }
            if (fieldName == "achievement_point_award")
            {
                // Same int-list reading as activity_point_award.
                var count = __os__.uncompact_uint32();
                achievement_point_award = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    achievement_point_award.Add(e);
                }
                return true;
            }
            if (fieldName == "shops")
            {
                // The list is rebuilt from the count, with one new GShop per element.
                var count = __os__.uncompact_uint32();
                shops = new List<GShop>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GShop();
                    e = (GShop) __os__.unmarshal(e);
                    shops.Add(e);
                }
                return true;
            }
            if (fieldName == "bounty_missions")
            {
                // The list is rebuilt from the count, with one new GBountyMission per element.
                var count = __os__.uncompact_uint32();
                bounty_missions = new List<GBountyMission>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GBountyMission();
                    e = (GBountyMission) __os__.unmarshal(e);
                    bounty_missions.Add(e);
                }
                return true;
            }
            if (fieldName == "hero_lottery_statistics")
            {
                // The list is rebuilt from the count, with one new GHeroLotteryStatistic per
                // element.
                var count = __os__.uncompact_uint32();
                hero_lottery_statistics = new List<GHeroLotteryStatistic>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GHeroLotteryStatistic();
                    e = (GHeroLotteryStatistic) __os__.unmarshal(e);
                    hero_lottery_statistics.Add(e);
                }
                return true;
            }
            if (fieldName == "treasure_slots")
            {
                // Same int-key, long-value reading as equipment_slots.
                var count = __os__.uncompact_uint32();
                treasure_slots = new Dictionary<int, long>();
                for (var i = 0; i < count; i++)
                {
                    var key = 0;
                    key = __os__.unmarshal_int();
                    var value = 0L;
                    value = __os__.unmarshal_long();
                    treasure_slots.Add(key, value);
                }
                return true;
            }
            if (fieldName == "daily_dungeons")
            {
                // Both key and value are read with unmarshal_int, since this map stores int
                // values.
                var count = __os__.uncompact_uint32();
                daily_dungeons = new Dictionary<int, int>();
                for (var i = 0; i < count; i++)
                {
                    var key = 0;
                    key = __os__.unmarshal_int();
                    var value = 0;
                    value = __os__.unmarshal_int();
                    daily_dungeons.Add(key, value);
                }
                return true;
            }
            if (fieldName == "captains")
            {
                // The list is rebuilt from the count, with one new GCaptain per element.
                var count = __os__.uncompact_uint32();
                captains = new List<GCaptain>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GCaptain();
                    e = (GCaptain) __os__.unmarshal(e);
                    captains.Add(e);
                }
                return true;
            }
            if (fieldName == "captain_planes")
            {
                // The list is rebuilt from the count, with one new GCaptainPlane per element.
                var count = __os__.uncompact_uint32();
                captain_planes = new List<GCaptainPlane>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GCaptainPlane();
                    e = (GCaptainPlane) __os__.unmarshal(e);
                    captain_planes.Add(e);
                }
                return true;
            }
            if (fieldName == "captain_record")
            {
                // Int list rebuilt from the count.
                var count = __os__.uncompact_uint32();
                captain_record = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    captain_record.Add(e);
                }
                return true;
            }
            if (fieldName == "titles")
            {
                // The list is rebuilt from the count, with one new GTitle per element.
                var count = __os__.uncompact_uint32();
                titles = new List<GTitle>();
                for (var i = 0; i < count; i++)
                {
                    var e = new GTitle();
                    e = (GTitle) __os__.unmarshal(e);
                    titles.Add(e);
                }
                return true;
            }
            if (fieldName == "titleInShow")
            {
                // Int scalar read with unmarshal_int.
                titleInShow = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "hero_awaken_joints")
            {
                // Int list rebuilt from the count.
                var count = __os__.uncompact_uint32();
                hero_awaken_joints = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    hero_awaken_joints.Add(e);
                }
                return true;
            }
            if (fieldName == "vip_bonuses")
            {
                // Reads entries as a key, an inner count, then that many GVipAward objects,
                // mirroring the nested layout MarshalField writes.
                var count = __os__.uncompact_uint32();
                vip_bonuses = new Dictionary<int, List<GVipAward>>();
                for (var i = 0; i < count; i++)
                {
                    var key = 0;
                    key = __os__.unmarshal_int();
                    var value = new List<GVipAward>();
                    // The inner count follows the key. Each award is then read into a new
                    // GVipAward instance.
                    var count2 = __os__.uncompact_uint32();
                    value = new List<GVipAward>();
                    for (var i2 = 0; i2 < count2; i2++)
                    {
                        var e = new GVipAward();
                        e = (GVipAward) __os__.unmarshal(e);
                        value.Add(e);
                    }
                    // A duplicate key in the stream makes Add throw ArgumentException.
                    vip_bonuses.Add(key, value);
                }
                return true;
            }
            if (fieldName == "tower_remained_data")
            {
                // Single object read without a count prefix.
                tower_remained_data = (GTowerRemain) __os__.unmarshal(tower_remained_data);
                return true;
            }
            if (fieldName == "arena_obtained_records")
            {
                // Int list rebuilt from the count.
                var count = __os__.uncompact_uint32();
                arena_obtained_records = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    arena_obtained_records.Add(e);
                }
                return true;
            }
            if (fieldName == "tower_obtained_records")
            {
                // Int list rebuilt from the count.
                var count = __os__.uncompact_uint32();
                tower_obtained_records = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    tower_obtained_records.Add(e);
                }
                return true;
            }
            if (fieldName == "team_dungeon_today_single_count")
            {
                // Int-to-int map: each entry reads two ints, the key first.
                var count = __os__.uncompact_uint32();
                team_dungeon_today_single_count = new Dictionary<int, int>();
                for (var i = 0; i < count; i++)
                {
                    var key = 0;
                    key = __os__.unmarshal_int();
                    var value = 0;
                    value = __os__.unmarshal_int();
                    team_dungeon_today_single_count.Add(key, value);
                }
                return true;
            }
            if (fieldName == "team_dungeon_has_pass")
            {
                // Int list rebuilt from the count.
                var count = __os__.uncompact_uint32();
                team_dungeon_has_pass = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    team_dungeon_has_pass.Add(e);
                }
                return true;
            }
            if (fieldName == "hero_trial_chapter_award")
            {
                // Int list rebuilt from the count.
                var count = __os__.uncompact_uint32();
                hero_trial_chapter_award = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    hero_trial_chapter_award.Add(e);
                }
                return true;
            }
            if (fieldName == "team_dungeon_has_obatin_first_pass_reward")
            {
                // Int list rebuilt from the count. The string must match the field name spelled
                // exactly as declared.
                var count = __os__.uncompact_uint32();
                team_dungeon_has_obatin_first_pass_reward = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    team_dungeon_has_obatin_first_pass_reward.Add(e);
                }
                return true;
            }
            if (fieldName == "team_dungeon_total_time")
            {
                // Int scalar read with unmarshal_int.
                team_dungeon_total_time = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "gem_slots")
            {
                // Same int-key, long-value reading as equipment_slots.
                var count = __os__.uncompact_uint32();
                gem_slots = new Dictionary<int, long>();
                for (var i = 0; i < count; i++)
                {
                    var key = 0;
                    key = __os__.unmarshal_int();
                    var value = 0L;
                    value = __os__.unmarshal_long();
                    gem_slots.Add(key, value);
                }
                return true;
            }
            if (fieldName == "heroGot")
            {
                // Int list rebuilt from the count.
                var count = __os__.uncompact_uint32();
                heroGot = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    heroGot.Add(e);
                }
                return true;
            }
            if (fieldName == "heroRecommendHasObtainReward")
            {
                // Int list rebuilt from the count.
                var count = __os__.uncompact_uint32();
                heroRecommendHasObtainReward = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    var e = 0;
                    e = __os__.unmarshal_int();
                    heroRecommendHasObtainReward.Add(e);
                }
                return true;
            }
            if (fieldName == "roleFactionIndispensableData")
            {
                // Last name checked; the result replaces the field with the cast returned object.
                roleFactionIndispensableData = (GRoleFactionIndispensableData) __os__.unmarshal(roleFactionIndispensableData);
                return true;
            }
            // Unknown names fall through to false, and nothing is read from the stream.
            return false;
        }

        /// <summary>
        /// Appends a text form of every field to sb and returns the same builder, so calls can
        /// chain. The record is wrapped as {GRoleData:{...}}, with fields written as name:value in
        /// declaration order and separated by commas. Lists appear as [a,b], dictionaries as
        /// {key:value,...} and null containers as null. For example, a hero_troops list holding 5
        /// and 8 renders as hero_troops:[5,8], and an empty one as hero_troops:[].
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            // Opens both the outer wrapper and the inner field block; the final Append closes
            // both.
            sb.Append("{GRoleData:{");
            // Only this first label has no leading comma, so the order of these Append calls
            // decides where the separators fall.
            sb.Append("rolebase:").AppendEx(rolebase);
            sb.Append(",rolestatus:").AppendEx(rolestatus);
            sb.Append(",hero:").AppendEx(hero);
            // Nested objects, both single and in lists, are rendered through AppendEx, while
            // numbers use StringBuilder.Append directly.
            sb.Append(",partners:");
            if (partners != null)
            {
                sb.Append('[');
                for (var i = 0; i < partners.Count; i++)
                {
                    // The comma goes before every element except index 0, so three elements render
                    // as [a,b,c] with no trailing comma.
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(partners[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Same bracketed list rendering as partners, with null printed as the word null.
            sb.Append(",herofashions:");
            if (herofashions != null)
            {
                sb.Append('[');
                for (var i = 0; i < herofashions.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(herofashions[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",rolebags:");
            if (rolebags != null)
            {
                sb.Append('[');
                for (var i = 0; i < rolebags.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(rolebags[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",eidolons:");
            if (eidolons != null)
            {
                sb.Append('[');
                for (var i = 0; i < eidolons.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(eidolons[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",eidolonCouple:");
            if (eidolonCouple != null)
            {
                sb.Append('[');
                for (var i = 0; i < eidolonCouple.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(eidolonCouple[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Single objects are appended in place without brackets.
            sb.Append(",rolesurface:").AppendEx(rolesurface);
            sb.Append(",roledungeonhistories:");
            if (roledungeonhistories != null)
            {
                sb.Append('[');
                for (var i = 0; i < roledungeonhistories.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(roledungeonhistories[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Int scalars are appended with StringBuilder.Append.
            sb.Append(",dungeonid:").Append(dungeonid);
            sb.Append(",task_info:").AppendEx(task_info);
            sb.Append(",hero_troops:");
            if (hero_troops != null)
            {
                sb.Append('[');
                for (var i = 0; i < hero_troops.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    // Long elements go through StringBuilder.Append, not AppendEx.
                    sb.Append(hero_troops[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",hero_assist_troops:");
            if (hero_assist_troops != null)
            {
                sb.Append('[');
                for (var i = 0; i < hero_assist_troops.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(hero_assist_troops[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Renders the nested map. For {7:[1,2], 9:null} this gives
            // hero_war_troops:{7:[1,2],9:null}.
            sb.Append(",hero_war_troops:");
            if (hero_war_troops != null)
            {
                sb.Append('{');
                var i = 0;
                foreach (var e in hero_war_troops)
                {
                    // w takes the counter's value before the increment, so only the first entry,
                    // where w is 0, skips the leading comma.
                    var w = i++;
                    if (w != 0)
                        sb.Append(',');
                    sb.Append(e.Key);
                    sb.Append(":");
                    // A null inner list prints as null here, although marshalling writes it
                    // exactly like an empty list.
                    if (e.Value != null)
                    {
                        sb.Append('[');
                        for (var q = 0; q < e.Value.Count; q++)
                        {
                            if (q != 0)
                                sb.Append(',');
                            sb.Append(e.Value[q]);
                        }
                        sb.Append("]");
                    }
                    else
                        sb.Append("null");
                }
                sb.Append("}");
            }
            else
                sb.Append("null");
            // Each entry renders as key:value. For example {1:100, 4:250} gives {1:100,4:250}, in
            // the dictionary's enumeration order.
            sb.Append(",equipment_slots:");
            if (equipment_slots != null)
            {
                sb.Append('{');
                var i = 0;
                foreach (var e in equipment_slots)
                {
                    var w = i++;
                    if (w != 0)
                        sb.Append(',');
                    sb.Append(e.Key);
                    sb.Append(":");
                    sb.Append(e.Value);
                }
                sb.Append("}");
            }
            else
                sb.Append("null");
            sb.Append(",rolechapterhistories:");
            if (rolechapterhistories != null)
            {
                sb.Append('[');
                for (var i = 0; i < rolechapterhistories.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(rolechapterhistories[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Int list rendered with bracket and comma rules like partners.
            sb.Append(",activity_point_award:");
            if (activity_point_award != null)
            {
                sb.Append('[');
                for (var i = 0; i < activity_point_award.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(activity_point_award[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",achievement_point_award:");
            if (achievement_point_award != null)
            {
                sb.Append('[');
                for (var i = 0; i < achievement_point_award.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(achievement_point_award[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",shops:");
            if (shops != null)
            {
                sb.Append('[');
                for (var i = 0; i < shops.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(shops[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",bounty_missions:");
            if (bounty_missions != null)
            {
                sb.Append('[');
                for (var i = 0; i < bounty_missions.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(bounty_missions[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",hero_lottery_statistics:");
            if (hero_lottery_statistics != null)
            {
                sb.Append('[');
                for (var i = 0; i < hero_lottery_statistics.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(hero_lottery_statistics[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Map rendered in the same key:value form as equipment_slots.
            sb.Append(",treasure_slots:");
            if (treasure_slots != null)
            {
                sb.Append('{');
                var i = 0;
                foreach (var e in treasure_slots)
                {
                    var w = i++;
                    if (w != 0)
                        sb.Append(',');
                    sb.Append(e.Key);
                    sb.Append(":");
                    sb.Append(e.Value);
                }
                sb.Append("}");
            }
            else
                sb.Append("null");
            // Int-to-int map rendered in the same form as equipment_slots.
            sb.Append(",daily_dungeons:");
            if (daily_dungeons != null)
            {
                sb.Append('{');
                var i = 0;
                foreach (var e in daily_dungeons)
                {
                    var w = i++;
                    if (w != 0)
                        sb.Append(',');
                    sb.Append(e.Key);
                    sb.Append(":");
                    sb.Append(e.Value);
                }
                sb.Append("}");
            }
            else
                sb.Append("null");
            sb.Append(",captains:");
            if (captains != null)
            {
                sb.Append('[');
                for (var i = 0; i < captains.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(captains[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",captain_planes:");
            if (captain_planes != null)
            {
                sb.Append('[');
                for (var i = 0; i < captain_planes.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(captain_planes[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",captain_record:");
            if (captain_record != null)
            {
                sb.Append('[');
                for (var i = 0; i < captain_record.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(captain_record[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",titles:");
            if (titles != null)
            {
                sb.Append('[');
                for (var i = 0; i < titles.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.AppendEx(titles[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Int scalar appended directly after its label.
            sb.Append(",titleInShow:").Append(titleInShow);
            sb.Append(",hero_awaken_joints:");
            if (hero_awaken_joints != null)
            {
                sb.Append('[');
                for (var i = 0; i < hero_awaken_joints.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(hero_awaken_joints[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Same nested rendering as hero_war_troops, but inner elements go through AppendEx
            // because they are GVipAward objects.
            sb.Append(",vip_bonuses:");
            if (vip_bonuses != null)
            {
                sb.Append('{');
                var i = 0;
                foreach (var e in vip_bonuses)
                {
                    var w = i++;
                    if (w != 0)
                        sb.Append(',');
                    sb.Append(e.Key);
                    sb.Append(":");
                    if (e.Value != null)
                    {
                        sb.Append('[');
                        for (var q = 0; q < e.Value.Count; q++)
                        {
                            if (q != 0)
                                sb.Append(',');
                            sb.AppendEx(e.Value[q]);
                        }
                        sb.Append("]");
                    }
                    else
                        sb.Append("null");
                }
                sb.Append("}");
            }
            else
                sb.Append("null");
            // Single object appended through AppendEx.
            sb.Append(",tower_remained_data:").AppendEx(tower_remained_data);
            sb.Append(",arena_obtained_records:");
            if (arena_obtained_records != null)
            {
                sb.Append('[');
                for (var i = 0; i < arena_obtained_records.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(arena_obtained_records[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",tower_obtained_records:");
            if (tower_obtained_records != null)
            {
                sb.Append('[');
                for (var i = 0; i < tower_obtained_records.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(tower_obtained_records[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Int-to-int map rendered as {key:value,...}.
            sb.Append(",team_dungeon_today_single_count:");
            if (team_dungeon_today_single_count != null)
            {
                sb.Append('{');
                var i = 0;
                foreach (var e in team_dungeon_today_single_count)
                {
                    var w = i++;
                    if (w != 0)
                        sb.Append(',');
                    sb.Append(e.Key);
                    sb.Append(":");
                    sb.Append(e.Value);
                }
                sb.Append("}");
            }
            else
                sb.Append("null");
            sb.Append(",team_dungeon_has_pass:");
            if (team_dungeon_has_pass != null)
            {
                sb.Append('[');
                for (var i = 0; i < team_dungeon_has_pass.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(team_dungeon_has_pass[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",hero_trial_chapter_award:");
            if (hero_trial_chapter_award != null)
            {
                sb.Append('[');
                for (var i = 0; i < hero_trial_chapter_award.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(hero_trial_chapter_award[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",team_dungeon_has_obatin_first_pass_reward:");
            if (team_dungeon_has_obatin_first_pass_reward != null)
            {
                sb.Append('[');
                for (var i = 0; i < team_dungeon_has_obatin_first_pass_reward.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(team_dungeon_has_obatin_first_pass_reward[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Int scalar appended directly after its label.
            sb.Append(",team_dungeon_total_time:").Append(team_dungeon_total_time);
            // Int-to-long map rendered as {key:value,...}.
            sb.Append(",gem_slots:");
            if (gem_slots != null)
            {
                sb.Append('{');
                var i = 0;
                foreach (var e in gem_slots)
                {
                    var w = i++;
                    if (w != 0)
                        sb.Append(',');
                    sb.Append(e.Key);
                    sb.Append(":");
                    sb.Append(e.Value);
                }
                sb.Append("}");
            }
            else
                sb.Append("null");
            sb.Append(",heroGot:");
            if (heroGot != null)
            {
                sb.Append('[');
                for (var i = 0; i < heroGot.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(heroGot[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            sb.Append(",heroRecommendHasObtainReward:");
            if (heroRecommendHasObtainReward != null)
            {
                sb.Append('[');
                for (var i = 0; i < heroRecommendHasObtainReward.Count; i++)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(heroRecommendHasObtainReward[i]);
                }
                sb.Append("]");
            }
            else
                sb.Append("null");
            // Last field, matching its position at the end of the declarations and of both
            // marshalling methods.
            sb.Append(",roleFactionIndispensableData:").AppendEx(roleFactionIndispensableData);
            // Closes the field block and the GRoleData wrapper opened at the start.
            sb.Append("}}");
            // Returns the same builder that was passed in, so the caller can keep appending.
            return sb;
        }
    }
}
