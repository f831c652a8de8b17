namespace Client.StageUnits
{
    using System;
    using Client.Character;
    using CALTAVIA;
    using CALTAVIA.Fight;
    using FFNum = System.Int64;
    using Hero = Client.Character.Hero;
    using FFVector3 = CALTAVIA.FFVector3;
    using FFRotation = CALTAVIA.FFRotation1;
    using Metadata;
    using UnitType = Unique.StageUnits.UnitType;
    using StageUnitManager = Unique.StageUnits.StageUnitManager;

    /// <summary>
    /// 被召唤的怪物
    /// </summary>
    public class SummonedMonster : Monster
    {
        private readonly float _lifeTime;
        private float _killedTime;

        private bool _killed;

        private int _masterID;

        private bool _disappearWhenParentDead;

        public int SummonedSkillId
        {
            get { return _skillId; }
        }
        private int _skillId;

        public float LeftTime
        {
            get
            {
                return _killedTime - StageManager.Instance.time;
            }
        }

        public bool DisappearWhenParentDead
        {
            get { return _disappearWhenParentDead; }
            set { _disappearWhenParentDead = value; }
        }

        public bool DisplayEidolonEffectiveTime { get; set; }

        public Client.Character.Character Master { get; private set; }

        public int MasterID
        {
            get { return _masterID; }
        }
        private bool _offBattleWithMaster;

        public ObjectData _masterObjectData = new ObjectData();

        public SummonedMonster(FightCore core, int id, FFVector3 position, FFRotation rotation, float lifeTime, int masterID, bool spawnVisible, int skillId = 0, bool offBattleWithMaster = false)
            : base(core, id, InvaildGroupID, position, rotation, spawnVisible)
        {
            this._lifeTime = lifeTime;
            this._masterID = masterID;
            this._skillId = skillId;
            this._offBattleWithMaster = offBattleWithMaster;
            _masterObjectData.Clear();         
            if(MasterID < 0)
            {
                UnitTypeHelper.DecodeInstanceId(-MasterID, out _masterObjectData.type, out _masterObjectData.id);
            }
            else
            {
                UnitTypeHelper.DecodeInstanceId(MasterID, out _masterObjectData.type, out _masterObjectData.id);
            }       
        }

        public override UnitType type
        {
            get
            {
                return UnitType.UnitTypeMonster;
            }
        }

        public bool IsEidolon()
        {
            return MasterID < 0;
        }

        public ObjectData GetMasterObjectData()
        {
            return _masterObjectData;
        }

        public Client.Character.Character GetMaster()
        {
            Client.Character.Character character = ActionHelper.GetCharacter(GetMasterObjectData());
            return character;
        }

        public float GetLifeRadio()
        {
            var leftTime = LeftTime;
            if (_lifeTime > 1e-6)
            {
                return (float)(leftTime / _lifeTime);
            }

            return 0;
        }

        protected override string _GetDisplayInfo()
        {
            return template.GetDisplayInfo() + "_" + UnitId + "(Summoned)";
        }

        protected override void _InitialseImpl()
        {
            int characterId = StageUnitManager.Instance.GetCharacterID(type, UnitId);
            Character = NPCManager.Instance.CreateNPC(characterId, _GetDisplayInfo(), template, true, true);
#if !SERVER_LOGIC
            this.Character.SetStageUnit(this);
#endif
            npc.InitEidolonVariableValue();

            if (this.template.selectable == false)
                this.Character.Disable(CharacterViewFlag.SelectCollider);

            Character.Position = initPosition;
            Character.Rotation = initRotation;
            _killedTime = (StageManager.Instance.time + _lifeTime);

            //SummonedMonster 是eidolon 或者 Monster 设置伤害参数
            _SetEidolonDamageFactor();

            _InitNPCAndBorn();

            Master = GetMaster();
            if(Master != null)
                this.Character.IsShadow = Master.IsShadow;
        }

        protected override void _TickImpl(float deltaTime)
        {
            base._TickImpl(deltaTime);
            if (_killed)
            {
                return;
            }

            // 死亡判定
            bool killByTime = StageManager.Instance.time >= _killedTime;
            bool killByParent = _disappearWhenParentDead && (Master == null || Master.IsDead());
            if (killByTime || killByParent)
            {
                _killed = true;
                TimeToDie();
            }
            // 单向战外召唤
            else if (_offBattleWithMaster && Master != null && Character != null)
            {
                if (Master.IsOffBattle() && !Character.IsOffBattle())
                {
                    Character.GoOffBattle(true);
                }
                else if (!Master.IsOffBattle() && Character.IsOffBattle())
                {
                    Character.AppearOnBattle();
                }
            }
        }

        public void TimeToDie()
        {
            if(Character != null)
            {

                FFNum actualHpChanged = Character.GetCurrentHP();
                Character.SetHP(0);

                StageEventManager.Instance.FireEvent(new ChangeHPEvent(Character.ID, -actualHpChanged), StageEventManager.Usage.Immediate);
                Character.OnSummonTimeout(Character.ID);
            }
            else
            {
                LogMan.Warning("Summoned Monster Character = null");
            }
        }

        private void _SetEidolonDamageFactor()
        {
            if (IsEidolon())
            {
                DungeonPlayType playType = StageManager.Instance.GetPlayType();
                //获取伤害计算系数
                var damageFactor = FightSettingMan.GetEidolonDamageFactor(playType);
                npc.SetDamageFactor(damageFactor);
            }
        }

    }
}
