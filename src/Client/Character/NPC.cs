/*
 * Models a non-hero character built from an NPC template, covering both monsters and talking NPCs.
 * When character data is rebuilt, the template's type decides which settings apply: monster
 * templates add resistances, logic-template values, HP dialog counters and effect resistances,
 * talking templates add only an idle time, and every template sets view ranges, presentation, camp
 * and name. Skills are collected in an NPCSkillList whose transformation or changed sets take
 * precedence over the normal sets, and ReloadSkill creates skill instances from whichever set is
 * in effect. The constructor may replace the display name with a hero, ranking player or faction
 * member and subscribes to ranking and faction updates, which Destroy unsubscribes. Each tick
 * checks HP-linked dialogs before the base tick runs.
 */
using Client;
using Client.StageUnits;
using CALTAVIA.Fight;
using CALTAVIA;
using Metadata;
using Unique;
using System.Collections.Generic;
using System;

namespace Client.Character
{
    public class NPC : Character
    {
        private Metadata.MonsterAttributeData _attributeData;
        /// <summary>
        /// Holds the normal, transformation and changed skill sets; the getters in the skill region
        /// choose among them.
        /// </summary>
        readonly NPCSkillList _skillList = new NPCSkillList();
        Metadata.NPCTemplate _templateData = null;
        /// <summary>
        /// The logic, monster and talking templates are cached lazily by the properties of matching
        /// names and are not reset anywhere in this class.
        /// </summary>
        private Metadata.MonsterLogicTemplate _logicTemplate = null;
        private Metadata.MonsterTemplate _monsterTemplate = null;
        private Metadata.TalkingNPCTemplate _talkingNPCTemplate = null;

        public Metadata.MonsterAttributeData AttributeData
        {
            get { return _attributeData; }
        }

        public override void ResetHitLayer()
        {
            // Starts from the monster layer and lets template flags override it; when both flags
            // are set, onlyCastScene wins because it is applied last.
            HitLayer = LayerConstants.MonsterLayer;
            if (_templateData == null) return;
            if (_templateData.collideWithHero)
            {
                HitLayer = LayerConstants.NPCLayer;
            }
            if (_templateData.onlyCastScene)
            {
                HitLayer = LayerConstants.OnlyCastSceneLayer;
            }
        }

        public override CALTAVIA.HeroElement GetElementType()
        {
            // The element comes from the logic template, so an NPC without one, such as a talking
            // NPC, reports none.
            if (LogicTemplate != null)
            {
                return (CALTAVIA.HeroElement)LogicTemplate.element_type;
            }
            return CALTAVIA.HeroElement.HERO_ELEMENT_NONE;
        }

        public void InitEidolonVariableValue()
        {
            // Only a summoned eidolon that has a master copies the master's base data; other NPCs
            // keep their template stats.
            var unit = this.stageUnit as SummonedMonster;
            if (unit != null && unit.IsEidolon())
            {
                var master = unit.GetMaster();
                if (master != null)
                {
                    // 使用主角属性相关数据
                    GetCharacterBaseData()
                        .InitEidolonData(master.GetCharacterBaseData());
                }
            }
        }

