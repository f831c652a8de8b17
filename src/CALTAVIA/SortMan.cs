/*
 * Comparison callbacks for sorting heroes, bag slots, shop entries, equipment, fragments, mail,
 * obtain ways, gems, costs and reborn heroes, each returning a negative value when the left
 * argument belongs earlier. Many of them ask manager singletons reached through Bean<T>.Instance
 * about live state, such as troop membership or what is equipped, so the order reflects that state
 * at sort time. The static EquipmentPos is the only state kept here. EquipmentsCompNormal reads it
 * on every call, and the EquipmentsIsOnHeroComp overloads reach it through that method, so it must
 * name the intended slot before such a sort starts.
 */
using System;
using System.Collections.Generic;

using System.Linq;


using UnityEngine;

using LANRAREL.Realm;

using CALTAVIA;

namespace CALTAVIA
{
    public class SortMan : Bean<SortMan>
    {
        /// <summary>
        /// Sentinel for EquipmentPos meaning no slot is selected, which turns off the slot-specific
        /// relation and suit ranking in EquipmentsCompNormal.
        /// </summary>
        public const int NoPos = -1;
        /// <summary>
        /// Static, so one value is shared by every caller and by every comparison made while it is
        /// set.
        /// </summary>
        static int equipmentPos = NoPos;
        public static int EquipmentPos
        {
            get { return equipmentPos; }
            set { equipmentPos = value; }
        }

        /// <summary>
        /// Orders by main hero, then in troop, then in assists (members first in each), then higher
        /// Quality, Qualification, grade and level, and lastly lower cfgId. Each criterion adds
        /// Math.Sign times a power of two, and the powers fall by a factor of 4. The lower terms
        /// together reach at most 5592064, which is below 1 &lt;&lt; 24 (16777216), so the first
        /// differing criterion always sets the sign. For example, a main hero against a non-main
        /// one gives -16777216, and the sum stays negative even if every later criterion favours
        /// the right hero.
        /// </summary>
        public int SortInHeroList(DataHero l, DataHero r)
        {
            // Flags are 0 for a member and 1 otherwise, so l - r is negative when only the left
            // hero is a member, which puts that hero first.
            int lIsMain = Bean<HeroMan>.Instance.IsMain(l.uuid) ? 0 : 1;
            int rIsMain = Bean<HeroMan>.Instance.IsMain(r.uuid) ? 0 : 1;
            
            int lIsInTroop = Bean<HeroMan>.Instance.IsInTroop(l.uuid) ? 0 : 1;
            int rIsInTroop = Bean<HeroMan>.Instance.IsInTroop(r.uuid) ? 0 : 1;

            int lIsInAssists = Bean<HeroMan>.Instance.IsInAssists(l.uuid) ? 0 : 1;
            int rIsInAssists = Bean<HeroMan>.Instance.IsInAssists(r.uuid) ? 0 : 1;

            int sorter = 0;

            sorter += Math.Sign(lIsMain - rIsMain) << 24;

            sorter += Math.Sign(lIsInTroop - rIsInTroop) << 22;

            sorter += Math.Sign(lIsInAssists - rIsInAssists) << 20;

            // From here the operands are r - l, so higher values sort first; cfgId below uses l -
            // r and so puts the lower id first.
            sorter += Math.Sign(r.Quality - l.Quality) << 18;

            sorter += Math.Sign(r.Qualification - l.Qualification) << 16;

            sorter += Math.Sign(r.grade - l.grade) << 14;

            sorter += Math.Sign(r.level - l.level) << 12;

            sorter += Math.Sign(l.cfgId - r.cfgId) << 10;

            return sorter;
        }

        /// <summary>
        /// Ascending by level; equal levels fall back to ascending cfgId, so heroes with the same
        /// level and cfgId compare equal.
        /// </summary>
        public int SortByHeroLevel(DataHero l, DataHero r)
        {
            if (l.level != r.level)
                return l.level - r.level;
            else
                return l.cfgId - r.cfgId;
        }

