namespace Client.StageUnits
{
    using Client.Character;
    using Unique.StageUnits;
    using CALTAVIA.Fight;
    using CALTAVIA;
    using Unique;
    using Metadata;
    using FFVector3 = CALTAVIA.FFVector3;
    using FFRotation = CALTAVIA.FFRotation1;
    using UnitType = Unique.StageUnits.UnitType;
    using FFNum = System.Int64;

    public class Monster : BattleStageUnit
    {
        protected readonly int templateID;
        protected readonly NPCTemplate template;
        protected readonly FFVector3 initPosition;
        protected readonly FFRotation initRotation;
        private bool _neverInFight = true;
        protected bool _spawnWithBornAction = true;
        public Client.Character.NPC npc
        {
            get
            {
                return Character as Client.Character.NPC;
            }
        }

        public int TemplateID
        {
            get
            {
                return templateID;
            }
        }

        public override Unique.StageUnits.UnitType type
        {
            get
            {
                return Unique.StageUnits.UnitType.UnitTypeMonster;
            }
        }

        public bool SpawnWithBornAction
        {
            get
            {
                return _spawnWithBornAction;
            }

            set
            {
                _spawnWithBornAction = value;
            }
        }

        //第一次生成的时候是否是能显示的，在Tick中用到
        private bool _SpawnVisible = true;

        public Monster(FightCore core, int id, int group, FFVector3 position, FFRotation rotation, bool bornVisible = true)
            :
                base(core)
        {

            this.templateID = id;
            this.groupId = group;
            this.initPosition = position;
            this.initRotation = rotation;
            this._SpawnVisible = bornVisible;
            this.template = Config.Get<NPCTemplate>(id);
        }

        public MonsterType DetailMonsterType
        {
            get { return npc.TemplateData.monsterType; }
        }

        public override void Suicide()
        {
            int homeLeaderId = HeroManager.Instance.GetHostLeader().ID;
            if (this.Character.IsActive())
            {
                FFNum actualHpChanged = this.Character.GetCurrentHP();
                this.Character.SetHP(0);

                StageEventManager.Instance.FireEvent(new ChangeHPEvent(this.Character.ID, -actualHpChanged), StageEventManager.Usage.Immediate);

                if (this.Character.GetLastAttacker() == 0)
                {
                    this.Character.SetKiller(homeLeaderId);
                }
                this.Character.BeKilled(homeLeaderId);
            }
        }

        //只用于屠戮技能模式村民被秒
        public void SuicideForButchMode()
        {
            int homeLeaderId = HeroManager.Instance.GetHostLeader().ID;
            if (this.Character.IsActive())
            {
                FFNum actualHpChanged = this.Character.GetCurrentHP();
                FFNum changedValue = this.Character.ChangeHealthPointValue(-actualHpChanged);

                StageEventManager.Instance.FireEvent(new ChangeHPEvent(this.Character.ID, changedValue), StageEventManager.Usage.Immediate);

                if (this.Character.HPIsZero())
                {
                    if (this.Character.GetLastAttacker() == 0)
                    {
                        this.Character.SetKiller(homeLeaderId);
                    }
                    this.Character.BeKilled(homeLeaderId);
                }
            }
        }

        public void KillImmediately()
        {
            this.Character.KillImmediately();
        }

        public bool IsEnemy()
        {
            var isEnemyCamp = EffectData.IsTarget(EffectTargetType.Enemy, EffectCampType.Good, Character.Camp);
            isEnemyCamp = isEnemyCamp && this.DetailMonsterType != MonsterType.Breakable && !CreatedByAnim;
            return isEnemyCamp;
        }

        public bool IsConvoyAlly()
        {
            return this.DetailMonsterType == MonsterType.ConvoyAlly;
        }

        public bool IsGuardAlly()
        {
            return this.DetailMonsterType == MonsterType.GuardAlly;
        }

