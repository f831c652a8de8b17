/*
 * Holds one hero's runtime state (config id, level, grade, star upgrades, experience, skill slot
 * levels) and derives from it the configuration, names, skills and attributes that other systems
 * read. Most getters resolve the hero config through Conf, which prefers the augite's hero id over
 * cfgId. cfgId itself switches to the equipped fashion's hero when UseFashionData holds, and the
 * skill lists and attribute-info tables then redirect to that fashion hero or are built lazily and
 * cached. Extra skills are gathered from equipment, gems, captain unlocks and Lua-activated ids
 * through the managers reached via Bean. Attribute changes flow from an AttributeMessage into
 * baseData and then into realData, with the FightPowerSummarizer, created on first use, taking
 * part in each step. Copy, FakeOtherHero and CopyStripped build detached copies; CopyStripped also
 * strips troop and assist bonuses and re-seeds the skill attribute factors.
 */
namespace CALTAVIA
{
    using System;
    using System.Collections.Generic;
    using Unique;
    using UnityEngine;

    /// <summary>
    /// RemotePlayerDataHero derives from this class, since Copy assigns one to a DataHero variable;
    /// most presentation, ownership and skill-source members are virtual.
    /// </summary>
    public class DataHero : IAttributeProvider
    {
        /// <summary>
        /// Formats a coloured name and a grade as name+grade, so grade 2 yields "&lt;coloured
        /// name&gt;+2"; callers use it only when grade is above zero.
        /// </summary>
        protected const string NameWithGradeTemplate = "{0}+{1}";

        /// <summary>
        /// Attribute values as applied from attribute messages; realData is recomputed from this
        /// object's change list after each base change.
        /// </summary>
        private readonly DataHeroBaseData baseData = new DataHeroBaseData();
        private int _cfgId;

        /// <summary>
        /// Scratch map shared by every DataHero and refilled by
        /// ProcessAttributeMessage(AttributeMessage); its contents hold only until the next such
        /// call on any hero. The static constructor creates it with a custom key comparer.
        /// </summary>
        private static System.Collections.Generic.IDictionary<AttributeType, double> dustMap;

        /// <summary>
        /// Selectors handed to CreateAttributeInfo to pick which attribute array of a grade config
        /// is listed; being static readonly, each delegate is created once and shared by all
        /// heroes.
        /// </summary>
        private static readonly Func<ConfHeroGrade, ConfCommonAttrSetPack[]> GetTeamAttrsFunc = (ConfHeroGrade conf_hero_grade) => { return conf_hero_grade.team_attrs; };
        private static readonly Func<ConfHeroGrade, ConfCommonAttrSetPack[]> GetTalentAttrsFunc = (ConfHeroGrade conf_hero_grade) => { return conf_hero_grade.talent_attrs; };
        private static readonly Func<ConfHeroGrade, ConfCommonAttrSetPack[]> GetPersonalAttrsFunc = (ConfHeroGrade conf_hero_grade) => { return conf_hero_grade.personal_attrs; };

        /// <summary>
        /// Derived attributes, rebuilt from baseData's change list whenever the base changes;
        /// GetAttributeValue reads from here.
        /// </summary>
        private readonly DataHeroRealData realData = new DataHeroRealData();
        /// <summary>
        /// Maps a skill slot index to whether the last UpdateSkillLevel call for that slot actually
        /// changed its level; slots never updated have no entry.
        /// </summary>
        public Dictionary<int, bool> levelUpState = new Dictionary<int, bool>();
        public int level;
        public int troopIndex;
        public int index;
        public long exp;
        /// <summary>
        /// grade indexes Conf.hero_grade_ids; captain_grade is returned by CaptainGrade only in
        /// debug mode on the Windows standalone platform.
        /// </summary>
        public int grade;
        public int captain_grade;
        /// <summary>
        /// Counts star upgrades above Conf.init_star; Star, Quality, the star configs and the
        /// star-filtered skill lists all read it.
        /// </summary>
        public int upStar = 0;
        /// <summary>
        /// Ids in the same slot order as cachedAllSkillData; null means they have not been built
        /// yet.
        /// </summary>
        public int[] cachedAllSkillIds = null;
        /// <summary>
        /// With isDebug on the Windows standalone platform, debug_skills are appended to the extra
        /// skills and captain_grade overrides CaptainGrade.
        /// </summary>
        public bool isDebug;
        public int[] debug_skills;
        /// <summary>
        /// isDungeonHero makes IsMainHero and UseFashionData false and empties
        /// GetActiveExtraSkillIds; isFashionHero alone makes UseFashionData false.
        /// </summary>
        public bool isDungeonHero = false;
        public bool isFashionHero = false;

        public bool isStoryHero = false;

        public bool isHiredHero = false;

        /// <summary>
        /// Reused by the Features getter, which clears and refills it on every read.
        /// </summary>
        private List<int> features = new List<int>();

        private int _augiteId;
        /// <summary>
        /// Created lazily by the FightPowerSummarizer property, or directly by Copy.
        /// </summary>
        private FightPowerSummarizer fightPowerSummarizer;

        System.Collections.Generic.List<HeroSkillData> cachedAllSkillData = null;

        /// <summary>
        /// Per-grade attribute description tables built on first read by CreateAttributeInfo; no
        /// member of this class resets them.
        /// </summary>
        private List<List<string>> TalentInfo_ = null;
        private List<List<string>> TeamAttrInfo_ = null;
        private List<List<string>> PersonalAttrInfo_ = null;
        /// <summary>
        /// Leaves every field at its default; Copy relies on this before assigning fields one by
        /// one.
        /// </summary>
        public DataHero()
        {
        }

        /// <summary>
        /// Identifies the hero to the managers (main-hero checks, equipment, new-state flags); a
        /// value of 0 makes IsMainHero false.
        /// </summary>
        public long uuid;
        /// <summary>
        /// Reads the equipped fashion's hero id whenever UseFashionData holds and the stored id
        /// otherwise. The setter always writes the stored id, so a value read back can differ from
        /// the one written; realCfgId bypasses the redirect.
        /// </summary>
        public int cfgId
        {
            get
            {
                // 如果时装英雄系统没加载 那就返回 cfgId
                if (Bean<HeroFashionMan>.Instance == null)
                {
                    return _cfgId;
                }
                return (UseFashionData ? Bean<HeroFashionMan>.Instance.EquippedFashion.ConfHero.id : _cfgId);
            }
            set { _cfgId = value; }
        }
        public int realCfgId => _cfgId;
        /// <summary>
        /// Setting it looks up ConfAugite: with no entry, augiteCfgId becomes 0; otherwise it takes
        /// the augite's hero_id, which Conf then prefers over cfgId. Afterwards the skill caches
        /// are dropped, because they were built from the previous config.
        /// </summary>
        public int augiteId
        {
            get { return _augiteId; }
            set
            {
                _augiteId = value;
                var conf = Config.Get<ConfAugite>(_augiteId, false);
                if (conf == null)
                {
                    augiteCfgId = 0;
                }
                else
                {
                    augiteCfgId = conf.hero_id;
                }
                OnAugiteChanged();
            }
        }