        /// <summary>
        /// Every step returns l - r, so lower Quality, then lower grade, then lower level, then
        /// lower cfgId comes first.
        /// </summary>
        public int DataHeroCompDesend(DataHero l, DataHero r)
        {
            if (l.Quality != r.Quality)
                return l.Quality - r.Quality;
            if (l.grade != r.grade)
                return l.grade - r.grade;
            if (l.level != r.level)
                return l.level - r.level;

            return l.cfgId - r.cfgId;
        }

        /// <summary>
        /// Mirror of DataHeroCompDesend with the operands swapped: higher Quality, grade, level and
        /// cfgId come first.
        /// </summary>
        public int DataHeroCompAsend(DataHero l, DataHero r)
        {
            if (l.Quality != r.Quality)
                return r.Quality - l.Quality;
            if (l.grade != r.grade)
                return r.grade - l.grade;
            if (l.level != r.level)
                return r.level - l.level;

            return r.cfgId - l.cfgId;
        }

        /// <summary>
        /// Uses the same weighted-sign scheme as SortInHeroList, with weights from 1 &lt;&lt; 26
        /// down to 1 &lt;&lt; 10. A hero whose destiny partner is already in the troop wins first.
        /// Ties then go to more assist relations that would become active, then higher Quality,
        /// Qualification, grade, level and FightPower, then lower cfgId and lastly lower uuid.
        /// </summary>
        public int SortHeroAssistCandidates(DataHero l, DataHero r)
        {
            int lAssistRelationCount = Bean<HeroMan>.Instance.GetAssistRelationCountWillBeActive(l);
            int rAssistRelationCount = Bean<HeroMan>.Instance.GetAssistRelationCountWillBeActive(r);

            // Flag is 1 when FindDestinyHeroInTroop finds a hero, so r - l below puts the hero
            // with a partner in the troop first.
            int lInDestinyRelationTroop = (l != null && Bean<HeroMan>.Instance.FindDestinyHeroInTroop(l) != null) ? 1 : 0;
            int rInDestinyRelationTroop = (r != null && Bean<HeroMan>.Instance.FindDestinyHeroInTroop(r) != null) ? 1 : 0;

            int sorter = 0;
            sorter += Math.Sign(rInDestinyRelationTroop - lInDestinyRelationTroop) << 26;

            sorter += Math.Sign(rAssistRelationCount - lAssistRelationCount) << 24;

            sorter += Math.Sign(r.Quality - l.Quality) << 22;

            sorter += Math.Sign(r.Qualification - l.Qualification) << 20;

            sorter += Math.Sign(r.grade - l.grade) << 18;

            sorter += Math.Sign(r.level - l.level) << 16;

            sorter += Math.Sign(r.FightPower - l.FightPower) << 14;

            sorter += Math.Sign(l.cfgId - r.cfgId) << 12;

            sorter += Math.Sign(l.uuid - r.uuid) << 10;

            return sorter;
        }

        /// <summary>
        /// Ascending by config type, then descending by quality (the negated difference), then
        /// ascending by config id.
        /// </summary>
        public int ItemsComp(DataBagSlot l, DataBagSlot r)
        {
            if (l.dataItem.Conf.type != r.dataItem.Conf.type)
            {
                return (int)l.dataItem.Conf.type - (int)r.dataItem.Conf.type;
            }
            else if (l.dataItem.Conf.quality != r.dataItem.Conf.quality)
            {
                return -(l.dataItem.Conf.quality - r.dataItem.Conf.quality);
            }
            
            return l.dataItem.Conf.id - r.dataItem.Conf.id;
        }

        /// <summary>
        /// A null entry sorts after a non-null one; otherwise ascending orderLevel, then ascending
        /// id.
        /// </summary>
        public int ShopItemsComp(ConfShopItem l, ConfShopItem r)
        {
            if (l == null)
                return 1;
            if (r == null)
                return -1;

            if (l.orderLevel != r.orderLevel)
                return l.orderLevel - r.orderLevel;

            return l.id - r.id;
        }

        /// <summary>
        /// Compares by the slots' item uuids, so the result depends on what EquipmentMan reports as
        /// equipped at sort time.
        /// </summary>
        public int EquipmentsIsOnHeroComp(DataBagSlot l, DataBagSlot r)
        {
            return EquipmentsIsOnHeroComp(l.itemUuid, r.itemUuid);
        }

