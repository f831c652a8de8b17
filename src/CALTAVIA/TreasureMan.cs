/*
 * Keeps the client's view of equipped treasures and answers treasure questions from config tables:
 * attribute values, strengthen and refine costs, resonance levels, recommendations and suggestion
 * flags. It also sends put-on, put-off, strengthen, casting and refine requests through NetworkMan
 * and applies each accepted reply locally. The shared state is `data.treasures`, a map from a
 * 1-based position index to an item uuid. That map is bound in OnInit, filled from the login
 * payload, edited by the network replies and the ITreasureModifier methods, and set to null on
 * logout. Item details always come from ItemMan's treasure bag by uuid. Most positions here are
 * computed as heroIndex*2 + slot + 1, and attribute pack indexes are 1-based. After a state
 * change, the replies post attribute messages to FightPowerMan, notify TaskMan and raise the
 * public events.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CALTAVIA
{
    /// <summary>
    /// The ITreasureModifier members are implemented explicitly, so they are reachable only through
    /// that interface. They edit the equipped map and fire refresh events without a network round
    /// trip.
    /// </summary>
    public class TreasureMan : Bean<TreasureMan>, ITreasureModifier
    {
        /// <summary>
        /// Run-time treasure state taken from `DataRun` in OnInit. Its `treasures` map holds
        /// position index (1 and up) to uuid, and a missing key or a 0 value means the slot is
        /// empty. Only GetTreasureOfPos checks it for null; the other readers here expect a
        /// logged-in role.
        /// </summary>
        private DataTreasureRun data;

        /// <summary>
        /// Raised by OnTreasureRefineRe for every accepted refine reply, before the level
        /// comparison that chooses between OnTreasureRefineSuccess and OnTreasureRefineComplete.
        /// Listeners therefore hear of each refine, whether or not the level changed.
        /// </summary>
        public FFAction OnOmgIDontKnowWhyThereIsAnIfElseBetweenCompleteAndSuccessNeitherDoesOldDriverSoIAddANewActionForRefineBack;

        public const int TreasuceMaxAttrCount = 2;
        /// <summary>
        /// Slot count per hero used by the loops here. GetPosIndex and GetEquippedHeroTroopIndex
        /// hard-code 2, and GetTroopAndSlotIndex reads
        /// `Config.treasureconst.treasure_count_per_hero_pos`. All three must agree for the
        /// position math to line up.
        /// </summary>
        public const int TREASURE_COUNT_PER_HERO = 2;

        public FFAction OnTreasurePutOn  = null;
        public FFAction OnTreasurePutOff  = null;
        /// <summary>
        /// Raised only when an accepted strengthen left `strengthen_level` unchanged, so both
        /// arguments carry the same level value.
        /// </summary>
        public  FFAction<int, int> OnTreasureStrengthenComplete  = null;
        /// <summary>
        /// Raised after every accepted strengthen reply, after whichever of the success or complete
        /// events applied.
        /// </summary>
        public  FFAction OnTreasureStrengthenCompleteNoPara  = null;
        public FFAction OnTreasureCastingComplete  = null;
        /// <summary>
        /// Receives the bonuses collected by TrackerMan while the casting reply was synced, plus
        /// one item entry for the cast treasure. See OnTreasureCastingRe.
        /// </summary>
        public  FFAction<System.Collections.Generic.List<ConfBonus>> OnTreasureBatchCastingComplete  = null;
        public  FFAction OnTreasureRefineComplete  = null;
        /// <summary>
        /// The resonance level and attr extra level passed here are read before the new refine
        /// level is written, so they describe the state before this refine.
        /// </summary>
        public  FFAction<long/*uuid*/, int/*old level*/, int/*resonance level*/, int/*attr extra level*/> OnTreasureRefineSuccess  = null; // 和OnTreasureRefineComplete的区别在于refine_level是否修改
        public  FFAction<System.Collections.Generic.List<ConfBonus>> OnTreasureRefineBonusChanged  = null;
        /// <summary>
        /// The resonance level passed here is read before the new strengthen level is stored, so
        /// listeners can compare it with the value after the change.
        /// </summary>
        public  FFAction<long/*uuid*/, int/*old level*/, int/*resonance level*/> OnTreasureStrengthenSuccess  = null; // 和OnTreasureStrengthenComplete的区别在于strengthen_level是否修改


        /// <summary>
        /// Result of GetBatchCastingState, which compares the role's VIP level with the level that
        /// unlocks batch casting.
        /// </summary>
        public enum BatchCastingState
        {
            CanNot,
            Almost,
            Can
        }


        // 灌注时素材最高熔炼等级
        public int qualificationLevel = 7;

        public TreasureMan()
        {
        }

        /// <summary>
        /// `data` must be bound before any query runs. The two subscriptions keep `data.treasures`
        /// in step with the login session.
        /// </summary>
        public override void OnInit()
        {
            data = Singleton<DataRun>.Instance.treasures;
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
        }

        private void RecvRoleBasicLoginSuccess(NetRoleData argData)
        {
            // The equipped map comes straight from the login payload. Later put-on and put-off
            // replies edit this same map in place.
            data.treasures = argData.treasures.treasures;
        }

        public void RecvRoleLogout()
        {
            // After logout the map is null. GetTreasureOfPos returns 0 in that state, while
            // methods that read `data.treasures` directly do not check for null.
            data.treasures = null;
        }

        /// <summary>
        /// 当前强化等级升级所需要的经验
        /// </summary>
        public int GetStrengthenUpgradeNeedExp(long uuid)
        {
            // The overloads chain uuid -> DataItemTreasure -> ConfItemTreasure. Only the
            // ConfItemTreasure overload does the table lookup, and this one uses the treasure's
            // current strengthen level.
            var dataTreasure = GetDataItemTreasure(uuid);
            return GetStrengthenUpgradeNeedExp(uuid, dataTreasure.StrengthenLevel);
        }

        public int GetStrengthenUpgradeNeedExp(DataItemTreasure data)
        {
            return GetStrengthenUpgradeNeedExp(data, data.StrengthenLevel);
        }

        public int GetStrengthenUpgradeNeedExp(long uuid, int level)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            return GetStrengthenUpgradeNeedExp(dataTreasure, level);
        }

        public int GetStrengthenUpgradeNeedExp(DataItemTreasure data, int level)
        {
            return GetStrengthenUpgradeNeedExp(data.TreasureConf, level);
        }

        /// <summary>
        /// Gives the exp needed to leave `level`. The level's cost rows are scanned in order, and
        /// the first row whose qualification is at or above the treasure's wins, so rows must be
        /// sorted ascending by qualification. Example: rows with qualification 5/7/9 and exp
        /// 100/200/300, and a treasure of qualification 6 -&gt; 200. Returns 0 when the level has
        /// no config row or the qualification is above every row.
        /// </summary>
        public int GetStrengthenUpgradeNeedExp(ConfItemTreasure data, int level)
        {
            ConfTreasureStrengthen confStrengthen = Config.Get<ConfTreasureStrengthen>(level, false);
            if (confStrengthen == null)
            {
                return 0;
            }

            ConfTreasureStrengthen.StrengthenCost[] costs = confStrengthen.strengthen_costs;
            for (int i = 0; i < costs.Length; ++i)
            {
                if (data.qualification <= costs[i].qualification)
                {
                    return costs[i].exp_cost;
                }
            }
            return 0;
        }

        /// <summary>
        /// Index is 1-based and must be at least 1, because the check covers only the upper bound.
        /// The value is attrset_count + every_level_add*(level-1). Example: base 50, step 10, level
        /// 4 -&gt; 50+30 = 80. Level 1 shows the base value alone.
        /// </summary>
        public string GetStrengthenAttrDesc(long uuid, int index)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            int level = dataTreasure.StrengthenLevel;
            ConfItemTreasure data = dataTreasure.TreasureConf;
            if (data.strengthen_attrs != null && data.strengthen_attrs.Length > index - 1)
            {
                ConfItemTreasure.StrengthenAttrPack attrPack = data.strengthen_attrs[index - 1];
                return
                    string.Format("{0} {1}", attrPack.attr_set_pack.AttrSetName,
                        attrPack.attr_set_pack.GetAttrSetValue(attrPack.attr_set_pack.attrset_count +
                                                               attrPack.every_level_add*(level - 1)));
            }
            // An empty string is returned when the treasure config has no strengthen pack at this
            // index.
            return "";
        }

        /// <summary>
        /// 获取强化属性名字
        /// </summary>
        public string GetStrengthenAttrName(long uuid, int index)
        {
            var dataTreasure = GetDataItemTreasure(uuid);

            ConfItemTreasure data = dataTreasure.TreasureConf;

            // Same 1-based pack lookup as GetStrengthenAttrDesc, but returns only the attribute
            // set name, with no level-dependent value.
            if (data.strengthen_attrs != null && data.strengthen_attrs.Length > index - 1)
            {
                ConfItemTreasure.StrengthenAttrPack attrPack = data.strengthen_attrs[index - 1];
                return attrPack.attr_set_pack.AttrSetName;
            }
            return "";
        }


        /// <summary>
        /// 获取开启几级精炼，属性名字
        /// </summary>
        public string GetRefineAttrName(long uuid, int index)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            ConfItemTreasure data = dataTreasure.TreasureConf;

            // Reads `refine_attrs` rather than `strengthen_attrs`. The index is 1-based with only
            // an upper-bound check.
            if (data.refine_attrs != null && data.refine_attrs.Length > index - 1)
            {
                ConfItemTreasure.RefineAttrPack attrPack = data.refine_attrs[index - 1];
                return attrPack.attr_set_pack.AttrSetName;
            }
            return "";
        }


        public string GetStrengthenAttrValueDesc(long uuid, int index, int strengthenLevel)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            // A negative `strengthenLevel` means "use the treasure's current level", so previews
            // can show the value at any other level with the same formula.
            int level = strengthenLevel < 0 ? dataTreasure.StrengthenLevel : strengthenLevel;

            ConfItemTreasure data = dataTreasure.TreasureConf;
            if (data.strengthen_attrs != null && data.strengthen_attrs.Length > index - 1)
            {
                ConfItemTreasure.StrengthenAttrPack attrPack = data.strengthen_attrs[index - 1];
                return attrPack.attr_set_pack.GetAttrSetValue(attrPack.attr_set_pack.attrset_count +
                                                              attrPack.every_level_add*(level - 1));
            }
            return "";
        }


        /// <summary>
        /// 获取属性的值
        /// </summary>
        public int GetStrengthenAttrValue(long uuid, int index)
        {
            // Same formula as GetStrengthenAttrDesc, as a raw int: `attrset_count` is cast to int
            // before the step bonus is added. Example: base 50, step 10, level 3 -> 70. Returns 0
            // when the pack is missing.
            var dataTreasure = GetDataItemTreasure(uuid);
            int level = dataTreasure.StrengthenLevel;
            ConfItemTreasure data = dataTreasure.TreasureConf;
            if (data.strengthen_attrs != null && data.strengthen_attrs.Length > index - 1)
            {
                ConfItemTreasure.StrengthenAttrPack attrPack = data.strengthen_attrs[index - 1];
                return
                    (int) attrPack.attr_set_pack.attrset_count + attrPack.every_level_add*(level - 1);


            }
            return 0;
        }


        /// <summary>
        /// 获取精炼共鸣等级
        /// </summary>
        public int GetTreasureRefineResonanceLv(int[] refineLvs)
        {
            // Resonance is the lowest `resonance_level` over all given refine levels. One level
            // without a resonance config forces 0 and stops the loop. An empty array also yields
            // 0. Example: levels [3,5] mapping to resonance 2 and 4 -> 2.
            var resonanceLevel = 0;
            for (int i = 0, count = refineLvs.Length; i < count; i++)
            {
                var level = refineLvs[i];
                var conf = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceConf(level);
                if (conf == null)
                {
                    resonanceLevel = 0;
                    break;
                }
                // The first element seeds the running minimum. Later elements can only lower it.
                if (i == 0)
                {
                    resonanceLevel = conf.resonance_level;
                }
                else
                {
                    resonanceLevel = conf.resonance_level < resonanceLevel ? conf.resonance_level : resonanceLevel;
                }
            }

            return resonanceLevel;
        }


        /// <summary>
        /// 获取强化共鸣等级
        /// </summary>
        public int GetTreasureStrengthenResonanceLv(int[] strengthLvs)
        {
            // Same minimum rule as GetTreasureRefineResonanceLv, but looked up in the strengthen
            // resonance table. Example: strengthen levels [10,20] mapping to resonance 3 and 1 ->
            // 1, and any unmapped level -> 0.
            var resonanceLevel = 0;
            for (int i = 0, count = strengthLvs.Length; i < count; i++)
            {
                var level = strengthLvs[i];
                var conf = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceConf(level);
                if (conf == null)
                {
                    resonanceLevel = 0;
                    break;
                }
                if (i == 0)
                {
                    resonanceLevel = conf.resonance_level;
                }
                else
                {
                    resonanceLevel = conf.resonance_level < resonanceLevel ? conf.resonance_level : resonanceLevel;
                }
            }

            return resonanceLevel;
        }

        public string GetRefineAttrValueDesc(long uuid, int index, int level = -1)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            // The default -1 means "use the current refine level".
            int refine_level = level < 0 ? dataTreasure.RefineLevel : level;
            // Refine level 0 is handled before the formula, because attrset_count +
            // every_level_add*(level-1) would give a value below the base. An unrefined treasure
            // shows "+0".
            if (refine_level == 0)
            {
                return "+0";
            }

            ConfItemTreasure data = dataTreasure.TreasureConf;
            if (data.refine_attrs != null && data.refine_attrs.Length > index - 1)
            {
                ConfItemTreasure.RefineAttrPack attrPack = data.refine_attrs[index - 1];
                return attrPack.attr_set_pack.GetAttrSetValue(attrPack.attr_set_pack.attrset_count +
                                                              attrPack.every_level_add*(refine_level - 1));
            }
            return "";
        }

        /// <summary>
        /// Int form of the refine value at the current refine level. Level 0 returns 0 instead of
        /// going through the formula. Example: base 20, step 5, refine 3 -&gt; 30.
        /// </summary>
        public int GetRefineAttrValue(long uuid, int index)
        {
            var dataTreasure = GetDataItemTreasure(uuid);

            int level = dataTreasure.RefineLevel;

            if (level == 0)
            {
                return 0;
            }

            ConfItemTreasure data = dataTreasure.TreasureConf;
            if (data.refine_attrs != null && data.refine_attrs.Length > index - 1)
            {
                ConfItemTreasure.RefineAttrPack attrPack = data.refine_attrs[index - 1];
                return (int)attrPack.attr_set_pack.attrset_count + attrPack.every_level_add*(level - 1);
            }
            return 0;
        }

        /// <summary>
        /// `level` is given explicitly. The uuid is only used to find the config. Level 0 gives
        /// "+0" as in GetRefineAttrValueDesc.
        /// </summary>
        public string GetRefineAttrValue(long uuid, int level, int index)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            if (level == 0)
            {
                return "+0";
            }

            ConfItemTreasure data = dataTreasure.TreasureConf;
            if (data.refine_attrs != null && data.refine_attrs.Length > index - 1)
            {
                ConfItemTreasure.RefineAttrPack attrPack = data.refine_attrs[index - 1];
                return attrPack.attr_set_pack.GetAttrSetValue(attrPack.attr_set_pack.attrset_count +
                                                              attrPack.every_level_add*(level - 1));
            }
            return "";
        }

        /// <summary>
        /// Shows only the gain between two refine levels: every_level_add*(newLevel-oldLevel), with
        /// no base. Example: step 5, old 2, new 4 -&gt; 10. Equal levels give 0.
        /// </summary>
        public string GetRefineAttrAdditionValue(ConfItemTreasure conf, int oldLevel, int newLevel, int index)
        {
            if (conf.refine_attrs != null && conf.refine_attrs.Length > index - 1)
            {
                ConfItemTreasure.RefineAttrPack attrPack = conf.refine_attrs[index - 1];
                //同级的时候 开始只会是+0 随着精炼等级的提升才是 每次增加几点 
                return attrPack.attr_set_pack.GetAttrSetValue(attrPack.every_level_add*(newLevel - oldLevel));
            }
            return "";
        }

        /// <summary>
        /// Uuid entry point to the config-based strengthen value, so previews can use any level and
        /// not only the current one.
        /// </summary>
        public string GetStrengthenAttrValue(long uuid, int level, int index)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            return GetStrengthenAttrValue(dataTreasure.TreasureConf, level, index);
        }

        /// <summary>
        /// Config-only version, usable for treasures not in the bag. Level 1 gives the base value,
        /// and each level adds `every_level_add`.
        /// </summary>
        public string GetStrengthenAttrValue(ConfItemTreasure conf, int level, int index)
        {
            if (conf.strengthen_attrs != null && conf.strengthen_attrs.Length > index - 1)
            {
                ConfItemTreasure.StrengthenAttrPack attrPack = conf.strengthen_attrs[index - 1];
                return attrPack.attr_set_pack.GetAttrSetValue(attrPack.attr_set_pack.attrset_count +
                                                              attrPack.every_level_add*(level - 1));
            }
            return "";
        }

        /// <summary>
        /// Strengthen counterpart of GetRefineAttrAdditionValue: the step bonus times the level
        /// span, with no base. Example: step 10, from 3 to 6 -&gt; 30.
        /// </summary>
        public string GetStrenthenAttrSpanValue(ConfItemTreasure conf, int oldLevel, int nowLevel, int index)
        {
            if (conf.strengthen_attrs != null && conf.strengthen_attrs.Length > index - 1)
            {
                ConfItemTreasure.StrengthenAttrPack attrPack = conf.strengthen_attrs[index - 1];
                var addNumber = attrPack.every_level_add*(nowLevel - oldLevel);
                return attrPack.attr_set_pack.GetAttrSetValue(addNumber);
            }
            return "";
        }

        /// <summary>
        /// Unlike GetRefineAttrValueDesc, level 0 is not special-cased here. The formula then gives
        /// attrset_count minus every_level_add. Example: base 20, step 5, level 0 -&gt; 15.
        /// </summary>
        public string GetRefineAttrValue(ConfItemTreasure conf, int level, int index)
        {
            if (conf.refine_attrs != null && conf.refine_attrs.Length > index - 1)
            {
                ConfItemTreasure.RefineAttrPack attrPack = conf.refine_attrs[index - 1];
                return attrPack.attr_set_pack.GetAttrSetValue(attrPack.attr_set_pack.attrset_count +
                                                              attrPack.every_level_add*(level - 1));
            }
            return "";
        }

        /// <summary>
        /// 强化属性描述
        /// </summary>
        public string GetStrengthenAttrDesc(ConfItemTreasure conf, int index)
        {
            // The only pack lookup here that also checks index >= 1. It shows the pack's base
            // `AttrSetValue` with no level scaling.
            if (conf.strengthen_attrs != null && conf.strengthen_attrs.Length >= index && index >= 1)
            {
                ConfItemTreasure.StrengthenAttrPack attrPack = conf.strengthen_attrs[index - 1];
                return string.Format("{0} {1}", attrPack.attr_set_pack.AttrSetName, attrPack.attr_set_pack.AttrSetValue);
            }
            return string.Empty;
        }


        /// <summary>
        /// 精炼属性描述
        /// </summary>
        public string GetRefineAttrDesc(long uuid, int index)
        {
            // Refine level 0 is not special-cased, so an unrefined treasure goes through the
            // (level-1) formula. This method returns null, not an empty string, when the pack is
            // missing.
            var dataTreasure = GetDataItemTreasure(uuid);
            int level = dataTreasure.RefineLevel;

            ConfItemTreasure data = dataTreasure.TreasureConf;
            if (data.refine_attrs != null && data.refine_attrs.Length > index - 1)
            {
                ConfItemTreasure.RefineAttrPack attrPack = data.refine_attrs[index - 1];
                return string.Format("{0} {1}", attrPack.attr_set_pack.AttrSetName,
                    attrPack.attr_set_pack.GetAttrSetValue(attrPack.attr_set_pack.attrset_count +
                                                           attrPack.every_level_add*(level - 1)));
            }
            return null;
        }

        /// <summary>
        /// 强化等级描述
        /// </summary>
        public string GetStrengthenLevelDesc(long uuid)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            int strengthLevel = dataTreasure.StrengthenLevel;

            // The localized template is expected to take the level as its {0} argument.
            return string.Format(Locale.L("ui.treasure.strength.level"), strengthLevel);
        }


        /// <summary>
        /// 精炼等级描述
        /// </summary>
        public string GetRefineLevelDesc(long uuid)
        {
            int refineLevel = GetDataItemTreasure(uuid).RefineLevel;
            return string.Format(Locale.L("ui.treasure.refine.level"), refineLevel);
        }


        /// <summary>
        /// 法宝名字
        /// </summary>
        public string GetTreasureName(long uuid)
        {
            // The name helpers check for a missing treasure and return an empty string. The
            // description and qualification helpers below do not check.
            var dataTreasure = GetDataItemTreasure(uuid);
            if (dataTreasure != null)
            {
                return dataTreasure.Conf.NameWithColor;
            }
            return string.Empty;
        }

        /// <summary>
        /// 法宝名字 + 强化等级
        /// </summary>
        public string GetTreasureNameWithStrengthenLevel(long uuid)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            if (dataTreasure != null)
            {
                // Formats as "<colored name> Lv<strengthen level>". The refine variant below uses
                // the same layout with the refine level.
                return string.Format("{0} Lv{1}", dataTreasure.Conf.NameWithColor,
                    dataTreasure.StrengthenLevel);
            }
            return string.Empty;
        }


        /// <summary>
        /// 法宝名字 + 精炼等级
        /// </summary>
        public string GetTreasureNameWithRefineLevel(long uuid)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            if (dataTreasure != null)
            {
                return string.Format("{0} Lv{1}", dataTreasure.Conf.NameWithColor,
                    dataTreasure.RefineLevel);
            }
            return string.Empty;
        }

        public string GetTreasureName(ConfItemTreasure conf)
        {
            return conf.NameWithColor;
        }

        /// <summary>
        /// 法宝描述
        /// </summary>
        public string GetTreasureDesc1(long uuid)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            // The config's `desc1` is a locale key, passed through Locale.L.
            return Locale.L(dataTreasure.TreasureConf.desc1);
        }

        public string GetTreasureDesc1(ConfItemTreasure conf)
        {
            return Locale.L(conf.desc1);
        }
        public string GetTreasureQualificationDesc(long uuid)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            // Formats the localized qualification template with the config qualification of the
            // treasure found by uuid.
            return string.Format(Locale.L("ui.treasure.qualification.desc"), dataTreasure.TreasureConf.qualification);
        }

        public int GetTreasureQualification(long uuid)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            return dataTreasure.TreasureConf.qualification;
        }

        public string GetTreasureQualificationDesc(ConfItemTreasure treasure)
        {
            return string.Format(Locale.L("ui.treasure.qualification.desc"), treasure.qualification);
        }

        public int GetTreasureQualification(ConfItemTreasure treasure)
        {
            return treasure.qualification;
        }

        /// <summary>
        /// Counts troop heroes whose every slot holds a treasure with Quality &gt;= `quality`. One
        /// empty slot or one lower-quality treasure disqualifies that hero. Example: two slots with
        /// quality 4 and 6 and a threshold of 5 -&gt; that hero is not counted.
        /// </summary>
        public int CountOfTroopPoslFullOfTreasuresWithQuality(int quality)
        {
            int count = 0;
            for (int heroIndex = 0, len = Config.heroconst.hero_count_per_troop;
                heroIndex < len;
                ++heroIndex)
            {
                var allHave = true;
                for (int equipmnetIndx = 0; equipmnetIndx < TREASURE_COUNT_PER_HERO; ++equipmnetIndx)
                {

                    var posIndx = GetPosIndex(heroIndex, equipmnetIndx);
                    var treasure = GetDataTreasureOnPos(posIndx);
                    if (treasure == null || treasure.Quality < quality)
                    {
                        allHave = false;
                        break;
                    }
                }
                if (allHave)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 阵容中所有法宝精炼等级都达到指定等级的英雄数
        /// </summary>
        public int CountOfTroopPosFullOfTreasuresWithRefineLevel(int level)
        {
            int count = 0;
            for (int heroIndex = 0, len = Config.heroconst.hero_count_per_troop;
                heroIndex < len;
                ++heroIndex)
            {
                var allHave = true;
                for (int equipmnetIndx = 0; equipmnetIndx < TREASURE_COUNT_PER_HERO; ++equipmnetIndx)
                {

                    var posIndx = GetPosIndex(heroIndex, equipmnetIndx);
                    var treasure = GetDataTreasureOnPos(posIndx);
                    if (treasure == null || treasure.RefineLevel < level)
                    {
                        allHave = false;
                        break;
                    }
                }
                if (allHave)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 阵容中所有法宝强化等级都达到指定等级的英雄数
        /// </summary>
        public int CountOfTroopPosFullOfTreasuresWithStrengthenLevel(int level)
        {
            int count = 0;
            for (int heroIndex = 0, len = Config.heroconst.hero_count_per_troop;
                heroIndex < len;
                ++heroIndex)
            {
                var allHave = true;
                for (int equipmnetIndx = 0; equipmnetIndx < TREASURE_COUNT_PER_HERO; ++equipmnetIndx)
                {

                    var posIndx = GetPosIndex(heroIndex, equipmnetIndx);
                    var treasure = GetDataTreasureOnPos(posIndx);
                    if (treasure == null || treasure.StrengthenLevel < level)
                    {
                        allHave = false;
                        break;
                    }
                }
                if (allHave)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Reads the config flag directly, without a null check on the uuid lookup.
        /// </summary>
        public bool IsTreasureCanEquip(long uuid)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            return dataTreasure.TreasureConf.can_equip;
        }

        #region 强化

        /// <summary>
        /// 法宝达到强化最高等级
        /// </summary>
        public bool AchieveMaxStrengthLevel(long uuid)
        {
            var treasure = GetDataItemTreasure(uuid);
            // An unknown uuid reports false, meaning "not at max".
            if (treasure == null) return false;
            return treasure.StrengthenLevel >= treasure.TreasureConf.strengthen_max_level;
        }

        #endregion

        #region 精炼

        /// <summary>
        /// 法宝达到精炼最高等级 
        /// </summary>
        public bool AchieveMaxRefineLevel(long uuid)
        {
            var treasure = GetDataItemTreasure(uuid);
            if (treasure == null) return false;
            // Compared with `>=`, so a stored level above the config maximum still counts as
            // maxed.
            return treasure.RefineLevel >= treasure.TreasureConf.refine_max_level;
        }


        /// <summary>
        /// Returns the configured strengthen maximum, not the treasure's current level.
        /// </summary>
        public int GetTreasureManStrengthLevel(long uuid)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            return dataTreasure.TreasureConf.strengthen_max_level;
        }

        public int GetTreasureManStrengthLevel(ConfItemTreasure conf)
        {
            return conf.strengthen_max_level;
        }

        /// <summary>
        /// Returns the configured refine maximum for the treasure found by uuid.
        /// </summary>
        public int GetTreasureManRefineLevel(long uuid)
        {
            var dataTreasure = GetDataItemTreasure(uuid);
            return dataTreasure.TreasureConf.refine_max_level;
        }

        #endregion

        #region Quick Dress / recommendation

        public bool IsTreasureOnPos(int posIndex)
        {
            return false;
        }

        /// <summary>
        /// Picks the first recommendation tier whose level cap is at or above the hero level, then
        /// keeps only the treasure ids whose config position matches `pos`. Example: tier caps
        /// 10/20/30 and hero level 15 -&gt; tier 1. A hero above every cap gets an empty list.
        /// </summary>
        public List<int> GetTreasureRecommends(int heroLevel, ConfItemTreasure.TreasurePosition pos)
        {
            var result = new List<int>();
            ConfTreasureRecommend.Recommend[] recommends = Config.treasurerecommends.recommends;
            int index = GetRecommendIndex(heroLevel);
            if (index != -1)
            {
                for (int i = 0; i < recommends[index].treasures.Length; ++i)
                {
                    var treasure = Config.Get<ConfItemTreasure>(recommends[index].treasures[i]);
                    if (pos == treasure.treasure_position)
                        result.Add(recommends[index].treasures[i]);
                }
            }
            return result;
        }

        private int GetRecommendIndex(int level)
        {
            // Tiers are scanned in array order, so they must be sorted ascending by level for the
            // first match to be the nearest tier.
            ConfTreasureRecommend.Recommend[] recommends = Config.treasurerecommends.recommends;
            for (int i = 0; i < recommends.Length; ++i)
            {
                if (level <= recommends[i].level)
                    return i;
            }
            return -1;
        }

        #endregion

        #region 法宝穿换卸

        /// <summary>
        /// An entry counts as equipped only when the key exists and holds a non-zero uuid.
        /// </summary>
        public bool IsEquippedOnPos(int posIndex)
        {
            if (data.treasures.ContainsKey(posIndex) && data.treasures[posIndex] != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Position indexes are 1-based: hero 0 uses positions 1-2, hero 1 uses 3-4, and so on.
        /// Example: hero 2, slot 1 -&gt; 2*2+1+1 = 6.
        /// </summary>
        public int GetPosIndex(int heroIndex, int equipmentIndex)
        {
            return heroIndex*2 + equipmentIndex + 1;
        }

        public DataItemTreasure GetDataTreasureOnPos(int posIndex)
        {
            // A uuid of 0 means an empty slot, so no bag lookup is made and null is returned.
            var uuid = GetTreasureOfPos(posIndex);
            if (uuid != 0)
            {
                return GetDataItemTreasure(uuid);
            }

            return null;
        }


        /// <summary>
        /// Linear search over the equipped map. Returns 0 when the uuid is not equipped, and 0 is
        /// never a valid position, so CommitPutOffTreasure treats it as "nothing to take off".
        /// </summary>
        public int GetEquippedTreasurePos(long uuid)
        {
            var enumerator = data.treasures.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value == uuid)
                    return enumerator.Current.Key;
            }
            return 0;
        }

        /// <summary>
        ///  获取该法宝穿戴的阵容上的位置。
        /// </summary>
        public bool GetTroopAndSlotIndex(long uuid, out int troopIndex, out int slotIndex)
        {
            troopIndex = 0; 
            slotIndex = 0;
            int posIndex = -1;
            // The scan does not stop at the first match, so if the uuid appears at several
            // positions, the last one enumerated is used. When nothing matches, the outs stay 0
            // and false is returned.
            var enumerator = data.treasures.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value == uuid)
                {
                    posIndex = enumerator.Current.Key;
                }
            }
            if (posIndex < 0)
            {
                return false;
            }
            return GetTroopAndSlotIndex(posIndex, out troopIndex, out slotIndex);
        }

        public bool GetTroopAndSlotIndex(int posIndex, out int troopIndex, out int slotIndex)
        {
            troopIndex = -1;
            slotIndex = -1;

            // Integer division truncates toward zero, so position 0 gives -1/2 = 0 for the troop
            // index. The slot check below then sees -1 and rejects it.
            posIndex--; // 0 ~ 9
            var heroCountPerTroop = Config.heroconst.hero_count_per_troop;
            var equipmentCountPerHero = Config.treasureconst.treasure_count_per_hero_pos;
            // Example with 2 slots per hero: position 6 -> 5 -> troop 2, slot 1. A troop index at
            // or above `hero_count_per_troop` is rejected.
            troopIndex = posIndex/equipmentCountPerHero;
            if (troopIndex < 0 || troopIndex >= heroCountPerTroop)
            {
                return false;
            }
            slotIndex = posIndex - troopIndex*equipmentCountPerHero;
            if (slotIndex < 0 || slotIndex >= equipmentCountPerHero)
            {
                return false;
            }
            return true;
        }

        public long GetTreasureOfPos(int posIndex)
        {
            // The only lookup here that tolerates a missing or cleared map, for example after
            // logout. It returns 0 in that case.
            if (data == null || data.treasures == null) return 0;
            if (data.treasures.ContainsKey(posIndex))
            {
                return data.treasures[posIndex];
            }
            return 0;
        }

        public bool IsEquippedOnAnyHero(long uuid)
        {
            // Checks troop indices 0 through 4, which are positions 1-10 under GetPosIndex.
            for (int i = 0; i < 5; ++i)
            {
                if (IsEquippedOnHero(i, uuid))
                    return true;
            }
            return false;
        }

        public bool IsEquippedOnAnyHeroById(int id)
        {
            // Matches by config id rather than uuid, so any copy of the same treasure type counts.
            for (int i = 0; i < 5; ++i)
            {
                if (IsEquippedOnHeroById(i, id))
                    return true;
            }
            return false;
        }

        public bool IsEquippedOnHero(int heroIndex, long uuid)
        {
            // Tests each slot position of the hero against the exact uuid.
            for (int i = 0; i < TREASURE_COUNT_PER_HERO; ++i)
            {
                var posIndx = GetPosIndex(heroIndex, i);
                if (IsEquippedOnPos(posIndx, uuid))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsEquippedOnHeroById(int heroIndex, int id)
        {
            // Each slot's item is looked up through the bag and compared by config id.
            for (int i = 0; i < TREASURE_COUNT_PER_HERO; ++i)
            {
                var posIndx = GetPosIndex(heroIndex, i);
                if (IsEquippedOnPosById(posIndx, id))
                {
                    return true;
                }
            }
            return false;
        }

        public DataItemTreasure GetEquippedOnHeroById(DataHero hero, int id)
        {
            // The hero's troop index comes from HeroMan. The first slot holding a treasure of this
            // config id is returned, or null if none does.
            var troopIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(hero);

            for (int i = 0; i < TREASURE_COUNT_PER_HERO; ++i)
            {
                var posIndx = GetPosIndex(troopIndex, i);
                if (IsEquippedOnPosById(posIndx, id))
                {
                    DataItemTreasure dataTreasure = GetDataItemTreasure(data.treasures[posIndx]);
                    return dataTreasure;
                }
            }
            return null;
        }

        public int GetEquippedHeroIndex(long uuid)
        {
            
            return 0;
        }

        public bool IsEquippedOnHeroById(DataHero hero, int id)
        {
            // Converts the hero to a troop index, then reuses the index-based check.
            var troopIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(hero);
            return IsEquippedOnHeroById(troopIndex, id);
        }

        /// <summary>
        /// Matches only when the key exists and holds exactly this uuid.
        /// </summary>
        public bool IsEquippedOnPos(int posIndex, long uuid)
        {
            if (data.treasures.ContainsKey(posIndex) && data.treasures[posIndex] == uuid)
            {
                return true;
            }
            return false;
        }

        public bool IsEquippedOnPosById(int posIndex, int id)
        {
            // A missing key, or a uuid that no longer resolves in the bag, both give false.
            if (data.treasures.ContainsKey(posIndex))
            {
                DataItemTreasure treasure = GetDataItemTreasure(data.treasures[posIndex]);
                if (treasure != null && treasure.id == id)
                {
                    return true;
                }
            }
            return false;
        }

        public DataItemTreasure GetDataItemTreasure(long uuid)
        {
            // Every uuid lookup in this class goes through ItemMan's treasure bag. The `as` cast
            // yields null when the bag item is not a DataItemTreasure.
            return Bean<ItemMan>.Instance.GetItem(BagType.TREASURE_PACK, uuid) as DataItemTreasure;
        }

        public string GetTreasureEquippedOnDesc(long uuid)
        {
            // Empty when the treasure is not on a troop hero. Otherwise the localized text gets
            // the hero's name.
            var hero = GetTreasureEquippedOn(uuid);
            if (hero != null)
                return Locale.L("ui.equipment.equipped.on", hero.Name);
            return string.Empty;
        }

        public DataHero GetTreasureEquippedOn(long uuid)
        {
            // A troop index of -1 means "not equipped", and null is returned.
            var troopIndex = GetEquippedHeroTroopIndex(uuid);
            if (troopIndex > -1)
            {
                return Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
            }
            return null;
        }

        /// <summary>
        /// 获取阵容上面的装备， 如果为空的话，物品的UUID将为0.
        /// </summary>
        public List<long> GetHeroEquippedTreasures(int heroIndex)
        {
            // Always returns one entry per slot, in slot order, with 0 for an empty slot.
            var result = new List<long>();
            for (var i = 0; i < TREASURE_COUNT_PER_HERO; ++i)
            {
                var pos = GetPosIndex(heroIndex, i);
                result.Add(GetTreasureOfPos(pos));
            }

            return result;
        }


        /// <summary>
        /// Returns the troop hero index for the first position holding the uuid, computed as
        /// (pos-1)/2. Example: position 5 -&gt; 2. Returns -1 when the uuid is not equipped.
        /// </summary>
        public int GetEquippedHeroTroopIndex(long uuid)
        {
            var enumerator = data.treasures.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value == uuid)
                    return (enumerator.Current.Key-1)/2;
            }
            return -1;
        }

        /// <summary>
        ///  穿上法宝
        /// </summary>
        public void CommitPutOnTreasure(long uuid, int pos)
        {
            // A zero uuid or position 0 means nothing to send.
            if (uuid == 0 || pos == 0)
            {
                return;
            }

            // The treasure is first taken off wherever it sits now, then put on the target. Both
            // are queued with SyncCommit in that order. If it is not equipped, the position is 0
            // and the put-off call returns at once.
            var targetPosition = GetEquippedTreasurePos(uuid);
            CommitPutOffTreasure(uuid, targetPosition);

            DataItemTreasure dataTreasure = GetDataItemTreasure(uuid);
            if (dataTreasure == null)
            {
                return;
            }

            TaskTreasurePutOn task = new TaskTreasurePutOn(dataTreasure.uuid, pos);
            task.OnFinish(OnTreasurePutOnRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Local state changes only when the server accepts. A rejected task leaves the map and
        /// events untouched.
        /// </summary>
        private void OnTreasurePutOnRe(NetworkTask t)
        {
            TaskTreasurePutOn task = t as TaskTreasurePutOn;
            if (task != null && task.IsAccpeted)
            {
                TaskTreasurePutOn.Result result = (TaskTreasurePutOn.Result) task.GetResult();
                // Overwrites whatever uuid was stored at that position.
                data.treasures[result.pos] = result.uuid; 
                int troopIndex = 0;
                int slotIndex = 0;
                // Invalid positions still update the map but post no fight-power messages. The
                // task hook and OnTreasurePutOn run either way.
                if (GetTroopAndSlotIndex(result.pos, out troopIndex, out slotIndex))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureStrengthenAttributeMessage.New(troopIndex, slotIndex));
                   Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureRefineAttributeMessage.New(troopIndex, slotIndex));
                   Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureResonanceAttributeMessage.New(troopIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureRelationsAttributeMessage.New(troopIndex));
                }
                 // 任务-法宝穿戴
                Bean<TaskMan>.Instance.OnTreasureOnOff();
                if (OnTreasurePutOn != null)
                    OnTreasurePutOn();
            }
        }

        /// <summary>
        /// Only edits the map, with no network, fight-power refresh or event. Those come from
        /// TriggerOnTreasurePutOnEvent.
        /// </summary>
        void ITreasureModifier.PutOnTreasure(long uuid, int pos)
        {
            data.treasures[pos] = uuid;
        }

        void ITreasureModifier.TriggerOnTreasurePutOnEvent(int troopIndex)
        {
            // Refreshes all treasure attributes of the troop slot at once, rather than posting the
            // four separate messages the network replies use.
            Bean<FightPowerMan>.Instance.RefreshTreasuresAt(troopIndex);
            Bean<TaskMan>.Instance.OnTreasureOnOff();
            if (OnTreasurePutOn != null)
                OnTreasurePutOn();
        }

        /// <summary>
        /// 脱下法宝
        /// </summary>
        public void CommitPutOffTreasure(long uuid, int pos)
        {
            // Same guards as the put-on path. The treasure must still be in the bag for the task
            // to be built.
            if (uuid == 0 || pos == 0)
            {
                return;
            }

            DataItemTreasure dataTreasure = GetDataItemTreasure(uuid);
            if (dataTreasure == null)
            {
                return;
            }

            TaskTreasurePutOff task = new TaskTreasurePutOff(dataTreasure.uuid, pos);
            task.OnFinish(OnTreasurePutOffRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void OnTreasurePutOffRe(NetworkTask t)
        {
            TaskTreasurePutOff task = t as TaskTreasurePutOff;
            if (task != null && task.IsAccpeted)
            {
                TaskTreasurePutOff.Result result = (TaskTreasurePutOff.Result) task.GetResult();
                // Removing the key, not writing 0, is how an empty slot is recorded after a
                // put-off reply.
                data.treasures.Remove(result.pos);
                 int troopIndex = 0;
                int slotIndex = 0;
                if (GetTroopAndSlotIndex(result.pos, out troopIndex, out slotIndex))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureStrengthenAttributeMessage.New(troopIndex, slotIndex));
                   Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureRefineAttributeMessage.New(troopIndex, slotIndex));
                   Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureResonanceAttributeMessage.New(troopIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureRelationsAttributeMessage.New(troopIndex));
                }
                // 任务-法宝脱卸
                Bean<TaskMan>.Instance.OnTreasureOnOff();
                if (OnTreasurePutOff != null)
                    OnTreasurePutOff();
            }
        }

        /// <summary>
        /// Map edit only. The caller raises TriggerOnTreasurePutOffEvent for the refresh and the
        /// event.
        /// </summary>
        void ITreasureModifier.PutOffTreasure(int pos)
        {
            data.treasures.Remove(pos);
        }

        void ITreasureModifier.TriggerOnTreasurePutOffEvent(int troopIndex)
        {
            Bean<FightPowerMan>.Instance.RefreshTreasuresAt(troopIndex);
            Bean<TaskMan>.Instance.OnTreasureOnOff();
            if (OnTreasurePutOff != null)
                OnTreasurePutOff();
        }

        #endregion

        #region 强化

        // 提交强化
        public void CommitTreasureStrength(long uuid, List<long> list)
        {
            // `list` holds the uuids of the food treasures consumed to give exp.
            TaskTreasureStrengthen task = new TaskTreasureStrengthen(uuid, list);
            task.OnFinish(OnTreasureStrengthRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Applies an accepted strengthen reply. It syncs costs and bonuses, bumps task progress,
        /// records old values, writes the new level and exp, then raises either the success or the
        /// complete event, and finally the no-argument event.
        /// </summary>
        private void OnTreasureStrengthRe(NetworkTask t)
        {
            TaskTreasureStrengthen task = (t) as TaskTreasureStrengthen;
            if (task != null && task.IsAccpeted)
            {
                TaskTreasureStrengthen.Result result = (TaskTreasureStrengthen.Result) task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.result);

                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_STRENGTHEN, 0, 1);
                //  任务-法宝强化
                Bean<TaskMan>.Instance.OnTreasureStrengthen();
                DataItemTreasure treasure = GetDataItemTreasure(result.uuid);
                // The old level and the strengthen resonance are captured before the new level is
                // written, so OnTreasureStrengthenSuccess can report the state before the change.
                int oldLv = treasure.TreasureExtra.strengthen_level;
                int heroIndex = GetEquippedHeroTroopIndex(result.uuid);
                int strengthenResonanceLv = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceLevel(heroIndex);
                treasure.TreasureExtra.strengthen_level = result.strengthen_level;
                treasure.TreasureExtra.strengthen_exp = result.strengthen_exp;
                // Running totals of money and cash spent on this treasure are kept in its extra
                // data.
                treasure.TreasureExtra.sum_money += result.result.money;
                treasure.TreasureExtra.sum_cash += result.result.cash;
                if (oldLv != treasure.TreasureExtra.strengthen_level)
                {
                    if (OnTreasureStrengthenSuccess != null)
                    {
                        OnTreasureStrengthenSuccess(treasure.uuid, oldLv, strengthenResonanceLv);
                    }

                    int troopIndex = 0;
                    int slotIndex = 0;
                    // The uuid overload of GetTroopAndSlotIndex is used here, so only treasures
                    // that are currently equipped post fight-power messages.
                    if (GetTroopAndSlotIndex(treasure.uuid, out troopIndex, out slotIndex))
                    {
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureStrengthenAttributeMessage.New(troopIndex,
                                slotIndex));
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureResonanceAttributeMessage.New(troopIndex));
                    }
                }
                else
                {
                    if (OnTreasureStrengthenComplete != null)
                        OnTreasureStrengthenComplete(oldLv, treasure.TreasureExtra.strengthen_level);
                }


                if (OnTreasureStrengthenCompleteNoPara != null)
                    OnTreasureStrengthenCompleteNoPara();
            }
        }

        #endregion

        #region 熔炼

        // 提交熔炼
        public void CommitTreasureCasting(long uuid)
        {
            // Single and batch casting share one callback. The reply's `isBatch` flag picks which
            // event is raised.
            TaskTreasureCasting task = new TaskTreasureCasting(uuid);
            task.OnFinish(OnTreasureCastingRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }


        public void CommitTreasureBatchCasting(List<long> uuids)
        {
            TaskTreasureCasting task = new TaskTreasureCasting(uuids);
            task.OnFinish(OnTreasureCastingRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        
        
        /// <summary>
        /// Applies an accepted casting reply. TrackerMan brackets the bag sync so that its changed
        /// bonuses can be collected. Then each returned uuid is paired by list index with
        /// `result.treasures[i]`, and that item's id, count, expiry and extra data are rewritten
        /// before its config is refreshed.
        /// </summary>
        private void OnTreasureCastingRe(NetworkTask t)
        {
            TaskTreasureCasting task = t as TaskTreasureCasting;
            List<ConfBonus> changedBonuses = null;
            int treasureId = 0;
            if (task != null && task.IsAccpeted)
            {
                TaskTreasureCasting.Result result = (TaskTreasureCasting.Result) task.GetResult();
                Bean<TrackerMan>.Instance.StartTrack();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.result);
                Bean<TrackerMan>.Instance.StopTrack();

                changedBonuses = Bean<TrackerMan>.Instance.GetChangedBonuses();
                for (int i = 0; i < result.uuids.Count; i++)
                {
                    DataItemTreasure treasure = GetDataItemTreasure(result.uuids[i]);
                    if (i < result.treasures.Count)
                    {
                        LANRAREL.Realm.GItem gItem = result.treasures[i];
                        if (treasure != null && gItem != null)
                        {
                            // The id can change on casting, so RefreshConfItem must run after the
                            // id and extra data are replaced.
                            treasure.id = gItem.itemid;
                            // Keeps the id of the last treasure that was updated. The batch event
                            // uses it to build the summary bonus.
                            treasureId = treasure.id;
                            treasure.count = gItem.count;
                            treasure.expiredTime = gItem.expiredTime;
                            treasure.Extra = NetDataUtil.ToDataTreasureExtra(gItem.itemid, gItem.data);
                            treasure.RefreshConfItem();
                            int troopIndex = 0;
                            int slotIndex = 0;
                            if (GetTroopAndSlotIndex(result.uuids[i], out troopIndex, out slotIndex))
                            {
                                Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureStrengthenAttributeMessage.New(troopIndex, slotIndex));
                                Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureRefineAttributeMessage.New(troopIndex, slotIndex));
                                Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureResonanceAttributeMessage.New(troopIndex));
                                Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureRelationsAttributeMessage.New(troopIndex));

                            }
                        }
                        else
                        {
                            if (treasure == null)
                                LogMan.Warning("uuid = {0}, can't get DataItemTreasure.", result.uuids[i]);
                            if (gItem == null)
                                LogMan.Warning("gItem is null.");
                        }
                    }
                    else
                    {
                        // Fewer result items than uuids means the remaining uuids are skipped with
                        // a warning, and their treasures keep their old data.
                        LogMan.Warning("can't find treasure, r.treasures.count != r.uuids.count, ");
                    }
                }

                // A non-batch reply raises only OnTreasureCastingComplete. A batch reply appends
                // one item bonus of `treasureId`, counted by the number of uuids, to the tracked
                // changes. Example: 3 uuids cast -> an item bonus of count 3.
                if (OnTreasureCastingComplete != null && !result.isBatch)
                    OnTreasureCastingComplete();
                else if (OnTreasureBatchCastingComplete != null  && result.isBatch)
                {
                    if (changedBonuses != null && treasureId != 0)
                    {
                        changedBonuses.Add(ItemMan.NewConfBounus(EGoodsType.GOODS_ITEM, treasureId, result.uuids.Count,0,false));
                    }
                    OnTreasureBatchCastingComplete(changedBonuses);
                }
            }
        }

        public void CommitTreasureRefine(long uuid, List<long> list)
        {
            // `list` holds the uuids of the material treasures spent on the refine.
            TaskTreasureRefine task = new TaskTreasureRefine(uuid, list);
            task.OnFinish(OnTreasureRefineRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Applies an accepted refine reply. Both the cost and the returned goods are synced inside
        /// one TrackerMan bracket, and the unconditional event is raised before the task counters
        /// update.
        /// </summary>
        private void OnTreasureRefineRe(NetworkTask t)
        {
            var task = t as TaskTreasureRefine;
            if (task != null && task.IsAccpeted)
            {
                var result = (TaskTreasureRefine.Result) task.GetResult();
                Bean<TrackerMan>.Instance.StartTrack();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.back);
                Bean<TrackerMan>.Instance.StopTrack();
                var changedBonus = Bean<TrackerMan>.Instance.GetChangedBonuses();
                if (OnOmgIDontKnowWhyThereIsAnIfElseBetweenCompleteAndSuccessNeitherDoesOldDriverSoIAddANewActionForRefineBack != null)
                    OnOmgIDontKnowWhyThereIsAnIfElseBetweenCompleteAndSuccessNeitherDoesOldDriverSoIAddANewActionForRefineBack();
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_REFINE, 0, 1);
                // 任务-法宝精炼
                Bean<TaskMan>.Instance.OnTreasureRefine();
                DataItemTreasure treasure = GetDataItemTreasure(result.uuid);
                // The old refine level, the refine resonance and the attr extra level are all read
                // before the new level is written. GetAttrExtraLevel reads RefineLevel, so moving
                // it below the write would report the new count.
                int oldLevel = treasure.TreasureExtra.refine_level;
                int heroIndex = GetEquippedHeroTroopIndex(result.uuid);
                // 未精炼是不会有共鸣的
                int refineResonanceLv = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceLevel(heroIndex);
                int attrExtraLevel = GetAttrExtraLevel(result.uuid);
                treasure.TreasureExtra.refine_level = result.refine_level;
                treasure.TreasureExtra.sum_money += result.cost.money;
                treasure.TreasureExtra.sum_cash += result.cost.cash;

                // The per-id cost total needs a key before `+=` can add to it.
                if (!treasure.TreasureExtra.sum_item_cost.ContainsKey(treasure.id))
                    treasure.TreasureExtra.sum_item_cost.Add(treasure.id, 0);
                // oldLevel is the level the refine started from. Its self-copy cost is added to
                // the running total for this item id.
                treasure.TreasureExtra.sum_item_cost[treasure.id] +=
                    GetRefineNeedSelfCount(oldLevel, treasure.TreasureConf.qualification);





                // A refine can be accepted without changing the level. That case raises
                // OnTreasureRefineComplete instead of the success event and posts no attribute
                // messages.
                if (treasure.TreasureExtra.refine_level != oldLevel)
                {
                    if (OnTreasureRefineSuccess != null)
                    {
                        OnTreasureRefineSuccess(treasure.uuid, oldLevel, refineResonanceLv, attrExtraLevel);
                    }

                    int troopIndex = 0;
                    int slotIndex = 0;
                    if (GetTroopAndSlotIndex(treasure.uuid, out troopIndex, out slotIndex))
                    {
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureRefineAttributeMessage.New(troopIndex,
                                slotIndex));
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(TreasureResonanceAttributeMessage.New(troopIndex));
                    }
                }
                else
                {
                    if (OnTreasureRefineComplete != null)
                        OnTreasureRefineComplete();
                }
            }
        }

        /// <summary>
        /// 素材的已使用总经验
        /// </summary>
        public int GetTreasureStrengthenExp(long uuid)
        {
            // A uuid of 0 means no material, so it adds no exp.
            if (uuid == 0)
            {
                return 0;
            }
            DataItemTreasure treasure = GetDataItemTreasure(uuid);
            if (treasure != null)
                return GetTreasureStrengthenExp(treasure);
            return 0;
        }

        /// <summary>
        /// 素材的已使用总经验
        /// </summary>
        public int GetTreasureStrengthenExp(DataItemTreasure data)
        {
            if (data == null)
            {
                return 0;
            }

            // Total exp = the need for every level passed (1..L-1) + current exp + the config base
            // exp. Example: level 3, need(1)=100, need(2)=200, exp 50, base 30 -> 380.
            int sum = 0;
            for (int i = 1; i < data.StrengthenLevel; ++i)
                sum += GetStrengthenUpgradeNeedExp(data, i);

            return sum + data.StrengthenExp + data.TreasureConf.base_strengthen_exp;
        }

        public int GetTreasureStrengthenExpExcludeSelf(DataItemTreasure data)
        {
            if (data == null)
            {
                return 0;
            }

            int sum = 0;
            // Same sum as GetTreasureStrengthenExp without the config base exp, so it covers only
            // exp gained by strengthening.
            for (int i = 1; i < data.StrengthenLevel; ++i)
                sum += GetStrengthenUpgradeNeedExp(data, i);

            return sum + data.StrengthenExp;
        }

        public int GetTreasureStrengthenBaseExp(long uuid)
        {
            if (uuid == 0)
            {
                return 0;
            }
            DataItemTreasure treasure = GetDataItemTreasure(uuid);
            // Unlike the DataItemTreasure overload, this one does not check the lookup for null.
            return treasure.TreasureConf.base_strengthen_exp;

        }

        public int GetTreasureStrengthenBaseExp(DataItemTreasure data)
        {
            if (data == null)
            {
                return 0;
            }
            return data.TreasureConf.base_strengthen_exp;
        }

        /// <summary>
        /// 选择的材料法宝强化的总经验加成
        /// </summary>
        public int GetAllTreasuresStrengthenExpByItem(List<DataItemTreasure> list)
        {
            if (list == null || list.Count == 0)
                return 0;
            int sum = 0;
            // The value of each food treasure is its whole accumulated exp, including its base
            // exp.
            for (int i = 0; i < list.Count; ++i)
            {
                sum += GetTreasureStrengthenExp(list[i]);
            }

            return sum;
        }

        /// <summary>
        /// 选择的材料法宝强化的总经验加成
        /// </summary>
        public int GetAllTreasuresStrengthenExpById(List<long> list)
        {
            if (list == null || list.Count == 0)
                return 0;
            int sum = 0;
            // Same total, starting from uuids. Uuids missing from the bag add 0.
            for (int i = 0; i < list.Count; ++i)
            {
                sum += GetTreasureStrengthenExp(list[i]);
            }
            return sum;
        }

        public int GetStrengthenCostMoney(int strengthenExp)
        {
            // Money cost is taken 1:1 from the exp amount.
            return strengthenExp;
        }

        /// <summary>
        /// 法宝强化的经验够升级，则返回可升几级
        /// </summary>
        public int GetCanUpgradeStrengthenLevel(DataItemTreasure treasure, int addExp)
        {
            // `needExp` is cumulative from the current level upward, and the loop climbs while
            // current exp + added exp covers it, stopping at the configured maximum. Example:
            // level 2, exp 20, add 300, need(2)=100, need(3)=150, need(4)=200: 320>=100 -> 3,
            // 320>=250 -> 4, 320<450 -> result 2.
            int temp = treasure.StrengthenLevel;
            int needExp = GetStrengthenUpgradeNeedExp(treasure, temp);

            while (treasure.StrengthenExp + addExp >= needExp)
            {
                if (temp >= treasure.TreasureConf.strengthen_max_level)
                {
                    break;
                }

                ++temp;
                needExp += GetStrengthenUpgradeNeedExp(treasure, temp);
            }

            var canUpgrade = temp - treasure.StrengthenLevel;
            return canUpgrade;
        }


       
        /// <summary>
        /// 获取可选择的熔炼的材料法宝列表，除去自己和阵容上装备的
        /// </summary>
        public List<DataItemTreasure> GetFoodTreasureList(long uuid)
        {
            // The target treasure is removed by uuid so that it cannot be offered as its own food.
            List<DataBagSlot> pageCells = Bean<ItemMan>.Instance.GetPageCells(BagType.TREASURE_PACK,
                ConfItem.Type.ITEM_TYPE_TREASURE);
            for (int i = 0; i < pageCells.Count; ++i)
            {
                if (pageCells[i].dataItem.uuid == uuid)
                {
                    pageCells.RemoveAt(i);
                    break;
                }
            }

            var result = new List<DataItemTreasure>();
            for (int i = 0; i < pageCells.Count; ++i)
            {
                DataItemTreasure treasurePack = pageCells[i].dataItem as DataItemTreasure;

                // 在阵容上被装备的法宝不能进行熔炼
                if (!IsEquippedOnAnyHero(pageCells[i].dataItem.uuid) && !result.Contains(treasurePack))
                {
                    result.Add(treasurePack);
                }
            }
            return result;
        }

        public ConfTreasureRefine.RefineOnceCost[] GetRefineCosts(long uuid)
        {
            return GetRefineCosts(GetDataItemTreasure(uuid));
        }

        public ConfTreasureRefine.RefineOnceCost[] GetRefineCosts(DataItemTreasure data)
        {
            // The cost is chosen by the treasure's current refine level and its config
            // qualification.
            return GetRefineCosts(data.RefineLevel, data.TreasureConf.qualification);
        }

        /// <summary>
        /// 通过法宝数据(强化等级，资质)获取所需要的消耗
        /// </summary>
        public ConfTreasureRefine.RefineOnceCost[] GetRefineCosts(int refineLevel, int qualification)
        {
            ConfTreasureRefine.RefineCost refineCost = GetRefineCost(refineLevel, qualification);
            // A null cost row becomes a null array, so callers that loop over the result need a
            // matching row to exist.
            return refineCost == null ? null : refineCost.refine_once_costs;
        }

        public ConfTreasureRefine.RefineCost GetRefineCost(int refineLevel, int qualification)
        {
            // The refine rows use the same rule as the strengthen costs: the first row whose
            // qualification is at or above the treasure's. Null is returned when none fits.
            ConfTreasureRefine confTreasureRefine = Config.Get<ConfTreasureRefine>(refineLevel);

            ConfTreasureRefine.RefineCost[] treasureCosts = confTreasureRefine.refine_costs;
            for (int i = 0; i < treasureCosts.Length; ++i)
            {
                if (qualification <= treasureCosts[i].qualification)
                {
                    return treasureCosts[i];
                }
            }
            return null;
        }

        public int GetRefineNeedSelfCount(long uuid)
        {
            return GetRefineNeedSelfCount(GetDataItemTreasure(uuid));
        }

        public int GetRefineNeedSelfCount(DataItemTreasure data)
        {
            return GetRefineNeedSelfCount(data.RefineLevel, data.TreasureConf.qualification);
        }

        public int GetRefineNeedSelfCount(int refineLevel, int qualification)
        {
            var cost = GetRefineCost(refineLevel, qualification);
            // No matching cost row means 0 self copies are required.
            return cost == null ? 0 : cost.self_cost_count;
        }

        /// <summary>
        /// 通过法宝数据(强化等级，资质)获取所需要的精炼材料金币
        /// </summary>
        public int GetRefineCostMoney(long uuid)
        {
            // Returns the cost_count of the first money entry for the current refine step, or 0 if
            // there is none.
            ConfTreasureRefine.RefineOnceCost[] treasureCosts = GetRefineCosts(uuid);
            for (int i = 0; i < treasureCosts.Length; ++i)
            {
                if (treasureCosts[i].cost_type == EGoodsType.GOODS_MONEY)
                {
                    return treasureCosts[i].cost_count;
                }
            }
            return 0;
        }

        /// <summary>
        /// 通过法宝数据(强化等级，资质)获取所需要的精炼材料道具number
        /// </summary>
        public ConfTreasureRefine.RefineOnceCost GetRefineCostItem(long uuid)
        {
            // Returns the first item-type cost entry, or null when the step has no item cost.
            ConfTreasureRefine.RefineOnceCost[] treasureCosts = GetRefineCosts(uuid);
            for (int i = 0; i < treasureCosts.Length; ++i)
            {
                if (treasureCosts[i].cost_type == EGoodsType.GOODS_ITEM)
                {
                    return treasureCosts[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 可用于精炼的同类型法宝的数量，不包括被装备的其他法宝
        /// </summary>
        public int GetCanRefineCostTreasures(long uuid)
        {
            // Counts bag copies with the same config id that are neither equipped on a troop hero
            // nor the treasure itself. CanTreasureRefine compares this with the self-copy count
            // needed.
            var count = 0;
            List<DataBagSlot> pageCells = Bean<ItemMan>.Instance.GetPageCells(BagType.TREASURE_PACK,
                ConfItem.Type.ITEM_TYPE_TREASURE);
            var item = GetDataItemTreasure(uuid);
            for (int i = 0; i < pageCells.Count; i++)
            {
                //id必须相同
                if (pageCells[i].id == item.id)
                {
                    //没有被装备 并且不是自己
                    if (!IsEquippedOnAnyHero(pageCells[i].dataItem.uuid) && pageCells[i].dataItem.uuid != uuid)
                    {
                        ++count;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// 可用于精炼的同类型法宝列表，不包括自己和被装备的其他法宝
        /// </summary>
        public List<long> GetRefineCostTreasures(long uuid)
        {
            // Same filter as GetCanRefineCostTreasures, returning each cell's item uuid instead of
            // a count.
            var result = new List<long>();
            List<DataBagSlot> pageCells = Bean<ItemMan>.Instance.GetPageCells(BagType.TREASURE_PACK,
                ConfItem.Type.ITEM_TYPE_TREASURE);
            var item = GetDataItemTreasure(uuid);
            for (int i = 0; i < pageCells.Count; i++)
            {
                //id必须相同
                if (pageCells[i].id == item.id)
                {
                    //没有被装备 并且不是自己
                    if (!IsEquippedOnAnyHero(pageCells[i].dataItem.uuid) && pageCells[i].dataItem.uuid != uuid)
                    {
                        result.Add(pageCells[i].itemUuid);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 被选中用作熔炼的同类型法宝的返回总和 ，如果有不同类型的法宝，直接返回null
        /// </summary>
        public List<ConfBonus> GetBonusesMultiTreasuresRefineBack(List<long> uuids, ConfCost selfCost)
        {
            // Adds up the rebirth returns of every chosen treasure. A treasure with no return,
            // being undeveloped or equipped, is counted as one plain copy of the base treasure.
            // Then the copies the refine consumes are subtracted, and the list is compressed,
            // merged and sorted for display.
            if (uuids == null || uuids.Count == 0)
                return null;

            //计算所有法宝返还的总和
            var totalBonuses = new List<ConfBonus>();
            var targetBonusesCount = 0;
            for (int i = 0; i < uuids.Count; i++)
            {
                var bonus = GetBonusesWhichTreasureRefineBack(uuids[i]);
                if (bonus == null)
                {
                    ++targetBonusesCount;
                }
                else
                {
                    ItemMan.MergeConfBonus(totalBonuses, bonus);
                }
    
            }

            // 基准的法宝
            var treasure = GetDataItemTreasure(uuids[0]);

            // The first uuid sets the base treasure id. The plain copies are added only if the
            // returns already hold an item entry for that id. Example: returns hold 2 of that
            // item, plus 1 undeveloped uuid -> 3. A self cost of 2 leaves 1.
            var treasureBonus = totalBonuses.Find(o => o.bonus_type == EGoodsType.GOODS_ITEM && o.bonus_id == treasure.id );

            if (treasureBonus != null)
            {
                treasureBonus.bonus_count += targetBonusesCount;
            }


            SubtractCosts(totalBonuses, selfCost);

            //修改蒲包属性
            FurnaceMan.CompressTreasureGifts(totalBonuses, treasure.TreasureConf);

            //合并相同的类型
            var mergedBonuses = FurnaceMan.MergeBonuses(totalBonuses);

            FurnaceMan.SortMergedBonuses_TreasureReborn(mergedBonuses);

            return mergedBonuses;
        }
        
        /// <summary>
        /// 获取一件法宝成长可得到的返还，如果应该没有按照熔炼可以返还的话，则返回为空
        /// </summary>
        public List<ConfBonus> GetBonusesWhichTreasureRefineBack(long  uuid)
        {
            var treasure = GetDataItemTreasure(uuid);
            if (treasure == null)
            {
                return null;
            }
            // Only treasures that CanTreasureReborn accepts get returns from FurnaceMan. Others
            // give null.
            if (CanTreasureReborn(treasure))
            {
                var totalBonuses = Bean<FurnaceMan>.Instance.GetBonusOfTreasureReborn(treasure);

                return totalBonuses;
            }

            return null;

        }
        /// <summary>
        /// 相同的材料 减去扣掉的材料个数
        /// </summary>
        private void SubtractCosts(List<ConfBonus> bonuses, ConfCost selfCost)
        {
            if (bonuses == null)
                return;

            // An entry matches by both goods type and id. An entry that drops to 0 or below is
            // removed, not kept with a negative count.
            var bonus = bonuses.Find(o => o.bonus_type == selfCost.cost_type && o.bonus_id == selfCost.cost_id);

            if (bonus != null)
            {
                bonus.bonus_count -= selfCost.cost_count;
                if (bonus.bonus_count <= 0)
                    bonuses.Remove(bonus);
            }
        }

        public ConfCost GetRefineCostTreasuresCosts(long uuid)
        {
            var treasure = GetDataItemTreasure(uuid);
            // Built as an item cost with the treasure's own config id, counted by the self copies
            // its current refine step needs.
            var cost = ConfCost.NewConfCost(EGoodsType.GOODS_ITEM, GetRefineNeedSelfCount(treasure), treasure.id);
            return cost;
        }
        /// <summary>
        /// 其中有已经强化或者已经精炼以后的法宝
        /// </summary>
        public bool HasDevelopedTreasure(List<long> list)
        {
            if (list != null)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    var t = GetDataItemTreasure(list[i]);
                    // Strengthen level 1 is the starting level, so only levels above 1, or any
                    // refine, count as developed.
                    if (t != null && (t.RefineLevel > 0 || t.StrengthenLevel > 1))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 其中有钻级以上的
        /// </summary>
        public bool HasAdvancedTreasure(long uuid,List<long> list)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                var t = GetDataItemTreasure(list[i]);
                // One uuid that does not resolve logs the whole list and returns false at once,
                // even if a later entry would qualify.
                if (t == null)
                {
                    var toString = new StringBuilder();
                    for (int indx = 0; indx < list.Count; ++indx)
                    {
                        toString.Append(string.Format(" list[{0}] = {1}", indx, list[indx]));
                    }
                    LogMan.Error(string.Format("treasure is null where {0}", toString.ToString()));
                    return false;
                }
                // A treasure qualifies when its qualification is above 7 and its config marks it
                // equippable.
                if (t.TreasureConf.qualification > 7 && t.TreasureConf.can_equip)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 检查该英雄的法宝共鸣能否开启
        /// </summary>
        public bool CanTreasureResonanceOpen(int heroIndex)
        {
            // Resonance needs every slot of the hero to be filled. One empty position makes it
            // false.
            for (int i = 0, len = TREASURE_COUNT_PER_HERO; i < len; ++i)
            {
                var posIndx = GetPosIndex(heroIndex, i);
                var uuidTreasure = GetTreasureOfPos(posIndx);
                if (uuidTreasure == 0) 
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 已穿戴的法宝中存在精炼度 > 0 的法宝
        /// </summary>
        public bool OwnedTreasureWhichHasRefined()
        {
            // Scans every equipped position, across all troop heroes.
            var enumerator = data.treasures.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var treasure = GetDataItemTreasure(enumerator.Current.Value);
                if (treasure != null && treasure.RefineLevel > 0)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// 获取 各个属性的 额外加成的个数
        /// </summary>
        public int GetAttrExtraLevel( long uuid)
        {
            DataItemTreasure treasure = GetDataItemTreasure(uuid);
            return GetAttrExtraLevel(treasure);
        }
        /// <summary>
        /// 获取 各个属性的 额外加成的个数
        /// </summary>
        public int GetAttrExtraLevel(DataItemTreasure data)
        {
            // Counts extra-attribute entries whose required refine level has been reached, with no
            // regard to array order. Example: requirements 2/4/6 and refine level 5 -> 2.
            if (data == null || data.TreasureConf==null)
                return 0;
            ConfItemTreasure.Attribute[] attr_sets = data.TreasureConf.refine_attrs_extra;
            int count = 0;
            if (attr_sets != null && attr_sets.Length > 0)
            {
                for (int i = 0; i < attr_sets.Length; i++)
                {
                    if (data.RefineLevel >= attr_sets[i].req_refine_level)
                        ++count;
                }
            }
            return count;
        }

        /// <summary>
        /// 获取已开启的 各个属性的 额外加成
        /// </summary>
        public List<ConfItemTreasure.Attribute> GetTreasureAchievedAttrsExtra(long uuid)
        {
            DataItemTreasure treasure = GetDataItemTreasure(uuid);
            return GetTreasureAchievedAttrsExtra(treasure);
        }
        /// <summary>
        /// 获取已开启的 各个属性的 额外加成
        /// </summary>
        public List<ConfItemTreasure.Attribute> GetTreasureAchievedAttrsExtra(DataItemTreasure data)
        {
            List<ConfItemTreasure.Attribute> l = new List<ConfItemTreasure.Attribute>();
            if (data == null || data.TreasureConf == null)
            {
                return l;
            }

            var count = GetAttrExtraLevel(data);
            ConfItemTreasure.Attribute[] attr_sets = data.TreasureConf.refine_attrs_extra;
            // Takes the first `count` entries, so this matches GetAttrExtraLevel only when the
            // entries are sorted ascending by required refine level.
            for (int i = 0; i < count; i++)
            {
                l.Add(attr_sets[i]);
            }
            return l;
        }

        /// <summary>
        /// 获取指定等级的 额外加成属性
        /// </summary>
        public ConfItemTreasure.Attribute GetTreasureAttrsExtra(long uuid,int level)
        {
            DataItemTreasure data = GetDataItemTreasure(uuid);
            ConfItemTreasure.Attribute[] attr_sets = data.TreasureConf.refine_attrs_extra;

            // `level` is 1-based and must be within the extra-attribute array.
            return attr_sets[level - 1];
        }

        /// <summary>
        /// 获取 未开启的的 各个属性的 额外加成
        /// </summary>
        public List<ConfItemTreasure.Attribute> GetTreasureNotAchievedAttrsExtra(long uuid)
        {  
            var count = GetAttrExtraLevel(uuid);
            DataItemTreasure data = GetDataItemTreasure(uuid);
            ConfItemTreasure.Attribute[] attr_sets = data.TreasureConf.refine_attrs_extra;

            List<ConfItemTreasure.Attribute> l = new List<ConfItemTreasure.Attribute>();
            // Returns the entries after the unlocked count. Like the achieved list, this relies on
            // ascending requirement order.
            for (int i = count; i < attr_sets.Length; i++)
            {
                l.Add(attr_sets[i]);
            }
            return l;
        }

        /// <summary>
        /// 获取 下一个 额外加成属性
        /// </summary>
        public ConfItemTreasure.Attribute GetTreasureNextAttrExtra(long uuid)
        {
            var attrCount = GetAttrExtraLevel(uuid);
            DataItemTreasure data = GetDataItemTreasure(uuid);
          

            var min = int.MaxValue;
            // Among the entries not yet unlocked, picks the one with the smallest requirement.
            // Example: requirements 2/4/6 and refine level 3 -> the entry needing 4. Null is
            // returned once all are unlocked.
            var minIndex = attrCount;
            //比拥有的精炼度大的 最小的 req_refine_level
            for (int i = attrCount; i < data.TreasureConf.refine_attrs_extra.Length; i++)
                if (data.TreasureConf.refine_attrs_extra[i].req_refine_level < min)
                {
                    minIndex = i;
                    min = data.TreasureConf.refine_attrs_extra[i].req_refine_level;
                }

            return minIndex < data.TreasureConf.refine_attrs_extra.Length
                ? data.TreasureConf.refine_attrs_extra[minIndex]
                : null;
        }

        public BatchCastingState GetBatchCastingState()
        {
            var needLevel =GetBatchCastingOpenVipLevel();

            // `interval` is how many VIP levels are still missing. Example with a hint level of 2
            // and a needed VIP of 8: VIP 5 -> 3 -> CanNot, VIP 6 -> 2 -> Almost, VIP 8 or more ->
            // 0 or less -> Can.
            var interval = needLevel - Bean<VIPMan>.Instance.GetVIPLevel();
            if (interval > Config.treasureconst.batch_casting_open_hint_level)
                return BatchCastingState.CanNot;
            else if (interval <= Config.treasureconst.batch_casting_open_hint_level && interval > 0)
                return BatchCastingState.Almost;
            else 
                return BatchCastingState.Can;
        }

        public int GetBatchCastingOpenVipLevel()
        {
            return Bean<VIPMan>.Instance.GetPrivilegeOpenLevel(
                CALTAVIA.ConfVIP.PrivilegeType.TREASURE_BATCH_CASTING);
        }


        /// <summary>
        /// 返回可以用来灌注到一个法宝的其他同类法宝表。
        /// </summary>
        public List<DataItemTreasure> GetTreasuresListForBatchingCastToTarget(DataItemTreasure treasure)
        {
            // Candidates must be castable, share the target's config position, be off every troop
            // hero and not be the target itself.
            var list = new List<DataItemTreasure>();
            var items = Bean<ItemMan>.Instance.GetPageCells(BagType.TREASURE_PACK, ConfItem.Type.ITEM_TYPE_TREASURE);
            for (int i = 0, count = items.Count; i < count; i++)
            {
                var dataTreasure = items[i].dataItem as DataItemTreasure;
                if (dataTreasure != null) 
						if( dataTreasure.Castable
						
                        && dataTreasure.TreasureConf.treasure_position ==
                        treasure.TreasureConf.treasure_position
                        && !IsEquippedOnAnyHero(dataTreasure.uuid) 
						                         && dataTreasure.uuid != treasure.uuid)

                    list.Add(dataTreasure);
            }

            // The sort puts the least developed treasures first.
            list.Sort(CompareForTreasuresListForBatchingCastToTarget);
            return list;
        }

        private int CompareForTreasuresListForBatchingCastToTarget(DataItemTreasure a, DataItemTreasure b)
        {
            // Orders by refine level, then strengthen level, then config id, all ascending. The
            // differences are returned directly as the comparison result.
            if (a.RefineLevel != b.RefineLevel)
                return a.RefineLevel - b.RefineLevel;
            else if (a.StrengthenLevel != b.StrengthenLevel)
                return a.StrengthenLevel - b.StrengthenLevel;
            else
                return a.id - b.id;
        }

        /// <summary>
        /// 获取 全部的 各个属性的 额外加成
        /// </summary>
        public List<ConfItemTreasure.Attribute> GetTreasureAllAttrsExtra(long uuid)
        {
            // Returns every extra-attribute entry in config order, unlocked or not.
            DataItemTreasure data = GetDataItemTreasure(uuid);
            ConfItemTreasure.Attribute[] attr_sets = data.TreasureConf.refine_attrs_extra;
            
            List<ConfItemTreasure.Attribute> l = new List<ConfItemTreasure.Attribute>();
            for (int i = 0; i < attr_sets.Length; i++)
            {
                l.Add(attr_sets[i]);
            }
            return l;
        }

        public int NumOfNewIndicator()
        {
            // Returns 1 as soon as any troop hero has a slot worth a hint, otherwise 0. An empty
            // slot needs some free treasure for that position. A filled slot needs a
            // better-quality free treasure, or a possible strengthen or refine. Casting is not
            // considered here.
            var heroes = Bean<HeroMan>.Instance.GetTroopCache(true);
            var count = heroes.Count;
            for (var i = 0; i < count; ++i)
            {
                var hero = heroes[i];
                if (hero != null)
                {
                    // `j+1` turns the 0-based slot into the 1-based position number that
                    // HasHighQualityTreasureInEquipmentPos maps to a TreasurePosition.
                    for (int j = 0; j < 2; ++j)
                    {
                        var posIndex = GetPosIndex(i,j);
                        var treasure = GetDataTreasureOnPos(posIndex);
                        if (treasure == null)
                        {
                            if (HasMoreTreasureInPos(j+1))
                                return 1;
                        }
                        else
                        {
                            var changeTreasure = HasHighQualityTreasureInPos(j + 1, treasure.Quality)
                                || CanTreasureStrengthen(treasure)
                                || CanTreasureRefine(treasure);
                            if (changeTreasure)
                                return 1;
                        }
                    }
                }
            }
            return 0;
        }

        public bool HasTroopHeroCouldEquipHighQualityTreasures()
        {
            // True when any troop index holds a hero for whom
            // HasTroopIndexHasHeroAndCanEquipHighQualityTreasures reports a better free treasure.
            var count = Config.heroconst.hero_count_per_troop;
            for (int i = 0; i < count; ++i)
            {
                if (HasTroopIndexHasHeroAndCanEquipHighQualityTreasures(i)) return true;
            }
            return false;
        }

        public bool HasIndicatorForTroopSlot(int index)
        {
            // An empty troop slot never shows a hint. Otherwise any suggestion type other than
            // None for either slot does.
            var hero = Bean<HeroMan>.Instance.GetTroopHero(index);
            if (hero == null)
            {
                return false;
            }

            var count = 2;
            for (var i = 0; i < count; ++i)
            {
                var suggestType = GetTreasureSuggestType(index, i);
                if (suggestType !=  ItemMan.SuggestType.None)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasTroopIndexHasHeroAndCanEquipHighQualityTreasures(int troopIndex)
        {
            var hero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
            if (hero != null)
            {
                for (int i = 0, count = 2; i < count; i++)
                {
                    var index = GetPosIndex(troopIndex, i);
                    var treasure = GetDataTreasureOnPos(index);
                    // For an empty slot, -1 is passed, so any free treasure of the right position
                    // counts as better.
                    if (HasHighQualityTreasureInEquipmentPos(i + 1,
                        treasure != null ? treasure.Quality : -1 /* 法宝资质的最小可能是 0*/))
                        return true;
                }

            }
            return false;
        }

        /// <summary>
        /// 获取覆盖条数
        /// </summary>
        public string GetTreasureRelationCountDesc(int pos, long uuid)
        {
            // Already-equipped treasures show no relation count.
            var equippedOnHero = GetTreasureEquippedOn(uuid);
            if (equippedOnHero != null)
                return string.Empty;


            // The troop hero comes from the target position with the same (pos-1)/2 mapping as
            // GetEquippedHeroTroopIndex. Example: position 4 -> hero 1.
            var troopHeroIndx = (pos - 1)/2;
            var hero = Bean<HeroMan>.Instance.GetTroopHero(troopHeroIndx).Conf;

            var count = 0;
            var heroLinkGroups = hero.hero_link_groups;
            if(heroLinkGroups == null)
            {
                return string.Empty;
            }
            var heroLinkGroupCount = heroLinkGroups.Length;
            var treasure = GetDataItemTreasure(uuid);
            for (int i = 0; i < heroLinkGroupCount; i++)
            {
                var heroLinkGroup = heroLinkGroups[i];
                if (heroLinkGroup == null || heroLinkGroup.hero_link_ids == null)
                {
                    continue;
                }
                var heroIds = heroLinkGroup.hero_link_ids;
                var count2 = heroIds.Length;
                for (var j = 0; j < count2; j++)
                {
                    var relateId = heroIds[j];
                    //需要装备的法宝条数
                    var conf = Config.Get<ConfHeroRelation>(relateId);
                    // Only treasure-type relations are counted. Each time this treasure's config
                    // id appears in a relation's id list adds 1, so one treasure can count several
                    // times.
                    if (conf == null || conf.type != ConfHeroRelation.HeroRelationType.HRT_TREASURE)
                    {
                        continue;
                    }
                    var heroIdArray = conf.ids;
                    var length3 = heroIdArray.Length;
                    for (var k = 0; k < length3; k++)
                    {
                        var idOfHeroRelationCfg = heroIdArray[k]; //这里配的id就是法宝conf的id。
                        if (idOfHeroRelationCfg == treasure.Conf.id)
                            ++count;
                    }
                }
            }

            if (count > 0)
                return string.Format(Locale.L("ui.equip.relation.count"), count);
            else
                return string.Empty;
        }


        /// <summary>
        /// 此位置上是否有更高品质的法宝
        /// </summary>
        public bool HasHighQualityTreasureInEquipmentPos(int pos, int quality, bool available = true)
        {
            using (TempList<DataBagSlot> items = Bean<ItemMan>.Instance.GetPageCells(BagType.TREASURE_PACK))
            {
                // Position numbers alternate between the two treasure positions: 1 -> 1, 2 -> 2, 3
                // -> 1, and so on. Any position index, or a 1-based slot number, can be passed.
                var equipPos = (ConfItemTreasure.TreasurePosition) ((pos - 1)%2 + 1);
                for (int i = 0, count = items.Count; i < count; i++)
                {
                    var dataTreasure = GetDataItemTreasure(items[i].dataItem.uuid);
                    if (dataTreasure != null)
                    {
                        if (!dataTreasure.TreasureConf.can_equip) continue;
                        if (dataTreasure.TreasureConf.treasure_position != equipPos) continue;
                        // 已穿戴在其他阵容上遂不考虑
                        if (available && IsEquippedOnAnyHero(dataTreasure.uuid)) continue;
                        // 找到 
                        if (dataTreasure.Quality > quality)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 取得一个目标槽的最适合的装备。
        /// </summary>
        private DataItemTreasure GetFreeHighestQualityTreasure(int posIndex, int heroIndex)
        {
            DataItemTreasure result = null;
            using (TempList<DataBagSlot> items = Bean<ItemMan>.Instance.GetPageCells(BagType.TREASURE_PACK))
            {
                // Same position-to-TreasurePosition mapping as
                // HasHighQualityTreasureInEquipmentPos, but using the configured slots per hero.
                var equipPos =
                    (ConfItemTreasure.TreasurePosition)
                        ((posIndex - 1)%Config.treasureconst.treasure_count_per_hero_pos + 1);
                for (int i = 0, count = items.Count; i < count; i++)
                {
                    var dataTreasure = (DataItemTreasure) items[i].dataItem;
                    if (dataTreasure.TreasureConf.treasure_position != equipPos)
                        continue;
                    //已穿戴在其他阵容上遂不考虑
                    if (IsEquippedOnAnyHero(dataTreasure.uuid)) continue;

                    // The first fitting treasure is taken. A candidate with higher config
                    // qualification replaces it. Otherwise the two WearablesGradingMan scores
                    // decide, and the higher score wins.
                    if (result == null)
                        result = dataTreasure;
                    else if (result.TreasureConf.qualification < dataTreasure.TreasureConf.qualification)
                        result = dataTreasure;
                    else
                    {
                        var resultScore =
                            Bean<WearablesGradingMan>.Instance.CalcTreasureScore(result);
                        var tScore = Bean<WearablesGradingMan>.Instance.CalcTreasureScore(dataTreasure);
                        if (tScore > resultScore)
                            result = dataTreasure;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 取得一个英雄各个槽的最适合的装备，如果没有适合的则为0。
        /// 
        /// 默认策略是穿戴的品质最高的合适。
        /// 
        /// </summary>
        public IEnumerable<long> GetOneKeyPutOnTreasures(int heroIndex)
        {
            // Returns one uuid per slot in slot order, with 0 where no free treasure of that
            // position exists.
            var list = new List<long>();
            for (var j = 0; j < Config.treasureconst.treasure_count_per_hero_pos; ++j)
            {
                var posIndex = GetPosIndex(heroIndex, j);
                var uuid = 0L;
                var t = GetFreeHighestQualityTreasure(posIndex, heroIndex);
                if (t != null)
                    uuid = t.uuid;
                list.Add(uuid);
            }

            return list;
        }

        /// <summary>
        /// 推荐状态
        /// </summary>
        public ItemMan.SuggestType GetTreasureSuggestType(int troopIndex, int pos)
        {
            // `pos` is the 0-based slot, and `pos + 1` is passed on as the position number.
            var posIndex = GetPosIndex(troopIndex, pos);
            var treasure = GetDataTreasureOnPos(posIndex);
            if (treasure == null)
            {
                if (HasMoreTreasureInPos(pos + 1))
                    return ItemMan.SuggestType.Has;
            }
            else
            {
                // 替换
                if (HasHighQualityTreasureInPos(pos + 1, treasure.Quality))
                    return ItemMan.SuggestType.Change;
                if (CanTreasureStrengthen(treasure))
                    return ItemMan.SuggestType.Strengthen;
                if (CanTreasureRefine(treasure))
                    return ItemMan.SuggestType.Refine;
                if (CanTreasureCast(treasure))
                    return ItemMan.SuggestType.Casting;
            }
            return ItemMan.SuggestType.None;
        }

        /// <summary>
        /// 此位置上是否有其他法宝
        /// </summary>
        public bool HasMoreTreasureInPos(int pos)
        {
            // Passing -1 as the quality makes any free equippable treasure of that position count.
            return HasHighQualityTreasureInEquipmentPos(pos, -1 /*法宝最低品质是 0*/);
        }

        /// <summary>
        /// 此位置上是否有更高品质的法宝
        /// </summary>
        public bool HasHighQualityTreasureInPos(int pos, int quality)
        {
            return HasHighQualityTreasureInEquipmentPos(pos, quality);
        }

        /// <summary>
        /// 检查该法宝能否强化 
        /// </summary>
        public bool CanTreasureStrengthenWithoutJudgingMax(DataItemTreasure treasure)
        {
            return CanTreasureStrengthen(treasure, false);
        }

        /// <summary>
        /// 检查该法宝能否强化,
        /// 
        /// 除了判断有无可用材料，还判断强化是否已经达到最大。
        /// </summary>
        public bool CanTreasureStrengthenWithJudgingMax(DataItemTreasure treasure)
        {
            return CanTreasureStrengthen(treasure, true);
        }

        /// <summary>
        /// 检查该法宝能否强化 
        /// 
        /// 可以设置是否判断达到上限。
        /// </summary>
        public bool CanTreasureStrengthen(DataItemTreasure treasure, bool needJudgingMax = true)
        {
            // A locked strengthen module means false, before any exp math.
            var opened = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_TREASURE_STRENGTHEN);
            if (!opened)
                return false;

            if (needJudgingMax)
            {
                if (AchieveMaxStrengthLevel(treasure.uuid)) return false;
            }

            // 同英雄武将技能升级，可用做熔炼的法宝列表，策划当初定的不包括钻级的，而且自己也不会把任那个乱的。
            var list = GetFoodTreasureList(treasure.uuid);
            for (var i = list.Count - 1; i > -1; --i)
            {
                if (list[i].TreasureConf.qualification > qualificationLevel && list[i].TreasureConf.can_equip)
                    list.RemoveAt(i);
            }
            if (list.Count > 0)
            {
                var gainExp = GetAllTreasuresStrengthenExpByItem(list);
                var needExp = GetStrengthenUpgradeNeedExp(treasure.uuid);
                // All remaining food counts at once. Example: food worth 150 exp, current exp 30,
                // need 200 -> 180 < 200 -> false.
                if (gainExp + treasure.StrengthenExp >= needExp)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 熔炼
        /// </summary>
        public bool IsTreasureCastable(DataItemTreasure treasure)
        {
            if (treasure == null)
            {
                return false;
            }
            // Castable reports the treasure's own flag. CanTreasureCast reads CanCasting, which
            // drives the Casting suggestion.
            return treasure.Castable;
        }

        public bool CanTreasureCast(DataItemTreasure treasure)
        {
            if (treasure == null)
            {
                return false;
            }
            return treasure.CanCasting;
        }

        /// <summary>
        /// 检查该法宝能否精炼
        /// </summary>
        public bool CanTreasureRefineWithoutJudgingMax(DataItemTreasure treasure)
        {
            return CanTreasureRefine(treasure, false);
        }

        /// <summary>
        /// 检查该法宝能否精炼
        /// </summary>
        public bool CanTreasureRefineWithJudgingMax(DataItemTreasure treasure)
        {
            return CanTreasureRefine(treasure, true);
        }

        /// <summary>
        /// 检查该法宝能否精炼
        /// </summary>
        public bool CanTreasureRefine(DataItemTreasure treasure, bool needJudgingMax = true)
        {
            // A locked refine module means false.
            var opened = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_TREASURE_REFINE);
            if (!opened)
                return false;

            if (needJudgingMax)
            {
                if (AchieveMaxRefineLevel(treasure.uuid)) return false;
            }
            var refineCost = Bean<TreasureMan>.Instance.GetRefineCostMoney(treasure.uuid);
            var refineItemCost = Bean<TreasureMan>.Instance.GetRefineCostItem(treasure.uuid);
            // Enough money, enough of the refine item and enough free same-id copies are all
            // required. Example: the step needs 1000 money, 3 items and 1 self copy -> a role with
            // 1200 money, 5 items and 2 free copies passes.
            var ownCost = Bean<ItemMan>.Instance.GetItemCountByID(refineItemCost.cost_id);
            var ownSelfCost = Bean<TreasureMan>.Instance.GetCanRefineCostTreasures(treasure.uuid);
            var needSelfCost = Bean<TreasureMan>.Instance.GetRefineNeedSelfCount(treasure.uuid);
            if (Bean<RoleMan>.Instance.Money >= refineCost && ownCost >= refineItemCost.cost_count
                && ownSelfCost >= needSelfCost)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 英雄身上的法宝情况
        /// </summary>
        public List<long> GetTroopTreasures(bool allowNull = false)
        {
            var result = new List<long>();
            // With `allowNull` false, empty slots are left out. With true, each troop hero adds
            // one entry per slot, 0 where empty.
            List<DataHero> heros = Singleton<DataRun>.Instance.heroes.GetTroopHeroes(false);
            if (heros != null)
            {
                for (int i = 0; i < heros.Count; ++i)
                {
                    int troopIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(heros[i]);
                    List<long> treasures = GetHeroEquippedTreasures(troopIndex);
                    for (int j = 0; j < treasures.Count; ++j)
                    {
                        if (!allowNull && treasures[j] == 0)
                        {
                            continue;
                        }
                        result.Add(treasures[j]);
                    }
                }
            }
            return result;
        }


        /// <summary>获取 强化最低的 英雄的 强化最低的 法宝的 槽位 
        /// </summary>
        public int GetMinTreasureStrengthenHeroIndex(bool treasureAllowNull = true)
        {
            List<DataHero> heros = Singleton<DataRun>.Instance.heroes.GetTroopHeroes(false);
            // Returns a slot index (0 or 1), not a hero index: the slot of the lowest strengthen
            // level across all troop heroes. When `treasureAllowNull` is set, an empty slot sets
            // the minimum to 0 and ends that hero's scan, and later heroes are still compared with
            // that 0.
            int minTreasureHero = 0;
            int min = int.MaxValue;
            if (heros != null)
            {
                //遍历阵容上所有英雄。
                for (int i = 0; i < heros.Count; ++i)
                {
                    //小队index
                    int troopIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(heros[i]);
                    //英雄上的2个法宝
                    List<long> treasures = GetHeroEquippedTreasures(troopIndex);
                    for (int j = 0; j < treasures.Count; ++j)
                    {
                        //这里判断法宝为空，直接跳出循环。
                        if (treasureAllowNull && treasures[j] == 0)
                        {
                            minTreasureHero = j;
                            min = 0;
                            break;
                        }
                        if (treasures[j] != 0)
                        {
                            //对比法宝强化度返回目标法宝的槽位
                            DataItemTreasure treasure = GetDataItemTreasure(treasures[j]);

                            if (treasure.StrengthenLevel < min)
                            {
                                minTreasureHero = j;
                                min = treasure.StrengthenLevel;
                            }
                        }
                    }
                }
            }


            return minTreasureHero; 
        }

        public int GetTreasuresStrengthenTotalLevel(List<long> treasures)
        {
            // Uuids that do not resolve are skipped. A null list gives 0.
            int sum = 0;
            if (treasures != null)
            {
                for (int j = 0; j < treasures.Count; ++j)
                {
                    DataItemTreasure treasure = GetDataItemTreasure(treasures[j]);
                    if (treasure != null)
                        sum += treasure.StrengthenLevel;
                }
            }
            return sum;
        }

        public int GetTreasuresRefineTotalLevel(List<long> treasures)
        {
            // Sums refine levels. Missing treasures add nothing.
            int sum = 0;
            if (treasures != null)
            {
                for (int j = 0; j < treasures.Count; ++j)
                {
                    DataItemTreasure treasure = GetDataItemTreasure(treasures[j]);
                    if (treasure != null)
                        sum += treasure.RefineLevel;
                }
            }
            return sum;
        }

        private int GetTreasuresTotalQuality(List<long> treasures)
        {
            // Sums config qualification, not the Quality property used by the quality comparisons
            // above.
            int sum = 0;
            if (treasures != null)
            {
                for (int j = 0; j < treasures.Count; ++j)
                {
                    DataItemTreasure treasure = GetDataItemTreasure(treasures[j]);
                    if (treasure != null)
                        sum += treasure.TreasureConf.qualification;
                }
            }
            return sum;
        }

        public int GetTroopTreasuresStrengthenTotalLevel()
        {
            // GetTroopTreasures is called with `allowNull` false, so only filled slots go into the
            // sum.
            var treasures = GetTroopTreasures();
            return GetTreasuresStrengthenTotalLevel(treasures);
        }

        public int GetTroopTreasuresRefineTotalLevel()
        {
            var treasures = GetTroopTreasures();
            return GetTreasuresRefineTotalLevel(treasures);
        }

        public int GetTroopTreasuresTotalQulaity()
        {
            var treasures = GetTroopTreasures();
            return GetTreasuresTotalQuality(treasures);
        }

        public static int GetTreasureIndex(DataItemTreasure treasure)
        {
            // TreasurePosition values start at 1. Subtracting 1 gives the 0-based slot that
            // GetPosIndex expects.
            return (int) treasure.TreasureConf.treasure_position - 1;
        }

        public DataItemTreasure GetDataItemTreasureByPositionIndex(int heroIndex, int positionIndex)
        {
            // Maps hero and slot to a position index, then looks up the treasure there, or null if
            // the slot is empty.
            int treasureIdx = Bean<TreasureMan>.Instance.GetPosIndex(heroIndex, positionIndex);
            return Bean<TreasureMan>.Instance.GetDataTreasureOnPos(treasureIdx);
        }

        #endregion

        /// <summary>
        /// 检查该法宝能否熔炼回收
        /// </summary>
        public bool CanTreasureReborn(DataItemTreasure treasure)
        {
            if (treasure == null) return false;
            // Only treasures that are off every troop hero and have been developed (refined, or
            // strengthened past level 1) give rebirth returns.
            return !Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(treasure.uuid)
                   && (treasure.RefineLevel > 0 || treasure.StrengthenLevel > 1);
        }

    }
}