        protected override void _InitialseImpl()
        {
            _status = StageUnitStatus.Create(type, UnitId);
            _TickStatus();

            int characterId = StageUnitManager.Instance.GetCharacterID(this.type, this.UnitId);

            Character = NPCManager.Instance.CreateNPC(characterId, _GetDisplayInfo(), template, true, Active);
#if !SERVER_LOGIC
            this.Character.SetStageUnit(this);
#endif

            Character.Position = initPosition;
            Character.Rotation = initRotation;

            // 有些关卡内的Monster不能点击
            if (this.template.selectable == false)
                this.Character.Disable(CharacterViewFlag.SelectCollider);

            // 女神变身小怪死后生成
            if (npc.LogicTemplate != null && npc.LogicTemplate.lootId > 0)
                this._UnitLootData = new UnitLootData(npc.LogicTemplate.lootId, this);

            _InitNPCAndBorn();
        }

        protected void _InitNPCAndBorn()
        {
            this.sleep = false;

            // AI
            this.LoadAI();

            // 数据
            this.npc.RebuildCharacterData(true);
            this.npc.TickCharacterData(0f);

            // 显示
            this.Visible = _SpawnVisible;
            //隐藏掉的怪物不会走Action 的过程会引起很多问题
            if (this.SpawnWithBornAction && _SpawnVisible)
            {
                this.npc.Born();
            }

            // 出生时播放
            if (npc.MonsterTemplateData != null)
            {
                var mt = npc.MonsterTemplateData;
                FightRandomMan.RandomShowDlg(this.Character, mt.showBornDialogChance, mt.bornDialogIDs);
            }

            // 可破坏道具不可通行（目前由curStateData是否存在来决定能否通行）
            if (DetailMonsterType == MonsterType.Breakable)
                _SetUnitPassable(false);
        }

        private void LoadAI()
        {
            if (meta is NormalMonsterMetadata)
            {
                NormalMonsterMetadata normalMeta = meta as NormalMonsterMetadata;
                if (normalMeta.overrideAI != 0)
                {
                    LoadAI(normalMeta.overrideAI);
                    return;
                }
            }
            if (meta is MonsterGroupBirthPointMetadata)
            {
                MonsterGroupBirthPointMetadata monsterGroupMeta = meta as MonsterGroupBirthPointMetadata;
                if (monsterGroupMeta.overrideAI != 0)
                {
                    LoadAI(monsterGroupMeta.overrideAI);
                    return;
                }
            }

            LoadAI(template.AIInfo.AI);
            return;
        }


        protected override void _EnterFight()
        {
            if (_neverInFight)
            {
                Character.GetCharacterData().ViewFieldRadius.Redefine(template.viewFieldRadiusInFight, 1, 0);

                // 入战斗时播放
                if (npc.MonsterTemplateData != null)
                {
                    var mt = npc.MonsterTemplateData;
                    FightRandomMan.RandomShowDlg(this.Character, mt.showInFightDialogChance, mt.inFightDialogIDs);
                }

                //发送事件
                _SendEnterFightStageEvent();

                //CD按照配置来走
                _neverInFight = false;

                //冷却技能
                if (npc.LogicTemplate != null)
                {
                    MonsterLogicTemplate monsterLogicData = npc.LogicTemplate;
                    if (monsterLogicData.skillList != null)
                    {
                        SkillProcessor skillProcessor = Character.GetSkillProcessor();
                        for (int i = 0; i < monsterLogicData.skillList.Length; i++)
                        {
                            Skill skill = skillProcessor.GetSkill(monsterLogicData.skillList[i]);
                            if (skill != null)
                                skill.Cool();
                        }
                    }
                }
            }
        }

        protected override void _DestroyImpl()
        {
            NPCManager.Instance.DestroyNPC(Character as NPC);
            Character = null;

            base._DestroyImpl();
        }