        /// <summary>
        /// Equipment worn by any hero comes before unworn equipment; two items with the same worn
        /// state fall through to EquipmentsCompNormal, which also reads EquipmentPos.
        /// </summary>
        public int EquipmentsIsOnHeroComp(long l, long r)
        {
            bool leftIsOnHero = Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(l);
            bool rightIsOnHero = Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(r);

            if (leftIsOnHero && !rightIsOnHero)
            {
                return -1;
            }
            else if (!leftIsOnHero && rightIsOnHero)
            {
                return 1;
            }
            else
            {
                return EquipmentsCompNormal(l, r);
            }
        }

        // 装备比较, 按品质降序
        public int EquipmentsCompNormalDesend(DataBagSlot l, DataBagSlot r)
        {
            // Both slots must hold equipment: the as-casts rely on dataItem and its Conf being
            // equipment types.
            DataItemEquipment dataEquipmentL = l.dataItem as DataItemEquipment;
            DataItemEquipment dataEquipmentR = r.dataItem as DataItemEquipment;
            ConfItemEquipment confEquipmentL = l.dataItem.Conf as ConfItemEquipment;
            ConfItemEquipment confEquipmentR = r.dataItem.Conf as ConfItemEquipment;

            if (confEquipmentL.qualification != confEquipmentR.qualification)
            {
                return -(confEquipmentL.qualification - confEquipmentR.qualification);
            }
            else if (dataEquipmentL.StrengthenLevel != dataEquipmentR.StrengthenLevel)
            {
                // Ties on qualification go to higher StrengthenLevel, then higher RefineLevel,
                // before the ascending equip_position ordering at the end.
                return -(dataEquipmentL.StrengthenLevel - dataEquipmentR.StrengthenLevel);
            }
            else if (dataEquipmentL.RefineLevel != dataEquipmentR.RefineLevel)
            {
                return -(dataEquipmentL.RefineLevel - dataEquipmentR.RefineLevel);
            }

            return (int)confEquipmentL.equip_position - (int)confEquipmentR.equip_position;//装备位置从小排到大
        }

        // 用于一键强化自动选择排序
        public int EquipmentsQuickStrengthenComp(long l, long r)
        {
            DataItemEquipment dataEquipmentL = Bean<EquipmentMan>.Instance.GetDataItemEquipment(l);
            DataItemEquipment dataEquipmentR = Bean<EquipmentMan>.Instance.GetDataItemEquipment(r);
            
            // Lower StrengthenLevel first, then lower qualification.
            if (dataEquipmentL.StrengthenLevel != dataEquipmentR.StrengthenLevel)
            {
                return dataEquipmentL.StrengthenLevel - dataEquipmentR.StrengthenLevel;//表现强化等级从小到大
            }
            return dataEquipmentL.EquipmentConf.qualification - dataEquipmentR.EquipmentConf.qualification;//表现品质从小排到大
        }

        /// <summary>
        /// Fully ascending order: qualification, StrengthenLevel, RefineLevel, StarCount,
        /// AlchemyLevel and finally equip_position, each lower first.
        /// </summary>
        public int EquipmentsCompNormalAsend(DataBagSlot l, DataBagSlot r)
        {
            DataItemEquipment dataEquipmentL = l.dataItem as DataItemEquipment;
            DataItemEquipment dataEquipmentR = r.dataItem as DataItemEquipment;
            ConfItemEquipment confEquipmentL = l.dataItem.Conf as ConfItemEquipment;
            ConfItemEquipment confEquipmentR = r.dataItem.Conf as ConfItemEquipment;

            if (confEquipmentL.qualification != confEquipmentR.qualification)
            {
                return confEquipmentL.qualification - confEquipmentR.qualification;
            }
            else if (dataEquipmentL.StrengthenLevel != dataEquipmentR.StrengthenLevel)
            {
                return dataEquipmentL.StrengthenLevel - dataEquipmentR.StrengthenLevel;
            }
            else if (dataEquipmentL.RefineLevel != dataEquipmentR.RefineLevel)
            {
                return dataEquipmentL.RefineLevel - dataEquipmentR.RefineLevel;
            }
            else if (dataEquipmentL.StarCount != dataEquipmentR.StarCount)
            {
                return dataEquipmentL.StarCount - dataEquipmentR.StarCount;
            }
            else if (dataEquipmentL.AlchemyLevel != dataEquipmentR.AlchemyLevel)
            {
                return dataEquipmentL.AlchemyLevel - dataEquipmentR.AlchemyLevel;
            }

            return (int)confEquipmentL.equip_position - (int)confEquipmentR.equip_position;
        }