        protected override void _RebuildCharacterData()
        {
            // The whole rebuild is skipped when the NPC was created without a template.
            if (_templateData != null)
            {
                CharacterBaseData baseData = GetCharacterBaseData();
                CharacterData characterData = GetCharacterData();


                #region 根据数据配置，重新生成2种CharacterData
                // The level is resolved from the template id plus, when the stage unit's metadata
                // is a NormalMonsterMetadata, that metadata; attribute data for that level is then
                // written into both data objects.
                var summonedMonster = this.stageUnit != null ? this.stageUnit.MetaData as NormalMonsterMetadata : null;

                int level = CharacterAttributeMan.Instance.GetNPCLevel(_templateData.id, summonedMonster);
                _attributeData = CharacterAttributeMan.Instance.GetNPCAttributeData(_templateData.id, level);

                CharacterAttributeMan.Instance.RebuildNPCData(characterData, _attributeData);
                CharacterAttributeMan.Instance.RebuildNPCData(baseData, _attributeData);

                // Only monster templates add resistances, logic-template values, HP dialog
                // counters and effect resistances.
                if (_templateData is MonsterTemplate)
                {
                    MonsterTemplate templateData = _templateData as MonsterTemplate;

                    #region npc抗性数据
                    _RebuildResistanceData(characterData, templateData.resistance);
                    #endregion

                    // Idle time, hatred, shield bar, weakness values and move speed come only from
                    // a logic template; when the logicId has no config entry these are left
                    // untouched here.
                    if (LogicTemplate != null)
                    {
                        characterData.IdleTime.Redefine(LogicTemplate.idleTime, 1, 0);
                        this.Hatred = LogicTemplate.hatred;
                        characterData.ShowShieldBar = templateData.showShieldBar;
                        characterData.HasWeakness = LogicTemplate.hasWeakness;
                        characterData.WeaknessHurtFactor = LogicTemplate.weaknessHurtFactor;
                        characterData.WeaknessMaxHurt = LogicTemplate.weaknessMaxHurt;
                        characterData.WeaknessExtraHurt = LogicTemplate.weaknessExtraHurt;
                        characterData.WeaknessDizzyTime = LogicTemplate.weaknessDizzyTime;

                        baseData.MoveSpeed.Redefine(LogicTemplate.move_speed, 1, 0);
                        
                    }

                    // Only counters are created here, one per configured HP range and in the same
                    // order, so _ShowHPRelatedDlg can index both arrays with the same i.
                    if (templateData.hpRelatedDialogs != null && templateData.hpRelatedDialogs.Length > 0)
                    {
                        _hpRelatedDialogs = new HpRelatedDialog[templateData.hpRelatedDialogs.Length];
                        for (int i = 0; i < templateData.hpRelatedDialogs.Length; ++i)
                        {
                            _hpRelatedDialogs[i] = new HpRelatedDialog();
                        }
                    }

                    // Each configured effect type id is registered as an effect resistance.
                    for (int i = 0; i < templateData.resistanceEffectType.Length; ++i)
                    {
                        int type = templateData.resistanceEffectType[i];
                        AddEffectResistance(type);
                    }
                }
                else if (_templateData is TalkingNPCTemplate)
                {
                    // Talking NPCs take only an idle time from their own template.
                    var tt = _templateData as TalkingNPCTemplate;
                    characterData.IdleTime.Redefine(tt.idleTime, 1, 0);
                }

                // A non-positive max HP only logs an error; the rebuild carries on.
                if (baseData.Hp.Max <= 0.0)
                {
                    LogMan.Error("怪的血量为0！！id ={0}", _templateData.id);
                }

                //基础数据
                baseData.Level = level;

                // View and chase ranges apply to monsters and talking NPCs alike.
                characterData.ViewFieldDegree.Redefine(_templateData.viewFieldDegree, 1, 0);
                characterData.ViewFieldRadius.Redefine(_templateData.viewFieldRadius, 1, 0);
                characterData.ChaseFiledRadius.Redefine(_templateData.chaseFieldRadius, 1, 0);

                var present = _templateData.Present;
                characterData.DeadTime = present.deadTime;
                characterData.DeadBodySink = present.deadBodySink;
                characterData.CollideWithCollisionBox = present.collideWithCollisionBox;
                // A name set by Guise or by a faction update takes precedence over the template's
                // display text.
                characterData.Name = Unique.ExtendedString.IsNullOrEmpty(overrideName) ? _templateData.GetDisplayInfo() : overrideName;
                characterData.DamageNumShowHeight = present.damageNumShowHeight;
                characterData.BodyShape = present.bodyShape;
                characterData.HasDeathPosture = present.has_death_posture;

                // The template's camp replaces the Bad camp set in the constructor.
                Camp = (CALTAVIA.EffectCampType)_templateData.camp;

                // The shadow-unit search probability is stored first, then rolled straight away by
                // RandAISearchForShadowUnit.
                _aiSearchForShadowUnitProb = _templateData.AIInfo.aiSearchShadowUnitProb;
                RandAISearchForShadowUnit();
                #endregion

                // Skill lists are rebuilt before ReloadSkill creates skills from them at the end
                // of this block.
                _RebuildSkill();
                ClearProcessor();

                ResetHitLayer();
                // Runs after ResetHitLayer, so it sees the layer just chosen.
                UpdateViewColliderAndCollisionAgent();
                // The foot marker is chosen by GetFootGfx from the ally, boss or elite type, then
                // enabled.
                ChangeFootGfx(this.GetFootGfx());
                Enable(CALTAVIA.Fight.CharacterViewFlag.FootGfx);
                ReloadSkill();
            }
        }