        protected override void _TickImpl(float deltaTime)
        {
            base._TickImpl(deltaTime);
            if (CreatedByAnim)
            {
                return;
            }

            if (sleep == false)
            {
                if (this.Character.IsDead() || this.Character.IsDisapper())
                {
                    if (StageUnitManager.Instance != null)
                    {
#if !SERVER_LOGIC
                        // 生命周期结束播放
                        if (npc.MonsterTemplateData != null)
                        {
                            var mt = npc.MonsterTemplateData;
                            FightRandomMan.RandomShowDlg(this.Character, mt.showDeadDialogChance, mt.deadDialogIDs);
                        }
#endif
                        StageUnitManager.Instance.MonsterDead(this);
                    }

                    sleep = true;

                    // 可破坏道具可通行（目前由curStateData是否存在来决定能否通行）
                    if (DetailMonsterType == MonsterType.Breakable)
                        _SetUnitPassable(true);
                }
            }
            else
            {
                if (!this.Character.IsDead() && !this.Character.IsDisapper())
                {
                    sleep = false;

                    // 可破坏道具不可通行（目前是由curStateData是否存在来决定能否通行）
                    if (DetailMonsterType == MonsterType.Breakable)
                        _SetUnitPassable(false);
                }
            }

            if (Character.IsDisapper() && !Character.Visible)
            {
                StageUnitManager.Instance.DestroyStageUnit(this);
            }

            // 掉落
            if (_UnitLootData != null)
                _UnitLootData.Tick(deltaTime);
        }

        protected override string _GetDisplayInfo()
        {
            return template.GetDisplayInfo() + "_" + UnitId;
        }

        public override int GetTemplateID()
        {
            return templateID;
        }

        public void _SendEnterFightStageEvent()
        {
            MonsterEnterFightEvent.FightMonsterInfo fightMonster = new MonsterEnterFightEvent.FightMonsterInfo(DetailMonsterType, UnitId, GetTemplateID());
            // 发送事件
            using (MonsterEnterFightEvent e = MonsterEnterFightEvent.Create(fightMonster))
            {
                StageEventManager.Instance.FireEvent(e, StageEventManager.Usage.Immediate);
            }
        }

        private void _SetUnitPassable(bool passable)
        {
            int stageUnitID = UnitTypeHelper.EncodeInstanceId(Unique.StageUnits.UnitType.UnitTypeMonster, UnitId);
            CALTAVIA.FFFight.NavigationMan.Instance.ChangeStageUnitStatus(stageUnitID, GetRotation(), passable, false);
        }

        protected override void _TickStatus()
        {
            if (_status == null) return;
            if (_status.Tick() == false) return;

            Metadata.StageUnitStatusTemplate statusTemplate = _status.GetCurrentStatus();

            if (statusTemplate == null) return;

            if (statusTemplate.status == Metadata.NPCStatus.SHOW)
            {
                if (this.Character != null)
                {
                    Visible = true;
                    if (!Active)
                        Character.ReloadView();
                }

                if (Active == false)
                {
                    Active = true;
                    if (Character != null)
#if !SERVER_LOGIC
                        Character.PlayGFX(Config.npcstatusconst.gfxPath, Config.npcstatusconst.lifeTime,
                            Config.npcstatusconst.disappearTime, "",false);
#endif
                    CALTAVIA.Singleton<StageEventManager>.Instance.FireEvent(MonsterActiveEvent.Create(this), StageEventManager.Usage.Immediate);
                }
            }
            else if (statusTemplate.status == Metadata.NPCStatus.HIDE)
            {
                if (this.Character != null)
                {
                    Visible = false;
                    if (Active)
                        Character.UnloadView();
                }

                if (Active == true)
                {
                    Active = false;

                    CALTAVIA.Singleton<StageEventManager>.Instance.FireEvent(MonsterDeactiveEvent.Create(this), StageEventManager.Usage.Immediate);
                }
            }
        }
    }
}