        // 装备比较
        public int EquipmentsCompNormal(long l, long r)
        {
            // Looks both items up by uuid in EquipmentMan, so both uuids must resolve to equipment
            // there.
            DataItemEquipment dataEquipmentL = Bean<EquipmentMan>.Instance.GetDataItemEquipment(l);
            DataItemEquipment dataEquipmentR = Bean<EquipmentMan>.Instance.GetDataItemEquipment(r);
            ConfItemEquipment confEquipmentL = dataEquipmentL.EquipmentConf;
            ConfItemEquipment confEquipmentR = dataEquipmentR.EquipmentConf;

            // The slot-aware criteria apply only while EquipmentPos holds a slot other than NoPos.
            if (EquipmentPos != NoPos)
            {
                int lRelationCount = EquipmentMan.GetEquipmentRelationCount(EquipmentPos, l);
                int rRelationCount = EquipmentMan.GetEquipmentRelationCount(EquipmentPos, r);
                // More relations for the selected slot sorts first, through the negated
                // difference.
                if (lRelationCount != rRelationCount)
                    return -(lRelationCount - rRelationCount);

                int lActivatedCount = EquipmentMan.GetEquipmentSuitAtiveationCountIfPutOn(EquipmentPos, l);
                int rActivatedCount = EquipmentMan.GetEquipmentSuitAtiveationCountIfPutOn(EquipmentPos, r);
                // Suit activation counts only decide the order when at least one side reaches 2.
                // For example, counts of 1 and 0 skip to qualification, while 2 and 1 put the left
                // item first.
                if (lActivatedCount >= 2 || rActivatedCount >= 2)
                {
                    if (lActivatedCount != rActivatedCount)
                    {
                        return -(lActivatedCount - rActivatedCount);
                    }
                }
            }

            // Generic order: higher qualification, then higher RefineLevel, then higher
            // StrengthenLevel (refine is checked before strengthen here), then lower
            // equip_position.
            if (confEquipmentL.qualification != confEquipmentR.qualification)
            {
                return -(confEquipmentL.qualification - confEquipmentR.qualification);
            }
            else if (dataEquipmentL.RefineLevel != dataEquipmentR.RefineLevel)
            {
                return -(dataEquipmentL.RefineLevel - dataEquipmentR.RefineLevel);
            }
            else if (dataEquipmentL.StrengthenLevel != dataEquipmentR.StrengthenLevel)
            {
                return -(dataEquipmentL.StrengthenLevel - dataEquipmentR.StrengthenLevel);
            }
            
            return (int)confEquipmentL.equip_position - (int)confEquipmentR.equip_position;
        }

        /// <summary>
        /// A fragment can be composed when its count is at least compose_need_count; for example,
        /// 30 held with 30 needed qualifies. Composable fragments come first, and equal states fall
        /// back to EquipmentFragmentsCompNormal.
        /// </summary>
        public int EquipmentFragmentsCanComposeComp(DataBagSlot l, DataBagSlot r)
        {
            DataItemEquipmentFragment dataItemL = l.dataItem as DataItemEquipmentFragment;
            DataItemEquipmentFragment dataItemR = r.dataItem as DataItemEquipmentFragment;
            ConfItemEquipmentFragment confItemL = l.dataItem.Conf as ConfItemEquipmentFragment;
            ConfItemEquipmentFragment confItemR = r.dataItem.Conf as ConfItemEquipmentFragment;

            bool leftCanCompose = dataItemL.count >= confItemL.compose_need_count;
            bool rightCanCompose = dataItemR.count >= confItemR.compose_need_count;
            if (leftCanCompose && !rightCanCompose)
            {
                return -1;
            }
            else if (!leftCanCompose && rightCanCompose)
            {
                return 1;
            }
            else
            {
                return EquipmentFragmentsCompNormal(l, r);
            }
        }