        /// <summary>
        /// Copies push, fly, taunt and knockback settings, turns each can_be_* flag into the
        /// opposite RESIST_* status, and clamps elemental resist rates; a null resistance leaves
        /// everything unchanged.
        /// </summary>
        private void _RebuildResistanceData(CharacterData data, Metadata.MonsterResistanceData resistance)
        {
            if (null == resistance) return;

            data.CanPush = resistance.can_be_push;
            data.CanBeFly = resistance.can_be_fly;
            data.CanBeTaunt = resistance.can_be_taunt;

            // Negative knockback factors are raised to 0.
            data.BeatBackFactor = Math.Max(0, resistance.beat_back_factor);
            data.OuchWhenMove = resistance.ouch_when_move;
            data.BeatBackDamping = resistance.beat_back_damping;

            // 更新状态抗性
            this.ResetStatus(StatusType.RESIST_FREEZE, !resistance.can_be_freeze);
            this.ResetStatus(StatusType.RESIST_DIZZY, !resistance.can_be_dizzy);
            this.ResetStatus(StatusType.RESIST_FEAR, !resistance.can_be_fear);
            this.ResetStatus(StatusType.RESIST_ATTRACT, !resistance.can_be_attract);

            // Each rate is clamped to the range 0 to 1; for example 1.4 becomes 1 and -0.2 becomes
            // 0.
            this.SetStatusValue(StatusValueType.RESIST_FIRE_RATE, Math.Min(Math.Max(0, resistance.resist_fire_damage_rate), 1));
            this.SetStatusValue(StatusValueType.RESIST_ICE_RATE, Math.Min(Math.Max(0, resistance.resist_ice_damage_rate), 1));
            this.SetStatusValue(StatusValueType.RESIST_NATURE_RATE, Math.Min(Math.Max(0, resistance.resist_nature_damage_rate), 1));
            this.SetStatusValue(StatusValueType.RESIST_DEMON_RATE, Math.Min(Math.Max(0, resistance.resist_demon_damage_rate), 1));
        }

        public override int GetActorType()
        {
            return 3; //实体为怪
        }

        /// <summary>
        /// 释放技能
        /// </summary>
        public override FFResult CastSkill(int id, ISkillReceiver receiver)
        {
            // Dialog handling runs only when the base cast succeeds; the cast result is returned
            // unchanged in every case.
            var ret = base.CastSkill(id, receiver);
            if (ret == FFResult.Success)
            {
                var skillDialog = _GetSkillDialog(id);
                if (skillDialog != null && skillDialog.dialogID > 0)
                {
                    // The per-skill count map is created on first use.
                    if (_skillDlgShowedCount == null)
                        _skillDlgShowedCount = new Dictionary<int, int>();

                    // A skill with no entry counts as shown zero times, because TryGetValue leaves
                    // 0 on a miss.
                    int showedCount = 0;
                    _skillDlgShowedCount.TryGetValue(id, out showedCount);

                    // A skill's dialog shows at most showDialogCount times, and each successful
                    // cast below that cap rolls RandomSingle once against showDialogChance; with a
                    // count of 2, the count rises only on passing rolls, and no more rolls are
                    // made after the second showing.
                    if (showedCount < skillDialog.showDialogCount)
                    {
                        if (Singleton<FightRandomMan>.Instance.RandomSingle() < skillDialog.showDialogChance)
                        {
                            Singleton<FightUIManager>.Instance.ShowDialogue(skillDialog.dialogID, this);
                            _skillDlgShowedCount[id] = ++showedCount;
                        }
                    }
                }
            }

            return ret;
        }

        private Metadata.SkillDialog _GetSkillDialog(int id)
        {
            // Returns the first dialog entry whose skillID matches, or null for non-monster
            // templates or when nothing matches.
            if (this.MonsterTemplateData == null || this.MonsterTemplateData.skillDialogs == null) return null;

            for (int i = 0; i < this.MonsterTemplateData.skillDialogs.Length; ++i)
            {
                if (this.MonsterTemplateData.skillDialogs[i].skillID == id) return this.MonsterTemplateData.skillDialogs[i];
            }
            return null;
        }

        #region skill
        /// <summary>
        /// While transforming, the transformation set wins; otherwise, while skills are changed,
        /// the changed set wins; either one falls back to the normal set when its getter returns
        /// null.
        /// </summary>
        public override int[] GetActiveSkills()
        {
            if (IsTransformating())
            {
                return _skillList.GetTransActiveSkills() ?? _skillList.GetActiveSkills();
            }
            else if (this.isChangingSkills)
            {
                return this._skillList.GetChangedSkills() ?? this._skillList.GetActiveSkills();
            }
            return _skillList.GetActiveSkills();
        }

        /// <summary>
        /// Reads one passive id by index, through CollectionUtils.GetItemEx, from whichever passive
        /// set is in effect.
        /// </summary>
        public int GetPassiveSkillInSkillList(int index)
        {
            return CollectionUtils.GetItemEx(GetPassiveSkillsInSkillList(), index);
        }

        public int[] GetPassiveSkillsInSkillList()
        {
            if (IsTransformating())
                return _skillList.GetTransPassiveSkills() ?? _skillList.GetPassiveSkills();
            else if (this.isChangingSkills)
                return this._skillList.GetChangedPassiveSkills() ?? this._skillList.GetPassiveSkills();
            else
                return _skillList.GetPassiveSkills();
        }

