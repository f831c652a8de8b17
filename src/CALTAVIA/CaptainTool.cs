/*
 * Static helpers for captain progression. They read configuration tables through Config.Get and
 * Config.ReadFullDict, combine them with live player state from the Bean<RoleMan>,
 * Bean<CaptainMan>, Bean<HeroMan>, Bean<ItemMan> and Bean<HeroFashionMan> managers, and return
 * numbers, flags, attribute lists and display strings. Most calculations walk a captain's
 * grade_infos chain: every grade before the current one counts in full, and the current grade
 * counts its own grade entry plus only its first `level` per-level entries. Attribute totals are
 * merged into dictionaries keyed by attrset_id, seeded with zero packs from captainconst id lists
 * so that fixed rows always appear. Prestige lookups scan tables in enumeration order and expect
 * point thresholds to ascend.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CALTAVIA
{
    /// <summary>
    /// Every member is static and the class keeps no fields, so each result depends only on the
    /// arguments, the config tables and the manager state read at call time; TempList results are
    /// allocated here and released by the caller.
    /// </summary>
    public class CaptainTool
    {
        //———————————————————————————————————————————————————————————
        //原始阶段提升等级段：根据包含的等级数得出显示在某一段内取多少级
        //——————————————————————————————————————————————————————————
        public static int ToElementPrestigeShowLevel(int configLevel)
        {
            // Maps a 1-based prestige level to its position inside a block of
            // prestige_grade_include_level levels, cycling through 1..include_number. With a block
            // size of 10, levels 1 and 10 give 1 and 10, level 11 gives 1 again, and level 23
            // gives 3.
            var include_number = Config.captainconst.prestige_grade_include_level;
            // A block size of zero or less would make the modulo below divide by zero, so it
            // returns 0, meaning no position; the same value is used for levels below 1.
            if (include_number < 1)  return 0;
            if (configLevel < 1) return 0;
            // Subtracting 1 before the modulo and adding it back afterwards keeps the last level
            // of a block at include_number rather than 0: (20-1)%10+1 = 10, while (21-1)%10+1 = 1.
            return (configLevel-1) % include_number + 1;
        }

        //———————————————————————————————————————————————————————————
        //武将阵营相关
        //——————————————————————————————————————————————————————————
        public static string HeroElementName(HeroElement element)
        {
            // The element enum is cast to its integer value to use as the config key; when no row
            // exists the method returns string.Empty, and otherwise the row's name field goes
            // through Locale.L.
            var confHeroElement = Config.Get<ConfHeroElement>((int)element, false);
            if (confHeroElement != null)
            {
                return Locale.L(confHeroElement.name);
            }
            return string.Empty;
        }
        public static string HeroElementSprite(HeroElement element)
        {
            // Uses the same row as HeroElementName but returns icon_path as stored, without
            // passing it through Locale.L; string.Empty when the row is absent.
            var confHeroElement = Config.Get<ConfHeroElement>((int)element, false);
            if (confHeroElement != null)
            {
                return confHeroElement.icon_path;
            }
            return string.Empty;
        }
        //———————————————————————————————————————————————————————————
        //武将相关
        //———————————————————————————————————————————————————————————
        public static string FormatHeroRelationDesc(int heroRelationId)
        {
            // The result stays empty unless the relation row exists, is of type HRT_HERO and has
            // an ids array; any other relation type produces no text at all.
            var desc = "";
            var confRelation = Config.Get<ConfHeroRelation>(heroRelationId, false);
            if (confRelation != null && confRelation.type == ConfHeroRelation.HeroRelationType.HRT_HERO 
                && confRelation.ids != null)
            {
                var size = confRelation.ids.Length;
                // Appends each listed hero's NameWithColor in array order, adding the "and" text
                // after every entry except the one at the last array index. Ids without a ConfHero
                // row add nothing.
                for (int i = 0; i < size; ++i)
                {
                    var confHero = Config.Get<ConfHero>(confRelation.ids[i], false);
                    if (confHero != null)
                    {
                        desc += confHero.NameWithColor;
                        if (i < size-1)
                        {
                            desc += Locale.L("ui.captain.hero.relation.desc.and");
                        }
                    }
                }
                // The joined names become the first argument of the "last" template, together with
                // the relation Name and an attribute description computed for the role's current
                // RoleMan level, and the result replaces desc entirely.
                desc = Locale.L("ui.captain.hero.relation.desc.last", desc, confRelation.Name, 
                    confRelation.GetCaptainAttributeDescription(Bean<RoleMan>.Instance.GetLevel()));
            }
            return desc;
        }
        //———————————————————————————————————————————————————————————
        //特殊实性计算相关方面
        public static string FormatElementPrestigeLevelAttr(HeroElement element, int prestigeLevel = -1)
        {
            // Builds one line of AttrSetDesc texts for a single prestige level of an element,
            // looked up from the element's ConfPrestigeUpgrade row.
            var attrDesc = "";
            var confData = Config.Get<ConfPrestigeUpgrade>((int)element, false);
            ConfPrestigeLevelInfo conf = null;
            if (confData != null)
            {
                // The default -1, or any other negative value, means "use the player's current
                // prestige level for this element" from RoleMan; 0 or more is taken as given.
                var level = prestigeLevel > -1 ? prestigeLevel:Bean<RoleMan>.Instance.GetPrestigeLevel(element);
                // Prestige levels are 1-based positions in level_infos, so level 1 reads index 0.
                // Level 0, or a level past the array length, leaves conf null and the method
                // returns an empty string.
                if (level > 0 && level <= confData.level_infos.Length)
                {
                    conf = confData.level_infos[level - 1];
                }
            }
            if (conf != null)
            {
                var adds = "";
                if (conf.attr_sets != null && conf.attr_sets.Length > 0)
                {
                    for (int j = 0, size = conf.attr_sets.Length; j < size; ++j)
                    {
                        var setPack = conf.attr_sets[j];
                        if (setPack != null)
                        {
                            // Each description is appended after a space, so the result carries a
                            // leading space: two sets give " A B" rather than "A B".
                            adds = string.Format("{0} {1}", adds, setPack.AttrSetDesc);
                        }
                    }
                }
                attrDesc = adds;
            }//if
            return attrDesc;
        }
        public static string FormatElementPrestigeLevelAttrOnlyForUpgradeUI(HeroElement element, ConfPrestigeLevelInfo conf)
        {
            // Same output shape as the other overloads, but each configured set is first looked up
            // by attrset_id in CaptainMan's temporary packs for the upgrade display; a non-null
            // temporary pack supplies the text, otherwise the config pack's own AttrSetDesc is
            // used.
            var attrDesc = "";
            var heroElementName = HeroElementName(element);
            if (conf != null)
            {
                var adds = "";
                if (conf.attr_sets != null && conf.attr_sets.Length > 0)
                {
                    for (int j = 0, size = conf.attr_sets.Length; j < size; ++j)
                    {
                        var setPack = conf.attr_sets[j];
                        if (setPack != null)
                        {
                            var tempSetPack = Bean<CaptainMan>.Instance.GetTempAttrSetPacksForUngradeShow(setPack.attrset_id);
                            if (tempSetPack != null)
                                adds = string.Format("{0} {1}", adds, tempSetPack.AttrSetDesc);
                            else adds = string.Format("{0} {1}", adds, setPack.AttrSetDesc);
                        }
                    }
                }
                attrDesc = adds;
            }
            return attrDesc;
        }
        public static string FormatElementPrestigeLevelAttr(HeroElement element, ConfPrestigeLevelInfo conf)
        {
            // The caller supplies the ConfPrestigeLevelInfo directly instead of a level number; a
            // null conf gives an empty string, and the text otherwise matches the level-based
            // overload, leading space included.
            var attrDesc = "";
            var heroElementName = HeroElementName(element);
            if (conf != null)
            {
                var adds = "";
                if (conf.attr_sets != null && conf.attr_sets.Length > 0)
                {
                    for (int j = 0, size = conf.attr_sets.Length; j < size; ++j)
                    {
                        var setPack = conf.attr_sets[j];
                        if (setPack != null)
                        {
                            adds = string.Format("{0} {1}", adds, setPack.AttrSetDesc);
                        }
                    }
                }
                attrDesc = adds;
            }
            return attrDesc;
        }

        //———————————————————————————————————————————————————————————
        //阶段相关
        //———————————————————————————————————————————————————————————
        public static void GetElementPrestigeGradeLevelMinMax(int level, out int minLevel, out int maxLevel)
        {
            // Returns, through the out parameters, the first and last level of the block that
            // `level` falls into, where every block holds prestige_grade_include_level levels.
            var include_number = Config.captainconst.prestige_grade_include_level;
            // These defaults, 1..include_number, are what the caller receives when the block size
            // is zero or negative, because the division below is then skipped.
            minLevel = 1; maxLevel = include_number;
            if (include_number > 0)
            {
                // The division uses `level` itself, not level-1, so a level on a block boundary
                // lands in the next block: with 10 levels per block, level 9 gives 1..10 while
                // levels 10 and 15 both give 11..20.
                var minGrade = level / include_number;
                minLevel = minGrade * include_number + 1;
                maxLevel = minGrade * include_number + include_number;
            }    
        }
        public static string ForElementPrestigeLevelToGradeLevel(HeroElement element,int level)
        {
            var desc = "";
            // Splits a level into a block number (level / include_number) and a remainder, then
            // formats both with the element name. With 10 per block, level 23 gives block 2,
            // remainder 3, and level 20 gives block 2, remainder 0.
            var include_number = Config.captainconst.prestige_grade_include_level;
            if (include_number > 0)
            {
                var gradeLevel = level / include_number;
                var gLevel = 0;
                // Levels below 1 force the remainder to 0; the block number still comes from plain
                // integer division. A non-positive block size skips everything and returns an
                // empty string.
                if (level < 1) gLevel = 0;
                else
                    gLevel = level % include_number;
                desc = Locale.L("ui.captain.element.prestige.grade.level", HeroElementName(element), gradeLevel, gLevel);
            }
            return desc;
        }

        //用阶段值计算得出：对应阶段的hero等级是？
        public static int GetElementPrestigeRelatedMaxLevel(HeroElement element, int prestige)
        {
            // Finds the prestige level reached with a given prestige value for one element,
            // returning 0 when the element has no row or no threshold is met.
            var confPrestige = Config.Get<ConfPrestigeUpgrade>((int)element, false);
            if (confPrestige != null)
            {
                ConfPrestigeLevelInfo info = null;
                // The scan never breaks early, so the last entry in array order whose point is at
                // or below prestige wins. With points [0, 100, 300] and prestige 150 the result is
                // the level of the second entry.
                for (var i = 0; i < confPrestige.level_infos.Length; i++)
                {
                    if (confPrestige.level_infos[i].point <= prestige)
                        info = confPrestige.level_infos[i];
                }
                if (info != null) return info.level;
            }
            return 0;
        }

        //———————————————————————————————————————————————————————————
        //获取武将阵营等级属性列表
        //———————————————————————————————————————————————————————————
        //元素阶段升级新的【TEMP临时】
        public static TempList<ConfCommonAttrSetPack> HeroElementPrestigeAttrsTempList(HeroElement element, int fromLevel, int toLevel)
        {
            // Totals the attribute sets granted by every prestige level whose level field lies in
            // fromLevel..toLevel inclusive, returning one pack per attrset_id. The TempList is
            // allocated even when the element has no config row, so the caller must always release
            // it.
            var temp = TempList<ConfCommonAttrSetPack>.Alloc();
            var confPrestige = Config.Get<ConfPrestigeUpgrade>((int)element, false);
            if (confPrestige != null && confPrestige.level_infos != null)
            {
                // Seeding the ids from prestige_levelup_attrset_ids with zero counts makes those
                // attributes appear in the result even when no level in the range grants them.
                var tempset = new Dictionary<int, ConfCommonAttrSetPack>();
                if (Config.captainconst.prestige_levelup_attrset_ids != null)
                {
                    foreach (var setid in Config.captainconst.prestige_levelup_attrset_ids)
                        tempset[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };
                }
                for (int i = 0; i < confPrestige.level_infos.Length; i++)
                {
                    // Levels are selected by the level field of each entry rather than by array
                    // position, so the order of level_infos does not change which entries are
                    // summed.
                    if (confPrestige.level_infos[i] != null 
                        && confPrestige.level_infos[i].level >= fromLevel 
                        && confPrestige.level_infos[i].level <= toLevel
                        )
                    {
                        foreach (var attr in confPrestige.level_infos[i].attr_sets)
                        {
                            if (attr != null)
                            {
                                // Repeated ids accumulate: two levels each granting 5 of set 7
                                // produce a single pack for set 7 with count 10.
                                if (tempset.ContainsKey(attr.attrset_id))
                                {
                                    var set = tempset[attr.attrset_id];
                                    set.attrset_count = set.attrset_count + attr.attrset_count;
                                }
                                else
                                {
                                    // Ids outside the seed list get a fresh pack copying the
                                    // count, so neither branch writes into the config's own pack
                                    // objects.
                                    tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                        { attrset_id = attr.attrset_id, attrset_count = attr.attrset_count });
                                }
                            }
                        }
                    }
                }
                foreach (var set in tempset.Values)
                {
                    temp.Add(set);
                }
            }
            return temp;
        }
        //阶段升级新的（list老的不带单位m，新的带单位m）
        public static List<ConfCommonAttrSetPack> HeroElementPrestigeAttrs(HeroElement element, int fromLevel, int toLevel)
        {
            // Same aggregation as HeroElementPrestigeAttrsTempList, returned as an ordinary List
            // that needs no release; both methods must be changed together to keep their totals
            // equal.
            var list = new List<ConfCommonAttrSetPack>();
            var confPrestige = Config.Get<ConfPrestigeUpgrade>((int)element, false);
            if (confPrestige != null && confPrestige.level_infos != null)
            {
                var tempset = new Dictionary<int, ConfCommonAttrSetPack>();
                if (Config.captainconst.prestige_levelup_attrset_ids != null)
                {
                    foreach (var setid in Config.captainconst.prestige_levelup_attrset_ids)
                        tempset[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };
                }
                for (int i = 0; i < confPrestige.level_infos.Length; i++)
                {
                    if (confPrestige.level_infos[i] != null 
                    && confPrestige.level_infos[i].level >= fromLevel
                    && confPrestige.level_infos[i].level <= toLevel
                    )
                    {
                        foreach (var attr in confPrestige.level_infos[i].attr_sets)
                        {
                            if (attr != null)
                            {
                                if (tempset.ContainsKey(attr.attrset_id))
                                {
                                    var set = tempset[attr.attrset_id];
                                    set.attrset_count = set.attrset_count + attr.attrset_count;
                                }
                                else
                                {
                                    tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                        { attrset_id = attr.attrset_id, attrset_count = attr.attrset_count });
                                }
                            }
                        }
                    }
                }
                foreach (var set in tempset.Values)
                {
                    list.Add(set);
                }
            }
            return list;
        }

        //———————————————————————————————————————————————————————————
        //经验道具的经验值排序
        //———————————————————————————————————————————————————————————
        public static int SortCaptainItemConfByExpLowToHigh(ConfItemCaptain a, ConfItemCaptain b)
        {
            // Comparison for sorting captain exp items from low to high exp; equal exp falls back
            // to ascending id so the order is stable across calls.
            if (a.exp != b.exp) return a.exp.CompareTo(b.exp);
            return a.id.CompareTo(b.id);
        }
        public static int SortCaptainItemConfByExpHighToLow(ConfItemCaptain a, ConfItemCaptain b)
        {
            // Reverses only the exp comparison; ties are still broken by ascending id, not
            // descending.
            if (a.exp != b.exp) return b.exp.CompareTo(a.exp);
            return a.id.CompareTo(b.id);
        }

        //———————————————————————————————————————————————————————————
        // 为了显示对某个阵营的已激活武将列表
        // 有DataCaptain数据结构
        // 先按照DataCaptain的Quality决定排列，然后是id
        //———————————————————————————————————————————————————————————
        public static int SortForHeroElementRelatedCaptainList(DataCaptain a, DataCaptain b)
        {
            // Captains with higher Quality sort first; among equal qualities the lower CaptainId
            // comes first.
            if (a.Quality != b.Quality) return b.Quality.CompareTo(a.Quality);
            return a.CaptainId.CompareTo(b.CaptainId);
        }
        //———————————————————————————————————————————————————————————
        //配表相关，等级相关的计算
        //———————————————————————————————————————————————————————————
        public static ConfCaptainGrade GetConfGrade(int captainId, int grade)
        {
            // `grade` is a 0-based index into the captain's grade_infos array, whose elements are
            // ConfCaptainGrade ids. Negative grades return null before any lookup, and grades at
            // or past the array length also return null.
            if(grade < 0) return null;
            var conf = Config.Get<ConfCaptainUpgrade>(captainId, true);
            if (conf == null || grade >= conf.grade_infos.Length) return null;
            return Config.Get<ConfCaptainGrade>(conf.grade_infos[grade], true);
        }
        //武将v基础等级 + 阶的基础显示等级 = 显示等级
        public static int GetCaptainShowLevel(int captainId, int grade, int level)
        {
            // Display level = the grade row's base_show_level plus the level within that grade; a
            // base of 20 with level 5 shows 25. Without a grade row the raw level is returned
            // unchanged.
            var gradeConf = GetConfGrade(captainId, grade);
            if (gradeConf != null)
            {
                return gradeConf.base_show_level + level;
            }
            return level;
        }
        public static int GetCaptainShowLevel(DataCaptain dataCaptain)
        {
            // A null captain is shown as level 1, not 0.
            if (dataCaptain == null) return 1;
            return GetCaptainShowLevel(dataCaptain.CaptainId, dataCaptain.grade, dataCaptain.level);
        }
        //获取武将对应阶段的等级经验需求
        public static int LevelUpExpNeed(int captainId, int grade, int level)
        {
            // Follows the chain captain → grade_infos[grade] → ConfCaptainGrade → levelup_exps
            // table and returns the entry at index `level`, the exp needed to leave that level.
            // Any missing link, or a grade or level outside its array, returns 0.
            var confData = Config.Get<ConfCaptainUpgrade>(captainId, true);
            if (confData != null && confData.grade_infos != null)
            {
                if(grade > -1 &&  grade < confData.grade_infos.Length){
                    var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[grade], true);
                    if (confGrade != null)
                    {
                        var confExp = Config.Get<ConfCaptainGradeLevelUpExp>(confGrade.levelup_exps_id, true);
                        if (confExp != null)
                        {
                            if (level > -1 && level < confExp.levelup_exps.Length)
                            {
                                return confExp.levelup_exps[level];
                            }
                        }
                    }
                }
            }
            return 0;
        }

        //为了突破，获取武将库存的指定武将碎片的，等级最低的那个DataHero
        public static DataHero GetMostLowLevelHero(ConfCost cost)
        {
            // Only costs of type GOODS_HERO are resolved, by passing cost_id to
            // HeroMan.GetHeroByCfgId; every other cost type yields null.
            if (cost.cost_type == EGoodsType.GOODS_HERO)
            {
                return Bean<HeroMan>.Instance.GetHeroByCfgId(cost.cost_id, false);
            }
            return null;
        }

        //是否有武将需要提示吃掉
        public static bool IsUpgradeNeedHeroConfirm(DataCaptain captain, out List<DataHero> heroes)
        {
            // The list is created before any check, so callers always receive a non-null list,
            // even when the result is false.
            heroes = new List<DataHero>();
            // The costs inspected are those of the next grade (grade + 1); at the final grade
            // GetConfGrade returns null and the method returns false.
            var conf = GetConfGrade(captain.CaptainId, captain.grade + 1);
            if (conf != null)
            {
                for (int i = 0, size = conf.upgrade_costs.Length; i < size; ++i)
                {
                    var cost = conf.upgrade_costs[i];
                    if (cost.cost_type == EGoodsType.GOODS_HERO)
                    {
                        var needCount = cost.cost_count;
                        var ownedCount = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost);
                        // A hero cost the player cannot fully cover ends the method with false
                        // straight away; any heroes already added stay in the out list.
                        if (needCount > ownedCount)
                            return false;

                        var hero = GetMostLowLevelHero(cost);
                        // Only heroes above level 1 are collected; a level-1 hero alone does not
                        // make the method return true.
                        if (hero != null && hero.level > 1)
                            heroes.Add(hero);
                    }
                }
            }
            return heroes.Count > 0;
        }

        /// <summary>
        /// 计算当前附魂石及属于同阵营的武将，全部用来升级，还需要多少个经验道具（经验道具颗粒制矿物性升级）
        /// </summary>
        public static int CountOfItemsForLevelUpToNextGrade(DataCaptain captain, ConfItemCaptain captainItem)
        {
            // Returns how many of captainItem are needed to finish every remaining level of the
            // current grade: the levelup_exps entries from index captain.level to the end, minus
            // the exp already banked, divided by the item's exp and rounded up.
            if (captain == null || captainItem == null) return 0;
            var exp = 0;
            var confData = captain.UpgradeConf;//配表数据
            if (confData != null && confData.grade_infos != null)
            {
                if(captain.grade > -1 && captain.grade < confData.grade_infos.Length)
                {
                    var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], false);
                    if(confGrade != null)
                    {
                        var confExp = Config.Get<ConfCaptainGradeLevelUpExp>(confGrade.levelup_exps_id, true);
                        if (confExp != null)
                        {
                            //获取当前等级升级到下一个等级需要多少点矿物性
                            for(int i = captain.level, size = confExp.levelup_exps.Length; i < size; ++i)
                            {//for
                                // Worked example: table [100, 200, 300] at level 1 sums 200 + 300
                                // = 500; with 50 exp banked, 450 remains.
                                exp += confExp.levelup_exps[i];
                            }//for
                        }
                    }
                }
            }
            //用exp矿物性值和captainItem道具的exp矿物性值进行，需要多少个captainItem道具
            var itemExp = captainItem.exp;
            // If the grade or exp row is missing, the sum stays 0 and subtracting banked exp makes
            // it zero or negative, which yields 0 items below.
            exp -= (int)captain.exp;
            if (exp > 0 && itemExp > 0)
            {
                var remainder = exp % itemExp;
                // Ceiling division: 450 exp with 60-exp items gives 450 / 60 = 7 remainder 30, so
                // 8 items.
                if(remainder > 0) return exp / itemExp +1;
                else return exp / itemExp;
            }    
            return 0;
        }
        //计算等级从出生到当前都用了多少Exp
        public static int LevelUpFromBornExpNeed(DataCaptain captain)
        {
            // Total exp ever put into the captain: banked exp, plus every levelup_exps entry of
            // each earlier grade, plus the first captain.level entries of the current grade.
            if (captain == null) return 0;
            var exp = (int)captain.exp;
            var confData = captain.UpgradeConf;//配表数据
            if (confData != null && confData.grade_infos != null)
            {
                if(captain.grade > -1 && captain.grade < confData.grade_infos.Length)
                {
                    // Worked example: grade 1, level 2, 5 exp banked, grade 0 table [10, 20],
                    // grade 1 table [30, 40, 50] gives 5 + 30 + 30 + 40 = 105. A grade outside
                    // grade_infos returns only the banked exp.
                    for(var i = 0; i < captain.grade; ++i)
                    {
                        var confgrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[i], true);
                        if (confgrade != null)
                        {
                            var confExp = Config.Get<ConfCaptainGradeLevelUpExp>(confgrade.levelup_exps_id, true);
                            if (confExp != null)
                            {
                                foreach (var itemExp in confExp.levelup_exps)
                                {
                                    exp += itemExp;
                                }
                            }
                        }
                    }
                    var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                    if(confGrade != null)
                    {
                        var confExp = Config.Get<ConfCaptainGradeLevelUpExp>(confGrade.levelup_exps_id, true);
                        if (confExp != null)
                        {//for
                            for(int i = 0, size = confExp.levelup_exps.Length; i < size && i < captain.level; ++i)
                            {
                                exp += confExp.levelup_exps[i];
                            }//for
                        }
                    }
                }
            }
            return exp;
        }
        //计算阶进化的时候需要消耗的钻石数量，从武将阶配表获取
        public static ConfCost CaptainRebornCostCash(DataCaptain captain)
        {
            if (captain != null)
            {
                // The reborn cost table is keyed by the current grade number itself, not by grade
                // + 1 or a grade_infos entry; only the first cost in the row is returned, and null
                // when the row or its costs are absent.
                var confCost = Config.Get<ConfCaptainRebornCost>(captain.grade, true);
                if (confCost != null && confCost.costs != null && confCost.costs.Length > 0)
                {
                    return confCost.costs[0];
                }
            }
            return null;
        }
        //如果突破，需要的道具
        public static ConfCost[] CaptainUpgradeCosts(DataCaptain captain)
        {
            if (captain != null)
            {
                var confData = captain.UpgradeConf;
                if (confData != null && confData.grade_infos != null)
                {
                    // A next grade must exist (grade < Length - 1); the next grade's upgrade_costs
                    // array is returned as stored, and null is returned at the final grade.
                    if (captain.grade > -1 && captain.grade < confData.grade_infos.Length -1)
                    {
                        var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade + 1], true);
                        if (confGrade != null)
                        {
                            return confGrade.upgrade_costs;
                        }
                    }
                }
            }
            return null;
        }
        //根据元素当前的特殊值（声望值），求出对应等级
        public static int ComputeHeroElementPrestigeLevel(int element, int prestige)
        {
            // Maps a prestige value to a level by walking level_infos in order and stopping at the
            // first threshold above it, returning the level of the last entry passed.
            var confData = Config.Get<ConfPrestigeUpgrade>(element, false);
            if(confData != null)
            {
                ConfPrestigeLevelInfo target = null;
                for(int i = 0, size = confData.level_infos.Length; i < size; ++i)
                {
                    // Unlike GetElementPrestigeRelatedMaxLevel this breaks early, so it depends on
                    // ascending point values. With points [0, 100, 300], prestige 299 gives the
                    // second entry's level and prestige -1 gives 0.
                    if (prestige < confData.level_infos[i].point)
                    {
                        break;
                    }
                    target = confData.level_infos[i];
                }
                if (target != null) return target.level;
            }
            return 0;
        }
        //特殊属性（声望）是否会减少导致现实属性值减少
        public static bool DoesDataCaptainRebornDecreasePrestigeLevel(DataCaptain captain)
        {
            if(captain != null)
            {
                // Simulates a reborn: subtracts this captain's prestige contribution from the
                // element's current prestige and compares the recomputed level with the level
                // RoleMan reports now.
                var decrease = PrestigeDecreasedWhenReborn(captain);
                var oldPrestige = Bean<RoleMan>.Instance.GetPrestige((HeroElement)captain.HeroElement);
                var curLevel = Bean<RoleMan>.Instance.GetPrestigeLevel((HeroElement)captain.HeroElement);
                var newLevel = ComputeHeroElementPrestigeLevel(captain.HeroElement, oldPrestige - decrease);
                // Example: with thresholds [0, 100, 300], current prestige 350 (level of the 300
                // entry) and a decrease of 100 leave 250, which maps to the 100 entry, so the
                // method returns true.
                return newLevel < curLevel;
            }
            return false;
        }
        //进化时武将会扣除的特殊值总数（声望）
        public static int PrestigeDecreasedWhenReborn(DataCaptain captain)
        {
            if(captain != null)
            {
                // Sums the prestige earned through grades and levels: for every earlier grade its
                // prestige_bonus plus all GOODS_PRESTIGE level-up bonuses, then for the current
                // grade its prestige_bonus plus the GOODS_PRESTIGE bonuses of its first
                // captain.level entries. base_prestige is not included here.
                var prestige = 0;
                var confData = Config.Get<ConfCaptainUpgrade>(captain.CaptainId, true);
                if(confData != null && confData.grade_infos != null)
                {
                    for(int i = 0, size = confData.grade_infos.Length; i < captain.grade && i < size; ++i)
                    {
                        var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[i], true);
                        if(confGrade != null) 
                        {
                            if (confGrade.prestige_bonus != null)
                                prestige += confGrade.prestige_bonus.bonus_count;

                            var confAttr = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                            if(confAttr != null && confAttr.levelup_bonuses != null)
                            {
                                for(int j = 0, sz = confAttr.levelup_bonuses.Length; j < sz; ++j)
                                {
                                    var bonus = confAttr.levelup_bonuses[j];
                                    // Bonuses of any other goods type are ignored, so only
                                    // prestige rewards count towards the total.
                                    if(bonus != null && bonus.bonus_type == EGoodsType.GOODS_PRESTIGE)
                                    {
                                        prestige += bonus.bonus_count;
                                    }
                                }
                            }
                        }
                    }//for

                    // The current grade's prestige_bonus is counted in full even at level 0,
                    // because it is reached on entering the grade.
                    var confGrade2 = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                    if(confGrade2 != null)
                    {
                        if (confGrade2.prestige_bonus != null)
                            prestige += confGrade2.prestige_bonus.bonus_count;

                        var confAttr2 = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade2.levelup_attributes_id, true);
                        if (confAttr2 != null && confAttr2.levelup_bonuses != null)
                        {
                            // `i < captain.level` limits the current grade to the levels actually
                            // gained: at level 3 only entries 0, 1 and 2 count.
                            for (int i = 0, size = confAttr2.levelup_bonuses.Length; i < size && i < captain.level; ++i)
                            {
                                var bonus = confAttr2.levelup_bonuses[i];
                                if (bonus != null && bonus.bonus_type == EGoodsType.GOODS_PRESTIGE)
                                {
                                    prestige += bonus.bonus_count;
                                }
                            }
                        }
                    }//if
                }
                return prestige;
            }
            return 0;
        }

        //武将阶数和等级增加的特殊值（glory声望）--- 仅至本等级，如果没有升到下一级的话
        public static int PrestigeAddedFromCaptain(DataCaptain captain)
        {
            if(captain != null)
            {
                // Same grade and level sum as PrestigeDecreasedWhenReborn, plus base_prestige for
                // captains with status CAPTAIN_OBTAINED, so for an obtained captain the two
                // results differ by exactly base_prestige.
                var prestige = 0;
                var confData = Config.Get<ConfCaptainUpgrade>(captain.CaptainId, true);
                //激活的时候增加：激活成功后，calculate加成，如果CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED
                if(confData != null && captain.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED)
                prestige += confData.base_prestige;

                // The loops below repeat those of PrestigeDecreasedWhenReborn line for line; a
                // change to one sum needs the same change in the other for the two totals to stay
                // aligned.
                if(confData != null && confData.grade_infos != null)
                {
                    for(int i = 0, size = confData.grade_infos.Length; i < captain.grade && i < size; ++i)
                    {
                        var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[i], true);
                        if(confGrade != null) 
                        {
                            if (confGrade.prestige_bonus != null)
                                prestige += confGrade.prestige_bonus.bonus_count;

                            var confAttr = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                            if(confAttr != null && confAttr.levelup_bonuses != null)
                            {
                                for(int j = 0, sz = confAttr.levelup_bonuses.Length; j < sz; ++j)
                                {
                                    var bonus = confAttr.levelup_bonuses[j];
                                    if(bonus != null && bonus.bonus_type == EGoodsType.GOODS_PRESTIGE)
                                    {
                                        prestige += bonus.bonus_count;
                                    }
                                }
                            }
                        }
                    }//for

                    var confGrade2 = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                    if(confGrade2 != null)
                    {
                        if (confGrade2.prestige_bonus != null)
                            prestige += confGrade2.prestige_bonus.bonus_count;

                        var confAttr2 = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade2.levelup_attributes_id, true);
                        if (confAttr2 != null && confAttr2.levelup_bonuses != null)
                        {
                            for (int i = 0, size = confAttr2.levelup_bonuses.Length; i < size && i < captain.level; ++i)
                            {
                                var bonus = confAttr2.levelup_bonuses[i];
                                if (bonus != null && bonus.bonus_type == EGoodsType.GOODS_PRESTIGE)
                                {
                                    prestige += bonus.bonus_count;
                                }
                            }
                        }
                    }//if
                }
                return prestige;
            }
            return 0;
        }    

        //———————————————————————————————————————————————————————————
        //判断当前状态的武将是否可以升级，满级突破
        //———————————————————————————————————————————————————————————
        public static bool CaptainCanUpgrade(DataCaptain captain)
        {
            // True only when a next grade exists and the captain has filled every level of the
            // current grade. A table with 3 levelup_exps entries allows levels 0..3, and level 3
            // is the full one.
            if(captain == null) return false;
            var confData = captain.UpgradeConf;
            if (confData != null && confData.grade_infos != null && captain.grade < confData.grade_infos.Length - 1)
            {
                var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                if(confGrade != null)
                {
                    var confExp = Config.Get<ConfCaptainGradeLevelUpExp>(confGrade.levelup_exps_id, true);
                    if(confExp != null)
                    {
                        return captain.level == confExp.levelup_exps.Length;
                    }            
                }
            }
            return false;
        }
        public static bool CaptainUpgradeConditionsSatisfied(DataCaptain captain)
        {
            // Every condition of the next grade must pass IsCaptainUpgradeConditionSatisfed; the
            // first failure returns false, and a grade with an empty condition list counts as
            // satisfied.
            if (captain == null) return false;
            var confData = captain.UpgradeConf;
            if (confData != null && confData.grade_infos != null && captain.grade < confData.grade_infos.Length - 1)
            {
                var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade + 1], true);
                if(confGrade != null)
                {
                    var conditions = confGrade.upgrade_conditions;//条件
                    foreach(var condition in conditions)
                    {
                        if(!IsCaptainUpgradeConditionSatisfed(condition))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            return false;
        }
        public static bool CaptainUpgradeCostEnough(DataCaptain captain)
        {
            // Checks that every upgrade cost of the next grade can be paid. Hero costs are counted
            // through HeroMan; all other costs go to ItemMan.CheckCostEnough with 1 as the second
            // argument.
            if (captain == null) return false;
            var confData = captain.UpgradeConf;
            if (confData != null && confData.grade_infos != null && captain.grade < confData.grade_infos.Length - 1)
            {
                var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade + 1], true);
                if(confGrade != null)
                {
                    var costs = confGrade.upgrade_costs;//消耗
                    foreach(var cost in costs)
                    {
                        if (cost.cost_type == EGoodsType.GOODS_HERO)
                        {
                            int heroCount = Bean<HeroMan>.Instance.GetHeroCountByCfgId(cost.cost_id, 0, false, false);
                            // One copy is removed from the count when a hero of that config is in
                            // a troop or assisting. Example: 3 owned copies, one in a troop, cost
                            // 3: 2 < 3, so false.
                            if (Bean<HeroMan>.Instance.IsInTroopOrAssistByCfgId(cost.cost_id))
                                heroCount--;
                            if (heroCount < cost.cost_count)
                                return false;
                        }
                        else
                        {
                            if (!Bean<ItemMan>.Instance.CheckCostEnough(cost, 1))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
            }
            return false;
        }
        //判断当前状态的武将是否满级
        public static bool CaptainGradeAndLevelMax(DataCaptain captain)
        {
            // Full maximum needs both conditions: the captain is on the last grade index and its
            // level equals the number of levelup_exps entries of that grade.
            if (captain == null) return false;
            var confData = captain.UpgradeConf;
            if (confData != null && confData.grade_infos != null && captain.grade == confData.grade_infos.Length - 1)
            {
                var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                if(confGrade != null)
                {
                    var confExp = Config.Get<ConfCaptainGradeLevelUpExp>(confGrade.levelup_exps_id, true);
                    if(confExp != null)
                    {
                        return captain.level == confExp.levelup_exps.Length;
                    }            
                }
            }
            return false;
        }
        //武将未满阶
        public static bool CaptainNotReachMaxLevelCurrentGrade(DataCaptain captain)
        {
            // True while levels remain in the current grade, on any grade including the final one;
            // a missing row at any step gives false.
            if (captain == null) return false;
            var confData = captain.UpgradeConf;
            if (confData != null && confData.grade_infos != null && captain.grade < confData.grade_infos.Length)
            {
                var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                if(confGrade != null)
                {
                    var confExp = Config.Get<ConfCaptainGradeLevelUpExp>(confGrade.levelup_exps_id, true);
                    if(confExp != null)
                    {
                        return captain.level < confExp.levelup_exps.Length;
                    }            
                }
            }
            return false;
        }

        //计算所有武将等级升级需求的道具，是否已经足够？
        public static bool CaptainLevelUpCostEnough(DataCaptain captain)
        {
            // Checks whether the exp items owned for the captain's element can cover the shortfall
            // to the next level. When banked exp already meets the requirement the method returns
            // false, not true.
            if (captain == null) return false;
            //每升1级所需的经验
            var iNeedOneLevelExp = LevelUpExpNeed(captain.CaptainId, captain.grade, captain.level);
            // 经验质量不够
            if (captain.exp < iNeedOneLevelExp)
            {
                // The shortfall is kept as a long and reduced by ownedCount * item exp for each
                // owned item kind.
                long exp = iNeedOneLevelExp - captain.exp;
                // 枚举此阵营相关的经验道具
                using (var captains = Bean<CaptainMan>.Instance.GetHeroElementRelatedCaptainItemConfs(captain.HeroElement, true))
                {
                    // 计算可以使用的经验
                    foreach (var c in captains)
                    {
                        var ownedCount = Bean<ItemMan>.Instance.GetItemCostOwnedCount(EGoodsType.GOODS_ITEM, c.id);
                        if (ownedCount > 0)
                        {
                            // Item kinds are used in list order and true is returned as soon as
                            // the shortfall is covered. Example: need 100 with 30 banked leaves
                            // 70; two items of 40 exp take it to -10, so true.
                            exp -= ownedCount * c.exp;
                            if (exp <= 0)
                                return true;
                        }
                    }
                }
                return false;
            }
            return false;
        }

        //下一个阶段需要的声望值
        public static int UpgradePrestigeNeed(int grade)
        {
            // Reads ConfCaptainTitle row grade + 1, the same key convention CaptainGradeTitle
            // uses, and returns its prestige; -1 marks a missing row so it can be told apart from
            // a real requirement of 0.
            var conf = Config.Get<ConfCaptainTitle>(grade + 1, false);
            if (conf != null)
            {
                return conf.prestige;
            }
            return -1;
        }
        //计算增加经验后的等级情况---未突破
        public static bool CheckCaptainAddExpResult(DataCaptain captain, long addExp, out int newLevel, out long newExp)
        {
            // The out values start as the captain's current state, so they stay valid when the
            // method returns false because the current grade is already full.
            newLevel = captain.level;
            newExp = captain.exp;
            if(CaptainNotReachMaxLevelCurrentGrade(captain))
            {
                //获取当前等级对应的经验升级值
                var confData = captain.UpgradeConf;
                var confGrrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                var confExp = Config.Get<ConfCaptainGradeLevelUpExp>(confGrrade.levelup_exps_id, true);
                var exp = captain.exp;
                var level = captain.level;
                // Each pass fills one level. The step expressions run left to right: level
                // advances, addExp loses (need - exp) using exp before it is reset, then exp drops
                // to 0 for the new level.
                for(long need = 0 ; addExp > 0; level++, addExp -= (need - exp), exp = 0)
                {
                    // Reaching the end of the table stops the simulation at the grade's last
                    // level; exp left over at that point is not kept in newExp.
                    if (level >= confExp.levelup_exps.Length)
                    {
                        break;
                    }
                    need = confExp.levelup_exps[level];
                    // Worked example: table [100, 200], level 0, 30 exp, adding 300. Pass 1 needs
                    // 100, reaches level 1 with 230 left; pass 2 needs 200, reaches level 2 with
                    // 30 left; pass 3 hits the table end, giving newLevel 2, newExp 0.
                    if (exp + addExp < need)
                    {
                        exp += addExp;
                        break;
                    }//if
                }//for
                newLevel = level;
                newExp = exp;
                return true;
            }//if
            return false;
        }
        //当前阶，仅限当前阶从某段等级开始到某段等级结束，的特殊值增加
        public static int PrestigeAddedOnlyForSpecialGradeAndSpecialLevel(int captainId, int grade, int fromLevel, int toLevel)
        {
            // Sums bonus_count over level-up bonuses at indices fromLevel..toLevel-1 of one grade,
            // counting every bonus type, unlike the prestige sums above. From 2 to 5 reads indices
            // 2, 3 and 4; an empty or reversed range gives 0.
            if (fromLevel < toLevel)
            {
                var prestige = 0;
                var confData = Config.Get<ConfCaptainUpgrade>(captainId, true);
                if(confData != null && confData.grade_infos != null && grade < confData.grade_infos.Length)
                {
                    var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[grade], true);
                    if(confGrade != null)
                    {
                        var confLevels = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                        // A toLevel past the bonus array, or a negative fromLevel, rejects the
                        // whole range instead of clipping it, and the method returns 0.
                        if(confLevels != null && confLevels.levelup_bonuses != null && fromLevel >= 0 && toLevel <= confLevels.levelup_bonuses.Length)
                        {
                            for(var i = fromLevel; i < toLevel; ++i)
                            {
                                var one = confLevels.levelup_bonuses[i];
                                if(one != null) prestige += one.bonus_count;
                            }
                        }
                    }
                }
                return prestige;
            }
            return 0;
        }

        //———————————————————————————————————————————————————————
        //准备给UI展示的属性数值
        //———————————————————————————————————————————————————————
        // 名字占UI的第一位 值占UI的第二位 第二值占UI的第三位
        public static TempList<string> FormatCaptianAttrsAddedNowAndNext(DataCaptain captain)
        {
            // Builds a flat list of string triples per attribute id: the attribute name, its
            // current total value, and a third value read from tempset2 when the id is present
            // there, otherwise the current value repeated.
            var tempData = TempList<string>.Alloc();
            if(captain != null)
            {
                var tempset = new Dictionary<int, ConfCommonAttrSetPack>();
                var tempset2 = new Dictionary<int, ConfCommonAttrSetPack>();
                // Both seed lists go into both dictionaries, level-up ids first, so those rows
                // always appear with at least zero; an id present in both lists is simply
                // overwritten with another zero pack.
                foreach(var setid in Config.captainconst.captian_levelup_attrset_ids)
                {
                    tempset[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };
                    tempset2[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };
                }

                foreach(var setid in Config.captainconst.captian_upgrade_attrset_ids)
                {
                    tempset[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };
                    tempset2[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };
                }

                var confData = captain.UpgradeConf;
                if (confData != null && confData.grade_infos != null)
                {
                    //当前武将阶段数据加一起
                    for(int i = 0, size = confData.grade_infos.Length; i < captain.grade && i < size; ++i)
                    {
                        // Earlier grades count in full: the grade's upgrade_attrs plus the attrs
                        // of every one of its level entries.
                        var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[i], true);
                        if(confGrade != null)
                        {
                            if (confGrade.upgrade_attrs != null)
                            {
                                foreach(var attr in confGrade.upgrade_attrs)
                                {
                                    // upgrade_attrs entries with an attrset_id of 0 or less are
                                    // skipped; the per-level attrs of earlier grades are merged
                                    // without that id check.
                                    if (attr != null && attr.attrset_id > 0)
                                    {
                                        if (tempset.ContainsKey(attr.attrset_id))
                                        {
                                            var one = tempset[attr.attrset_id];
                                            one.attrset_count = one.attrset_count + attr.attrset_count;
                                        }
                                        else
                                        {
                                            tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack 
                                            { 
                                                attrset_id = attr.attrset_id,
                                                attrset_count = attr.attrset_count,
                                            });
                                        }
                                    }
                                }
                            }

                            var confAttr = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                            if(confAttr != null)
                            {
                                for(int j = 0, sz = confAttr.levelup_attrs.Length; j < sz; ++j)
                                {
                                    var levelCaptainAttr = confAttr.levelup_attrs[j];
                                    if (levelCaptainAttr != null && levelCaptainAttr.attrs != null && levelCaptainAttr.attrs.Length > 0)
                                    {
                                        foreach(var attr in levelCaptainAttr.attrs)
                                        {
                                            if(attr != null)
                                            {
                                                if (tempset.ContainsKey(attr.attrset_id))
                                                {
                                                    var one = tempset[attr.attrset_id];
                                                    one.attrset_count = one.attrset_count + attr.attrset_count;
                                                }
                                                else
                                                {
                                                    tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                                    {
                                                        attrset_id = attr.attrset_id,
                                                        attrset_count = attr.attrset_count,
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }//for
                            }
                        }
                    }//for

                    // The current grade adds its upgrade_attrs in full, and only the level entries
                    // already gained are added below.
                    var confGrade2 = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                    if(confGrade2 != null)
                    {
                        
                        if (confGrade2.upgrade_attrs != null)
                            {
                                foreach(var attr in confGrade2.upgrade_attrs)
                                {
                                    if (attr != null && attr.attrset_id > 0)
                                    {
                                        if (tempset.ContainsKey(attr.attrset_id))
                                        {
                                            var one = tempset[attr.attrset_id];
                                            one.attrset_count = one.attrset_count + attr.attrset_count;
                                        }
                                        else
                                        {
                                            tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack 
                                            { 
                                                attrset_id = attr.attrset_id,
                                                attrset_count = attr.attrset_count,
                                            });
                                        }
                                    }
                                }
                            }
                        
                        var confAttr2 = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade2.levelup_attributes_id, true);
                        if(confAttr2 != null)
                        {
                            // `j < captain.level` means a captain at level 0 of its grade receives
                            // only that grade's upgrade attributes.
                            for(int j = 0, sz = confAttr2.levelup_attrs.Length; j < captain.level && j < sz; ++j)
                            {
                                var levelCaptainAttr = confAttr2.levelup_attrs[j];
                                if (levelCaptainAttr != null && levelCaptainAttr.attrs != null && levelCaptainAttr.attrs.Length > 0)
                                {
                                    foreach(var attr in levelCaptainAttr.attrs)
                                    {
                                        if(attr != null && attr.attrset_id > 0)
                                        {
                                            if (tempset.ContainsKey(attr.attrset_id))
                                            {
                                                var one = tempset[attr.attrset_id];
                                                one.attrset_count = one.attrset_count + attr.attrset_count;
                                            }
                                            else
                                            {
                                                tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                                {
                                                    attrset_id = attr.attrset_id,
                                                    attrset_count = attr.attrset_count,
                                                });
                                            }
                                        }
                                    }
                                }
                            }//for
                        }
                    }
                }

                // The output holds three strings per attribute id, so callers read it in strides
                // of three: name, current value, third column.
                foreach(var value in tempset.Values)
                {
                    tempData.Add(value.AttrSetName);
                    tempData.Add(value.AttrSetValue);
                    if(tempset2.ContainsKey(value.attrset_id))
                        tempData.Add(tempset2[value.attrset_id].AttrSetValue);
                    else
                        tempData.Add(value.AttrSetValue);
                }
            }
            return tempData;
        }

        //武将升阶-条件列表
        public static ConfCaptainGrade.UpgradeCondition GetCaptianUpgradeCondition(DataCaptain captain, int grade, int index)
        {
            // Here `grade` indexes grade_infos directly, and callers choose whether it is the
            // current or the next grade; an index at or past either array's length returns null.
            if (captain == null) return null;
            var confData = captain.UpgradeConf;
            if (confData != null && confData.grade_infos != null && grade < confData.grade_infos.Length)
            {
                var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[grade], true);
                if(confGrade != null && confGrade.upgrade_conditions != null)
                {
                    if(index < confGrade.upgrade_conditions.Length)
                        return confGrade.upgrade_conditions[index];
                }
            }
            return null;
        }

        //判断升阶的条件是否必须的
        public static bool IsCaptainUpgradeConditionSatisfed(ConfCaptainGrade.UpgradeCondition condition)
        {
            // Null conditions and the NONE type count as satisfied, and any type not listed in the
            // switch also falls through to true.
            if (condition == null) return true;
            switch (condition.condition_type)
            {
                case ConfCaptainGrade.UpgradeConditionType.NONE:
                    return true;
                case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_ROLE_LEVEL:
                    return Bean<RoleMan>.Instance.GetLevel() >= condition.param;
                case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_DUNGEON:
                    return Bean<CaptainMan>.Instance.IsCaptainDungeonPassed(condition.param);
                case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_PRESTIGE:
                // A key of 0 checks the prestige stored under HERO_ELEMENT_NONE; any other key is
                // cast to HeroElement and checks that element's prestige against param.
                if (condition.key == 0)
                {
                    return Bean<RoleMan>.Instance.GetPrestige(HeroElement.HERO_ELEMENT_NONE) >= condition.param;
                }
                return Bean<RoleMan>.Instance.GetPrestige((HeroElement)condition.key) >= condition.param;
                case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_HAS_HERO:
                // Every hero id in param_set must pass HasHeroWithStarByCfgId with star 0; an
                // empty param_set passes.
                foreach (var heroId in condition.param_set)
                {
                    if (!Bean<HeroMan>.Instance.HasHeroWithStarByCfgId(heroId, 0))
                        return false;
                }
                return true;
                case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_HERO_STAR:
                foreach (var heroId in condition.param_set)
                {
                    // Same all-of rule as HAS_HERO, but the condition's key is passed as the star
                    // value.
                    if (!Bean<HeroMan>.Instance.HasHeroWithStarByCfgId(heroId, condition.key))
                        return false;
                }
                return true;
                case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_CAPTAIN_GRADE:
                // Each captain id in param_set must reach the grade stored in key, according to
                // CaptainMan.IsCaptainReachGrade.
                foreach (var param in condition.param_set)
                {
                    if (!Bean<CaptainMan>.Instance.IsCaptainReachGrade(param, condition.key))
                        return false;
                }
                return true;
                case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_FASHION:
                // Key 0 means every listed fashion must be owned; any other key means owning one
                // is enough. With an empty param_set the key-0 form passes and the other form
                // fails.
                if(condition.key == 0)
                {
                    foreach(var fashionId in condition.param_set)
                    {
                        if (!Bean<HeroFashionMan>.Instance.HasOwned(fashionId))
                            return false;
                    }
                    return true;
                }
                foreach(var fashionId in condition.param_set)
                {
                    if (Bean<HeroFashionMan>.Instance.HasOwned(fashionId))
                        return true;
                }
                return false;
            }
            return true;
        }
        //检测
        public static bool IsCaptainUpgradeConditionNeedFight(ConfCaptainGrade.UpgradeCondition condition)
        {
            // Only a dungeon condition that has not yet been passed needs a fight; every other
            // condition type, and null, returns false.
            if (condition == null) return false;
            if(condition.condition_type == ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_DUNGEON)
            {
                return !Bean<CaptainMan>.Instance.IsCaptainDungeonPassed(condition.param);
            }
            return false;
        }
        //格式化每个升阶需求条件的进度
        public static string FormatCaptainUpgradeConditionProgressDescription(ConfCaptainGrade.UpgradeCondition condition)
        {
            // Picks an "ok" or "nook" text key per condition type from the same state checks used
            // by IsCaptainUpgradeConditionSatisfed. Null, NONE and unlisted types return an empty
            // string.
            if (condition != null)
            {
                switch (condition.condition_type)
                {
                    case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_ROLE_LEVEL:
                    // The role-level templates receive the target level, the current level and the
                    // target level again, in that order.
                    if(Bean<RoleMan>.Instance.GetLevel() < condition.param)
                        return Locale.L("ui.captain.upgrade.condition.progress.role.level.nook",
                        condition.param.ToString(), Bean<RoleMan>.Instance.GetLevel().ToString(), condition.param.ToString());
                    return Locale.L("ui.captain.upgrade.condition.progress.role.level.ok", 
                        condition.param.ToString(), Bean<RoleMan>.Instance.GetLevel().ToString(), condition.param.ToString());
                    case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_PRESTIGE:
                    var haved = 0;
                    if (condition.key == 0) haved = Bean<RoleMan>.Instance.GetPrestige(HeroElement.HERO_ELEMENT_NONE);
                    else haved = Bean<RoleMan>.Instance.GetPrestige((HeroElement)condition.key);
                    // An element name is supplied only for element prestige; a key of 0 passes an
                    // empty name.
                    var name = condition.key == 0 ? "" : HeroElementName((HeroElement)condition.key);
                    if(haved < condition.param)
                        return Locale.L("ui.captain.upgrade.condition.progress.prestige.nook", 
                        name,
                        condition.param.ToString(),
                        haved.ToString(),
                        condition.param.ToString());
                    return Locale.L("ui.captain.upgrade.condition.progress.prestige.ok", 
                    name,
                    condition.param.ToString(), haved.ToString(), condition.param.ToString());
                    case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_HAS_HERO:
                    // Each hero with a ConfHero row is marked ok or nook on its own and the parts
                    // are joined with "、". Ids without a row are left out of the text and do not
                    // affect the overall ok/nook choice.
                    var names = "";
                    var should = true;
                    var first = true;
                    foreach(var heroId in condition.param_set)
                    {
                        var conf = Config.Get<ConfHero>(heroId, false);
                        if(conf != null)
                        {
                            // The first flag makes the separator appear only between entries
                            // actually printed, never before the first one.
                            if (first) first = false;
                            else names += "、";
                            if (!Bean<HeroMan>.Instance.HasHeroWithStarByCfgId(heroId, 0))
                            {
                                should = false;
                                names += Locale.L("ui.captain.upgrade.condition.progress.nook", conf.Name);
                            }
                            else
                            {
                                names += Locale.L("ui.captain.upgrade.condition.progress.ok", conf.Name);
                            }
                        }
                    }
                    if(should)
                        return Locale.L("ui.captain.upgrade.condition.progress.has.hero.ok", names);
                    return Locale.L("ui.captain.upgrade.condition.progress.has.hero.nook", names);

                    case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_HERO_STAR:
                    var names2 = "";
                    var should2 = true;
                    var first2 = true;
                    foreach(var heroId in condition.param_set)
                    {
                        var conf = Config.Get<ConfHero>(heroId, false);
                        if(conf != null)
                        {
                            if (first2) first2 = false;
                            else names2 += "、";
                            // Same per-hero marking as HAS_HERO, with key used as the required
                            // star; the star requirement is rendered through
                            // FormatHeroStarDisplayName.
                            if (!Bean<HeroMan>.Instance.HasHeroWithStarByCfgId(heroId, condition.key))
                            {
                                should2 = false;
                                names2 += Locale.L("ui.captain.upgrade.condition.progress.nook", conf.Name);
                            }
                            else
                            {
                                names2 += Locale.L("ui.captain.upgrade.condition.progress.ok", conf.Name);
                            }
                        }
                    }
                    if(should2)
                        return Locale.L("ui.captain.upgrade.condition.progress.has.hero.star.ok", FormatHeroStarDisplayName(condition.key), names2);
                    return Locale.L("ui.captain.upgrade.condition.progress.has.hero.star.nook", FormatHeroStarDisplayName(condition.key), names2);

                    case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_CAPTAIN_GRADE:
                    var names3 = "";
                    var should3 = true;
                    var first3 = true;
                    foreach(var heroId in condition.param_set)
                    {
                        // Ids in param_set are used both as ConfHero keys for the names and as
                        // captain ids for IsCaptainReachGrade.
                        var conf = Config.Get<ConfHero>(heroId, false);
                        if(conf != null)
                        {
                            if (first3) first3 = false;
                            else names3 += "、";
                            if (!Bean<CaptainMan>.Instance.IsCaptainReachGrade(heroId, condition.key))
                            {
                                should3 = false;
                                names3 += Locale.L("ui.captain.upgrade.condition.progress.nook", conf.Name);
                            }
                            else
                            {
                                names3 += Locale.L("ui.captain.upgrade.condition.progress.ok", conf.Name);
                            }
                        }
                    }
                    // Title rows are keyed grade + 1, matching CaptainGradeTitle; without a row
                    // the generic grade text is used.
                    var gradeConf = Config.Get<ConfCaptainTitle>(condition.key + 1, true);
                    var gradeName = gradeConf != null ? Locale.L(gradeConf.name) : Locale.L("ui.captain.num.grade");
                    if(should3)
                        return Locale.L("ui.captain.upgrade.condition.progress.has.captain.grade.ok",
                        gradeName, names3);
                    return Locale.L("ui.captain.upgrade.condition.progress.has.captain.grade.nook",
                    gradeName, names3);

                    case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_FASHION:
                    var names4 = "";
                    var first4 = true;
                    // The overall ok/nook choice comes from IsCaptainUpgradeConditionSatisfed, so
                    // the all-of and any-of rules apply. Once satisfied, every listed fashion is
                    // drawn as ok, including unowned ones in the any-of form.
                    var should4 = IsCaptainUpgradeConditionSatisfed(condition);
                    foreach(var fashionId in condition.param_set)
                    {
                        var conf = Config.Get<ConfHeroFashion>(fashionId, false);
                        if(conf != null)
                        {
                            if (first4) first4 = false;
                            else
                            {
                                // The separator shows which rule applies: "、" between entries for
                                // key 0 (all required), the "or" text for any other key.
                                if (condition.key == 0) names4 += "、";
                                else names4 += Locale.L("ui.captain.hero.relation.desc.or");
                            }
                            if (!Bean<HeroFashionMan>.Instance.HasOwned(fashionId) && !should4)
                            {
                                names4 += Locale.L("ui.captain.upgrade.condition.progress.nook", conf.Name);
                            }
                            else
                            {
                                names4 += Locale.L("ui.captain.upgrade.condition.progress.ok", conf.Name);
                            }
                        }
                    }
                    if(should4)
                        return Locale.L("ui.captain.upgrade.condition.progress.has.fashion.ok", names4);
                    return Locale.L("ui.captain.upgrade.condition.progress.has.fashion.nook", 
                        names4);
                    
                    case ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_DUNGEON:
                    var confDungeon = Config.Get<ConfDungeon>(condition.param, false);
                    // A missing dungeon row shows "——" as the name.
                    var dungeonName = confDungeon != null ? confDungeon.Name : "——";
                    if(Bean<CaptainMan>.Instance.IsCaptainDungeonPassed(condition.param))
                        return Locale.L("ui.captain.upgrade.condition.progress.dungeon.ok", 
                        dungeonName);
                    return Locale.L("ui.captain.upgrade.condition.progress.dungeon.nook", dungeonName);
                }
            }

            return "";
        }
        public static string FormatHeroStarDisplayName(int star)
        {
            // Star count maps to a quality, and quality - 1 is cast to RaffleColorType to pick a
            // colour string from CrystalTransportTool, so quality 1 maps to enum value 0.
            var quality = Config.heroconst.GetHeroQualityByStar(star);
            var towel = CrystalTransportTool.GetColorString((RaffleColorType)(quality - 1));
            //显示等级表里有的
            var number = Config.heroconst.GetHeroStarDisplayCount(star);
            return Locale.L("ui.captain.upgrade.condition.star", towel, number);
        }
        public static string HeroElementName(int heroElement)
        {
            // Integer overload of HeroElementName for callers that hold the element as an int;
            // same lookup and same empty result for a missing row.
            var confHeroElement = Config.Get<ConfHeroElement>(heroElement, false);
            if (confHeroElement != null)
            {
                return Locale.L(confHeroElement.name);
            }
            return string.Empty;
        }

        //———————————————————————————————————————————————————————
        //声望相关
        //———————————————————————————————————————————————————————
        public static int LevelRelatedPrestige(int level)
        {
            // Returns the point value of the ConfPrestige row keyed by level, or 0 when that row
            // does not exist.
            var conf = Config.Get<ConfPrestige>(level, false);
            if (conf != null)
            {
                return conf.point;
            }
            else
            {
                return 0;
            }
        }

        //给定当前声望值，取得下一个太守等级所需要的声望值
        public static ConfPrestige PrestigeNextLevelConf(int prestige)
        {
            // Returns the first prestige row, in dictionary enumeration order, whose point is
            // above the given prestige; null once prestige reaches every threshold. With points 0,
            // 100, 300, prestige 100 gives the 300 row.
            ConfPrestige conf = null;
            var iter = Config.ReadFullDict<ConfPrestige>().Values.GetEnumerator();
            while (iter.MoveNext())
            {
                if (prestige < iter.Current.point)
                {
                    conf = iter.Current;
                    break;
                }
            }
            return conf;
        }
        //声望等级提升：到达当前的最新阶段后，所有解锁的属性和值列表
        public static TempList<string> FormatPrestigeAttrDescList(int prestige)
        {
            // Totals the attr_sets of every prestige row already reached (point at or below
            // prestige) and formats each total as the name followed by the value wrapped in a
            // colour markup tag.
            var list = TempList<string>.Alloc();
            // The working dictionary uses the Int32EqualityComparer singleton and is released by
            // the using block; the returned list is not, so the caller owns it.
            using (TempDictionary<int, ConfCommonAttrSetPack> temp = TempDictionary<int, ConfCommonAttrSetPack>.Alloc(Singleton<Int32EqualityComparer>.Instance))
            {
                foreach (var setid in Config.captainconst.prestige_levelup_attrset_ids)
                    temp[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };

                var iter = Config.ReadFullDict<ConfPrestige>().Values.GetEnumerator();
                ConfPrestige last = null;
                while (iter.MoveNext())
                {
                    // The walk stops at the first row not yet reached, so rows later in
                    // enumeration order are never counted even if their point is lower.
                    if (prestige < iter.Current.point)
                    {
                        break;
                    }
                    last = iter.Current;
                    foreach (var s in last.attr_sets)
                    {
                        // Seed packs and packs for new ids are created here, so accumulation never
                        // writes into the ConfPrestige rows' own packs.
                        if (temp.ContainsKey(s.attrset_id))
                        {
                            var old = temp[s.attrset_id];
                            old.attrset_count = old.attrset_count + s.attrset_count;
                        }
                        else
                        {
                            temp.Add(s.attrset_id, new ConfCommonAttrSetPack
                                { attrset_id = s.attrset_id, attrset_count = s.attrset_count });
                        }
                    }
                }//while
                var iter2 = temp.Values.GetEnumerator();
                while (iter2.MoveNext())
                {
                    list.Add(string.Format("{0} [F85C17FF]{1}[-]",
                        iter2.Current.AttrSetName, iter2.Current.AttrSetValue));
                }
            }//using
            return list;
        }
        //声望属性，经过叠加后的列表
        public static TempList<ConfCommonAttrSetPack> GetPrestigeAttrList(int prestige)
        {
            // Same accumulation as FormatPrestigeAttrDescList, returning the summed packs instead
            // of formatted strings.
            var list = TempList<ConfCommonAttrSetPack>.Alloc();
            using(TempDictionary<int, ConfCommonAttrSetPack> temp = TempDictionary<int, ConfCommonAttrSetPack>.Alloc(Singleton<Int32EqualityComparer>.Instance))
            {
                foreach (var setid in Config.captainconst.prestige_levelup_attrset_ids)
                    temp[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };

                var iter = Config.ReadFullDict<ConfPrestige>().Values.GetEnumerator();
                ConfPrestige last = null;
                while (iter.MoveNext())
                {
                    if (prestige < iter.Current.point)
                    {
                        break;
                    }
                    last = iter.Current;
                    foreach (var s in last.attr_sets)
                    {
                        if (temp.ContainsKey(s.attrset_id))
                        {
                            var old = temp[s.attrset_id];
                            old.attrset_count = old.attrset_count + s.attrset_count;
                        }
                        else
                        {
                            temp.Add(s.attrset_id, new ConfCommonAttrSetPack
                                { attrset_id = s.attrset_id, attrset_count = s.attrset_count });
                        }
                    }
                }//while
                // AddRange copies the pack references into the returned list before the using
                // block releases the dictionary.
                list.AddRange(temp.Values);
            }//using
            return list;
        }
        //声望值进度条当前可以叠加的属性 + 等级类属性
        public static string GetNextGradeOrLevelAttrAddition(DataCaptain captain)
        {
            if(captain != null)
            {
                // Concatenates, with no separator, the descriptions returned by
                // FormatCaptainAttrsAddedOnlyForNextGradeOrLevel; the list is released by the
                // using block. A null captain returns string.Empty without calling it.
                var desc = new StringBuilder();
                using(var datas = FormatCaptainAttrsAddedOnlyForNextGradeOrLevel(captain))
                {
                    for(int i = 0, size = datas.Count; i < size; i++)
                    {
                        desc.Append(datas[i]);
                    }
                }
                return desc.ToString();
            }
            return string.Empty;
        }
        //武将阶级称号
        public static string CaptainGradeTitle(int grade, bool useHuge = false)
        {
            // Title rows are keyed grade + 1, so grade 0 reads row 1. The huge name is used only
            // when requested, the grade is above 0 and CaptainMan marks that grade as huge; a
            // missing row returns the literal "Error".
            var conf = Config.Get<ConfCaptainTitle>(grade + 1, true);
            if(conf != null) 
            {
                if (useHuge && grade > 0 && Bean<CaptainMan>.Instance.IsCaptainGradeHuge(grade))
                    return Locale.L(conf.huge_grade_name);
                return Locale.L(conf.name);
            }
            return "Error";
        }
        public static string CaptainGradeIcon(int grade)
        {
            // Same grade + 1 key as CaptainGradeTitle; an empty string when the row is missing.
            var conf = Config.Get<ConfCaptainTitle>(grade + 1, true);
            if (conf != null) return conf.icon_path;
            return string.Empty;
        }
        public static bool EvolveEffectUIShow(int grade)
        {
            // Same grade + 1 key; a missing row means the evolve effect is not shown.
            var conf = Config.Get<ConfCaptainTitle>(grade + 1, true);
            if (conf != null) return conf.show_in_evolve_effect_ui;
            return false;
        }
        public static int CaptainGradeEffectIndex(int grade)
        {
            // Same grade + 1 key; a missing row falls back to effect index 1, not 0.
            var conf = Config.Get<ConfCaptainTitle>(grade + 1, true);
            if (conf != null) return conf.effect_index;
            return 1;
        }

        //武将进化后的边框
        public static string FormatGradeFrame(int grade)
        {
            // Unlike the title lookups, grade_frames is indexed by grade directly, 0-based; a
            // negative grade, a null array or an index past its end gives "".
            if (grade > -1 && Config.captainconst.grade_frames != null && grade < Config.captainconst.grade_frames.Length)
                return Config.captainconst.grade_frames[grade];
            return "";
        }

        //显示当前武将的属性增加值（属性的TEMP，指的是，在UI显示独立计算时）————原始各级的增加值
        public static TempList<ConfCommonAttrSetPack> CaptianAttrsAddedNow(DataCaptain captain)
        {
            // Computes the captain's current attribute totals as packs: earlier grades in full,
            // then the current grade's upgrade_attrs and its first captain.level level entries.
            // Only the level-up id list is used as seed.
            var data = TempList<ConfCommonAttrSetPack>.Alloc();
            if (captain != null)
            {
                var tempset = new Dictionary<int, ConfCommonAttrSetPack>();
                foreach (var setid in Config.captainconst.captian_levelup_attrset_ids)
                    tempset[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };

                var confData = captain.UpgradeConf;
                if (confData != null && confData.grade_infos != null)
                {
                    //当前武将阶段数据加一起
                    for (int i = 0, size = confData.grade_infos.Length; i < captain.grade && i < size; ++i)
                    {
                        var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[i], true);
                        if (confGrade != null)
                        {
                            if (confGrade.upgrade_attrs != null)
                                foreach (var attr in confGrade.upgrade_attrs)
                                {
                                    // Grade upgrade_attrs with attrset_id 0 or less are skipped
                                    // here, as in FormatCaptianAttrsAddedNowAndNext.
                                    if (attr != null && attr.attrset_id > 0)
                                    {
                                        if (tempset.ContainsKey(attr.attrset_id))
                                        {
                                            var one = tempset[attr.attrset_id];
                                            one.attrset_count = one.attrset_count + attr.attrset_count;
                                        }
                                        else
                                        {
                                            tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                            {
                                                attrset_id = attr.attrset_id,
                                                attrset_count = attr.attrset_count,
                                            });
                                        }
                                    }
                                }

                            // Earlier grades add every level entry with no id filter, while the
                            // current grade's level entries below require a positive id.
                            var confAttr = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                            if (confAttr != null)
                            {
                                for (int j = 0, sz = confAttr.levelup_attrs.Length; j < sz; ++j)
                                {
                                    var levelCaptainAttr = confAttr.levelup_attrs[j];
                                    if (levelCaptainAttr != null && levelCaptainAttr.attrs != null && levelCaptainAttr.attrs.Length > 0)
                                    {
                                        foreach (var attr in levelCaptainAttr.attrs)
                                        {
                                            if (attr != null)
                                            {
                                                if (tempset.ContainsKey(attr.attrset_id))
                                                {
                                                    var one = tempset[attr.attrset_id];
                                                    one.attrset_count = one.attrset_count + attr.attrset_count;
                                                }
                                                else
                                                {
                                                    tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                                    {
                                                        attrset_id = attr.attrset_id,
                                                        attrset_count = attr.attrset_count,
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }//for
                            }
                        }
                    }//for

                    // The current grade contributes its own upgrade_attrs in full; a captain at
                    // level 0 gets nothing more from the level loop below.
                    var confGrade2 = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                    if (confGrade2 != null)
                    {
                        if (confGrade2.upgrade_attrs != null)
                            foreach (var attr in confGrade2.upgrade_attrs)
                            {
                                if (attr != null && attr.attrset_id > 0)
                                {
                                    if (tempset.ContainsKey(attr.attrset_id))
                                    {
                                        var one = tempset[attr.attrset_id];
                                        one.attrset_count = one.attrset_count + attr.attrset_count;
                                    }
                                    else
                                    {
                                        tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                        {
                                            attrset_id = attr.attrset_id,
                                            attrset_count = attr.attrset_count,
                                        });
                                    }
                                }
                            }

                        var confAttr2 = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade2.levelup_attributes_id, true);
                        if (confAttr2 != null)
                        {
                            for (int j = 0, sz = confAttr2.levelup_attrs.Length; j < captain.level && j < sz; ++j)
                            {
                                var levelCaptainAttr = confAttr2.levelup_attrs[j];
                                if (levelCaptainAttr != null && levelCaptainAttr.attrs != null && levelCaptainAttr.attrs.Length > 0)
                                {
                                    foreach (var attr in levelCaptainAttr.attrs)
                                    {
                                        if (attr != null && attr.attrset_id > 0)
                                        {
                                            if (tempset.ContainsKey(attr.attrset_id))
                                            {
                                                var one = tempset[attr.attrset_id];
                                                one.attrset_count = one.attrset_count + attr.attrset_count;
                                            }
                                            else
                                            {
                                                tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                                {
                                                    attrset_id = attr.attrset_id,
                                                    attrset_count = attr.attrset_count,
                                                });
                                            }
                                        }
                                    }
                                }
                            }//for
                        }
                    }
                }

                // The packs are fresh objects owned by this dictionary, so callers may change
                // their counts without touching config data.
                var iter = tempset.Values.GetEnumerator();
                while(iter.MoveNext())
                {
                    data.Add(iter.Current);
                }
            }

            return data;
        }

        //显示当前武将的属性增加值（属性的TEMP，指的是，在UI显示独立计算时）---UI属性界面显示属性，作为UILabel只展示 attrname + attrvalue
        public static TempList<string> FormatCaptianAttrsAddedNow (DataCaptain captain, bool nameCountDivided)
        {
            // Same totals as CaptianAttrsAddedNow, rendered as strings: with nameCountDivided each
            // id yields two entries (name, value), otherwise one AttrSetDesc entry.
            var data = TempList<string>.Alloc();
            if(captain != null)
            {
                var tempset = new Dictionary<int, ConfCommonAttrSetPack>();
                foreach(var setid in Config.captainconst.captian_levelup_attrset_ids)
                    tempset[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };

                var confData = captain.UpgradeConf;
                if (confData != null && confData.grade_infos != null)
                {
                    //当前武将阶段数据加一起
                    for(int i = 0, size = confData.grade_infos.Length; i < captain.grade && i < size; ++i)
                    {
                        var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[i], true);
                        // An earlier grade's level-up attributes are read inside this same check,
                        // so a grade whose upgrade_attrs is null contributes nothing from its
                        // level entries either.
                        if(confGrade != null && confGrade.upgrade_attrs != null)
                        {//if
                            foreach (var attr in confGrade.upgrade_attrs)
                            {
                                if (attr != null && attr.attrset_id > 0)
                                {
                                    if (tempset.ContainsKey(attr.attrset_id))
                                    {
                                        var one = tempset[attr.attrset_id];
                                        one.attrset_count = one.attrset_count + attr.attrset_count;
                                    }
                                    else
                                    {
                                        tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack 
                                        { 
                                            attrset_id = attr.attrset_id,
                                            attrset_count = attr.attrset_count,
                                        });
                                    }
                                }
                            }

                            var confAttr = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                            if(confAttr != null)
                            {
                                for(int j = 0, sz = confAttr.levelup_attrs.Length; j < sz; ++j)
                                {
                                    var levelCaptainAttr = confAttr.levelup_attrs[j];
                                    if (levelCaptainAttr != null && levelCaptainAttr.attrs != null && levelCaptainAttr.attrs.Length > 0)
                                    {
                                        foreach(var attr in levelCaptainAttr.attrs)
                                        {
                                            if (attr != null)
                                            {
                                                if (tempset.ContainsKey(attr.attrset_id))
                                                {
                                                    var one = tempset[attr.attrset_id];
                                                    one.attrset_count = one.attrset_count + attr.attrset_count;
                                                }
                                                else
                                                {
                                                    tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                                    {
                                                        attrset_id = attr.attrset_id,
                                                        attrset_count = attr.attrset_count,
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }//for
                            }
                        }//if
                    }//for

                    var confGrade2 = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                    if(confGrade2 != null)
                    {
                        if (confGrade2.upgrade_attrs != null)
                            foreach (var attr in confGrade2.upgrade_attrs)
                            {
                                if (attr != null && attr.attrset_id > 0)
                                {
                                    if (tempset.ContainsKey(attr.attrset_id))
                                    {
                                        var one = tempset[attr.attrset_id];
                                        one.attrset_count = one.attrset_count + attr.attrset_count;
                                    }
                                    else
                                    {
                                        tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack 
                                        { 
                                            attrset_id = attr.attrset_id,
                                            attrset_count = attr.attrset_count,
                                        });
                                    }
                                }
                            }

                        var confAttr2 = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade2.levelup_attributes_id, true);
                        if(confAttr2 != null)
                        {
                            // As in the other builders, only the level entries below captain.level
                            // of the current grade are added.
                            for(int j = 0, sz = confAttr2.levelup_attrs.Length; j < captain.level && j < sz; ++j)
                            {
                                var levelCaptainAttr = confAttr2.levelup_attrs[j];
                                if (levelCaptainAttr != null && levelCaptainAttr.attrs != null && levelCaptainAttr.attrs.Length > 0)
                                {
                                    foreach (var attr in levelCaptainAttr.attrs)
                                    {
                                        if (attr != null && attr.attrset_id > 0)
                                        {
                                            if (tempset.ContainsKey(attr.attrset_id))
                                            {
                                                var one = tempset[attr.attrset_id];
                                                one.attrset_count = one.attrset_count + attr.attrset_count;
                                            }
                                            else
                                            {
                                                tempset.Add(attr.attrset_id, new ConfCommonAttrSetPack
                                                {
                                                    attrset_id = attr.attrset_id,
                                                    attrset_count = attr.attrset_count,
                                                });
                                            }
                                        }
                                    }
                                }
                            }//for
                        }
                    }
                }

                var iter = tempset.Values.GetEnumerator();
                while(iter.MoveNext())
                {
                    // Output stride is 2 when nameCountDivided is true and 1 otherwise; the caller
                    // must read it with the matching stride.
                    if(nameCountDivided)
                    {
                        data.Add(iter.Current.AttrSetName);
                        data.Add(iter.Current.AttrSetValue);
                    }
                    else
                    {
                        data.Add(iter.Current.AttrSetDesc);
                    }
                }//while
            }

            return data;
        }
        //武将属性偏移：根据阶和级给定相差的属性总量获取属性列表，注意以toGrade为基准，如果toGrade == fromGrade，则取toLevel减去fromLevel，
        //如果toGrade大于fromGrade则只取toLevel，作为最终等级的级别，toGrade如果小于fromGrade的话，取值为空返回
        public static TempList<ConfCommonAttrSetPack> FormatCaptianAttrsOffset(DataCaptain captain, int fromGrade, int toGrade, 
        int fromLevel, int toLevel)
        {
            // Sums only per-level attributes, never grade upgrade_attrs, between two points. Same
            // grade: fromLevel..toLevel-1. Higher toGrade: fromLevel to the end of fromGrade, then
            // 0..toLevel-1 of toGrade; grades in between are not included. Lower toGrade: empty.
            var data = TempList<ConfCommonAttrSetPack>.Alloc();

            // pack is a shared scratch reference for both loops; its value after the loops is not
            // used.
            ConfCommonAttrSetPack pack = null;
            if(captain != null)
            {
                using (TempDictionary<int, ConfCommonAttrSetPack> temp = TempDictionary<int, ConfCommonAttrSetPack>.Alloc(Singleton<Int32EqualityComparer>.Instance))
                {
                    var confData = captain.UpgradeConf;
                    if(confData != null && confData.grade_infos != null)
                    {
                        var initL = 0;
                        var endL = 0;
                        var size = confData.grade_infos.Length;
                        //起始阶
                        if(fromGrade > -1 && fromGrade < size)
                        {
                            var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[fromGrade], true);
                            if(confGrade != null)
                            {
                                var confLevel = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                                if (confLevel != null)
                                {
                                    //取对应阶的属性道具
                                    var levelsSize = confLevel.levelup_attrs.Length;

                                    initL = fromLevel;
                                    // When toGrade is below fromGrade endL stays 0, so the
                                    // fromGrade loop adds nothing and the toGrade block below is
                                    // skipped, leaving the list empty.
                                    if (toGrade == fromGrade) endL = toLevel;
                                    else if(toGrade > fromGrade) endL = levelsSize;
                                    // A negative fromLevel is clamped to 0 so the loop starts at
                                    // the grade's first entry.
                                    if (initL < 0) initL = 0;
                                    // Example: from grade 1 level 2 to grade 2 level 3, with 5
                                    // entries in grade 1, adds grade 1 indices 2, 3, 4 and grade 2
                                    // indices 0, 1, 2.
                                    for (int i = initL; i < levelsSize && i < endL; ++i)
                                    {
                                        var one = confLevel.levelup_attrs[i];
                                        if (one != null && one.attrs != null && one.attrs.Length != 0)
                                        {
                                            var lone = one.attrs.Length;
                                            for(var j = 0; j < lone; ++j)
                                            {
                                                pack = one.attrs[j];
                                                if (pack != null)
                                                {
                                                    if (temp.ContainsKey(pack.attrset_id))
                                                    {
                                                        var exists = temp[pack.attrset_id];
                                                        exists.attrset_count = exists.attrset_count + pack.attrset_count;
                                                    }
                                                    else
                                                    {
                                                        // Totals go into new packs, so repeated ids
                                                        // accumulate without touching the config's own
                                                        // packs.
                                                        temp.Add(pack.attrset_id, new ConfCommonAttrSetPack 
                                                        {
                                                            attrset_id = pack.attrset_id,
                                                            attrset_count = pack.attrset_count,
                                                        });
                                                    }
                                                }
                                            }//for j
                                        }//if
                                    }//for
                                }//if
                            }//if
                        }
                        //目标阶
                        if(toGrade > fromGrade && toGrade > -1 && toGrade < size)
                        {
                            var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[toGrade], true);
                            if(confGrade != null)
                            {
                                var confLevel = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                                if(confLevel != null)
                                {
                                    var levelsSize = confLevel.levelup_attrs.Length;
                                    // For the target grade only its first toLevel entries are
                                    // added, also capped by the length of its table.
                                    for(int i = 0; i < levelsSize && i < toLevel; ++i)
                                    {
                                        var one = confLevel.levelup_attrs[i];
                                        if (one != null && one.attrs != null && one.attrs.Length != 0)
                                        {
                                            var lone = one.attrs.Length;
                                            for(var j = 0; j < lone; ++j)
                                            {
                                                pack = one.attrs[j];
                                                if (pack != null)
                                                {
                                                    if (temp.ContainsKey(pack.attrset_id))
                                                    {
                                                        var exists = temp[pack.attrset_id];
                                                        exists.attrset_count = exists.attrset_count + pack.attrset_count;
                                                    }
                                                    else
                                                    {
                                                        temp.Add(pack.attrset_id, new ConfCommonAttrSetPack 
                                                        {
                                                            attrset_id = pack.attrset_id,
                                                            attrset_count = pack.attrset_count,
                                                        });
                                                    }
                                                }
                                            }//for j
                                        }//if
                                    }//for
                                }//if
                            }//if
                        }//if
                    }//if
                    
                    var iter = temp.Values.GetEnumerator();
                    while(iter.MoveNext()) 
                    {
                        data.Add(iter.Current);
                    }
                }//using
            }

            return data;
        }
        //计算当前状态升级仅限当前的属性列表
        public static TempList<ConfCommonAttrSetPack> CaptainAttrsAddedOnlyForNowGradeOrLevel(DataCaptain captain)
        {
            // Returns only what the most recent step granted: at level 0 the current grade's
            // upgrade_attrs, otherwise the attrs of level entry captain.level - 1. Level-up seed
            // ids always appear, at 0 when not granted.
            var data = TempList<ConfCommonAttrSetPack>.Alloc();
            if(captain != null)
            {
                var tempset = new Dictionary<int, ConfCommonAttrSetPack>();
                foreach(var setid in Config.captainconst.captian_levelup_attrset_ids)
                    tempset[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };

                var confData = captain.UpgradeConf;
                if (confData != null && confData.grade_infos != null)
                {
                    var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                    if (confGrade != null)
                    {
                        //没升级前：对应阶段的属性
                        if(captain.level <= 0)
                        {
                            if (confGrade.upgrade_attrs != null)
                                foreach(var attr in confGrade.upgrade_attrs)
                                {//foreach
                                    // Ids outside the seed list are stored as the config's own
                                    // pack object rather than a copy, so returned entries may be
                                    // shared with config data.
                                    if (attr != null)
                                    {
                                        if (tempset.ContainsKey(attr.attrset_id))
                                        {
                                            var one = tempset[attr.attrset_id];
                                            one.attrset_count = one.attrset_count + attr.attrset_count;
                                        }
                                        else tempset.Add(attr.attrset_id, attr);
                                    }//if
                                }//foreach
                        }//if
                        //升级过
                        else
                        {
                            var confAtt = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                            if (confAtt != null)
                            {
                                if (captain.level <= confAtt.levelup_attrs.Length)
                                {
                                    // Level n was reached through entry n - 1, so level 1 reads
                                    // index 0; the check above keeps the index inside the table.
                                    var confAttr = confAtt.levelup_attrs[captain.level - 1];
                                    if (confAttr != null && confAttr.attrs != null && confAttr.attrs.Length != 0)
                                    {
                                        foreach(var attr in confAttr.attrs)
                                        {
                                            if (attr != null)
                                            {
                                                if (tempset.ContainsKey(attr.attrset_id))
                                                {
                                                    var one = tempset[attr.attrset_id];
                                                    one.attrset_count = one.attrset_count + attr.attrset_count;
                                                }
                                                else tempset.Add(attr.attrset_id, attr);
                                            }//if
                                        }//foreach
                                    }
                                }
                            }
                        }
                    }
                }

                var iter = tempset.Values.GetEnumerator();
                while(iter.MoveNext())
                {
                    data.Add(iter.Current);
                }
            }
            return data;
        }
        //计算当前状态升级仅限下一阶或者下一级的属性列表
        //如果满级则此返回获得空的列表
        public static TempList<ConfCommonAttrSetPack> CaptainAttrsAddedOnlyForNextGradeOrLevel(DataCaptain captain)
        {
            // Preview of the next step: at full level of a non-final grade, the next grade's
            // upgrade_attrs; otherwise, while levels remain, the attrs of entry captain.level. At
            // the very top only the zero seed packs remain.
            var data = TempList<ConfCommonAttrSetPack>.Alloc();
            if(captain != null)
            {
                var tempset = new Dictionary<int, ConfCommonAttrSetPack>();
                foreach(var setid in Config.captainconst.captian_levelup_attrset_ids)
                    tempset[setid] = new ConfCommonAttrSetPack { attrset_id = setid, attrset_count = 0 };

                var confData = captain.UpgradeConf;
                if (confData != null && confData.grade_infos != null)
                {
                    // CaptainCanUpgrade is checked first, because a full level can only mean a
                    // grade-up; CaptainNotReachMaxLevelCurrentGrade covers the ordinary next-level
                    // case.
                    if (CaptainCanUpgrade(captain))
                    {
                        var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade + 1], true);
                        if (confGrade != null && confGrade.upgrade_attrs != null)
                        {
                            foreach (var attr in confGrade.upgrade_attrs)
                            {
                                if (attr != null)
                                {
                                    if (tempset.ContainsKey(attr.attrset_id))
                                    {
                                        var one = tempset[attr.attrset_id];
                                        one.attrset_count = one.attrset_count + attr.attrset_count;
                                    }
                                    else tempset.Add(attr.attrset_id, attr);
                                }
                            }
                        }
                    }
                    else if (CaptainNotReachMaxLevelCurrentGrade(captain))
                    {
                        var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                        if(confGrade != null)
                        {
                            var confAtt = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                            if(confAtt != null)
                            {
                                if(captain.level < confAtt.levelup_attrs.Length)
                                {
                                    var confAttr = confAtt.levelup_attrs[captain.level];
                                    if (confAttr != null && confAttr.attrs != null && confAttr.attrs.Length != 0)
                                    {
                                        foreach(var attr in confAttr.attrs)
                                        {
                                            if (attr != null)
                                            {
                                                if (tempset.ContainsKey(attr.attrset_id))
                                                {
                                                    var one = tempset[attr.attrset_id];
                                                    one.attrset_count = one.attrset_count + attr.attrset_count;
                                                }
                                                else tempset.Add(attr.attrset_id, attr);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                var iter = tempset.Values.GetEnumerator();
                while(iter.MoveNext())
                {
                    data.Add(iter.Current);
                }
            }

            return data;
        }
        //升阶进度条，下一阶段或者本级下一级
        public static TempList<string> FormatCaptainAttrsAddedOnlyForNextGradeOrLevel(DataCaptain captain)
        {
            // Same branching as CaptainAttrsAddedOnlyForNextGradeOrLevel but yields AttrSetDesc
            // strings with no seed rows. A null captain returns null rather than an allocated
            // list, so callers must check before disposing.
            if(captain == null) return null;
            var confData = captain.UpgradeConf;
            // The list is allocated before any config check, so every non-null captain returns a
            // list the caller must release, possibly empty.
            var attrs = TempList<string>.Alloc();
            if (confData != null && confData.grade_infos != null)
            {
                if (CaptainCanUpgrade(captain))
                {
                    var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade + 1], true);
                    if (confGrade != null && confGrade.upgrade_attrs != null)
                    {
                        foreach (var attr in confGrade.upgrade_attrs)
                        {
                            if (attr != null)
                            {
                                attrs.Add(attr.AttrSetDesc);
                            }
                        }
                    }
                }
                else if (CaptainNotReachMaxLevelCurrentGrade(captain))
                {
                    var confGrade = Config.Get<ConfCaptainGrade>(confData.grade_infos[captain.grade], true);
                    if(confGrade != null)
                    {
                        var confAtt = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                        if(confAtt != null)
                        {
                            if(captain.level < confAtt.levelup_attrs.Length)
                            {
                                var confAttr = confAtt.levelup_attrs[captain.level];
                                if (confAttr != null && confAttr.attrs != null && confAttr.attrs.Length != 0)
                                {
                                    foreach(var attr in confAttr.attrs)
                                    {
                                        if (attr != null)
                                        {
                                            attrs.Add(attr.AttrSetDesc);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return attrs;
        }
        //格式化升阶能得到的属性，不包括进度条阶段
        public static string FormatCaptianUpgradeAttrsCanGet(int captainId, int grade,  bool needChangeLine = true)
        {
            // Lists the upgrade_attrs descriptions of grade index `grade` for one captain; `grade`
            // is used directly as the grade_infos index.
            var conf = Config.Get<ConfCaptainUpgrade>(captainId, true);
            var str = "";
            if(conf != null && conf.grade_infos != null)
            {
                var confGrade = Config.Get<ConfCaptainGrade>(conf.grade_infos[grade], true);
                if(confGrade != null)
                {
                    if(confGrade.upgrade_attrs != null)
                    {
                        foreach(var attr in confGrade.upgrade_attrs)
                        {
                            if(attr != null)
                            {
                                // The separator is written before each entry, so the string starts
                                // with a newline or a space when any attribute exists.
                                if (needChangeLine) str += "\n";
                                else str += " ";
                                str += attr.AttrSetDesc;
                            }
                        }
                    }
                }
            }
            return str;
        }
        //给定当前声望值，取得对应的声望等级，用于最新等级的取得
        public static ConfPrestige PrestigeRelatedConf(int prestige)
        {
            // Returns the last prestige row reached (point at or below prestige) in enumeration
            // order, or null below the first threshold; PrestigeNextLevelConf returns the row that
            // follows it.
            var iter = Config.ReadFullDict<ConfPrestige>().Values.GetEnumerator();
            ConfPrestige last = null;
            while (iter.MoveNext())
            {
                if (prestige < iter.Current.point)
                {
                    break;
                }
                last = iter.Current;
            }
            return last;
        }
    }
}