        public int EquipmentFragmentsCompNormal(DataBagSlot l, DataBagSlot r)
        {
            DataItemEquipmentFragment dataItemL = l.dataItem as DataItemEquipmentFragment;
            DataItemEquipmentFragment dataItemR = r.dataItem as DataItemEquipmentFragment;
            ConfItemEquipmentFragment confItemL = l.dataItem.Conf as ConfItemEquipmentFragment;
            ConfItemEquipmentFragment confItemR = r.dataItem.Conf as ConfItemEquipmentFragment;

            // Quality is taken from the equipment the fragment composes into, which is looked up
            // by target_equipment_id, and not from the fragment's own config.
            ConfItemEquipment confEquipmentL = Config.Get<ConfItemEquipment>(confItemL.target_equipment_id, true);
            ConfItemEquipment confEquipmentR = Config.Get<ConfItemEquipment>(confItemR.target_equipment_id, true);

            // Higher target qualification first, then larger fragment count, then lower target
            // equip_position.
            if (confEquipmentL.qualification != confEquipmentR.qualification)
            {
                return -(confEquipmentL.qualification - confEquipmentR.qualification);
            }
            else if (dataItemL.count != dataItemR.count)
            {
                return -(dataItemL.count - dataItemR.count);
            }
            
            return (int)confEquipmentL.equip_position - (int)confEquipmentR.equip_position;
        }

        // 英雄碎片，优先级如下：
        // 1可合成>不可合成；
        // 2按照品质大到小；
        // 3按照数量大到小；
        public int HeroFragmentsCanComposeComp(DataBagSlot l, DataBagSlot r)
        {
            DataItemHeroFragment dataItemL = l.dataItem as DataItemHeroFragment;
            DataItemHeroFragment dataItemR = r.dataItem as DataItemHeroFragment;
            ConfItemHeroFragment confItemL = l.dataItem.Conf as ConfItemHeroFragment;
            ConfItemHeroFragment confItemR = r.dataItem.Conf as ConfItemHeroFragment;

            // Composable also requires that no hero with this hero_id is already owned, so
            // fragments of an owned hero never rank as composable however many are held.
            bool leftCanCompose = dataItemL.count >= confItemL.req_fragment_count_to_convert
                                        && !ItemMan.HasAnyHero(confItemL.hero_id);
            bool rightCanCompose = dataItemR.count >= confItemR.req_fragment_count_to_convert
                                        && !ItemMan.HasAnyHero(confItemR.hero_id);
            if (leftCanCompose && !rightCanCompose)
            {
                return -1;
            }
            else if (!leftCanCompose && rightCanCompose)
            {
                return 1;
            }
            else
            {
                return HeroFragmentsCompNormal(l, r);
            }
        }

        /// <summary>
        /// Fragments whose id IsFragmentInTroop reports as in the troop come first, then higher
        /// quality, larger count and lower id.
        /// </summary>
        public int HeroFragmentsCompNormal(DataBagSlot l, DataBagSlot r)
        {
            DataItemHeroFragment dataItemL = l.dataItem as DataItemHeroFragment;
            DataItemHeroFragment dataItemR = r.dataItem as DataItemHeroFragment;
            ConfItemHeroFragment confItemL = l.dataItem.Conf as ConfItemHeroFragment;
            ConfItemHeroFragment confItemR = r.dataItem.Conf as ConfItemHeroFragment;

            bool inTroopL = Bean<HeroMan>.Instance.IsFragmentInTroop(confItemL.id);
            bool inTroopR = Bean<HeroMan>.Instance.IsFragmentInTroop(confItemR.id);
            if (inTroopL && !inTroopR)
            {
                return -1;
            }
            else if (!inTroopL && inTroopR)
            {
                return 1;
            }
            else
            {
                if (confItemL.quality != confItemR.quality)
                {
                    return -(confItemL.quality - confItemR.quality);
                }
                else if (dataItemL.count != dataItemR.count)
                {
                    return -(dataItemL.count - dataItemR.count);
                }

                return confItemL.id - confItemR.id;
            }
        }