        /// <summary>
        /// Unlike the other getters, this one ignores changed skills and looks only at the
        /// transformation set.
        /// </summary>
        public override CALTAVIA.ConfSkillAI[] GetActiveSkillAIConfs()
        {
            if (IsTransformating())
                return _skillList.GetTransActiveSkillAIConfs() ?? _skillList.GetActiveSkillAIConfs();
            else
                return this._skillList.GetActiveSkillAIConfs();
        }

        private int[] GetNormalAttackSkills()
        {
            if (IsTransformating())
                return _skillList.GetTransAttackSkills() ?? _skillList.GetNormalAttackSkills();
            else if (isChangingSkills)
                return _skillList.GetChangedAttackSkills() ?? _skillList.GetNormalAttackSkills();
            else
                return _skillList.GetNormalAttackSkills();
        }

        public override void ClearTransSkills()
        {
            _skillList.ClearTransSkills();
        }

        public override void EquipTransSkills(int[] attackSkills, int[] skills, int[] passiveSkills, int switchSkill, int rollSkill)
        {
            // Earlier transformation skills are cleared before the new ones are stored.
            ClearTransSkills();
            _skillList.EquipTransSkills(attackSkills, skills, passiveSkills);
        }

        public override void ClearChangedSkills()
        {
            // Changed skill instances are removed only while a change is active; the flag is reset
            // in every case.
            if (this.isChangingSkills)
            {
                ClearSkills(_skillList.GetChangedAttackSkills());
                ClearSkills(_skillList.GetChangedSkills());
                ClearPassiveSkills(_skillList.GetChangedPassiveSkills());
                _skillList.ClearChangedAllSkills();
            }

            this.isChangingSkills = false;
        }

        /// <summary>
        /// The base class equips its part first, then the same arrays are recorded in the skill
        /// list so the getters return them.
        /// </summary>
        public override void EquipChangedSkills(int[] attackSkills, int[] skills, int[] passiveSkills)
        {
            base.EquipChangedSkills(attackSkills, skills, passiveSkills);
            _skillList.EquipChangedAllSkills(attackSkills, skills, passiveSkills);
        }

        public override void ReloadSkill()
        {
            // Takes the attack, active and passive sets now in effect, resets the attack section
            // and timer, and creates a skill instance for each id; it runs after a rebuild and at
            // both ends of a transformation.
            var attackSkills = GetNormalAttackSkills();
            var activeSkills = GetActiveSkills();
            var passiveSkills = GetPassiveSkillsInSkillList();

            // AttackSections is replaced with the new attack chain, and its position restarts at
            // 0.
            AttackSection = 0;
            this.ResetAttackTimer();
            this.GetCharacterData().AttackSections = attackSkills;

            for (int i = 0; i < attackSkills.Length; ++i)
            {
                CreateSkill(attackSkills[i]);
            }

            for (int i = 0; i < activeSkills.Length; ++i)
            {
                CreateSkill(activeSkills[i]);
            }

            for (int i = 0; i < passiveSkills.Length; ++i)
            {
                CreatePassiveSkill(passiveSkills[i]);
            }
        }

        void _RebuildSkill()
        {
            // Without a logic template no skills are equipped at all, passives included.
            if (LogicTemplate != null)
            {
                _skillList.EquipNormalAttackSkill(LogicTemplate.attackSections);
                _skillList.EquipActiveSkill(LogicTemplate.skillList);
                _EquipPassiveSkills();
            }
        }

        private void _EquipPassiveSkills()
        {
            // Affix monsters start from the logic template's passives and may gain random affix
            // skills; other templates take the logic passives as they are.
            if (this.TemplateData is Metadata.AffixMonsterTemplate)
            {
                List<int> equipSkills = new List<int>();

                if (LogicTemplate != null && LogicTemplate.passiveSkills != null)
                    equipSkills.AddRange(LogicTemplate.passiveSkills);

                Metadata.AffixMonsterTemplate affix = this.TemplateData as Metadata.AffixMonsterTemplate;
                // The affix chance is turned into an integer weight and compared with a roll from
                // RandomIntRange(0, 10000); the affix skills are drawn only when the roll is lower
                // and the affix database list exists.
                if (Singleton<FightRandomMan>.Instance.RandomIntRange(0, 10000) < FightRandomMan.GetWeightInInt(affix.affixMonsterChance)
                    && affix.affixSkillDBID != null)
                {
                    string desc = string.Empty;
                    // One skill is drawn per affix database id; a result of 0 means the database
                    // config was missing or no entry was reached, and it is logged.
                    for (int i = 0; i < affix.affixSkillDBID.Length; i++)
                    {
                        int skillID = _RandAffixSkill(affix.affixSkillDBID[i]);
                        if (skillID > 0)
                        {
                            equipSkills.Add(skillID);
                            desc += _GetSkillName(skillID) + ',';
                        }
                        else
                        {
                            LogMan.Error("id = {0} 词缀怪的随机技能配置有问题", affix.id);
                        }
                    }

                    // Names are joined with commas and the trailing comma is cut, so skills named
                    // A and B give "A,B"; if no draw succeeds, Description keeps its previous
                    // value.
                    if (desc.Length > 0)
                        this.Description = desc.Substring(0, desc.Length - 1);
                    // description 这里存放动态获取的技能描述
                }

                _skillList.EquipPassiveSkill(equipSkills.ToArray());
            }
            else
            {
                if (LogicTemplate != null)
                {
                    _skillList.EquipPassiveSkill(LogicTemplate.passiveSkills);
                }
            }
        }

