/*
 * Keeps a hero alive for a limited stage time, wrapping a Hero instance passed in rather than one
 * fetched from HeroManager as HeroUnit does. The constructor decodes the master ID into object
 * data. Initialisation places the hero, plays Born, sets an absolute deadline and resolves the
 * master once. Each tick after the base tick kills the hero once, when the deadline passes or when
 * the master is gone or dead and DisappearWhenParentDead is set. Otherwise it mirrors the master's
 * off-battle state onto the hero in both directions.
 */
using Client.Character;
using Metadata;
using CALTAVIA;
using CALTAVIA.Fight;
using Unique.StageUnits;
using Hero = Client.Character.Hero;
using FFVector3 = CALTAVIA.FFVector3;
using FFRotation = CALTAVIA.FFRotation1;

namespace Client.StageUnits
{
    /// <summary>
    /// 被召唤的英雄
    /// </summary>
    public class SummonedHero : HeroUnit
    {
        private readonly FFVector3 _initPosition;
        private readonly FFRotation _initRotation;

        private readonly float _lifeTime;
        /// <summary>
        /// Absolute stage time at which the summon expires: stage time at init plus _lifeTime.
        /// </summary>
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
                // Example: initialised at time 10 with a lifetime of 5 gives _killedTime 15, so at
                // time 12 LeftTime is 3. After time 15 it goes negative.
                return _killedTime - StageManager.Instance.time;
            }
        }

        public bool DisappearWhenParentDead
        {
            get { return _disappearWhenParentDead; }
            set { _disappearWhenParentDead = value; }
        }

        public int MasterID
        {
            get { return _masterID; }
        }

        public Hero Master { get; private set; }        

        public ObjectData _masterObjectData = new ObjectData();

        public SummonedHero(FightCore core, Hero hero, CALTAVIA.FFVector3 position, CALTAVIA.FFRotation1 rotation, float lifeTime, int masterID, int skillId = 0)
            : base(core, false)
        {
            this._initPosition = position;
            this._initRotation = rotation;
            this._lifeTime = lifeTime;
            this._masterID = masterID;
            this._skillId = skillId;
            _masterObjectData.Clear();   
            // A negative master ID is negated before decoding, so both signs resolve to the same
            // master object data.
            if(MasterID < 0)
            {
                UnitTypeHelper.DecodeInstanceId(-MasterID, out _masterObjectData.type, out _masterObjectData.id);
            }
            else
            {
                UnitTypeHelper.DecodeInstanceId(MasterID, out _masterObjectData.type, out _masterObjectData.id);
            }
            // The character is assigned here, so the overridden _InitialseImpl only configures it
            // and does not fetch one.
            this.Character = hero;
        }

        protected override void _InitialseImpl()
        {
            this.Character.SetStageUnit(this);
            this.Character.SetName(_GetDisplayInfo());
            this.Character.SetEnable(CharacterViewFlag.SelectCollider, false);
            this.Character.Position = this._initPosition;
            this.Character.Rotation = this._initRotation;

            this.Character.Born();

            _killed = false;
            // Set after Born, so the lifetime counts from initialisation, not from construction.
            _killedTime = StageManager.Instance.time + _lifeTime;

            // The master is resolved only here. If it is null and DisappearWhenParentDead is set,
            // the first tick kills the summon.
            Master = GetMaster();
            if(Master != null)
            {
                this.Character.IsShadow = Master.IsShadow;
            }
        }

        protected override string _GetDisplayInfo()
        {
            return base._GetDisplayInfo() + "(Summoned)";
        }

        public ObjectData GetMasterObjectData()
        {
            return _masterObjectData;
        }

        public Hero GetMaster()
        {
            Character.Character character = ActionHelper.GetCharacter(GetMasterObjectData());
            return character as Hero;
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
                // Set before TimeToDie so every later tick returns early and the death runs once.
                _killed = true;
                TimeToDie();     
            }

            // 双向战外召唤
            else if (Master != null)
            {
                if (Master.IsOffBattle() && !hero.IsOffBattle())
                {
                    hero.GoOffBattle(true);
                }
                else if (!Master.IsOffBattle() && hero.IsOffBattle())
                {
                    hero.AppearOnBattle();
                }
            }
        }

        public void TimeToDie()
        {
            if(Character != null)
            {
                // Captured before zeroing so the event reports the full loss. Example: 350 HP
                // gives a ChangeHPEvent of -350.
                long actualHpChanged = Character.GetCurrentHP();
                Character.SetHP(0);

                StageEventManager.Instance.FireEvent(new ChangeHPEvent(Character.ID, -actualHpChanged), StageEventManager.Usage.Immediate);
                Character.OnSummonTimeout(Character.ID);

            }
            else
            {
                LogMan.Warning("Summoned Hero Character = null");
            }
        }
    }
}