        /// <summary>
        /// Lower quality first, with the opposite direction to HeroFragmentsCompNormal, then larger
        /// count, then lower id.
        /// </summary>
        public int HeroFragmentsResolveComp(DataBagSlot l, DataBagSlot r)
        {
            DataItemHeroFragment dataItemL = l.dataItem as DataItemHeroFragment;
            DataItemHeroFragment dataItemR = r.dataItem as DataItemHeroFragment;
            ConfItemHeroFragment confItemL = l.dataItem.Conf as ConfItemHeroFragment;
            ConfItemHeroFragment confItemR = r.dataItem.Conf as ConfItemHeroFragment;

            if (confItemL.quality != confItemR.quality)
                return confItemL.quality - confItemR.quality;
            
            if (dataItemL.count != dataItemR.count)
                return dataItemR.count - dataItemL.count;

            return confItemL.id - confItemR.id;
        }

        /// <summary>
        /// Static, so it can be passed as a comparison without an instance.
        /// </summary>
        public static int MailCompare(DataMailItem left, DataMailItem right)
        {
            //未读>已读, 时间新>旧
            if ((left.IsRead && right.IsRead) || (!left.IsRead && !right.IsRead))
            {
                // Same read state: the operands are swapped in CompareTo, so the later SendTime
                // comes first.
                return right.SendTime.CompareTo(left.SendTime);
            }
            else
            {
                // Different read states: the read mail returns 1 and so goes after the unread one.
                return left.IsRead ? 1 : -1;
            }
        }

        /// <summary>
        /// Sorts by the obtain way's type value. Two entries of the same dungeon-family type are
        /// instead ordered by their first parameter, ascending.
        /// </summary>
        public static int ObtainWayCompare(DataObtainWay leftData, DataObtainWay rightData)
        {
            var left = leftData.obtainWay;
            var right = rightData.obtainWay;
            
            if (left.type == right.type && (left.type == ConfObtainWay.WayType.DUNGEON
                || left.type == ConfObtainWay.WayType.DUNGEON_COMMON 
                    || left.type == ConfObtainWay.WayType.DUNGEON_ELITE 
                        || left.type == ConfObtainWay.WayType.DUNGEON_NIGHTMARE))
            {
                // When either parameter array is empty the dungeon ordering is skipped; the types
                // are then equal, so the result is 0.
                if (left.parameters.Length != 0 && right.parameters.Length != 0)
                    return left.parameters[0] - right.parameters[0];
            }

            return (int)left.type - (int)right.type;
        }

        // 精灵比较
        public static int SortGemFood(DataItemGem left, DataItemGem right)
        {
            // Gems that IsExpProvider reports as usable for experience come first. The rest is
            // ascending: qualification, then level, then id.
            bool leftCanFood = left.IsExpProvider();
            bool rightCanFood = right.IsExpProvider();
            if (leftCanFood && !rightCanFood)
            {
                return -1;
            }
            else if (!leftCanFood && rightCanFood)
            {
                return 1;
            }
            else
            {
                int result = GemQualificationSortAscending(left, right);//品质
                if (result != 0) return result;

                result = GemLevelSortAscending(left, right);//等级
                if (result != 0) return result;

                return left.id.CompareTo(right.id);//ID
            }
        }

        public static int GemLevelSortAscending(DataItemGem left, DataItemGem right)
        {
            return left.Level.CompareTo(right.Level);
        }

        public static int GemLevelSortDescending(DataItemGem left, DataItemGem right)
        {
            return right.Level.CompareTo(left.Level);
        }

        private static int GemQualificationSortAscending(DataItemGem left, DataItemGem right)
        {
            return left.Qualification.CompareTo(right.Qualification);
        }

        private static int GemConfQualificationSortDescending(ConfItemGem left, ConfItemGem right)
        {
            return right.qualification.CompareTo(left.qualification);
        }

