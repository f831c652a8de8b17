/*
 * Takes a snapshot of one troop slot's hero before a cultivation step and later compares live data
 * against it to queue floating labels on a GUIFlyAttrWnd. The snapshot covers level, grade, stars,
 * three base attributes, fight power, equipment, treasures, gems, assists, active relation groups
 * and grading scores. Init must run first, because it allocates every per-slot array that Save and
 * the comparison methods index into. Save records the state for a troop index and keeps that index
 * in heroIndex. AddAllFlyLables then reads heroIndex, finds the first category that changed in a
 * fixed order, adds that category's labels and returns its ChangeType. Lua hooks run at init, at
 * save and when nothing else changed, so Lua-side state can add its own change type and labels.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /*
     * 用途：英雄培养中（升级，进阶，装备强化/精炼/升星/研练）记录旧数据
     * 查看属性改变
     */
    public class TroopModifyAttrTracker
    {
        #region 记录记录旧数据的结构体
        //英雄属性
        public class HeroOldInfos
        {
            /// <summary>
            /// Compared with the live hero's uuid to tell a replaced hero (HeroChanged) apart from
            /// an upgrade of the same hero.
            /// </summary>
            public long uuid;                              //DataHero.uuid
            public int level;                           //等级
            public int grade;                       //阶
            public int upStars;                      //星
            /// <summary>
            /// Attack, defence and HP are stored cast to long from GetAttributeValue, so
            /// AddHeroBaseAttrChange compares and prints whole-number differences.
            /// </summary>
            public long attack;                       //攻击力
            public long defend;                      //防御力
            public long hp;                                   //生命
            public long fightpower;                       //战斗力
        }
        //装备快速洗练
        public class EquipQuickStrengthen
        {
            public long moneyCost;
            public int criticalCount;        //暴击次数
            public int superCriticalCount;   //超暴次数
        }
        //装备属性
        public class EquipmentOldInfos
        {
            /// <summary>
            /// Parallel arrays indexed by slot: index i in each array describes the same slot. A
            /// uuid of 0 marks a slot whose item data could not be found when saved.
            /// </summary>
            public long[] uuids;                            //DataItemEquipment.uuid
            public int[] strengthenLevels;                  //强化等级
            public int[] refineLevels;                 //精炼等级
            public int[] starCount;                      //升星数量
            public int[] alchemyLevels;                 //研练等级
            /// <summary>
            /// Resonance levels are compared with a strict greater-than when labels are built, so
            /// only a rise produces a label and a drop shows nothing.
            /// </summary>
            public int strengthenResonanceLevel;            //觉灵共鸣等级
            public int refineResonanceLevel;                //淬灵共鸣等级
        }
        //宝物属性
        public EquipmentOldInfos treasureInfos = new EquipmentOldInfos();
        //宝石属性
        public class GemOldInfos
        {
            /// <summary>
            /// One entry per gem socket, sized in Init by the configured maximum socket count.
            /// </summary>
            public long[] uuids;                       //DataItemEquipment.uuid
            public int[] strengthenLevels;		//等级
            public int strengthenResonanceLevel;   //淬灵共鸣等级
        }
        //伙伴属性
        public class AssistOldInfos
        {
            /// <summary>
            /// One entry per assist slot of the troop; 0 means the slot was empty at save time, and
            /// IsAssistChange relies on that to detect a removed assist.
            /// </summary>
            public long[] uuids;							 //DataHero.uuid
            public int[] levels;            //等级
            /// <summary>
            /// TroopAssistResonance converts this sum into a resonance level, so the total, not any
            /// single assist level, decides whether an assist resonance label appears.
            /// </summary>
            public int assistLevelSum;             //伙伴等级和 <属于阵型等级特权>
        }

        /// <summary>
        /// Equipment and gem scores from WearablesGradingMan, saved so AddGradingChange can show
        /// how much each score moved.
        /// </summary>
        public class GradingOldInfos
        {
            public int equipmentsScore;     //装备评分
            public int gemsScore;           //宝石评分
        }
        #endregion
        #region 属性
        /// <summary>
        /// Set by Save and read by AddAllFlyLables, so the labels describe the slot that was last
        /// saved rather than one passed in.
        /// </summary>
        public int heroIndex;                              //阵型中的下标
        public HeroOldInfos heroInfos = new HeroOldInfos();
        public EquipmentOldInfos equipInfos = new EquipmentOldInfos();
        public GemOldInfos gemInfos = new GemOldInfos();
        public AssistOldInfos assistInfos = new AssistOldInfos();
        public GradingOldInfos gradingInfos = new GradingOldInfos();
        /// <summary>
        /// One list per troop hero slot, holding the indexes of that hero's link groups that were
        /// active at save time. AddRelationChange treats any active group index missing from the
        /// list as newly activated.
        /// </summary>
        public List<int>[] heroRelations;                   //激活的人物羁绊
        /// <summary>
        /// Suit ids already announced during the current AddAllFlyLables pass; cleared at its start
        /// so each suit label is shown at most once per pass, even when several changed pieces
        /// share a suit.
        /// </summary>
        public List<int> gemSuitActivedIds = new List<int>(8);                  //显示过的宝石套装激活
        public List<int> equipSuitActivedIds = new List<int>(4);                //显示过的装备激活
        /// <summary>
        /// Reset to false at the start of AddAllFlyLables and set to true only when a matching
        /// resonance label was added in that pass, so callers can read them after the call.
        /// </summary>
        public bool lastCheckEquipResonance = false;        //检查过了装备共鸣
        public bool lastCheckGemResonance = false;          //检查过了宝石共鸣
        public bool lastCheckAssistResonance = false;       //检查过了伙伴共鸣
        #endregion
        #region 常用属性
        /// <summary>
        /// The same attribute type is used when saving and when comparing, and its ToString text is
        /// also the localization key for the attribute name, so changing it changes both the value
        /// read and its label.
        /// </summary>
        public static RealAttributeType AttackAttributeType
        {
            get { return RealAttributeType.REAL_PHYSIC_ATTACK; }
        }
        public static RealAttributeType DefendAttributeType
        {
            get { return RealAttributeType.REAL_PHYSIC_DEFENCE; }
        }
        public static RealAttributeType HpAttributeType
        {
            get { return RealAttributeType.REAL_HP; }
        }
        #endregion
        #region 常用配置
        /// <summary>
        /// Read from config on every access; Init sizes the equipment arrays with it and
        /// AddEquipChange loops up to it.
        /// </summary>
        private int EquipmentCountPerHero
        {
            get
            {
                return Config.equipconst.equipment_count_per_hero_pos;//装备数量
            }
        }
        private int TreasureCountPerHero
        {
            get
            {
                // Number of treasure slots the treasure arrays hold.
                return 2;//宝物数量
            }
        }
        private int GemCountPerHero
        {
            get
            {
                return Config.itemgemconst.hero_max_slots;//宝石孔数量
            }
        }
        /// <summary>
        /// Public and static; sizes heroRelations and bounds every loop over troop hero slots.
        /// </summary>
        public static int HeroCountPerTroop
        {
            get
            {
                return Config.heroconst.hero_count_per_troop;//一个阵型的英雄数量
            }
        }
        private int AssistCountPerTroop
        {
            get
            {
                return Config.heroconst.hero_assist_count_per_troop;//一个阵型的侍从数量
            }
        }
        #endregion
        #region 操作
        /// <summary>
        /// Allocates all snapshot arrays, then invokes the Lua "OnInit" hook once the C# side
        /// exists. It must run before Save or any comparison, since those index straight into these
        /// arrays. Calling it again replaces every array with fresh zeroed ones, dropping the
        /// previous snapshot. Resonance levels and grading scores are not touched here and keep
        /// their defaults until Save.
        /// </summary>
        public void Init()
        {
            equipInfos.uuids = new long[EquipmentCountPerHero];
            equipInfos.strengthenLevels = new int[EquipmentCountPerHero];
            equipInfos.refineLevels = new int[EquipmentCountPerHero];
            equipInfos.starCount = new int[EquipmentCountPerHero];
            equipInfos.alchemyLevels = new int[EquipmentCountPerHero];
            treasureInfos.uuids = new long[TreasureCountPerHero];
            treasureInfos.strengthenLevels = new int[TreasureCountPerHero];
            treasureInfos.refineLevels = new int[TreasureCountPerHero];

            gemInfos.uuids = new long[GemCountPerHero];
            gemInfos.strengthenLevels = new int[GemCountPerHero];

            assistInfos.uuids = new long[AssistCountPerTroop];
            assistInfos.levels = new int[AssistCountPerTroop];

            // One list per troop hero slot, because Save and AddRelationChange index it by slot.
            heroRelations = new List<int>[HeroCountPerTroop];
            for (int i = 0; i < HeroCountPerTroop; ++i)
            {
                heroRelations[i] = new List<int>();
            }
            this.CallLua("OnInit");
        }

        /// <summary>
        /// Records the slot index first, so both the resonance lookup through heroIndex in
        /// SaveEquips and the later AddAllFlyLables use this troopIndex. Relation groups are saved
        /// for every troop slot, not only this one, because AddRelationChange scans all slots. The
        /// Lua "LuaSave" hook runs last with the same index.
        /// </summary>
        public void Save(int troopIndex)
        {
            heroIndex = troopIndex;
            DataHero curHero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
            // When the slot is empty, the hero values are zeroed, but grade and the equipment,
            // treasure, gem and grading snapshots keep whatever an earlier Save stored.
            if (curHero != null)
            {
                heroInfos.uuid = curHero.uuid;
                heroInfos.level = curHero.level;
                heroInfos.grade = curHero.grade;
                heroInfos.upStars = curHero.upStar;
                // The cast to long drops the fraction; for example, an attack of 1234.9 is stored
                // as 1234.
                heroInfos.attack = (long)curHero.GetAttributeValue(AttackAttributeType);
                heroInfos.defend = (long)curHero.GetAttributeValue(DefendAttributeType);
                heroInfos.hp = (long)curHero.GetAttributeValue(HpAttributeType);
                heroInfos.fightpower = curHero.FightPower;
                SaveEquips(troopIndex);
                SaveTreasures(troopIndex);
                SaveGems(troopIndex);
                SaveGradings(troopIndex);
            }
            else
            {
                heroInfos.uuid = 0;
                heroInfos.attack = 0;
                heroInfos.defend = 0;
                heroInfos.hp = 0;
                heroInfos.level = 0;
                heroInfos.upStars = 0;
                heroInfos.fightpower = 0;
            }
            //保存人物羁绊
            for (int i = 0; i < HeroCountPerTroop; ++i)
            {
                // Each list is cleared before refilling, so a hero whose groups were deactivated,
                // or a slot that is now empty, keeps no stale indexes.
                this.heroRelations[i].Clear();
                DataHero dataHero = Bean<HeroMan>.Instance.GetTroopHero(i);
                if (dataHero != null)
                {
                    for (int j = 0; j < dataHero.Conf.hero_link_groups.Length; ++j)
                    {
                        // Stores group indexes j, not relation config ids; AddRelationChange later
                        // looks the same index up in the hero's hero_link_groups.
                        if (Bean<HeroMan>.Instance.IsHeroRelationGroupActive(dataHero, j))
                            heroRelations[i].Add(j);
                    }
                }
            }
            // Assists are saved whether or not the hero slot holds a hero.
            SaveAssist();
            this.CallLua("LuaSave", troopIndex);
        }

        /// <summary>
        /// Copies each equipped item's levels into slot i of the equipment arrays, where i is the
        /// item's position in the list from EquipmentMan. If an id has no item data, only its uuid
        /// entry is set to 0 and its level entries keep earlier values. When the list is null,
        /// nothing is written, including the two resonance levels.
        /// </summary>
        void SaveEquips(int troopIndex)
        {                //保存刷新后装备的信息
            List<Int64> equiped = Bean<EquipmentMan>.Instance.GetHeroEquippedEquipments(troopIndex);
            if (equiped != null)
            {
                for (int i = 0, icnt = equiped.Count; i < icnt; ++i)
                {
                    DataItemEquipment dataEquip = Bean<EquipmentMan>.Instance.GetDataItemEquipment(equiped[i]);
                    if (dataEquip != null)
                    {
                        equipInfos.uuids[i] = dataEquip.uuid;
                        equipInfos.strengthenLevels[i] = dataEquip.StrengthenLevel;
                        equipInfos.refineLevels[i] = dataEquip.RefineLevel;
                        equipInfos.starCount[i] = dataEquip.StarCount;
                        equipInfos.alchemyLevels[i] = dataEquip.AlchemyLevel;
                    }
                    else
                    {
                        equipInfos.uuids[i] = 0;
                    }
                }
                // heroIndex already equals troopIndex here, because Save assigns it before calling
                // this method.
                equipInfos.refineResonanceLevel = Bean<ResonanceMan>.Instance.GetEquipRefineResonanceLevel(heroIndex);
                equipInfos.strengthenResonanceLevel = Bean<ResonanceMan>.Instance.GetEquipStrengthenResonanceLevel(heroIndex);
            }
        }

        /// <summary>
        /// Same pattern as SaveEquips, applied to treasures. It stores uuid, strengthen level and
        /// refine level per slot, then the two treasure resonance levels. All of it is skipped when
        /// the list is null.
        /// </summary>
        void SaveTreasures(int troopIndex)
        {
            List<Int64> equiped = Bean<TreasureMan>.Instance.GetHeroEquippedTreasures(troopIndex);
            if (equiped != null)
            {
                for (int i = 0, icnt = equiped.Count; i < icnt; ++i)
                {
                    DataItemTreasure dataEquip = Bean<TreasureMan>.Instance.GetDataItemTreasure(equiped[i]);
                    if (dataEquip != null)
                    {
                        treasureInfos.uuids[i] = dataEquip.uuid;
                        treasureInfos.strengthenLevels[i] = dataEquip.StrengthenLevel;
                        treasureInfos.refineLevels[i] = dataEquip.RefineLevel;
                    }
                    else
                    {
                        treasureInfos.uuids[i] = 0;
                    }
                }
                treasureInfos.refineResonanceLevel = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceLevel(troopIndex);
                treasureInfos.strengthenResonanceLevel = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceLevel(troopIndex);
            }
        }
        /// <summary>
        /// The gem list comes back as a disposable object and the using block releases it after the
        /// copy. Each socket stores its uuid and level, or uuid 0 when no gem data is found. The
        /// gem resonance level is saved after the block in every case.
        /// </summary>
        void SaveGems(int troopIndex)
        {                //保存刷新后宝石的信息
            
            using (var equiped = Bean<ItemGemMan>.Instance.GetHeroEquipedGems(troopIndex))
            {
                for (int i = 0, icnt = equiped.Count; i < icnt; ++i)
                {
                    DataItemGem dataGem = Bean<ItemGemMan>.Instance.GetDataItemGem(equiped[i]);
                    if (dataGem != null)
                    {
                        gemInfos.uuids[i] = dataGem.uuid;
                        gemInfos.strengthenLevels[i] = dataGem.Level;
                    }
                    else
                    {
                        gemInfos.uuids[i] = 0;
                    }
                }
            }
            gemInfos.strengthenResonanceLevel = Bean<ResonanceMan>.Instance.GetHeroGemStrengthenResonanceLevel(troopIndex);



        }

        /// <summary>
        /// Walks every assist slot of the troop; an empty slot stores uuid 0 and leaves its level
        /// entry unchanged. The level sum is taken from HeroMan rather than added up from the saved
        /// levels.
        /// </summary>
        public void SaveAssist()
        {
            for (int i = 0; i < AssistCountPerTroop; ++i)
            {
                DataHero dataHero = Bean<HeroMan>.Instance.GetAssistHero(i);
                if (dataHero != null)
                {
                    assistInfos.uuids[i] = dataHero.uuid;
                    assistInfos.levels[i] = dataHero.level;
                }
                else
                {
                    assistInfos.uuids[i] = 0;
                }
            }
            assistInfos.assistLevelSum = Bean<HeroMan>.Instance.GetAssistHeroLevelSum();
        }

        /// <summary>
        /// Uses the same provider and the same score calculations as AddGradingChange, so both
        /// sides of that comparison come from one method.
        /// </summary>
        public void SaveGradings(int troopIndex)
        {
            var wearablesGradingMan = Bean<WearablesGradingMan>.Instance;
            var provider = SelfTroopDataProvider.Default as TroopDataProvider;
            gradingInfos.equipmentsScore = wearablesGradingMan.CalcEquipmentsScore(provider, troopIndex);
            gradingInfos.gemsScore = wearablesGradingMan.CalcGemsScore(provider, troopIndex);
        }


        //清理数据
        public void Clear()
        {

        }
        //类型
        public enum ChangeType
        {
            /// <summary>
            /// Values returned by AddAllFlyLables. Any positive number returned by the Lua
            /// GetLuaChangeType hook is cast directly to this enum, so the Lua side can yield
            /// LuaUsed or any other number.
            /// </summary>
            None = 0,
            HeroChanged = 1,    //英雄变化
            HeroLevelup = 2,
            HeroGradeup = 3,
            HeroStarup = 4,
            EquipmentChanged = 5,   //装备变化
            EquipmentLevelup = 6,
            EquipmentRefine = 7,
            EquipmentStarLift = 8,
            EquipmentAlchemy = 9,
            TreasureChanged = 10,   //宝物变化
            TreasureLevelup = 11,
            TreasureRefine = 12,
            GemChanged = 13,   //宝石变化
            GemLevelup = 14,
            AssistChanged = 15,   //伙伴变化
            AssistLevelup = 16,

            LuaUsed = 1000,   //Lua使用
        }

        //属性类型
        public enum HeroBaseAttrType
        {
            /// <summary>
            /// Member order gives the label index passed to AddFlyLabel with
            /// LabelPosition.HeroAttributes: Level 0, Attack 1, Defend 2, Hp 3.
            /// </summary>
            Level,      //等级
            Attack,     //攻击
            Defend,     //防御
            Hp          //生命
        }
        //英雄变换
        private ChangeType IsHeroChange(int troopIndex)
        {
            // Checks uuid, level, grade and stars in that order and returns the first that
            // differs. A level-up and a grade-up in one step therefore report HeroLevelup. An
            // empty slot returns None even if a hero was saved there.
            if (troopIndex < 0)
                return ChangeType.None;
            DataHero curHero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
            if (curHero != null)
            {
                if (curHero.uuid != this.heroInfos.uuid)
                    return ChangeType.HeroChanged;
                if (curHero.level != this.heroInfos.level)
                    return ChangeType.HeroLevelup;

                if (curHero.grade != this.heroInfos.grade)
                    return ChangeType.HeroGradeup;
                if (curHero.upStar != this.heroInfos.upStars)
                    return ChangeType.HeroStarup;
            }
            return ChangeType.None;
        }
        //装备变化
        private ChangeType IsEquipChange(int troopIndex)
        {
            // Walks the live list by position and compares each entry with the saved slot at the
            // same index; a different uuid is reported before any level check. Within one item,
            // refine is checked before strengthen, stars and alchemy, so when several changed only
            // the first is reported. Returns None for a negative index or a null list.
            if (troopIndex < 0)
                return ChangeType.None;

            List<Int64> equiped = Bean<EquipmentMan>.Instance.GetHeroEquippedEquipments(troopIndex);

            if (equiped != null)
            {
                for (int i = 0, icnt = equiped.Count; i < icnt; ++i)
                {
                    if (equiped[i] != equipInfos.uuids[i])
                    {
                        return ChangeType.EquipmentChanged;
                    }
                    DataItemEquipment dataEquip = Bean<EquipmentMan>.Instance.GetDataItemEquipment(equiped[i]);
                    if (dataEquip != null)
                    {
                        if (dataEquip.RefineLevel != equipInfos.refineLevels[i])
                            return ChangeType.EquipmentRefine;
                        if (dataEquip.StrengthenLevel != equipInfos.strengthenLevels[i])
                            return ChangeType.EquipmentLevelup;
                        if (dataEquip.StarCount != equipInfos.starCount[i])
                            return ChangeType.EquipmentStarLift;
                        if (dataEquip.AlchemyLevel != equipInfos.alchemyLevels[i])
                            return ChangeType.EquipmentAlchemy;
                    }
                }
            }
            return ChangeType.None;
        }
        //宝物变化
        private ChangeType IsTreasureChange(int troopIndex)
        {
            // Same positional scan as IsEquipChange over the treasure list. A uuid mismatch ends
            // the scan before any level check, and refine level is compared before strengthen
            // level.
            if (troopIndex < 0)
                return ChangeType.None;

            List<Int64> equiped = Bean<TreasureMan>.Instance.GetHeroEquippedTreasures(troopIndex);

            if (equiped != null)
            {
                for (int i = 0, icnt = equiped.Count; i < icnt; ++i)
                {
                    if (equiped[i] != treasureInfos.uuids[i])
                    {
                        return ChangeType.EquipmentChanged;
                    }
                    DataItemTreasure dataEquip = Bean<TreasureMan>.Instance.GetDataItemTreasure(equiped[i]);
                    if (dataEquip != null)
                    {
                        if (dataEquip.RefineLevel != treasureInfos.refineLevels[i])
                            return ChangeType.TreasureRefine;
                        if (dataEquip.StrengthenLevel != treasureInfos.strengthenLevels[i])
                            return ChangeType.TreasureLevelup;
                    }
                }
            }
            return ChangeType.None;
        }
        //宝石变化
        private ChangeType IsGemChange(int troopIndex)
        {
            // Per socket, a different uuid returns GemChanged; otherwise a different level returns
            // GemLevelup. The first socket that differs decides.
            if (troopIndex < 0)
                return ChangeType.None;

            var equiped = Bean<ItemGemMan>.Instance.GetHeroEquipedGems(troopIndex);

            if (equiped != null)
            {
                for (int i = 0, icnt = equiped.Count; i < icnt; ++i)
                {
                    if (equiped[i] != gemInfos.uuids[i])
                    {
                        return ChangeType.GemChanged;
                    }
                    DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem(equiped[i]);
                    if (gem != null)
                    {
                        if (gem.Level != gemInfos.strengthenLevels[i])
                            return ChangeType.GemLevelup;
                    }
                }
            }
            return ChangeType.None;
        }
        //伙伴变化
        private ChangeType IsAssistChange()
        {
            // Slots are compared in order and the first difference decides. A slot that is now
            // empty but had a saved uuid, or one filled with a different hero, gives
            // AssistChanged. The same hero at another level gives AssistLevelup.
            for (int i = 0, icnt = AssistCountPerTroop; i < icnt; ++i)
            {
                DataHero dataHero = Bean<HeroMan>.Instance.GetAssistHero(i);
                if (dataHero != null)
                {
                    if (dataHero.uuid != assistInfos.uuids[i])
                        return ChangeType.AssistChanged;
                    if (dataHero.level != assistInfos.levels[i])
                        return ChangeType.AssistLevelup;
                }
                else if (assistInfos.uuids[i] != 0)
                {
                    return ChangeType.AssistChanged;
                }
            }
            return ChangeType.None;
        }

        #endregion
        #region 显示操作
        /** 添加飞字
         */
        public ChangeType AddAllFlyLables(GUIFlyAttrWnd wnd)
        {
            // Tests hero, equipment, treasure and gem changes, then assist and Lua changes; only
            // the first category that changed adds labels. For example, a level-up made together
            // with a new gem shows only the hero labels. The Lua hook is consulted only when hero,
            // equipment, treasure and gem are all unchanged, and a positive Lua result replaces an
            // assist result in the returned value. The snapshot is not refreshed here, so Save
            // must run again before the next comparison.
            int troopIndex = heroIndex;
            ChangeType change = ChangeType.None;
            change = IsHeroChange(troopIndex);
            // The per-pass flags and suit lists are reset before any label is added, so their
            // values after the call describe this pass only.
            lastCheckAssistResonance = false;
            lastCheckEquipResonance = false;
            lastCheckGemResonance = false;
            equipSuitActivedIds.Clear();
            gemSuitActivedIds.Clear();
            if (change != ChangeType.None)
            {
                AddRelationChange(wnd, troopIndex, change);
                // A replaced hero gets no level label, because the level difference from the
                // previous hero is not a level-up.
                if (change != ChangeType.HeroChanged)//英雄更换了，等级不变
                {
                    AddHeroLevelChange(wnd, troopIndex);
                }
                AddHeroBaseAttrChange(wnd, troopIndex);
            }
            else
            {
                change = IsEquipChange(troopIndex);
                if (change != ChangeType.None)
                {
                    AddRelationChange(wnd, troopIndex, change);
                    AddEquipChange(wnd, troopIndex);
                    AddHeroBaseAttrChange(wnd, troopIndex);
                    AddGradingChange(wnd, troopIndex);
                }
                else
                {
                    change = IsTreasureChange(troopIndex);
                    if (change != ChangeType.None)
                    {
                        AddRelationChange(wnd, troopIndex, change);
                        AddTreasureChange(wnd, troopIndex);
                        AddHeroBaseAttrChange(wnd, troopIndex);
                        AddGradingChange(wnd, troopIndex);
                    }
                    else
                    {
                        change = IsGemChange(troopIndex);
                        if (change != ChangeType.None)
                        {
                            AddRelationChange(wnd, troopIndex, change);
                            AddGemChange(wnd, troopIndex);
                            AddHeroBaseAttrChange(wnd, troopIndex);
                            AddGradingChange(wnd, troopIndex);
                        }
                        else
                        {
                            change = IsAssistChange();
                            if (change != ChangeType.None)
                            {
                                AddRelationChange(wnd, troopIndex, change);
                                AddAssistChange(wnd);
                            }
                            // Runs even when an assist change was found, so assist and Lua labels
                            // can both be added in one pass.
                            var x = this.CallLuaReturnNumber("GetLuaChangeType", troopIndex);
                            if (x > 0)
                            {
                                // Convert.ToInt32 rounds the Lua number to the nearest integer
                                // before the enum cast.
                                change = (ChangeType)Convert.ToInt32(x);
                                this.CallLua("AddLuaFlyLabels", wnd, troopIndex);
                            }
                        }
                    }
                }
            }
            return change;
        }

        /** 添加关系羁绊变化值
         */
        public void AddRelationChange(GUIFlyAttrWnd wnd, int troopIndex, ChangeType type)
        {

            // Scans every troop slot, not only troopIndex, so a group that became active on any
            // hero is found. For each group index missing from that slot's snapshot and now
            // active, it adds one label for the first relation in the group whose config exists
            // and is active. On HeroChanged, the replaced slot's snapshot is emptied first, so all
            // of the new hero's active groups count as new.
            if (type == ChangeType.HeroChanged)
            {
                heroRelations[troopIndex].Clear();
            }
            for (int i = 0; i < HeroCountPerTroop; ++i)
            {//遍历所有英雄（可能每个英雄都触发了相同的羁绊，其实记一个就行，但是为了保证新开启的羁绊不会被遗漏，就全部遍历出来了）
                DataHero dataHero = Bean<HeroMan>.Instance.GetTroopHero(i);
                if (dataHero != null)
                {
                    for (int j = 0; j < dataHero.Conf.hero_link_groups.Length; ++j)
                    {//英雄羁绊个数
                        if (!heroRelations[i].Contains(j))//之前未激活的羁绊组
                        {
                            // Groups already recorded at save time are skipped by the check above,
                            // so only groups activated since Save reach this test.
                            if (Bean<HeroMan>.Instance.IsHeroRelationGroupActive(dataHero, j))
                            {
                                ConfHero.HeroRelationGroup relationGroup = dataHero.Conf.hero_link_groups[j];
                                int linkCount = relationGroup.hero_link_ids.Length;
                                var relationIds = relationGroup.hero_link_ids;
                                for (int k = 0; k < linkCount; ++k)
                                {
                                    int confId = relationIds[k];
                                    var conf = Config.Get<ConfHeroRelation>(confId);
                                    // A relation id with no config row is skipped, and the loop
                                    // tries the next id in the group.
                                    if (conf == null)
                                        continue;
                                    if (Bean<HeroMan>.Instance.IsHeroRelationActive(dataHero, confId))
                                    {//找到英雄激活关系
                                        wnd.AddFlyLabel(
                                            Locale.L("ui.fly.hero.relation.actived", dataHero.Name, conf.Name),
                                            LabelType.Title, LabelPosition.HeroRelation, i);
                                        // One label per group: the break stops at the first active
                                        // relation even when more relations in the same group are
                                        // active.
                                        break;//找到后就break掉
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /** 添加英雄属性改变的飞字  不包括共鸣属性
         */
        public void AddHeroBaseAttrChange(GUIFlyAttrWnd wnd, int troopIndex)
        {
            // Reads live attack, defence and HP through the same attribute types Save used. Each
            // value is passed with its saved value and its HeroBaseAttrType index; unchanged
            // values add no label.
            if (troopIndex < 0)
                return;
            DataHero dataHero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
            if (dataHero != null)
            {
                long attack = (long)dataHero.GetAttributeValue(AttackAttributeType);
                AddBaseAttrChange(wnd, attack, heroInfos.attack, Locale.L(AttackAttributeType.ToString()), (int)HeroBaseAttrType.Attack);
                long defend = (long)dataHero.GetAttributeValue(DefendAttributeType);
                AddBaseAttrChange(wnd, defend, heroInfos.defend, Locale.L(DefendAttributeType.ToString()), (int)HeroBaseAttrType.Defend);
                long hp = (long)dataHero.GetAttributeValue(HpAttributeType);
                AddBaseAttrChange(wnd, hp, heroInfos.hp, Locale.L(HpAttributeType.ToString()), (int)HeroBaseAttrType.Hp);
            }
        }

        /** 添加英雄等级变化
         */
        private void AddHeroLevelChange(GUIFlyAttrWnd wnd, int troopIndex)
        {
            if (troopIndex < 0)
                return;
            DataHero dataHero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
            if (dataHero != null)
            {
                // Example: a saved level of 10 and a current level of 12 pass 2 to the level-up
                // key.
                int level = dataHero.level;
                if (level != heroInfos.level)
                {
                    wnd.AddFlyLabel(Locale.L("ui.fly.hero.levelup", level - heroInfos.level),
                        LabelType.Content, LabelPosition.HeroAttributes, (int)HeroBaseAttrType.Level);
                }
            }
        }

        /** 添加属性改变的飞字
         *@newValue：属性改变后的值
         *@oldValue：属性改变前的值
         *@name：属性名称
         *@index：属性对于的GIUFlyAttrWnd中属性label数组的下标
         */
        public void AddBaseAttrChange(GUIFlyAttrWnd wnd, long newValue, long oldValue,
            string name, int index)
        {
            // Always passes a positive amount with the matching key. New 1200 against old 1000
            // uses the add key with 200; new 900 against old 1000 uses the reduce key with 100.
            // Equal values add nothing.
            if (newValue != oldValue)
            {
                if (newValue > oldValue)
                {
                    wnd.AddFlyLabel(Locale.L("ui.fly.hero.attr.add", name, newValue - oldValue),
                        LabelType.Content, LabelPosition.HeroAttributes, index);
                }
                else
                {
                    wnd.AddFlyLabel(Locale.L("ui.fly.hero.attr.reduce", name, oldValue - newValue),
                        LabelType.Content, LabelPosition.HeroAttributes, index);
                }
            }
        }

        /** bp 添加装备改变对属性的影响，主要是共鸣属性
         */
        private void AddEquipChange(GUIFlyAttrWnd wnd, int troopIndex)
        {
            // Resonance labels appear only when the live level is above the saved one, and each
            // such label sets lastCheckEquipResonance. Suit labels are checked only for slots
            // whose item differs from the saved uuid.
            if (troopIndex < 0)
                return;
            {//装备强化共鸣
                int strengthenResonaceLevel = Bean<ResonanceMan>.Instance.GetEquipStrengthenResonanceLevel(troopIndex);
                // Strict greater-than: an equal or lower resonance level adds no label.
                if (strengthenResonaceLevel > equipInfos.strengthenResonanceLevel)
                {
                    lastCheckEquipResonance = true;
                    wnd.AddFlyLabel(Locale.L("ui.fly.hero.equip.strengthen.resonance.actived", strengthenResonaceLevel),
                        LabelType.Title, LabelPosition.EquipmentResonance, 0);
                }
            }
            {//装备精炼共鸣
                int refineResonaceLevel = Bean<ResonanceMan>.Instance.GetEquipRefineResonanceLevel(troopIndex);
                if (refineResonaceLevel > equipInfos.refineResonanceLevel)
                {
                    lastCheckEquipResonance = true;
                    wnd.AddFlyLabel(Locale.L("ui.fly.hero.equip.refine.resonance.actived", refineResonaceLevel),
                        LabelType.Title, LabelPosition.EquipmentResonance, 0);
                }
            }
            {
                //装备套装
                List<Int64> equiped = Bean<EquipmentMan>.Instance.GetHeroEquippedEquipments(troopIndex);
                if (equiped != null)
                {
                    // Loops over the configured slot count and reads the live list at the same
                    // position as the saved arrays.
                    for (int i = 0, icnt = EquipmentCountPerHero; i < icnt; ++i)
                    {
                        if (equiped[i] != equipInfos.uuids[i])
                        {
                            DataItemEquipment itemEquip = Bean<EquipmentMan>.Instance.GetDataItemEquipment(equiped[i]);
                            if (itemEquip != null)
                            {
                                // Below 2 no suit label is added; at 2 or more, the count itself
                                // is shown in the label.
                                int count = Bean<EquipmentMan>.Instance.GetEquipmentSuitActivatedCount(itemEquip);
                                if (count >= 2)
                                {
                                    ConfEquipmentSuit suit = Config.Get<ConfEquipmentSuit>(itemEquip.EquipmentConf.suit_id);
                                    // The id check against equipSuitActivedIds keeps two changed
                                    // pieces of one suit from announcing it twice in a pass.
                                    if (suit != null && !equipSuitActivedIds.Contains(suit.id))
                                    {
                                        equipSuitActivedIds.Add(suit.id);
                                        wnd.AddFlyLabel(Locale.L("ui.fly.hero.suit.actived", Locale.L(suit.name), count),
                                            LabelType.Title, LabelPosition.None, 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /** bp 添加宝物改变对属性的影响，主要是共鸣属性
         */
        private void AddTreasureChange(GUIFlyAttrWnd wnd, int troopIndex)
        {
            // Adds a title label for each treasure resonance level that is higher than saved,
            // strengthen first and then refine.
            if (troopIndex < 0)
                return;
            {//宝物强化共鸣
                int strengthenResonaceLevel = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceLevel(troopIndex);
                if (strengthenResonaceLevel > treasureInfos.strengthenResonanceLevel)
                {
                    wnd.AddFlyLabel(Locale.L("ui.fly.hero.treasure.strengthen.resonance.actived", strengthenResonaceLevel),
                        LabelType.Title, LabelPosition.EquipmentResonance, 0);
                }
            }
            {//宝物精炼共鸣
                int refineResonaceLevel = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceLevel(troopIndex);
                if (refineResonaceLevel > treasureInfos.refineResonanceLevel)
                {
                    wnd.AddFlyLabel(Locale.L("ui.fly.hero.treasure.refine.resonance.actived", refineResonaceLevel),
                        LabelType.Title, LabelPosition.EquipmentResonance, 0);
                }
            }
        }
        /** bp 添加宝石改变对属性的影响，主要是共鸣属性
         */
        private void AddGemChange(GUIFlyAttrWnd wnd, int troopIndex)
        {
            // Works like the equipment path but for gems. A higher gem resonance level adds a
            // label and sets lastCheckGemResonance, and changed sockets are checked for suit
            // activation.
            if (troopIndex < 0)
                return;
            {
                //宝石强化共鸣
                int strengthenResonaceLevel = Bean<ResonanceMan>.Instance.GetHeroGemStrengthenResonanceLevel(troopIndex);
                if (strengthenResonaceLevel > gemInfos.strengthenResonanceLevel)
                {
                    lastCheckGemResonance = true;
                    wnd.AddFlyLabel(Locale.L("ui.fly.hero.gem.strengthen.resonance.actived", strengthenResonaceLevel),
                        LabelType.Title, LabelPosition.GemResonance, 0);
                }
            }
            {
                //宝石套装
                using (var equiped = Bean<ItemGemMan>.Instance.GetHeroEquipedGems(troopIndex))
                {
                    if (equiped != null)
                    {
                        for (int i = 0, icnt = GemCountPerHero; i < icnt; ++i)
                        {
                            // Only sockets whose gem uuid differs from the save are checked, so
                            // levelling a gem in place can show resonance but never a suit label.
                            if (equiped[i] != gemInfos.uuids[i])
                            {
                                DataItemGem gemEquip = Bean<ItemGemMan>.Instance.GetDataItemGem(equiped[i]);
                                if (gemEquip != null)
                                {
                                    // The activated count is looked up by the gem's uuid; below 2
                                    // the suit is not announced.
                                    int count = Bean<ItemGemMan>.Instance.GetGemSuitActivedCount(gemEquip.uuid);
                                    if (count >= 2)
                                    {
                                        ConfItemGemSuit suit = Config.Get<ConfItemGemSuit>(gemEquip.GemConf.suit_id);
                                        // Each suit id is announced at most once per pass, tracked
                                        // in gemSuitActivedIds.
                                        if (suit != null && !gemSuitActivedIds.Contains(suit.id))
                                        {
                                            gemSuitActivedIds.Add(suit.id);
                                            wnd.AddFlyLabel(Locale.L("ui.fly.hero.suit.actived", Locale.L(suit.suit_name), count),
                                                LabelType.Title, LabelPosition.None, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /** bp 添加侍从改变对属性的影响，主要是共鸣属性
         */
        private void AddAssistChange(GUIFlyAttrWnd wnd)
        {
            // Passes the saved and current assist level sums to TroopAssistResonance and keeps its
            // result in lastCheckAssistResonance.
            lastCheckAssistResonance = TroopAssistResonance(wnd, assistInfos.assistLevelSum, Bean<HeroMan>.Instance.GetAssistHeroLevelSum());
        }

        //有侍从等级变化，看是否有共鸣
        public static bool TroopAssistResonance(GUIFlyAttrWnd wnd, int levelSumOld, int levelSumCur)
        {
            // Maps both level sums to troop resonance levels and adds labels only if the level
            // rose. For example, if the old sum maps to level 2 and the new one to level 3, it
            // shows the level-3 title and then the attributes AttrsMinus derives from the level-2
            // and level-3 configs. With no config for the old level, it shows all level-3
            // attributes. Returns true only when labels were added; being static, it needs no
            // tracker instance.
            int assistResonaceLevelOld = Bean<ResonanceMan>.Instance.GetAssistTroopResonanceLevel(levelSumOld);
            int assistResonaceLevelCur = Bean<ResonanceMan>.Instance.GetAssistTroopResonanceLevel(levelSumCur);
            if (assistResonaceLevelCur > assistResonaceLevelOld)
            {
                var resonaceConfOld = ConfHeroAssistResonance.Get(assistResonaceLevelOld);
                var resonaceConfCur = ConfHeroAssistResonance.Get(assistResonaceLevelCur);
                wnd.AddFlyLabel(Locale.L("ui.fly.hero.assist.resonace.actived", assistResonaceLevelCur),
                    LabelType.Title, LabelPosition.None, 0);
                if (resonaceConfOld != null)
                {
                    // The list from AttrsMinus is disposable and is released once its labels have
                    // been added.
                    using (var addLst = GUIFlyAttrWnd.AttrsMinus(resonaceConfOld.resonance_attrs, resonaceConfCur.resonance_attrs))
                    {
                        wnd.AddAttrLabels(addLst, "ui.fly.resonace.attr", LabelPosition.None);
                    }
                }
                else
                {
                    wnd.AddAttrLabels(resonaceConfCur.resonance_attrs, "ui.fly.resonace.attr", LabelPosition.None);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Recomputes both scores with the same provider as SaveGradings and adds an inc or dec
        /// label for each score that changed. The amount passed is newScore minus oldScore in both
        /// cases, so a drop from 500 to 470 passes -30 with the dec key.
        /// </summary>
        public void AddGradingChange(GUIFlyAttrWnd wnd, int troopIndex)
        {
            int oldScore = 0, newScore = 0;
            string id = string.Empty;
            LabelPosition position = LabelPosition.GradingScore;
            LabelType type = LabelType.Content;
            var wearablesGradingMan = Bean<WearablesGradingMan>.Instance;
            var provider = SelfTroopDataProvider.Default as TroopDataProvider;
            //装备评分
            oldScore = gradingInfos.equipmentsScore;
            newScore = wearablesGradingMan.CalcEquipmentsScore(provider, troopIndex);
            if (oldScore != newScore)
            {
                // The suffix picks the wording; for example, 450 to 480 builds the inc key and
                // passes 30.
                id = "ui.fly.grading.equip." + (newScore > oldScore? "inc" : "dec");
                wnd.AddFlyLabel(Locale.L(id, newScore - oldScore), type, position, 0);
            }
            //宝石评分
            oldScore = gradingInfos.gemsScore;
            newScore = wearablesGradingMan.CalcGemsScore(provider, troopIndex);
            if (oldScore != newScore)
            {
                id = "ui.fly.grading.gem." + (newScore > oldScore ? "inc" : "dec");
                wnd.AddFlyLabel(Locale.L(id, newScore - oldScore), type, position, 0);
            }
        }
        #endregion
    }
}