        public int augiteCfgId { get; private set; }

        /// <summary>
        /// Asks Lua for the active features, keeps only double entries converted to int, and drops
        /// values of zero or below, so [3.0, 0.0, "x"] yields [3]. The same list instance is
        /// returned each time, so a list kept from an earlier read is overwritten by the next one.
        /// </summary>
        public List<int> Features
        {
            get
            {
                features.Clear();
                var value = LuaExtension.CallLua(this, "_LuaActivedFeatures");
                if (value != null)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        int feature = 0;
                        var item = value[i];
                        if (item is double)
                        {
                            feature = Convert.ToInt32((double)item);
                        }
                        if (feature > 0)
                        {
                            features.Add(feature);
                        }
                    }
                }
                return features;
            }
        }

        /// <summary>
        /// Assigning augiteId runs its setter, which fills augiteCfgId and clears the skill caches.
        /// </summary>
        public DataHero(int cfgid, long uuid, int level, int grade, int exp, int upstar, int augiteId = 0)
        {
            this.cfgId = cfgid;
            this.uuid = uuid;
            this.level = level;
            this.grade = grade;
            this.exp = exp;
            this.upStar = upstar;
            this.augiteId = augiteId;
        }

        public DataHeroBaseData BaseData
        {
            get { return this.baseData; }
        }

        public DataHeroRealData RealData
        {
            get { return this.realData; }
        }

        /// <summary>
        /// Created on first access and then reused; Copy instead installs a fresh one bound to the
        /// copy.
        /// </summary>
        public FightPowerSummarizer FightPowerSummarizer
        {
            get
            {
                if (null == fightPowerSummarizer)
                {
                    fightPowerSummarizer = new FightPowerSummarizer(this);
                }
                return fightPowerSummarizer;
            }
        }

        /// <summary>
        /// Uses the augite's hero config when augiteCfgId is positive and cfgId otherwise; cfgId
        /// may already be the fashion hero's id. The result is null when the id has no config, a
        /// case GetConfHero logs.
        /// </summary>
        public ConfHero Conf
        {
            get
            {
                return this.GetConfHero(augiteCfgId > 0 ? augiteCfgId : cfgId);
            }
        }

        ConfHero GetConfHero(int id)
        {
            var confHero = Config.Get<ConfHero>(id, false);
            if (confHero == null)
            {
                LogMan.Error("＠策划，hero id = {0} is null.", id);
            }
            return confHero;
        }

        /// <summary>
        /// Returns null without logging for a negative grade. It returns null and logs an error
        /// when the hero has no grade list or when grade is past its end, for example grade 5 with
        /// a list of 5 ids.
        /// </summary>
        public ConfHeroGrade ConfHeroGrade
        {
            get
            {
                if (Conf.hero_grade_ids == null)
                {
                    LogMan.Error("@策划,id = {0}的英雄没有grade配置", this.Conf.id);
                    return null;
                }

                if (grade < 0)
                {
                    return null;
                }

                if (grade >= this.Conf.hero_grade_ids.Length)
                {
                    LogMan.Error("@策划,id = {0}的英雄没有grade = {1}的配置", this.Conf.id, grade);
                    return null;
                }

                return Config.Get<ConfHeroGrade>(this.Conf.hero_grade_ids[grade], true);
            }
        }

        /// <summary>
        /// For example, init_star 3 with upStar 2 gives Star 5.
        /// </summary>
        public int Star
        {
            get { return Conf.init_star + upStar; }
        }

        public int DisplayedStarCount
        {
            get { return Config.heroconst.GetHeroStarDisplayCount(this.Star); }
        }

        /// <summary>
        /// Null once the hero is at its last grade, for example grade 4 with 5 grade ids.
        /// </summary>
        public ConfHeroGrade NextConfHeroGrade
        {
            get {
                var nextGrade = grade + 1;
                return (nextGrade < 0 || nextGrade >= this.Conf.hero_grade_ids.Length) ? null : Config.Get<ConfHeroGrade>(this.Conf.hero_grade_ids[grade + 1], true);
            }
        }


        /// <summary>
        /// Star configs are indexed by upStar, not by Star; NextConfHeroStar asks for upStar + 1.
        /// </summary>
        public ConfHeroStar ConfHeroStar
        {
            get { 
                return Conf.GetHeroStarConf(this.upStar); 
            }
        }

        public ConfHeroStar NextConfHeroStar
        {
            get {
                return Conf.GetHeroStarConf(this.upStar + 1);
            }
        }

        public bool HasDestiny
        {
            get { return Conf.HasDestiny; }
        }

        /// <summary>
        /// False for dungeon heroes, when HeroMan is not loaded, or when uuid is 0, so a hero
        /// without a uuid never counts as the main hero.
        /// </summary>
        public virtual bool IsMainHero
        { 
            get
            {
                return !isDungeonHero && Bean<HeroMan>.Instance != null && this.uuid != 0 && Bean<HeroMan>.Instance.IsMain(this.uuid);
            }
        }

        public virtual bool IsLocal
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// In this class it is always the local player's role id combined with the current server
        /// id.
        /// </summary>
        public virtual PlayerId OwnerId
        {
            get
            {
                return new PlayerId(
                	Bean<UserMan>.Instance.GetRoleId(),
                	Bean<ServerMan>.Instance.GetCurrentServerId()
                );
            }
        }

        public long PlayerId
        {
            get { return OwnerId.roleId; }
        }

        /// <summary>
        /// Colours the owner's name by this hero's Quality and appends the grade through
        /// NameWithGradeTemplate when grade is above zero.
        /// </summary>
        public string OwnerNameColoredWithGrade
        {
            get
            {
				var myName = OwnerName;
				string coloredName = myName.GetColoredStrFromQuality(Quality);
                if (this.grade > 0)
                    return string.Format(NameWithGradeTemplate, coloredName, grade);
                return coloredName;
            }
        }

        public virtual string NameColoredWithGrade
        {
            get
            {
                return GetColoredNameWithGrade(grade);
            }
        }

        /// <summary>
        /// Uses the given grade rather than the field; at grade 0 or below, the coloured name is
        /// returned without a suffix.
        /// </summary>
        public virtual string GetColoredNameWithGrade(int grade)
        {
            string name = grade > 0 ? string.Format(NameWithGradeTemplate, NameWithColor, grade) : NameWithColor;
            return name;
        }

        /// <summary>
        /// @Name (注意区分本名和当前显示的名称)
        /// 1. 现在用的味玩家自己同名，缺省同配置名
        /// 2. 可以根据进化或其他形象变化规则调整。那儿同流程中不变的话，可以缓存。
        /// </summary>

        public virtual string NameWithColor
        {
			// The main hero shows the player's role name and other heroes show the configured
			// name; both are coloured by Quality.
			get
			{
				if (Bean<HeroMan>.Instance != null && Bean<RoleMan>.Instance != null && Bean<HeroMan>.Instance.IsMain(uuid))
					return Bean<RoleMan>.Instance.GetRole().name.GetColoredStrFromQuality (Quality);
				return Conf.Name.GetColoredStrFromQuality (Quality);
			}
        }

        /// <summary>
        /// Derived from the same init_star + upStar sum as Star, so it follows every star upgrade.
        /// </summary>
        public int Quality
        {
            get
            {
                return Config.heroconst.GetHeroQualityByStar(Conf.init_star + upStar);
            }
        }

        /// <summary>
        /// 晋升品质
        /// </summary>
        public int Qualification
        {
            // Falls back to 1 when there is no star config for the current upStar.
            get 
            {
                var confHeroStar = ConfHeroStar;
                if (confHeroStar != null)
                    return confHeroStar.qualification;
                return 1;
            }
        }

        /// <summary>
        /// @Name (注意区分本名和当前显示的名称)
        /// 1. 现在用的味玩家自己同名，缺省同配置名
        /// 2. 可以根据进化或其他形象变化规则调整。那儿同流程中不变的话，可以缓存。
        /// </summary>
        public virtual string Name
        {
            get
            {
                // Follows the same main-hero rule as NameWithColor but leaves the name uncoloured.
                if (Bean<HeroMan>.Instance != null && Bean<RoleMan>.Instance != null && Bean<HeroMan>.Instance.IsMain(uuid))
                    return Bean<RoleMan>.Instance.GetRole().name;
                return Conf.Name;
            }
        }

        public virtual string OwnerName
        {
            get
            {
                // Uses the role name whenever RoleMan exists, whether or not this is the main
                // hero; otherwise it falls back to the config name.
                if (Bean<RoleMan>.Instance != null)
                    return Bean<RoleMan>.Instance.GetRole().name;
                return Conf.name;
            }
        }

        public virtual long FightPower
        {
            get { return this.FightPowerSummarizer.FightPower; }
        }

        public virtual long PotentialScore
        {
            get
            {
                // Delegates to HeroPotentialMan by uuid, so copies without a uuid get whatever
                // score the manager reports for that key.
                return Bean<HeroPotentialMan>.Instance.GetHeroPotentialScore(uuid);
            }
        }
        public int UltiSkill
        {
            get { return Conf.UltiSkillId; }
        }

        public int RollSkill
        {
            get { return Conf.RollSkillId; }
        }

        /// <summary>
        /// Active and passive skill ids depend on Star, so the returned arrays change as upStar
        /// rises.
        /// </summary>
        public int[] ActiveSkills
        {
            get { return Conf.GetCastSkillIds(this.Star); }
        }

        public int[] PassivSkills
        {
            get { return Conf.GetInnateSkillIds(this.Star); }
        }

        public int[] AttackSections
        {
            get { return Conf.attack_sections; }
        }

        public int SwitchSkill
        {
            get { return Conf.switch_skill; }
        }

        /// <summary>
        /// Switches to the captain leader skill set once the captain leader skill appears among
        /// CaptainSkillIds.
        /// </summary>
        public int[] LeaderSkills
        {
            get { return CaptainLeaderSkillUnlocked ? Conf.GetCaptainLeaderSkillIds(this.Star) : Conf.GetLeaderSkillIds(this.Star); }
        }

        /// <summary>
        /// Counts only the levellable, star-filtered skills held in AllSkillIds, not every
        /// configured skill.
        /// </summary>
        public int SkillCount
        {
            get { return AllSkillIds != null ? AllSkillIds.Length : 0; }
        }

        public virtual bool UseRealAttribute
        {
            get { return false; }
        }

        /// <summary>
        /// Checks only when the config defines a captain leader skill. The TempList from
        /// CaptainSkillIds is disposed by the using block once the membership test is done.
        /// </summary>
        public bool CaptainLeaderSkillUnlocked
        {
            get
            {
                if (Conf.CaptainLeaderSkillConf != null)
                {
                    using (var captainIds = this.CaptainSkillIds)
                    {
                        if (captainIds != null && captainIds.Contains(Conf.CaptainLeaderSkillId))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public ConfSkill LeaderSkillConf
        {
            get { return CaptainLeaderSkillUnlocked ? Conf.CaptainLeaderSkillConf : Conf.InitialLeaderSkillConf; }
        }

        public bool HasLeaderSkill()
        {
            return LeaderSkillConf != null;
        }

        public string LeaderSkillName
        {
            get
            {
                // The name and both descriptions fall back to the localized "none" text when there
                // is no leader skill.
                var skillConf = LeaderSkillConf;
                return skillConf != null ? skillConf.Name : Locale.L("ui.hero.leader_skill.none");
            }
        }

        public string LeaderSkillDescription
        {
            get
            {
                var skillConf = LeaderSkillConf;
                return skillConf != null ? skillConf.Description : Locale.L("ui.hero.leader_skill.none");
            }
        }

        public string LeaderSkillShortDescription
        {
            get
            {
                var skillConf = LeaderSkillConf;
                return skillConf != null ? skillConf.ShortDescription : Locale.L("ui.hero.leader_skill.none");
            }
        }

        /// <summary>
        /// True when the config lists at least one super weapon skill; a missing config counts as
        /// none.
        /// </summary>
        public bool HasSuperWeaponSkills
        {
            get
            {
                var conf = Conf;
                var skills = conf != null ? conf.superweapon_skills : null;
                return skills != null && skills.Length != 0;
            }
        }

        /// <summary>
        /// Only the first listed super weapon skill is checked against the Lua-activated ids; when
        /// the hero has no super weapon skills, the Lua call is not made.
        /// </summary>
        public bool IsSuperWeaponSkillActive
        {
            get
            {
                List<int> activeIds = HasSuperWeaponSkills ? LuaActivedSkillIds : null;
                return activeIds != null && activeIds.IndexOf(Conf.superweapon_skills[0].id) >= 0;
            }
        }

        /// <summary>
        /// Levels per skill slot, looked up by the positions GetSkillSlotIndex returns. When it is
        /// null, the level lookups fall back to 1 and UpdateSkillLevel does nothing.
        /// </summary>
        public int[] SkillSlotLevels { get; set; }

        /// <summary>
        /// Collects extra skills in a fixed order: equipment, gems, captain, Lua-activated, then
        /// debug skills. Stripped play types drop the equipment, gem and Lua skills but keep the
        /// captain skills, and dungeon heroes get an empty list. Ids are not de-duplicated, so a
        /// skill granted by two sources appears twice.
        /// </summary>
        public virtual List<int> GetActiveExtraSkillIds(DungeonPlayType type)
        {
            List<int> ids = new List<int>();
            if (isDungeonHero)
            {
                return ids;
            }
            if (!DungeonPlayTypeUtility.IsStripped(type))
            {
                List<int> equipIds = this.EquipSkillIds;
                if (equipIds != null)
                {
                    for (int i = 0; i < equipIds.Count; i++)
                    {
                        ids.Add(equipIds[i]);
                    }
                }
            }
            if (!DungeonPlayTypeUtility.IsStripped(type))
            {
                List<int> gemIds = this.GemSkillIds;
                if (gemIds != null)
                {
                    for (int i = 0; i < gemIds.Count; i++)
                    {
                        ids.Add(gemIds[i]);
                    }
                }
            }

            // The using block disposes the pooled list from CaptainSkillIds after its ids are
            // copied out.
            using (var captainIds = this.CaptainSkillIds)
            {
                if (captainIds != null)
                {
                    for (int i = 0; i < captainIds.Count; i++)
                    {
                        ids.Add(captainIds[i]);
                    }
                }
            }

            if (!DungeonPlayTypeUtility.IsStripped(type))
            {
                // 加上神器技能
                ids.AddRange(this.LuaActivedSkillIds);
            }

            if (isDebug)
            {
                if (this.debug_skills != null && PlatformInfo.Platform == Platform.StandaloneWindows)
                {
                    for (int i = 0; i < this.debug_skills.Length; i++)
                    {
                        ids.Add(this.debug_skills[i]);
                    }
                }
            }

            return ids;
        }

        /// <summary>
        /// Returns null when the equipment manager is not loaded. The hero's equipment is copied
        /// into a pooled temp list, and the manager turns it into skill ids before the using block
        /// releases the list.
        /// </summary>
        protected virtual List<int> EquipSkillIds
        {
            get
            {
                if (Bean<EquipmentMan>.Instance == null)
                {
                    return null;
                }

                using (var tempList = TempList<DataItemEquipment>.Alloc())
                {
                    int containerSlotCapacity = Config.equipconst.equipment_count_per_hero_pos;

                    List<DataItemEquipment> equipments = Bean<EquipmentMan>.Instance.GetEquipmentsFromHero(this.uuid);
                    for (int i = 0; i < equipments.Count; i++)
                    {
                        tempList.Add(equipments[i]);
                    }
                    List<int> ids = Bean<EquipmentMan>.Instance.GetPassiveSkillIdsFromEquips(tempList);

                    return ids;
                }
            }
        }

        /// <summary>
        /// Returns null without the gem manager. Equipped gems are looked up by troopIndex - 1, so
        /// a hero in troop slot 1 reads gem index 0. Each gem id is resolved to its item before the
        /// manager maps the items to passive skill ids.
        /// </summary>
        protected virtual List<int> GemSkillIds
        {
            get
            {
                if (Bean<ItemGemMan>.Instance == null)
                    return null;

                using (var _tempList = TempList<DataItemGem>.Alloc())
                {
                    int maxSlot = Config.itemgemconst.hero_max_slots;
                    TempList<System.Int64> gems = Bean<ItemGemMan>.Instance.GetHeroEquipedGems(this.troopIndex - 1, false);
                    for (int i = 0; i < gems.Count; ++i)
                    {
                        _tempList.Add(Bean<ItemGemMan>.Instance.GetDataItemGem(gems[i]));
                    }
                    List<int> ids = Bean<ItemGemMan>.Instance.GetPassiveSkillIdsFromGems(_tempList);
                    return ids;
                }
            }
        }
        /// <summary>
        /// For the main hero, the list is built here from its configured captain skills whose
        /// unlock condition passes for this hero; for other heroes it comes from CaptainMan by
        /// config id. The result is a pooled TempList, which the callers in this class dispose
        /// through using blocks. Null means CaptainMan is not loaded.
        /// </summary>
        protected virtual TempList<int> CaptainSkillIds
        {
            get
            {
                if (Bean<CaptainMan>.Instance == null)
                    return null;
                // 加上名将技能
                if (IsMainHero == true)
                {
                    // 自己的名将技能，通过解锁条件获取
                    var result = TempList<int>.Alloc();
                    if (Conf != null && Conf.captain_skills != null)
                    {
                        for (int i = 0; i < Conf.captain_skills.Length; i++)
                        {
                            var skillConf = Config.Get<ConfSkill>(Conf.captain_skills[i].id);
                            if (skillConf != null && skillConf.captainEffectUnlockCondtion != null)
                            {
                                if(skillConf.captainEffectUnlockCondtion.IsUnlock(this))
                                {
                                    result.Add(skillConf.id);
                                }
                            }
                        }
                    }
                    return result;
                }
                else
                {
                    // 其他人的名将技能，等级判定获取
                    return Bean<CaptainMan>.Instance.CaptainActiveSkills(Conf.id);
                }
            }
        }

        /// <summary>
        /// Filters the captain skills down to one SkillType, skipping ids without a config; when
        /// there are no captain skills it returns an empty pooled list, never null.
        /// </summary>
        protected TempList<int> GetCaptainSkillIdsByType(SkillType type)
        {
            TempList<int> result = TempList<int>.Alloc();
            var allSkillIds = this.CaptainSkillIds;
            if (allSkillIds == null)
            {
                return result;
            }
            int count = allSkillIds.Count;
            result.Clear();
            for (int i = 0; i < count; i++)
            {
                int id = allSkillIds[i];
                ConfSkill conf = Config.Get<ConfSkill>(id, false);
                if (conf != null && conf.skill_type == type)
                {
                    result.Add(id);
                }
            }

            return result;
        }
        /// <summary>
        /// Builds a new list on every read from the Lua call, keeping only positive double entries
        /// converted to int, so callers may keep or change the result freely.
        /// </summary>
        public virtual List<int> LuaActivedSkillIds
        {
            get
            {
                List<int> ret = new List<int>();
                var value = LuaExtension.CallLua(this, "LuaActivedSkillIds");
                if (value != null)
                {
                    foreach (var id in value)
                    {
                        int lua_skill = 0;
                        if (id is double)
                        {
                            lua_skill = Convert.ToInt32((double)id);
                        }
                        if (lua_skill > 0)
                        {
                            ret.Add(lua_skill);
                        }
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// 名将等级 (等级高的优先)
        /// </summary>
        /// <value></value>
        public virtual int CaptainGrade
        {
            get
            {
                if (isDebug && PlatformInfo.Platform == Platform.StandaloneWindows)
                {
                    return captain_grade;
                }
                // Looks up by cfgId, so the fashion redirect applies; -1 when CaptainMan is not
                // loaded.
                return Bean<CaptainMan>.Instance != null ? Bean<CaptainMan>.Instance.GetCaptainGrade(cfgId) : -1;
            }
        }

        /// <summary>
        /// All conditions must hold: the fashion manager is loaded and equipping, this is not a
        /// dungeon hero, it is local, it is the main hero, and it is not itself a fashion hero.
        /// </summary>
        private bool UseFashionData
        {
            get
            {
                if (Bean<HeroFashionMan>.Instance == null) return false;

                // 只有主将可以变装
                // 如果正穿着时装, 
                return (!isDungeonHero) && this.IsLocal && this.IsMainHero && (!isFashionHero) && Bean<HeroFashionMan>.Instance.IsEquipping;
            }
        }

        public bool IsNew
        {
            get
            {
                // Reads the locally saved new-state flag by uuid.
                return Bean<SettingsMan>.Instance.dataSaveLocal.newState.IsHeroNew(uuid);
            }
        }
        /// <summary>
        /// Redirects to the equipped fashion hero's table when UseFashionData holds; otherwise it
        /// is built once from talent_attrs, with an empty placeholder row for grades that add
        /// nothing.
        /// </summary>
        public List<List<string>> TalentInfo
        {
            get
            {
                if (UseFashionData)
                {
                    DataHeroFashion fashionHero = Bean<HeroFashionMan>.Instance.EquippedFashion;
                    return fashionHero.Hero.TalentInfo;
                }
                else
                {
                    if (null == TalentInfo_)
                    {
                        this.CreateAttributeInfo(out TalentInfo_, GetTalentAttrsFunc, true, false);
                    }

                    return TalentInfo_;
                }
            }
        }

        /// <summary>
        /// Works like TalentInfo but reads team_attrs and wraps each entry in the localized
        /// team-attribute format.
        /// </summary>
        public List<List<string>> TeamAttrInfo
        {
            get
            {
                if (UseFashionData)
                {
                    DataHeroFashion fashionHero = Bean<HeroFashionMan>.Instance.EquippedFashion;
                    return fashionHero.Hero.TeamAttrInfo;
                }
                else
                {
                    if (null == TeamAttrInfo_)
                    {
                        this.CreateAttributeInfo
                        (
                            out TeamAttrInfo_,
                            GetTeamAttrsFunc,
                            true,
                            true
                        );
                    }

                    return TeamAttrInfo_;
                }
            }
        }

        /// <summary>
        /// Reads personal_attrs without placeholders, so a grade that adds no personal attributes
        /// gets an empty inner list.
        /// </summary>
        public List<List<string>> PersonalAttrInfo
        {
            get
            {
                if (UseFashionData)
                {
                    DataHeroFashion fashionHero = Bean<HeroFashionMan>.Instance.EquippedFashion;
                    return fashionHero.Hero.PersonalAttrInfo;
                }
                else
                {
                    if (null == PersonalAttrInfo_)
                    {
                        this.CreateAttributeInfo(out PersonalAttrInfo_, GetPersonalAttrsFunc, false, false);
                    }

                    return PersonalAttrInfo_;
                }
            }
        }

        /// <summary>
        /// Produces one inner list per grade that holds only the attributes that grade adds,
        /// reading each grade's array as the previous grade's entries plus new ones at the end.
        /// Entry 0 is a single empty string standing for grade 0. For example, grade 1 with 2 attrs
        /// and grade 2 with 3 gives [[""], [a0, a1], [a2]]. A grade whose config is missing adds no
        /// entry, so later entries shift down by one.
        /// </summary>
        private void CreateAttributeInfo(out List<List<string>> list, Func<ConfHeroGrade, ConfCommonAttrSetPack[]> GetAttrFunc, bool add_empty_for_null, bool is_for_team)
        {
            int[] grade_ids = this.Conf.hero_grade_ids;
            int grade_count = Conf.hero_grade_ids.Length;
            int last_attr_count = 0;
            list = new List<List<string>>(grade_count);

            list.Add(new List<string>() { string.Empty });
            for (int grade_index = 1; grade_index < grade_count; grade_index++)
            {
                ConfHeroGrade conf_hero_grade = Config.Get<ConfHeroGrade>(grade_ids[grade_index]);

                if (null == conf_hero_grade)
                {
                    continue;
                }

                ConfCommonAttrSetPack[] attrs = GetAttrFunc(conf_hero_grade);
                // Counts new entries by subtracting the attributes already listed; a result of
                // zero or below means this grade adds nothing.
                int this_grade_attr_count = attrs.Length - last_attr_count;
                List<string> attr_list = new List<string>(Math.Max(this_grade_attr_count, 0));

                if (this_grade_attr_count > 0)
                {
                    for (int attr_index = 0; attr_index < this_grade_attr_count; attr_index++)
                    {
                        string attr_desc = attrs[last_attr_count].AttrSetDesc;
                        ++last_attr_count;

                        if (is_for_team) attr_desc = Locale.L("ui.hero.talent.team.attribute", attr_desc);

                        attr_list.Add(attr_desc);
                    }
                }
                else
                {
                    // add_empty_for_null keeps a blank row for such grades, so the row still
                    // appears.
                    if (add_empty_for_null) attr_list.Add(string.Empty);
                }

                list.Add(attr_list);
            }
        }

        /// <summary>
        /// Keeps the RemotePlayerDataHero runtime type, reusing its OwnerId. Copies identity,
        /// progression and flag fields, deep-copies SkillSlotLevels, and copies base and real
        /// attribute data. levelUpState, debug settings, Lua features and the skill and
        /// attribute-info caches are left at their defaults. A null origin yields a default
        /// DataHero.
        /// </summary>
        public static DataHero Copy(DataHero origin)
        {
            DataHero instance = null;
            if (origin is RemotePlayerDataHero)
            {
                RemotePlayerDataHero hero = origin as RemotePlayerDataHero;
                instance = new RemotePlayerDataHero(hero.OwnerId);
            }
            else instance = new DataHero();

            if (origin == null)
            {
                return instance;
            }

            instance.uuid = origin.uuid;
            instance._cfgId = origin._cfgId;
            // Goes through the augiteId setter, so augiteCfgId is recomputed for the copy.
            instance.augiteId = origin.augiteId;
            instance.level = origin.level;
            instance.grade = origin.grade;
            instance.upStar = origin.upStar;
            instance.index = origin.index;
            instance.troopIndex = origin.troopIndex;
            instance.exp = origin.exp;

            instance.isDungeonHero = origin.isDungeonHero;
            instance.isFashionHero = origin.isFashionHero;
            instance.isStoryHero = origin.isStoryHero;
            instance.isHiredHero = origin.isHiredHero;

            if (origin.SkillSlotLevels != null)
            {
                instance.SkillSlotLevels = new int[origin.SkillSlotLevels.Length];
                Array.Copy(origin.SkillSlotLevels, instance.SkillSlotLevels, origin.SkillSlotLevels.Length);
            }

            instance.baseData.Copy(origin.baseData);

            instance.realData.Copy(origin.realData);

            // The copy gets its own summarizer bound to itself, seeded with the origin's skill
            // attribute factors.
            instance.fightPowerSummarizer = new FightPowerSummarizer(instance);
            instance.fightPowerSummarizer.CloneSkillAttributeFactors(origin.fightPowerSummarizer);
            return instance;
        }

        /// <summary>
        /// Presents a hero as another player's: the result is a RemotePlayerDataHero for ownerId
        /// that carries the origin's progression and attribute data, with the main-hero state fixed
        /// through SetMainHeroFlag. uuid, the flag fields and SkillSlotLevels are not copied, and
        /// the summarizer is left to be created on first use.
        /// </summary>
        public static RemotePlayerDataHero FakeOtherHero(PlayerId ownerId, DataHero origin)
        {
            RemotePlayerDataHero instance = new RemotePlayerDataHero(ownerId);

            if (origin == null)
            {
                return instance;
            }

            instance._cfgId = origin._cfgId;
            instance.augiteId = origin.augiteId;
            instance.level = origin.level;
            instance.grade = origin.grade;
            instance.upStar = origin.upStar;
            instance.index = origin.index;
            instance.troopIndex = origin.troopIndex;
            instance.exp = origin.exp;
            instance.SetMainHeroFlag(origin.IsMainHero);

            instance.baseData.Copy(origin.baseData);

            instance.realData.Copy(origin.realData);

            return instance;
        }

        /// <summary>
        /// Copies the hero, then removes bonuses that come from its formation: troop-member and
        /// troop-wide targets for troop heroes, and assist-wide targets for assists. Only in those
        /// two cases are the pending base changes digested into fight power.
        /// </summary>
        public static DataHero CopyStripped(DataHero origin)
        {
            DataHero instance = null;
            double lastSkillAttributeFactor = 0d;
            long key = 0L;
            bool underTroop = true;

            instance = Copy(origin);

            if (Bean<HeroMan>.Instance.IsInTroop(origin))
            {
                instance.ClearAttributeTarget(AttributeTarget.TroopMember);
                instance.ClearAttributeTarget(AttributeTarget.TroopAll);
            }
            else if (Bean<HeroMan>.Instance.IsInAssists(origin))
            {
                instance.ClearAttributeTarget(AttributeTarget.AssistAll);
            }
            else
            {
                underTroop = false;
            }

            if (underTroop)
            {
                instance.DigestAttributeChanges();
            }

            // The factor under key 5 (main hero) or key 4 (others) is saved before all factors are
            // cleared. The intrinsic factor is then recomputed under key 1 and the saved one put
            // back, so only those two keys remain when skill fight power is recomputed.
            key = instance.IsMainHero ? 5L : 4L;
            lastSkillAttributeFactor = instance.FightPowerSummarizer.GetSkillAttributeFactor(key);
            instance.ClearSkillAttributeFactors();
            instance.SetIntrinsicSkillAttributeFactor();
            instance.SetSkillAttributeFactor(key, lastSkillAttributeFactor);
            instance.FightPowerSummarizer.UpdateSkillFightPower(true);

            return instance;
        }

        public ConfHeroStar GetConfHeroStarFromUpStar(int upStar)
        {
            return this.Conf.GetHeroStarConf(upStar);
        }

        /// <summary>
        /// A linear search of the star-dependent active skills; false when there are none.
        /// </summary>
        public bool IsActiveSkill(int skillId)
        {
            if (ActiveSkills != null)
            {
                foreach (var id in ActiveSkills)
                {
                    if (id == skillId)
                        return true;
                }
            }
            return false;
        }
      
        /// <summary>
        /// Returns the fraction of the current level's requirement that has been reached, so 50 of
        /// 200 gives 0.25. A requirement of 0, as when a non-main hero's level is outside req_exps,
        /// reports 1.
        /// </summary>
        public float GetExpProgress()
        {
            long cur_exp = this.GetCurLevelExp();
            int exp_base = this.GetCurLevelExpBase();
            if (exp_base != 0)
                return ((float)cur_exp / exp_base);
            else 
                return 1f;
        }

        /// <summary>
        /// Can be zero or negative once current exp meets the requirement, or when the requirement
        /// is 0.
        /// </summary>
        public long GetLackExpToNextLevel()
        {
            long curExp = this.GetCurLevelExp();
            int expBase = this.GetCurLevelExpBase();
            return expBase - curExp;
        }

        /// <summary>
        /// The main hero's experience is stored on the role, not in this hero's exp field.
        /// </summary>
        public long GetCurLevelExp()
        {
            if (Bean<HeroMan>.Instance.IsMain(this.uuid))
                return Bean<RoleMan>.Instance.Exp;
            return this.exp;
        }

        /// <summary>
        /// The main hero uses the role level table by level. Other heroes use the quality rule for
        /// the config's initial quality, indexed by level - 1, so level 1 reads req_exps[0].
        /// Missing configs and levels outside the table give 0.
        /// </summary>
        public int GetCurLevelExpBase()
        {
            if (Bean<HeroMan>.Instance.IsMain(this.uuid))
            {
                var confLevelExp = Config.Get<ConfRoleLevelExp>(this.level);
                return confLevelExp != null ? (int)confLevelExp.exp : 0;
            }
            else
            {
                var confQuality = Config.Get<ConfHeroQualityRule>(this.Conf.InitQuality);
                if (confQuality == null)
                {
                    Config.WarnConfigInvalid<ConfHeroQualityRule>(this.Conf.InitQuality);
                    return 0;
                }
                else
                {
                    int index = level - 1;
                    if (index >= 0 && index < confQuality.req_exps.Length)
                    {
                        return confQuality.req_exps[index];
                    }
                    else
                        return 0;
                }
            }
        }

        /// <summary>
        /// Adds all slot levels; with is_breakthrough_level it subtracts one per slot, counting
        /// only levels gained above 1. For example, levels {3, 2, 1} give 6, or 3 with the default.
        /// </summary>
        public int GetSkillLevelSum(bool is_breakthrough_level = true)
        {
            int level = 0;
            int length = SkillSlotLevels.Length;

            for (int i = 0; i < length; i++)
                level += SkillSlotLevels[i];

            return is_breakthrough_level ? level - length : level;
        }

        #region 技能升级相关
        /// <summary>
        /// Ignores a null array or an out-of-range slot without touching levelUpState. Otherwise it
        /// records whether the level actually changed, so setting the same level again stores
        /// false.
        /// </summary>
        public void UpdateSkillLevel(int skillSlotIdx, int skillLv)
        {
            if (SkillSlotLevels != null && 0 <= skillSlotIdx && skillSlotIdx < SkillSlotLevels.Length)
            {
                bool isChange = false;
                if (SkillSlotLevels[skillSlotIdx] != skillLv)
                {
                    SkillSlotLevels[skillSlotIdx] = skillLv;
                    isChange = true;
                }

                if (levelUpState.ContainsKey(skillSlotIdx))
                {
                    levelUpState[skillSlotIdx] = isChange;
                }
                else
                {
                    levelUpState.Add(skillSlotIdx, isChange);
                }
            }
        }

        // 通过技能ID获取槽位
        public int GetSkillSlotIndex(int skillId)
        {
            return ArrayExtension.IndexOfEx(AllSkillIds, skillId);
        }

        /// <summary>
        /// Redirects to the equipped fashion hero's list when UseFashionData holds.
        /// </summary>
        public System.Collections.Generic.List<HeroSkillData> AllSkillData
        {
            get
            {
                if (UseFashionData)
                {
                    DataHeroFashion fashionHero = Bean<HeroFashionMan>.Instance.EquippedFashion;
                    return fashionHero.Hero.AllSkillData;
                }
                else
                {
                    // The list is built once, in the order ulti, cast, innate, attribute, and that
                    // order defines the slot indexes. Changing the augite clears it, and
                    // cachedAllSkillIds is cleared along with it.
                    if (null == cachedAllSkillData)
                    {
                        this.cachedAllSkillData = new System.Collections.Generic.List<HeroSkillData>();
                        // With no config, the empty list is cached and returned, so a config that
                        // becomes available later is seen only after ClearCachedAllSkillData.
                        if (null == Conf) { return this.cachedAllSkillData; }
                        AddSkillDatas(this.cachedAllSkillData, Conf.ulti_skill);
                        AddSkillDatas(this.cachedAllSkillData, Conf.cast_skills);
                        AddSkillDatas(this.cachedAllSkillData, Conf.innate_skills);
                        AddSkillDatas(this.cachedAllSkillData, Conf.attribute_skills);
                    }

                    return this.cachedAllSkillData;
                }
            }
        }

        /// <summary>
        /// Drops both caches together, so AllSkillIds cannot keep ids from an older AllSkillData.
        /// </summary>
        public void ClearCachedAllSkillData()
        {
            cachedAllSkillData = null;
            cachedAllSkillIds = null;
        }

        /// <summary>
        /// ConfHero.FilterActiveSkillData picks, for each configured slot, the entries that apply
        /// at the current Star into a pooled list, and these are then appended in that order. Star
        /// is read only when the cache is built, so a later upStar change shows up only after
        /// ClearCachedAllSkillData.
        /// </summary>
        void AddSkillDatas(System.Collections.Generic.List<HeroSkillData> list, ConfHero.SkillSlot[] skill_slots)
        {
            using (var active_tmp = TempList<ConfHero.SkillSlot>.Alloc())
            {
                int skill_count = skill_slots != null ? skill_slots.Length : 0;
                for (int i = 0; i < skill_count; ++i)
                {
                    var skill_slot = skill_slots[i];
                    ConfHero.FilterActiveSkillData(active_tmp, skill_slot, this.Star, true);
                }

                foreach (var current_slot in active_tmp)
                {
                    AddSkillDatas(list, current_slot);
                }
            }
        }

        /// <summary>
        /// Only skills whose config allows levelling get an entry; other skills leave no row, so
        /// list positions count levellable skills only.
        /// </summary>
        void AddSkillDatas(System.Collections.Generic.List<HeroSkillData> list, ConfHero.SkillSlot skill_slot)
        {
            if (skill_slot == null)
                return;
            var skillId = skill_slot.id;
            var conf = Config.Get<ConfSkill>(skillId);
            if (conf != null && conf.can_level_up)
            {
                var data = CreateSkillData(skill_slot, list.Count);
                if (data != null)
                    list.Add(data);
            }
        }

        /// <summary>
        /// SlotIndex comes from the configured slot, not from the position in the list.
        /// </summary>
        HeroSkillData CreateSkillData(ConfHero.SkillSlot skill_slot, int slot_index)
        {
            var skillId = skill_slot.id;
            var data = new HeroSkillData()
            {
                Hero = this,
                SkillId = skillId,
                SlotIndex = skill_slot.slotIndex,
                UnlockStar = skill_slot != null ? skill_slot.unlockStar : 0
            };
            return data;
        }

        /// <summary>
        /// Built once from AllSkillData in the same order, so index i here and in AllSkillData
        /// refer to the same skill.
        /// </summary>
        public int[] AllSkillIds
        {
            get
            {
                if (UseFashionData)
                {
                    DataHeroFashion fashionHero = Bean<HeroFashionMan>.Instance.EquippedFashion;
                    return fashionHero.Hero.AllSkillIds;
                }
                else
                {

                    if (cachedAllSkillIds == null)
                    {
                        var AllSkillDatas = this.AllSkillData;
                        var length = AllSkillDatas.Count;
                        this.cachedAllSkillIds = new int[length];

                        for (int i = 0; i < length; ++i)
                        {
                            var data = AllSkillDatas[i];
                            this.cachedAllSkillIds[i] = data.SkillId;
                        }
                    }

                    return this.cachedAllSkillIds;
                }
            }
        }

        // 通过技能ID获取当前技能数据
        public HeroSkillData GetSkillData(int skillId)
        {
            // A linear search that returns the first match, or null when the skill is not among
            // the levellable skills.
            var current = this.AllSkillData;
            var count = current != null ? current.Count : 0;
            for (int i = 0; i < count; ++i)
            {
                var data = current[i];
                if (data.SkillId == skillId)
                    return data;
            }
            return null;
        }

        // 通过技能槽位获取技能等级
        public int GetSkillLevelByIndex(int slotIndex)
        {
            // Out-of-range slots, or a null level array, read as level 1.
            if (SkillSlotLevels != null && 0 <= slotIndex && slotIndex < SkillSlotLevels.Length)
            {
                return SkillSlotLevels[slotIndex];
            }
            return 1;
        }

        // 通过技能ID获取技能等级
        public int GetSkillLevelById(int skillId)
        {
            // Defaults to level 1 when the skill is not in AllSkillData.
            HeroSkillData data = GetSkillData(skillId);
            return data != null ? data.SkillLevel : 1;
        }



        /// <summary>
        /// Returns 0 for an out-of-range slot, logging a warning unless showWarning is false.
        /// </summary>
        public int GetSkillId(int slotIndex, bool showWarning = true)
        {
            var skilllist = AllSkillIds;
            if (0 <= slotIndex && slotIndex < skilllist.Length)
                return skilllist[slotIndex];
            if (showWarning)
                LogMan.Warning("@策划&程序同学  GetSkillIdFromSkillSlotIndex failed! index:{0},ids.length:{1}, heroid{2}", slotIndex, skilllist.Length, cfgId);
            return 0;
        }

        public int GetSkillUnlockStar(int skillId)
        {
            // 0 when the skill is not among the hero's levellable skills.
            var data = GetSkillData(skillId);
            return data != null ? data.UnlockStar : 0;
        }

        public bool IsSkillUnlocked(int skillId)
        {
            HeroSkillData data = GetSkillData(skillId);
            return data != null && data.IsUnlocked;
        }

        public bool IsSkillUnlockedByIndex(int index)
        {
            var data = AllSkillData;
            // Indexes at or beyond the list count read as locked.
            return index < data.Count ? data[index].IsUnlocked : false;
        }

        public SkillCommonData GetCurrentSkillCommonData(int slotIndex)
        {
            //槽位已提升(超过实际槽位)
            if (slotIndex < 0 || slotIndex >= SkillCount)
            {
                return null;
            }
            // Uses the slot's current level from its HeroSkillData; the null-conditional steps
            // give null when the entry or its skill is missing.
            var allSkillData = this.AllSkillData;
            var skillData = allSkillData[slotIndex];
            return skillData?.Skill?.GetSkillCommonData(skillData.SkillLevel);
        }

        #endregion

        #region 战力相关
        public void UpdateSkillFightPower()
        {
            // Passes false to the summarizer; CopyStripped calls the summarizer with true
            // directly.
            this.FightPowerSummarizer.UpdateSkillFightPower(false);
        }

        public void SetSkillAttributeFactor(long identifier, double value)
        {
            this.FightPowerSummarizer.SetSkillAttributeFactor(identifier, value);
        }

        /// <summary>
        /// Sums attr_coef from the fight-power parameter looked up by each unlocked skill's slot
        /// index, skipping locked skills and slots without a parameter. The total is stored under
        /// key 1, so two unlocked slots with 0.1 and 0.2 store 0.3.
        /// </summary>
        public void SetIntrinsicSkillAttributeFactor()
        {
            ConfFightPowerSkillLevelParam param = null;
            double totalSkillAttributeFactor = 0d;
            var dataList = AllSkillData;
            int count = dataList.Count;
            for (int i = 0; i < count; ++i)
            {
                HeroSkillData data = dataList[i];
                if (data == null || !data.IsUnlocked)
                {
                    continue;
                }
                param = Config.Get<ConfFightPowerSkillLevelParam>(data.SlotIndex);
                if (null == param)
                {
                    continue;
                }
                totalSkillAttributeFactor += param.attr_coef;
            }
            this.SetSkillAttributeFactor(1L, totalSkillAttributeFactor);
        }

        public void ClearSkillAttributeFactors()
        {
            this.FightPowerSummarizer.ClearSkillAttributeFactors();
        }
        #endregion

        #region 属性相关
        // 基础属性为零
        public void SetToNakedAttributes()
        {
            // Builds a basic attribute message for this hero and routes it through
            // ProcessAttributeMessage, which recycles it.
            HeroBasicAttributeMessage message = HeroBasicAttributeMessage.New(this);
            this.ProcessAttributeMessage(message);
        }

        /// <summary>
        /// Order matters: baseData applies the message first, and only then does realData recompute
        /// from baseData's change list, with the summarizer's RealAttributeChangeList passed along.
        /// </summary>
        public void ProcessAttributeMessage(AttributeMessage message, System.Collections.Generic.IDictionary<AttributeType, double> map)
        {
            baseData.ProcessAttributeMessage(message, map);
            realData.ProcessBaseAttributeChange(this.FightPowerSummarizer.RealAttributeChangeList, baseData.AttributeCollection.ChangeList, baseData);
        }

        /// <summary>
        /// Fills the shared dustMap with the message's current attributes, applies them, then
        /// recycles the message, so the caller must not use the message afterwards.
        /// </summary>
        public void ProcessAttributeMessage(AttributeMessage message)
        {
            dustMap.Clear();
            message.FillCurrentAttributes(dustMap);
            this.ProcessAttributeMessage(message, dustMap);
            message.Recycle();
        }

        /// <summary>
        /// Does nothing when no base changes are pending. Otherwise it clears the pending list
        /// before telling the summarizer to process attribute changes.
        /// </summary>
        public void DigestAttributeChanges()
        {
            if (baseData.AttributeCollection.ChangeList.Count <= 0)
            {
                return;
            }
            baseData.AttributeCollection.ChangeList.Clear();
            this.FightPowerSummarizer.ProcessAttributeChangeMessage();
        }

        public void ClearTroopAttributes()
        {
            this.ClearTroopAttributes(this.FightPowerSummarizer.RealAttributeChangeList);
        }

        /// <summary>
        /// Clears troop-sourced base attributes and propagates the result to realData with the
        /// given change set.
        /// </summary>
        public void ClearTroopAttributes(System.Collections.Generic.HashSet<RealAttributeType> changeList)
        {
            baseData.AttributeCollection.ClearTroopAttributes();
            realData.ProcessBaseAttributeChange(changeList, baseData.AttributeCollection.ChangeList, baseData);
        }

        public void ClearAttributeTarget(AttributeTarget target)
        {
            this.ClearAttributeTarget(target, this.FightPowerSummarizer.RealAttributeChangeList);
        }

        /// <summary>
        /// Clears base attributes for one target and propagates the result to realData with the
        /// given change set.
        /// </summary>
        public void ClearAttributeTarget(AttributeTarget target, System.Collections.Generic.HashSet<RealAttributeType> changeList)
        {
            baseData.AttributeCollection.ClearAttributeTarget(target);
            realData.ProcessBaseAttributeChange(changeList, baseData.AttributeCollection.ChangeList, baseData);
        }
        #endregion

        public double GetAttributeValue(CALTAVIA.RealAttributeType type)
        {
            // Returns 0 when realData holds no value for the type.
            var attr_value = this.realData.GetAttributeValue(type, true);
            if (attr_value != null)
                return attr_value.Value64;
            return 0;
        }

        /// <summary>
        /// Logs, as a warning, the hero's name followed by its equipment, gem, captain and Lua
        /// skill ids, one source per line. The pooled StringBuilder is returned to its pool only
        /// after the message has been copied to a string.
        /// </summary>
        public void ShowExtraSkills()
        {
            var sb = ObjectPool<System.Text.StringBuilder>.Alloc();
            sb.Length = 0;
            sb.Append(this.Name);
            sb.Append("\n 装备技能有:");
            this.SkillsToString(this.EquipSkillIds, sb);

            sb.Append(" 宝石技能有:");
            this.SkillsToString(this.GemSkillIds, sb);

            sb.Append(" 名将技能有:");
            this.SkillsToString(this.CaptainSkillIds, sb);

            sb.Append(" 神器技能有:");
            this.SkillsToString(this.LuaActivedSkillIds, sb);

            string msg = sb.ToString();
            ObjectPool<System.Text.StringBuilder>.Dealloc(sb);
            LogMan.Warning(msg);
        }

        /// <summary>
        /// Appends each id followed by a comma, or 无 when the list is null or empty, then a
        /// newline; for example, [12, 34] gives "12,34,\n".
        /// </summary>
        private void SkillsToString(IList<int> skills, System.Text.StringBuilder sb)
        {
            if (null != skills && skills.Count > 0)
            {
                for (int i = 0; i < skills.Count; i++)
                {
                    sb.Append(skills[i]);
                    sb.Append((','));
                }
            }
            else
            {
                sb.Append("无");
            }
            sb.Append('\n');
        }

        /// <summary>
        /// Creates the shared scratch map once for all heroes, keyed with the attribute-type
        /// comparer singleton.
        /// </summary>
        static DataHero()
        {
            dustMap = new System.Collections.Generic.Dictionary<AttributeType, double>(Singleton<AttributeTypeEqualityComparer>.Instance);
        }

        /// <summary>
        /// Drops the skill caches, since they were built from the previous augite's config.
        /// </summary>
        private void OnAugiteChanged()
        {
            ClearCachedAllSkillData();
        }

    }
}