        /// <summary>
        /// When either slot is null the pair compares as equal; otherwise the slots' gems go to
        /// SortGemPackage.
        /// </summary>
        public static int SortGemPackageSlot(DataBagSlot lSlot, DataBagSlot rSlot)
        {
            var left = lSlot != null ? lSlot.dataItem as DataItemGem : null;
            var right = rSlot != null ? rSlot.dataItem as DataItemGem : null;

            if (lSlot != null && rSlot != null) return SortGemPackage(left, right);

            return 0;
        }

        // 精灵背包比较
        public static int SortGemPackage(DataItemGem left, DataItemGem right)
        {
            // Equipped gems first. Among gems with the same equipped state, exp providers go last,
            // the opposite of SortGemFood. The rest sort by higher config qualification, then
            // higher level, then lower id.
            bool leftIsEquiped = Bean<ItemGemMan>.Instance.IsGemEquiped(left.uuid);
            bool rightIsEquiped = Bean<ItemGemMan>.Instance.IsGemEquiped(right.uuid);

            if (leftIsEquiped && !rightIsEquiped)
            {
                return -1;
            }
            else if (!leftIsEquiped && rightIsEquiped)
            {
                return 1;
            }
            else
            {
                bool leftCanFood = left.IsExpProvider();
                bool rightCanFood = right.IsExpProvider();
                if (leftCanFood && !rightCanFood)
                {
                    return 1;
                }
                else if (!leftCanFood && rightCanFood)
                {
                    return -1;
                }
                else
                {
                    int result = GemConfQualificationSortDescending(left.GemConf, right.GemConf);//品质
                    if (result != 0) return result;
                    result = GemLevelSortDescending(left, right);//等级
                    if (result != 0) return result;
                    return left.id.CompareTo(right.id);//ID
                }
            }
        }

        // 精灵快速装备列表比较
        // 优先级：
        // 1已装备的在后
        // 2有关系的在前
        // 3同套装已装备的在前
        // 4 品质>等级>ID
        public static int SortGemEquipList(DataItemGem left, DataItemGem right, List<DataItemGem> equipList, int heroConfId)
        {
            // Each flag is true when the gem is absent from equipList, so gems not in equipList
            // come first.
            bool bLeftInList = !equipList.Exists(x => x.id == left.id);
            bool bRightInList = !equipList.Exists(x => x.id == right.id);
            if (bLeftInList && !bRightInList) return -1;
            else if (!bLeftInList && bRightInList) return 1;

            // Any relation with the hero whose config id is heroConfId puts a gem ahead; only
            // whether the count is above zero matters here, not its size.
            int leftRelationCount = ItemGemMan.GetGemRelationCount(heroConfId, left.id);
            int rightRelationCount = ItemGemMan.GetGemRelationCount(heroConfId, right.id);
            if (leftRelationCount > 0 && rightRelationCount <= 0) return -1;
            else if (leftRelationCount <= 0 && rightRelationCount > 0) return 1;

            // Counts how many gems in equipList share this gem's suit; a suit_id of 0 or less
            // counts as 0. For example, with two suit-5 gems in equipList, a suit-5 gem counts 2.
            int lSuitCount = left.GemConf.suit_id > 0 ? equipList.Count(x => x.GemConf.suit_id == left.GemConf.suit_id) : 0;
            int rSuitCount = right.GemConf.suit_id > 0 ? equipList.Count(x => x.GemConf.suit_id == right.GemConf.suit_id) : 0;
            if (lSuitCount > 0 && rSuitCount <= 0) return -1;
            else if (lSuitCount <= 0 && rSuitCount > 0) return 1;

            int confQualRst = GemConfQualificationSortDescending(left.GemConf, right.GemConf);//品质
            if (confQualRst != 0) return confQualRst;
            int lvlRst = GemLevelSortDescending(left, right);//等级
            if (lvlRst != 0) return lvlRst;
            // Reached only after quality and level tie; then the smaller shared-suit count comes
            // first, before the final id order.
            if (lSuitCount != rSuitCount) return lSuitCount.CompareTo(rSuitCount);
            return left.id.CompareTo(right.id);//ID
        }