        private string _GetSkillName(int skillID)
        {
            var skillData = Config.Get<ConfSkill>(skillID);
            if (skillData == null) return string.Empty;

            return Locale.L(skillData.name);
        }

        /// <summary>
        /// Weighted pick: sums all integer weights, rolls wp from RandomIntRange(0, max), then
        /// subtracts weights in order until wp drops below zero. For weights 30 and 70 and a roll
        /// of 45, 45 - 30 = 15 is not negative and 15 - 70 = -55 picks the second skill. Returns 0
        /// when the config is missing or no entry is reached.
        /// </summary>
        private int _RandAffixSkill(int dbID)
        {
            var data = Config.Get<ConfAffixSkillDB>(dbID);
            int max = 0;
            if (data != null)
            {
                for (int i = 0; i < data.skills.Length; i++ )
                {
                    max += FightRandomMan.GetWeightInInt(data.skills[i].weight);
                }

                int wp = Singleton<FightRandomMan>.Instance.RandomIntRange(0, max);

                for (int i = 0; i < data.skills.Length; i++)
                {
                    wp -= FightRandomMan.GetWeightInInt(data.skills[i].weight);
                    if (wp < 0)
                        return data.skills[i].skillID;
                }
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// Skills are recreated when a transformation starts and when it ends, so the instances
        /// follow whichever sets the getters return at that moment.
        /// </summary>
        protected override void OnTransformBegin()
        {
            this.ReloadSkill();
        }

        protected override void OnTransformEnd()
        {
            this.ReloadSkill();
        }

        /// <summary>
        /// Falls back to 2.0 when there is no template or no presentation data.
        /// </summary>
        public float TitleHeight
        {
            get
            {
                if (_templateData != null && _templateData.Present != null)
                {
                    return _templateData.Present.titleHeight;
                }
                return 2.0f;
            }
        }

        /// <summary>
        /// Resolved on read from the monster template's logicId; stays null for non-monster
        /// templates, and the lookup is repeated on each read until it finds a value.
        /// </summary>
        public Metadata.MonsterLogicTemplate LogicTemplate
        {
            get
            {
                if (_logicTemplate == null)
                {
                    if (MonsterTemplateData != null)
                    {
                        _logicTemplate = CALTAVIA.Config.Get<Metadata.MonsterLogicTemplate>(MonsterTemplateData.logicId);
                    }
                }
                return _logicTemplate;
            }
        }



        /// <summary>
        /// Non-null only when the template is a MonsterTemplate; TalkingNPCTemplateData below works
        /// the same way for talking templates.
        /// </summary>
        public Metadata.MonsterTemplate MonsterTemplateData
        {
            get
            {
                if (_monsterTemplate == null)
                {
                    if (_templateData is MonsterTemplate)
                    {
                        _monsterTemplate = _templateData as Metadata.MonsterTemplate;
                    }
                }
                return _monsterTemplate;
            }
        }

        public Metadata.TalkingNPCTemplate TalkingNPCTemplateData
        {
            get
            {
                if (_talkingNPCTemplate == null)
                {
                    if (_templateData is TalkingNPCTemplate)
                    {
                        _talkingNPCTemplate = _templateData as Metadata.TalkingNPCTemplate;
                    }
                }
                return _talkingNPCTemplate;
            }
        }

        #region hp dialog
        /// <summary>
        /// Per-range state for HP dialogs; lastShowTime starts at float.MinValue, so the cooldown
        /// never holds back the first showing.
        /// </summary>
        class HpRelatedDialog
        {
            public int showedCount = 0;
            public float lastShowTime = float.MinValue;
        }

        /// <summary>
        /// Created lazily by CastSkill; counts how often each skill's dialog has been shown.
        /// </summary>
        private Dictionary<int, int> _skillDlgShowedCount;
        #endregion

        /// <summary>
        /// Set to the joined affix skill names when affix skills are drawn.
        /// </summary>
        public string Description;

        HpRelatedDialog[] _hpRelatedDialogs;
        private string overrideName;
        /// <summary>
        /// Player id of the faction member whose name this NPC shows.
        /// </summary>
        private long guiseFactionPlayerId;
        /// <summary>
        /// The template is stored and Guise may set overrideName before the view is created; the
        /// FSM then starts and the event subscriptions are added, and Destroy removes those
        /// subscriptions.
        /// </summary>
        public NPC(CALTAVIA.Fight.FightCore core, int id, string name, Metadata.NPCTemplate template, DataCharacterSkin skin, bool hasCollison = true, bool createView = true)
            : base(core, id, name, skin, hasCollison)
        {
            _templateData = template;
            Camp = CALTAVIA.EffectCampType.Bad;
            HitLayer = LayerConstants.MonsterLayer;
            Enable(CALTAVIA.Fight.CharacterViewFlag.MinorCharacterVolume);

            Guise();

            // Without a view, an empty view is created and the NPC is hidden.
            if (createView)
                CreateView();
            else
            {
                CreateEmptyView();
                Visible = false;
            }

            RunFsm();

            Singleton<StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.RankingListChanged, OnRankingChanged);
            // The faction subscription is added only when the template uses the faction courtesan
            // look and a faction manager exists; Destroy checks the same conditions when
            // unsubscribing.
            if (_templateData != null && _templateData.Present != null && _templateData.Present.useFactionCourtesan)
            {
                if (CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>.Instance != null)
                {
                    CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>.Instance.UpdatedMembers += OnFactionMemberChanged;
                }
            }
        }

        /// <summary>
        /// Picks a name to show in place of the template's: a battle partner, then a troop partner,
        /// then a ranking player, then a faction member with Courtesan hierarchy. Each of the first
        /// three modes returns once it applies, whether or not a name is found, so later modes are
        /// not tried.
        /// </summary>
        private void Guise()
        {
            if (Bean<CALTAVIA.HeroMan>.Instance != null && _templateData != null && _templateData.Present != null)
            {
                var player = PlayerManager.Instance.GetHostPlayer();
                if (_templateData.Present.useBattlePartnerView)
                {
                    DataHero partner = null;
                    // With fight role info, the partner comes from that hero list at the
                    // configured index; without it, the partner comes from the attacking troop in
                    // battle at the same index.
                    if (player.info.currentFightRoleInfo != null)
                    {
                        var heroes = player.info.currentFightRoleInfo.dataHeros;
                        // The count check guards the lookup; index 2, for example, needs at least
                        // three heroes.
                        if (heroes != null && heroes.Count > _templateData.Present.battlePartnerIndex)
                        {
                            partner = heroes[_templateData.Present.battlePartnerIndex];
                        }
                    }
                    else
                    {
                        partner = Bean<CALTAVIA.HeroMan>.Instance
                            .GetTroopInBattleHeroData(BattlePositionType.Attack, _templateData.Present.battlePartnerIndex);

                    }
                    if (partner != null)
                    {
                        overrideName = partner.Name;
                    }
                    return;
                }
                else if (_templateData.Present.useTroopPartnerView)
                {
                    var partner = Bean<HeroMan>.Instance.GetTroopHero(_templateData.Present.troopPartnerIndex);
                    if (partner != null)
                    {
                        overrideName = partner.Name;
                    }
                    return;
                }
            }

            // Ranking and faction names need presentation data, so nothing below applies without it.
            if (_templateData == null || _templateData.Present == null) return;

            if (Bean<CALTAVIA.WorshipMan>.Instance != null)
            {
                if (_templateData.Present.useRankingPresent)
                {
                    var info = Singleton<FightExteranlAPI>.Instance.GetRankingPlayerInfo(_templateData.Present.rankingType);
                    if (info != null)
                    {
                        overrideName = info.Name;
                    }
                    return;
                }
            }

            if (Bean<CALTAVIA.LocalUserFactionMan>.Instance != null)
            {
                if (_templateData.Present.useFactionCourtesan)
                {
                    // Only the first member with Courtesan hierarchy is used.
                    if (Bean<CALTAVIA.LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                    {
                        var members = Bean<CALTAVIA.LocalUserFactionMan>.Instance.MyFaction.Members.All;
                        for (int i = 0; i < members.Count; i++)
                        {
                            var member = members[i];
                            if (member.MemberAuthorities.Hierarchy == CALTAVIA.FactionMemberHierarchy.Courtesan)
                            {
                                guiseFactionPlayerId = member.PlayerId;
                                overrideName = member.Name;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For this NPC's ranking type only, builds temporary hero data from the new player's hero
        /// id, applies a scene skin, swaps the view and announces the skin change immediately.
        /// </summary>
        protected void OnRankingChanged(StageEvent e)
        {
            var changed = e as RankingListChangedEvent;
            if (changed != null)
            {
                if (Bean<WorshipMan>.Instance != null)
                {
                    if (_templateData != null && _templateData.Present != null
                        && _templateData.Present.useRankingPresent && _templateData.Present.rankingType == changed.rankingType)
                    {
                        DataHero tempHeroData = new DataHero();
                        tempHeroData.cfgId = changed.playerInfo.HeroId;

                        var skin = CharacterSkinManager.Instance.SetSkinForScene(
                            changed.playerInfo,
                            tempHeroData,
                            -1);
                        ChangeView();
                        StageEventManager.Instance.FireEvent(CharacterSkinChangedEvent.Create(ID), StageEventManager.Usage.Immediate);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the faction members again and applies the first Courtesan's name, scene skin and
        /// view; if no Courtesan is found, nothing changes.
        /// </summary>
        private void OnFactionMemberChanged()
        {
            if (_templateData.Present.useFactionCourtesan)
            {
                if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                {
                    var members = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.All;
                    for (int i = 0; i < members.Count; i++)
                    {
                        var member = members[i];
                        if (member.MemberAuthorities.Hierarchy == CALTAVIA.FactionMemberHierarchy.Courtesan)
                        {
                            guiseFactionPlayerId = member.PlayerId;
                            overrideName = member.Name;
                            GetCharacterData().Name = overrideName;
                            var skin = CharacterSkinManager.Instance.SetSkinForScene(_templateData.Present);
                            ChangeView();
                            StageEventManager.Instance.FireEvent(CharacterSkinChangedEvent.Create(ID), StageEventManager.Usage.Immediate);

                            break;
                        }
                    }
                }
            }
        }

        protected override void OnTick(float deltaTime)
        {
            // HP dialogs are checked before the base tick on every tick.
            _ShowHPRelatedDlg();
            base.OnTick(deltaTime);
        }

        public bool ParticipateSkillProcessing
        {
            get
            {
                // False only for the Cheast monster type.
                return !(_templateData.monsterType == Metadata.MonsterType.Cheast);
            }
        }

        public override bool Damage(DamageInfo damageInfo)
        {
            // Damage from a hero that is not an avatar is scaled by
            // Hero.AssistantRoleAttackCoefficient and truncated to int before the base handles it;
            // for example, 100 with a coefficient of 0.5 becomes 50. Casters that are not heroes
            // are left unscaled.
            Hero caster = Singleton<HeroManager>.Instance.GetHero(damageInfo.CasterID);
            if (caster != null)
            {
                if (!caster.IsAvatar())
                    damageInfo.Damage = (int)(damageInfo.Damage * Hero.AssistantRoleAttackCoefficient);
            }

            return base.Damage(damageInfo);
        }

        public override string GetIconSpriteName()
        {
            // An empty string is returned when there is no template or no main icon.
            if (_templateData == null || _templateData.Present.MainIcon.IsNullOrEmpty())
                return string.Empty;

            return _templateData.Present.MainIcon;
        }


        /// <summary>
        /// Walks the configured HP ranges in order and acts on the first one with a positive dialog
        /// id whose range, lower inclusive and upper exclusive, holds the current HP; later ranges
        /// are not checked, even when that one is used up or cooling down.
        /// </summary>
        private void _ShowHPRelatedDlg()
        {
            if (this.MonsterTemplateData == null) return;

            Metadata.HPRangeConfig[] conf = this.MonsterTemplateData.hpRelatedDialogs;
            if (_hpRelatedDialogs == null || conf == null) return;

            var hp = GetCurrentHP(false);

            for (int i = 0; i < conf.Length; i++)
            {
                var item = conf[i];
                if (!(item.dialogID > 0))
                {
                    continue;
                }

                if (hp < item.upper && hp >= item.lower)
                {
                    if (_hpRelatedDialogs[i].showedCount < item.showDialogCount)
                    {
                        // The cooldown uses stage time: a range shown at time 10 with a cool time
                        // of 5 can show again only once the time passes 15, up to showDialogCount
                        // times.
                        if (StageManager.Instance.time > _hpRelatedDialogs[i].lastShowTime + item.showDialogCoolTime)
                        {
                            Singleton<FightUIManager>.Instance.ShowDialogue(item.dialogID, this);
                            _hpRelatedDialogs[i].lastShowTime = StageManager.Instance.time;
                            ++_hpRelatedDialogs[i].showedCount;
                        }
                    }

                    break;
                }
            }
        }

        public Metadata.NPCTemplate TemplateData
        {
            get { return _templateData; }
        }

        /// <summary>
        /// 角色脚底光圈
        /// </summary>
        public override CALTAVIA.GfxEffectType GetFootGfx()
        {
            // Ally takes precedence over boss, and boss over elite.
            if (IsAlly())
            {
                return CALTAVIA.GfxEffectType.AllyMonsterMarker;
            }
            else if (IsBoss())
            {
                return CALTAVIA.GfxEffectType.BossMarker;
            }
            else if (IsEliteMonster())
            {
                return CALTAVIA.GfxEffectType.EliteMonsterMarker;
            }
            return CALTAVIA.GfxEffectType.None;
        }

        public override float GetFootGfxSize()
        {
            // 1.0 is used when the main model is missing.
            CALTAVIA.ConfModel model = this._templateData.Present.MainModel;
            if (model != null)
            {
                return model.foot_gfx_size;
            }
            return 1.0f;
        }

        /// <summary>
        /// 是否是精英怪物
        /// </summary>
        public bool IsEliteMonster()
        {
            return TemplateData.monsterType == Metadata.MonsterType.EliteMonster;
        }

        /// <summary>
        /// 是否是BOSS
        /// </summary>
        public override bool IsBoss()
        {
            return TemplateData.monsterType == Metadata.MonsterType.BOSS;
        }

        public bool IsBreakable()
        {
            return TemplateData.monsterType == Metadata.MonsterType.Breakable;
        }

        public override bool IsNPC()
        {
            return true;
        }

        public bool IsAlly()
        {
            // ConvoyAlly counts as an ally and is also the only VIP ally type.
            return TemplateData.monsterType == Metadata.MonsterType.Ally ||
                    TemplateData.monsterType == Metadata.MonsterType.ConvoyAlly;
        }

        public bool IsVIPAlly()
        {
            return TemplateData.monsterType == Metadata.MonsterType.ConvoyAlly;
        }

        public override bool IsEidolon()
        {
            var unit = this.stageUnit as SummonedMonster;

            if (unit != null) return unit.IsEidolon();
            return false;
        }
        /// <summary>
        /// Removes the same subscriptions the constructor added, then runs the base teardown.
        /// </summary>
        public override void Destroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.RankingListChanged, OnRankingChanged);
            if (_templateData != null && _templateData.Present != null && _templateData.Present.useFactionCourtesan)
            {
                if (CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>.Instance != null)
                {
                    CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>.Instance.UpdatedMembers -= OnFactionMemberChanged;
                }
            }
            base.Destroy();
        }

        public override void BeKilled(int id)
        {
            // 有遗言的怪，切换状态
            if (this.MonsterTemplateData != null)
            {
                // A monster with a death whisper enters the struggle state instead, and the base
                // kill handling does not run here.
                if (this.MonsterTemplateData.deathWhisper != null) // 报遗言状态
                {
                    this.InputFSMEvent(new StruggleEvent());
                    return;
                }
            }

            base.BeKilled(id);
        }

        public override void GoOffBattle(bool disappear = true)
        {
            // Repeated calls while off battle do nothing; AppearOnBattle clears the same flag.
            if (_offBattle) return;

            _offBattle = true;

            // Going off battle ends any transformation, resets the skill processor, hides the foot
            // marker and makes the NPC untargetable; hiding the body is optional.
            StopTransformation(false, true);

            this.ResetProcessor();

            this.Disable(CALTAVIA.Fight.CharacterViewFlag.FootGfx);

            SetStatus(CALTAVIA.StatusType.FIGHT_NOT_TARGETABLE, true);

            if (disappear) this.Visible = false;
        }

        public override void AppearOnBattle()
        {
            if (!_offBattle) return;

            this.Enable(CALTAVIA.Fight.CharacterViewFlag.FootGfx);

            _offBattle = false;
            SetStatus(CALTAVIA.StatusType.FIGHT_NOT_TARGETABLE, false);

            this.Visible = true;
            // Halos are refreshed and an AppearOnBattle passive event is raised with this NPC's
            // id.
            this.GetSkillProcessor().UpdateHalos();

            this.PutPassiveSkillEvent(CALTAVIA.PassiveSkillEventType.AppearOnBattle,
                                        SkillEventParam.Create(this.ID, 0));
        }

        public override Unique.ResourceGameObjectTag ResourceTag
        {
            get
            {
                // Bosses get the BOSS resource tag; every other NPC, including one without a
                // template, gets NPC.
                if (_templateData != null && _templateData.monsterType == MonsterType.BOSS)
                {
                    return Unique.ResourceGameObjectTag.BOSS;
                }

                return Unique.ResourceGameObjectTag.NPC;
            }
        }
    }
}