        // 一键装备比较
        // <0 表示必须装在前面
        public static int SortGemOneKeyPutOn(DataHero hero, DataItemGem l, DataItemGem r)
        {
            // Every criterion is ascending: lower gem qualification, fewer relations with the
            // hero's cfgId, lower CalcGemScore, then lower id come first.
            int compQualification = l.GemConf.qualification - r.GemConf.qualification;
            if (compQualification != 0) return compQualification;
            int lRelCnt = ItemGemMan.GetGemRelationCount(hero.cfgId, l.id);
            int rRelCnt = ItemGemMan.GetGemRelationCount(hero.cfgId, r.id);
            if (lRelCnt != rRelCnt) return lRelCnt - rRelCnt;
            int lScore = Bean<WearablesGradingMan>.Instance.CalcGemScore(l);
            int rScore = Bean<WearablesGradingMan>.Instance.CalcGemScore(r);
            if (lScore != rScore) return lScore - rScore;
            return l.id - r.id;
        }

        // 精灵合成比较
        public static int SortGemComposeList(DataItemGem left, DataItemGem right)
        {
            // Ascending order throughout, so the lowest-quality, lowest-level gems lead.
            int qRst = GemQualificationSortAscending(left, right);//品质升序
            if (qRst != 0)
            {
                return qRst;
            }
            int lvlRst = GemLevelSortAscending(left, right);//等级低升序
            if (lvlRst != 0)
            {
                return lvlRst;
            }

            return left.id.CompareTo(right.id);//ID小升序
        }

        //归还食材比较
        public static int SortReturnFoodList(ConfItemGem left, ConfItemGem right)
        {
            // Only qualification decides, higher first; equal qualification returns 0, so the
            // relative order of ties is left to the sort.
            int compQualification = GemConfQualificationSortDescending(left, right);
            if (compQualification != 0)
            {
                return compQualification;
            }

            return 0;
        }

        public static int GemRebornComp(DataBagSlot l, DataBagSlot r)
        {
            DataItemGem left = l.dataItem as DataItemGem;
            DataItemGem right = r.dataItem as DataItemGem;
            
            // 满级者在后
            bool lMax = left.IsExpProvider();
            bool rMax = right.IsExpProvider();
            if (lMax && !rMax) return 1;
            if (rMax && !lMax) return -1;

            // 等级大者在前
            int lvlDelta = GemLevelSortDescending(left, right);
            if (lvlDelta != 0)
                return lvlDelta;

            // 品质高着在前
            int confQualRst = GemConfQualificationSortDescending(left.GemConf, right.GemConf);//品质
            if (confQualRst != 0)
                return confQualRst;

            // Id小者在前
            return left.id.CompareTo(right.id);
        }

        /// <summary>
        /// GOODS_SHOP_CASH on the left returns -1 before anything else; on the right only, it
        /// returns 1.
        /// </summary>
        public static int SortCost(ConfCost left, ConfCost right)
        {
            if (EGoodsType.GOODS_SHOP_CASH == left.cost_type)
            {
                return -1;
            }
            else if (EGoodsType.GOODS_SHOP_CASH == right.cost_type)
            {
                return 1;
            }

            // For different types, GOODS_ITEM goes last and the other types sort by ascending enum
            // value; the same type sorts by ascending cost_id.
            if (left.cost_type != right.cost_type)
            {
                if (EGoodsType.GOODS_ITEM == left.cost_type)
                {
                    return 1;
                }
                else if (EGoodsType.GOODS_ITEM == right.cost_type)
                {
                    return -1;
                }

                return left.cost_type < right.cost_type ? -1 : 1;
            }
            else if (left.cost_id == right.cost_id)
            {
                return 0;
            }

            return left.cost_id < right.cost_id ? -1 : 1;
        }

        // 重生英雄比较
        public static int SortGHeroForReborn(GHero l, GHero r)
        {
            if (l.is_delete != r.is_delete)
            {
                if (l.is_delete)
                    return -1;
                return 1;
            }
            return l.uuid.CompareTo(r.uuid);
        }
    }
}
