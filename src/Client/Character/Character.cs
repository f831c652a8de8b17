// 角色基类
// 包含：
//     位置
//     朝向
//     动作
//     行为状态

using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Unique;
using Unique.Expression;
using Unique.StageUnits;
using CALTAVIA;
using CALTAVIA.Fight;
using Attribute = System.Attribute;
using Metadata;

namespace Client.Character
{
    /// <summary>
    /// Character ties one fighter together. It owns a state machine, four processors (skill,
    /// effect, buff and halo), a view made by StageModelViewManager and an optional collision
    /// agent. It meets the attribute, variable, skill and fight interfaces by handing work to
    /// CharacterBaseData and CharacterData. Stage code drives it through Tick. Damage, healing,
    /// statuses and movement arrive as requests and end up as FSM events or as changes to those
    /// shared data objects. Subclasses must build their own view and start the FSM, because the
    /// constructor does both only when the runtime type is exactly Character.
    /// </summary>
    public class Character :
        IAttributeProvider,
        IVariableProvider,
        ISkillCaster,
        ISkillActor,
        IFightActor,
        ISkillReceiver
    {
        #region 成员变量

        public const   float                RotateTime = 0.05f;
        /// <summary>
        /// Vertical acceleration per second. TickGravity adds it to gravity.verticalSpeed each
        /// tick, so the character falls faster the longer it stays off the ground.
        /// </summary>
        public const   float                G         = -9.81f;
        /// <summary>
        /// Holds a copy of the move-speed attribute while a transformation with its own
        /// originMoveSpeed overrides it. StopTransformation and StopTranformationWhenRevive copy it
        /// back.
        /// </summary>
        private        Unique.AttributeVariable tempMoveSpeed = new Unique.AttributeVariable(0, 1, 0, true);
        /// <summary>
        /// Buff effects tied to a bone, keyed by bone name. Each list is in play order, so the last
        /// entry is the newest. Effects played without a bone are returned to the caller but never
        /// stored here.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, List<BuffGFX>>   _buffGFXs     = new System.Collections.Generic.Dictionary<string, List<BuffGFX>>();
        /// <summary>
        /// Latest hit effect per effect path, with the fight time it started. PlayHitGFXSFX uses it
        /// to throttle repeats of one path and to cap how many different hit effects play at once.
        /// </summary>
        private readonly Dictionary<string, AliveGFX>             _hitGFXs      = new Dictionary<string, AliveGFX>();
        /// <summary>
        /// Same bookkeeping as _hitGFXs for HP-change effects. Only the per-path cooldown is
        /// applied to these, not a count limit.
        /// </summary>
        private readonly Dictionary<string, AliveGFX>             _hpChangedGFXs = new Dictionary<string, AliveGFX>();
        /// <summary>
        /// Result of the last RandAISearchForShadowUnit draw against _aiSearchForShadowUnitProb,
        /// exposed read-only through AISearchForShadowUnit.
        /// </summary>
        protected        bool                         _aiSearchForShadowUnit = false;
        protected        float                        _aiSearchForShadowUnitProb;
        /// <summary>
        /// How long the character must stay blocked while moving before GetStuck turns true; see
        /// CheckGetStuck.
        /// </summary>
        private readonly Counter                      _getStuckTimer   = new Counter(0.5f);
        private          bool                         _getStuck;
        /// <summary>
        /// Position at the end of the previous CheckGetStuck call. It is compared with the current
        /// position to detect zero progress between ticks.
        /// </summary>
        private          FFVector3                    _prevPostion;
        /// <summary>
        /// Last direction passed to SetManuallyMoveDirection. It is kept after StopManuallyMove and
        /// returned by GetManuallyMoveDirection.
        /// </summary>
        private          FFRotation1                  manuallyMoveDirection = FFRotation1.identity;
        private          int                          hatred          = 0;
        /// <summary>
        /// AI ticking state from the previous Tick. Keeping it lets Tick call StopMove once, on the
        /// change from ticking to not ticking, rather than every frame.
        /// </summary>
        private          bool                         lastAITicking = true;

        public           bool                        HasExteralForce    = false;
        public           FFVector3                   ExteralVelocity;


        /// <summary>
        /// Guards GoOffBattle and AppearOnBattle so each does its work only on a real change of
        /// state. Repeated calls return at once.
        /// </summary>
        protected        bool                         _offBattle = false;

        /// <summary>
        /// Length of the current weakness window. It starts exceeded, so a character is not weak
        /// until SetWeakness redefines it.
        /// </summary>
        private readonly Counter                      weaknessTimer = new Counter(0);
        /// <summary>
        /// Dizziness that follows a weakness break. While it runs, IsWeaknessBreak stays set;
        /// TickWeakness clears the status when it runs out.
        /// </summary>
        private readonly Counter                      weaknessDizzyTimer = new Counter(0);
        /// <summary>
        /// Damage taken while weak, counted after WeaknessHurtFactor. It is compared with
        /// WeaknessMaxHurt * Hp.Max to decide a break, and it is reset by SetWeakness.
        /// </summary>
        private          long                         weaknessHurt = 0;
        /// <summary>
        /// weaknessHurt as a fraction of the break threshold, clamped to at most 1, and exposed
        /// through WeaknessHurtRate.
        /// </summary>
        private          float                        weaknessHurtRate = 0;
        /// <summary>
        /// True between WeaknessStartEvent and the end or break of the weakness. It makes
        /// SetWeakness fire the start event only once per window.
        /// </summary>
        private          bool                         isInWeakness = false;
        /// <summary>
        /// Gates weakness: IsWeakness returns it while the window runs, and TickWeakness only
        /// advances the window while it is true.
        /// </summary>
        private          bool                         isWeaknessInvoke = false;
        /// <summary>
        /// One of three ways IsAsTarget can be true. SetWeakness needs IsAsTarget to be true.
        /// </summary>
        private          bool                         asTarget = false;
        private          bool                         isTransferFirepowerTarget = false;

        public           bool                         IgnoreCollider;
        /// <summary>
        /// Measures how long the Hurt view flag stays on after the last damage. Damage restarts it,
        /// and OnTick disables Hurt once it runs out. Its length is npc.damageEffectTime when fight
        /// config is loaded, otherwise 1 second.
        /// </summary>
        private readonly Counter                      _damageEmissionCounter;
        private          NPCPresentTemplate           transformPresent;
        /// <summary>
        /// Skin returns transformSkin while a transformation is active, otherwise this base skin.
        /// </summary>
        protected        DataCharacterSkin            baseSkin;
        protected        DataCharacterSkin            transformSkin;
        /// <summary>
        /// Raw position. Writing it directly skips the collision agent and view updates that the
        /// Position setter makes; PhysicsMove and TickGravity write it and then update the view
        /// themselves.
        /// </summary>
        public           FFVector3                    pos;
        public           string                       name;
        private          CharacterTransformObject     transformObject;
        [NonSerialized]
        private readonly IStageCollisionAgent         collisionAgent;
        [NonSerialized]
        private readonly FightCore                    core;
        public           float                        scale = 1f;
        public           Hit                          hit = new Hit();
        public           Gravity                      gravity = new Gravity();
        public           VisibleProp                  vis = new VisibleProp();
        /// <summary>
        /// Set when a new radius, height or layer could not be applied because the character was
        /// overlapping another. TickCollision applies them once no overlap remains.
        /// </summary>
        private          bool                         collisionPropsDirty = false;
        #endregion // end of 成员变量

        #region 战斗属性,拷贝角色的BaseData

        /// <summary>
        /// When set, ChangeHealthPointValue holds HP at 1 instead of letting it reach zero. This
        /// bypasses the near-death path entirely.
        /// </summary>
        public bool NeverDie;

        /// <summary>
        /// Reset to None on entering near death. It then takes the killing DamageInfo's posture
        /// only if CharacterData.HasDeathPosture is set.
        /// </summary>
        public DeathPosture NowDeathPosture;

        #endregion // end of 战斗属性

        #region Attribute

        private readonly CharacterFSM fsm;
        private readonly SkillProcessor skillProcessor;
        private readonly EffectProcessor effectProcessor;
        private readonly BuffProcessor buffProcessor;
        private readonly HaloProcessor haloProcessor;

        private ICharacterView iview;
        private readonly CharacterData data;
        private readonly CharacterBaseData baseData;

        private readonly Counter attackTimer;
        /// <summary>
        /// Lock of the current solo show, or null when none is running; see BeginMonoShow.
        /// </summary>
        private TickableLock oneManShowLock;

        public StageUnit stageUnit;
        #endregion // end of Attribute

        #region 构造与视图

        /// <summary>
        /// Builds the data objects and the four processors with this character as owner. It then
        /// sets the combo timer from hero.attack_section_reset_time, or 0.5 seconds when fight
        /// config is absent. Weakness counters start exceeded, so neither weakness nor weakness
        /// dizziness is active. A collision agent is created only when hasCollision is true.
        /// </summary>
        public Character(FightCore core, int id, string name, DataCharacterSkin skin, bool hasCollision = true)
        {
            TargetIndicatorIndex = 0;
            this.core = core;
            this.name = name;
            baseSkin = skin;
            baseData = new CharacterBaseData();
            data = new CharacterData();
            fsm = new CharacterFSM(this);
            skillProcessor = new SkillProcessor(this);
            effectProcessor = new EffectProcessor(this);
            buffProcessor = new BuffProcessor(this);
            haloProcessor = new HaloProcessor(this);
            transformObject = new CharacterTransformObject(this);
            ID = id;
            manuallyMoving = false;
            attackSection = 0;
            if (Config.fight == null)
                attackTimer = new Counter(0.5f);
            else
                attackTimer = new Counter(Config.fight.hero.attack_section_reset_time);
            weaknessTimer.Exceed();
            weaknessDizzyTimer.Exceed();
            weaknessHurt = 0;
            weaknessHurtRate = 0;
            isInWeakness = false;
            isWeaknessInvoke = false;
            asTarget = false;
            isTransferFirepowerTarget = false;
            _damageEmissionCounter = new Counter(1f);
            _damageEmissionCounter.Exceed();
            if (Config.fight != null)
                _damageEmissionCounter.Redefine(Config.fight.npc.damageEffectTime);
            if (hasCollision)
                collisionAgent = StageCollisionManager.Instance.CreateAgent();
            _serverData = null;
            // The exact-type check stops a subclass from building a view and resetting the FSM
            // before its own constructor has run. Subclasses call CreateView and RunFsm
            // themselves.
            if (GetType() == typeof(Character))
            {
                CreateViewEditor();
                RunFsm();
            }
        }

        public bool CanStopCurrentAction()
        {
            return iview.CanStopCurrentAction();
        }

        /// <summary>
        /// Creates the view and initialises it with the current skin, then sets an RTPC value of 1.
        /// Unlike CreateView it does not push the stand action or play it.
        /// </summary>
        private void CreateViewEditor()
        {
            iview = StageModelViewManager.Instance.CreateCharacterView(this);
            iview.Init(Skin);
            iview.SetRTPCValue(1f);
        }

        /// <summary>
        /// Reuses the existing view if there is one and re-initialises it from Skin. It then
        /// reapplies the stand action and plays it at once, so an unloaded view can come back.
        /// </summary>
        public void ReloadView()
        {
            if (iview == null)
            {
                iview = StageModelViewManager.Instance.CreateCharacterView(this);
            }
            iview.Init(Skin);
            SetInitModelAndActions(true);
        }

        /// <summary>
        /// The iview reference is kept after unloading, so ReloadView can initialise the same view
        /// again.
        /// </summary>
        public void UnloadView()
        {
            if (iview != null)
            {
                iview.Unload();
            }
        }

        /// <summary>
        /// Creates a view without a skin. A later Init through ReloadView or Editor_InitView is
        /// needed before it shows a model.
        /// </summary>
        public void CreateEmptyView()
        {
            iview = StageModelViewManager.Instance.CreateCharacterView(this);
        }

        protected void CreateView()
        {
            iview = StageModelViewManager.Instance.CreateCharacterView(this);
            iview.Init(Skin);
            SetInitModelAndActions(true);
        }

        /// <summary>
        /// Swaps the skin on the existing view instead of making a new one, then resets the stand
        /// action.
        /// </summary>
        protected void ChangeView()
        {
            iview.ChangeView(Skin);
            SetInitModelAndActions(true);
        }

        /// <summary>
        /// Does nothing when the skin has no action table. Otherwise it pushes StandAction to the
        /// view and, when asked, plays it looping with no fade at speed 1.
        /// </summary>
        protected void SetInitModelAndActions(bool playIdelNow = false)
        {
            if (Skin.action == null) return;
            InitActions();
            if (playIdelNow)
                iview.PlayAnimation(StandAction, 0f, 0f, 1f, true);
        }

        protected void RunFsm()
        {
            fsm.Reset();
        }

        /// <summary>
        /// Writes the model name into the skin itself before asking the view to load it. Later
        /// HasModel, HasAction and GetActionLength calls therefore look up the new model.
        /// </summary>
        public void Editor_InitModel(string model, float scale = 1f)
        {
            if (Skin != null && Skin.model != null)
            {
                Skin.model.main.Model = model;
            }
            iview.InitModel(model, scale);
        }

        /// <summary>
        /// Replaces baseSkin only. While transformSkin is set, Skin still returns the
        /// transformation skin.
        /// </summary>
        public void Editor_InitView(NPCPresentTemplate present)
        {
            baseSkin = CharacterSkinManager.Instance.SetSkinForScene(present);
            iview.Init(baseSkin);
            InitActions();
        }

        public void SetName(string name)
        {
            this.name = name;
            iview.SetName(name);
        }

        protected void DestroyCharacterView()
        {
            StageModelViewManager.Instance.DestroyCharacterView(iview);
        }

        /// <summary>
        /// A second call logs an error and returns. Otherwise it clears the target indicator and
        /// weakness state, destroys the processors, then the view and the collision agent. Setting
        /// destroyed first makes the Position, Rotation and Visible setters ignore later writes,
        /// and makes Tick log a crash if it is still called.
        /// </summary>
        public virtual void Destroy()
        {
            if (destroyed)
            {
                LogMan.Error("Character被多次销毁！");
                return;
            }
            TargetIndicatorIndex = 0;
            destroyed = true;
            weaknessTimer.Exceed();
            weaknessDizzyTimer.Exceed();
            weaknessHurt = 0;
            weaknessHurtRate = 0;
            isInWeakness = false;
            isWeaknessInvoke = false;
            asTarget = false;
            isTransferFirepowerTarget = false;
            skillProcessor.Destroy();
            effectProcessor.Destroy();
            buffProcessor.Destroy();
            haloProcessor.Destroy();
            DestroyCharacterView();
            StageCollisionManager.Instance.DestroyAgent(collisionAgent);
        }

        public ITransformObject GetSimpleTransform()
        {
            return transformObject;
        }

        public void SetStageUnit(TransformableStageUnit unit)
        {
            stageUnit = unit;
            iview.SetStageUnit(unit);
        }

        /// <summary>
        /// True only when the skin, its model block and a non-empty main model name are all
        /// present.
        /// </summary>
        public bool HasModel()
        {
            return Skin != null && Skin.model != null && !ExtendedString.IsNullOrEmpty(Skin.model.main.Model);
        }

        public NPCPresentTemplate TransformPresent
        {
            get { return transformPresent; }
        }

        public DataCharacterSkin Skin
        {
            get { return transformSkin ?? baseSkin; }
        }

        public bool HasCollisionAgent
        {
            get { return collisionAgent != null; }
        }

        /// <summary>
        /// Set by the collision system when this character overlaps another. TickCollision clears
        /// it once GetColliedCharacters returns nothing.
        /// </summary>
        public bool CollidedWithOtherCharacter { get; set; }

        public float SkinWidth
        {
            get { return collisionAgent.SkinWidth; }
        }

        #endregion // end of 构造与视图

        #region 基础表现属性
        /// <summary>
        /// The action properties below read and write numbered slots of the current Skin, so while
        /// transformed they touch the transformation skin. Reading returns an empty string when
        /// there is no skin, and setting is ignored.
        /// </summary>
        public string StandMoveAction
        {
            get { return GetAction(12); }
            set { SetAction(12, value); }
        }

        public string StandTownAction
        {
            get { return GetAction(11); }
            set { SetAction(11, value); }
        }

        public string BornAction
        {
            get { return GetAction((int) Action.Born); }
            set { SetAction((int) Action.Born, value); }
        }

        public string StandAction
        {
            get { return GetAction((int) Action.Stand); }
            set { SetAction((int) Action.Stand, value); }
        }

        public string MoveAction
        {
            get { return GetAction(2); }
            set { SetAction(2, value); }
        }

        public string DeadAction
        {
            get { return GetAction(3); }
            set { SetAction(3, value); }
        }

        public string DisapperAction
        {
            get { return GetAction(3); }
            set { SetAction(3, value); }
        }

        public string DamageAction
        {
            get { return GetAction(4); }
            set { SetAction(4, value); }
        }

        public string FlyAction
        {
            get { return GetAction(5); }
            set { SetAction(5, value); }
        }

        public string GetUpAction
        {
            get { return GetAction(6); }
            set { SetAction(6, value); }
        }

        public string DizzyAction
        {
            get { return GetAction(7); }
            set { SetAction(7, value); }
        }

        public string SelectAction
        {
            get { return GetAction(10); }
            set { SetAction(10, value); }
        }

        public string WeakAction
        {
            get { return GetAction(8); }
            set { SetAction(8, value); }
        }

        public string VictoryAction
        {
            get { return GetAction(9); }
            set { SetAction(9, value); }
        }
        
        #endregion // end of 基础表现属性

        #region 行为接口

        #region action
        /// <summary>
        /// Stores the name in the skin slot. For the Stand slot it also updates the view's stand
        /// action, so idle uses the new name right away. It does nothing when Skin is null.
        /// </summary>
        public void SetAction(int type, string action)
        {
            if (Skin == null) return;
            Skin.SetAction(type, action);
            if (type == (int) Action.Stand) iview.SetStandAction(action);
        }

        public void SetVoice(int type, string voice)
        {
            if (Skin == null) return;
            Skin.SetVoice(type, voice);
        }

        public string GetAction(int type)
        {
            if (Skin == null) return "";
            return Skin.GetAction(type);
        }

        public string GetVoice(int tyep)
        {
            if (Skin == null) return "";
            return Skin.GetVoice(tyep);
        }
        #endregion // end of action

        #region damage/ heal/ resist
        /// <summary>
        /// Runs one hit through a fixed pipeline and returns true only if the hit reached the HP
        /// step. The order is: shadow checks, near-death stop, block, immunity, hurt ratio,
        /// damage-to-heal, transfer, buff damage rate, weakness, the divided clamp, the relative
        /// cap and suck. Only then come the HP change, vampirism, reflect, passive events, shield,
        /// near death and the damage event. Each early return skips every later step, including the
        /// DamageEvent unless that branch fires its own.
        /// </summary>
        public virtual bool Damage(DamageInfo damageInfo)
        {
            // 已死的怪物屏蔽伤害
            if (IsShadow) return false;
            // The Hurt flag and its counter are restarted even if the hit is dropped by a later
            // step.
            Enable(CharacterViewFlag.Hurt);
            _damageEmissionCounter.Reset();

            // A mismatched ReceiverID only logs a warning; the damage is still applied to this
            // character.
            if (ID != damageInfo.ReceiverID)
            {
                LogMan.Warning("DamageInfo的Receiver不是自己");
            }

            // 如果是影子的伤害则不计入统计中
            Character caster = GetCharacter(damageInfo.CasterID);
            // Damage dealt by a shadow is reported through an event created with the extra flag
            // set, and never changes HP.
            if (caster != null && caster.IsShadow)
            {
                using (DamageEvent evt = DamageEvent.Create(damageInfo, true))
                {
                    StageEventManager.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
                }
                return false;
            }

            // 近似死亡的状态，冰冻状态，不做伤害的处理
            if (NearDeath  || HPIsZero()) {
                return false;
            }

            // Marks the host as fighting this tick for every hit that gets this far, even if it is
            // blocked or resisted later.
            HostPlayer.IsFightingThisTick = true;

            // A blocked hit deals nothing. A negative damage value is turned into a self-heal of
            // the same size instead of being dropped. The event still fires, with Damage 0.
            if (damageInfo.Block)
            {
                if (damageInfo.Damage < 0)
                {
                    //负伤害的处理，屏蔽负伤害的减少
                    Heal(new HealInfo(){CasterID = damageInfo.ReceiverID,
                        ReceiverID = damageInfo.ReceiverID,
                        Heal = -damageInfo.Damage,
                        FromType = damageInfo.FromType,
                        SkillID = 0,
                        SkillLevel = 0,
                        IsShow = true
                    });
                }
                damageInfo.Damage = 0;
                using (DamageEvent evt = DamageEvent.Create(damageInfo))
                {
                    StageEventManager.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
                }
                return false;
            }

            // 物理和魔法伤害是免疫
            DamageAttribute resistAttribute;
            // Full immunity fires a resist event carrying the attribute from ResistDamageInfo,
            // which is NONE for general, physical or magical immunity.
            if (ResistDamageInfo(damageInfo, out resistAttribute))
            {
                using (ResistEvent evt = ResistEvent.Create(true, ControlType.NOCTRL, damageInfo.CasterID, damageInfo.ReceiverID, resistAttribute))
                {
                    StageEventManager.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
                }
                return false;
            }

            // 伤害计算
            damageInfo.Damage = (long)Math.Ceiling(damageInfo.Damage * GetCharacterBaseData().HurtActualRatio);

            //伤害转化为治疗的BUFF相关

            if(damageInfo.Damage > 0 && GetStatusValue(StatusValueType.DAMAGE_TO_HEAL_RATE) > 0){
                float fHealRatio = GetStatusValue(StatusValueType.DAMAGE_TO_HEAL_RATE) - 1;

                long HealValue = (long)(damageInfo.Damage * fHealRatio);
                
                if(HealValue > 0){
                    Heal(new HealInfo(){CasterID = damageInfo.ReceiverID,
                        ReceiverID = damageInfo.ReceiverID,
                        Heal = HealValue,
                        FromType = SkillBaseType.Buff,
                        SkillID = 0,
                        SkillLevel = 0,
                        IsShow = true
                    });
                    damageInfo.Damage = 0;
                }else{
                    damageInfo.Damage = -HealValue;
                }
            }

            // After the conversion, zero or negative damage ends the hit with no event.
            if (damageInfo.Damage <= 0) return false;

            // 子弹传输
            Character transferTarget = GetBuffProcessor().GetTransferDamageTarget();
            if (transferTarget != null)
            {
                DamageInfo dmgInfo = damageInfo;
                dmgInfo.ReceiverID = transferTarget.GetID();
                transferTarget.Damage(dmgInfo);
                return false;
            }

            // 伤害衰减
            damageInfo.Damage = (long)(damageInfo.Damage * GetBuffProcessor().ExtraDamageRate(damageInfo.CasterID));
            if (damageInfo.Damage <= 0) return false;

            // 计算弱点
            if (IsWeakness())
            {
                damageInfo.Damage = (long)(damageInfo.Damage * GetCharacterData().WeaknessHurtFactor);
                weaknessHurt += damageInfo.Damage;
                weaknessHurtRate = (float)Math.Min(1.0, (double)this.weaknessHurt / (GetCharacterData().WeaknessMaxHurt * GetCharacterBaseData().Hp.Max));
                StageEventManager.Instance.FireEvent(new WeaknessDamageEvent(stageUnit, damageInfo), StageEventManager.Usage.Immediate);
                if(weaknessHurt >= GetCharacterData().WeaknessMaxHurt * GetCharacterBaseData().Hp.Max) {
                    if (GetCharacterData().WeaknessExtraHurt > 0) {
                        damageInfo.Damage = damageInfo.Damage + (long)(GetCharacterData().WeaknessExtraHurt * GetCharacterBaseData().Hp.Max);
                    }
                    weaknessTimer.Exceed();
                    this.isInWeakness = false;
                    weaknessDizzyTimer.Redefine(GetCharacterData().WeaknessDizzyTime);
                    // The WEAKNESS status is set only when the redefined dizzy counter still
                    // reports not exceeded. Otherwise the break event fires without the dizzy
                    // control.
                    if (weaknessDizzyTimer.IsNotExceed()) {
                        IsWeaknessBreak = true;
                    }
                    StageEventManager.Instance.FireEvent(new WeaknessBreakEvent(stageUnit), StageEventManager.Usage.Immediate);
                    if (stageUnit.HasUnitLootData) {
                        stageUnit.GetUnitLootData().weakness_break = true;
                    }
                }
            }

            // Divided hits cannot kill. At 300 HP, a divided hit of 500 becomes 299 and leaves 1
            // HP.
            if (damageInfo.Damage >= GetCharacterBaseData().Hp.Value && GetCharacterBaseData().Hp.Value > 0 && damageInfo.Divided)
                damageInfo.Damage = GetCharacterBaseData().Hp.Value - 1;

            // Processor 会话的受伤处理
            {
                // A buff cap below 1 limits a single hit to that share of max HP. With HPMax 8000
                // and 0.25, the hit is at most 2000. Values of 1 or more leave the hit unchanged.
                double maxDamageRelative = GetBuffProcessor().GetMaxDamageRelative();
                if (maxDamageRelative < 1f && damageInfo.Damage > GetHPMax() * maxDamageRelative)
                {
                    damageInfo.Damage = (long)(GetHPMax() * maxDamageRelative);
                }
            }
            if (damageInfo.Damage <= 0) return false;

            // 掠夺
            if (GetBuffProcessor().CanSuckDamage())
            {
                long rdmg = GetBuffProcessor().SuckDamage(damageInfo.Damage);
                if (rdmg > 0)
                {
                    using (SuckDamageEvent evt = SuckDamageEvent.Create(rdmg, damageInfo.CasterID, damageInfo.ReceiverID))
                    {
                        StageEventManager.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);

                    }
                }
                damageInfo.Damage -= rdmg;
                if (damageInfo.Damage <= 0)
                {
                    damageInfo.Damage = 0;
                    return false;
                }
            }

            // 掉血
            damageInfo.EffectiveDamage = -ChangeHealthPointValue(-damageInfo.Damage);
            // Remembered so that _TickFightData or CheckDeath can pass the killer to BeKilled
            // later.
            lastAttacker = damageInfo.CasterID;

            // This block runs only when the caster ID resolves to a Hero or NPC through
            // GetCharacter.
            if (caster != null)
            {
                // 吸血
                if (damageInfo.Vampirism > 0)
                {
                    // Vampirism heals the caster through ChangeHealthPointValue directly. It skips
                    // Heal's checks, its BeHealed event and its HealEvent; the VampirismEvent
                    // carries the requested amount.
                    damageInfo.EffectiveVampirism = caster.ChangeHealthPointValue(damageInfo.Vampirism);
                    using (VampirismEvent evt = VampirismEvent.Create(damageInfo.Vampirism, caster.GetID()))
                    {
                        StageEventManager.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
                    }
                }
                // 伤害反射
                if (damageInfo.Reflect > 0)
                {
                    // The reflected hit swaps caster and receiver, is never blocked, and runs the
                    // caster's full Damage pipeline, including its immunity and shield steps.
                    DamageInfo info = new DamageInfo()
                    {
                        CasterID = damageInfo.ReceiverID,
                        ReceiverID = damageInfo.CasterID,
                        DamageType = damageInfo.DamageType,
                        DamageAttribute = damageInfo.DamageAttribute,
                        Damage = damageInfo.Reflect,
                        Critical = false,
                        Block = false,
                        IsShow = true
                    };
                    caster.Damage(info);
                }

                // 被动技判定处理
                caster.PutPassiveSkillEvent(PassiveSkillEventType.Damage,
                    SkillEventParam.Create(GetID(), damageInfo.SkillID));

                if (damageInfo.Critical)
                {
                    caster.PutPassiveSkillEvent(PassiveSkillEventType.Critical,
                        SkillEventParam.Create(GetID(), damageInfo.SkillID));
                }

                PutPassiveSkillEvent(PassiveSkillEventType.Hurt,
                    SkillEventParam.Create(caster.GetID(), damageInfo.SkillID));
            }

            // 反伤计算
            damageInfo.Reflect = 0;
            // Only undivided hits wear down shields. In PVE outside the tower, hits from a hero
            // that is not an avatar are scaled by pve_shield_damage_factor first.
            if (damageInfo.Shield > 0 && !damageInfo.Divided)
            {
                if(!StageManager.Instance.IsPVP() && !StageManager.Instance.IsTower() && Config.fight != null && Config.fight.assistantHero != null && caster != null && caster.IsHero() && !caster.IsAvatar()){
                    //助战技能PVE造成的护盾伤害减少
                    ChangeShield(damageInfo.Shield * Config.fight.assistantHero.pve_shield_damage_factor);
                }else{
                    ChangeShield(damageInfo.Shield);
                }
            }

            // 检查濒死状态
            if (NearDeath)
            {
                // 濒死的被动技判定
                PutPassiveSkillEventToAll(PassiveSkillEventType.GoingToDie, GetID());
                deathFlyDistance = 0f;
                deathFlyTime = 0f;
                deathDirection = FFVector3.zero;
                deathAttackerAssistant = false;
                NowDeathPosture = DeathPosture.None;

                if(damageInfo.FromType == SkillBaseType.Skill){
                    SkillEditorData deathData = SkillEditorDataManager.Instance.GetSkillEditorData(damageInfo.SkillID);
                    if (deathData != null && caster != null)
                    {
                        deathFlyDistance = deathData.DeathFlyDistance;
                        deathFlyTime = deathData.DeathFlyTime;
                        deathDirection = this.Position - caster.Position;
                        deathDirection.Normalize();
                        deathAttackerAssistant = caster.IsHero() && !caster.IsAvatar();
                        
                    }
                }
                if(GetCharacterData().HasDeathPosture){
                    NowDeathPosture = damageInfo.DeathPosture;
                }
            }

            // Hit reactions and buff notification apply only to characters still alive after the
            // hit, and never to buff damage.
            if (!NearDeath && !HPIsZero() && damageInfo.FromType != SkillBaseType.Buff )
            {
                // 被吃掉的伤害不改变状态
                BeAttacked(damageInfo);
                
                GetBuffProcessor().ReceiveDamageInfo(damageInfo);
            }

            // 在离战的时候，伤害不会发出来，所以一定要把伤害发出来
            using (DamageEvent evt = DamageEvent.Create(damageInfo))
            {
                StageEventManager.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
            }

            // The damping lookup uses the hit's skill ID and level. Hits with no matching
            // SkillData skip it.
            SkillData castSkillData = SkillDataManager.Instance.GetSkillData(damageInfo.SkillID, damageInfo.SkillLevel);
            if( castSkillData != null){

                _DamageDumpingEffect(castSkillData, caster, this, false);
            }

            return true;
        }

        /// <summary>
        /// Ignored for shadows, for characters that cannot be healed (which includes dead or
        /// disappeared ones), and for amounts of 0 or less. EffectiveHeal is the real gain, which
        /// is 0 in near death because ChangeHealthPointValue refuses positive changes then. The
        /// BeHealed event and HealEvent fire even when the gain is 0.
        /// </summary>
        public virtual void Heal(HealInfo info)
        {
            if (IsShadow) return;
            if (NotHealable) return;
            if (info.Heal <= 0) return;
            info.EffectiveHeal = ChangeHealthPointValue(info.Heal);
            PutPassiveSkillEvent(PassiveSkillEventType.BeHealed, SkillEventParam.Create(info.CasterID, info.SkillID));
            using (HealEvent evt = HealEvent.Create(info))
            {
                StageEventManager.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
            }
        }

        /// <summary>
        /// Runs only for a leader hero owned by the HostPlayer. Camera damping entries use the
        /// leader common camera cooldown. Every other entry in the list is processed with a new
        /// Skill wrapper around the skill data, with this character as receiver.
        /// </summary>
        void _DamageDumpingEffect(SkillData skillData, ISkillCaster caster, ISkillReceiver receiver, bool watch){

            Hero hero = caster as Hero;
            if(hero == null || hero.IsLeader() == false || (hero.GetOwnerPlayer() is HostPlayer) == false) return;
            int effectListID = skillData.conf.damageDampingEffectListID;
            List<EffectData> effectList = EffectDataManager.Instance.GetEffectList(effectListID);
            if(effectList == null) return;

            for(int i=0;i<effectList.Count;++i){

                EffectData effectData = effectList[i];
                if(effectData is CameraDampingEffectData){

                    CameraDampingEffectData cameraDampingEffectData = effectData as CameraDampingEffectData;
                    cameraDampingEffectData.ProcessDamageDampingEffect(caster, skillData, effectListID, Config.fight.camera.leaderCommonCameraDumpingCD);

                }else{
                    Skill skill = new Skill(skillData ,caster);
                    effectData.ProcessEffect(skill, caster, receiver, watch);

                }

            }

        }


        /// <summary>
        /// Returns true when the hit is ignored completely. resistAttribute stays NONE for general,
        /// physical or magical immunity and becomes the hit's element otherwise. Element immunity
        /// needs either the resist status or a resist rate equal to 1; a rate such as 0.6 does not
        /// resist here.
        /// </summary>
        bool ResistDamageInfo(DamageInfo damageInfo, out DamageAttribute resistAttribute)
        {

            resistAttribute = DamageAttribute.NONE;
            // 无法受到任何伤害
            if (NotDamageable || StageNotDamagable)
                return true;
            // 无法受到物理伤害
            if (damageInfo.DamageType == DamageType.PHYSICAL && GetStatus(StatusType.NOT_PHYSIC_DAMAGEABLE))
                return true;
            // 无法收到魔法伤害
            if (damageInfo.DamageType == DamageType.MAGICAL && GetStatus(StatusType.NOT_MAGIC_DAMAGEABLE))
                return true;
            // 伤害属性抵抗
            resistAttribute = damageInfo.DamageAttribute;
            if (damageInfo.DamageAttribute == DamageAttribute.ICE &&
                (GetStatus(StatusType.RESIST_ICE) == true || GetStatusValue(StatusValueType.RESIST_ICE_RATE).EqualsEx(1f)))
                return true;
            if (damageInfo.DamageAttribute == DamageAttribute.FIRE &&
                (GetStatus(StatusType.RESIST_FIRE) == true || GetStatusValue(StatusValueType.RESIST_FIRE_RATE).EqualsEx(1f)))
                return true;
            if (damageInfo.DamageAttribute == DamageAttribute.DEMON &&
                (GetStatus(StatusType.RESIST_DEMON) == true || GetStatusValue(StatusValueType.RESIST_DEMON_RATE).EqualsEx(1f)))
                return true;
            if (damageInfo.DamageAttribute == DamageAttribute.NATURE &&
                (GetStatus(StatusType.RESIST_NATURE) == true || GetStatusValue(StatusValueType.RESIST_NATURE_RATE).EqualsEx(1f)))
                return true;
            return false;
        }
        #endregion

        #region 角色数值的相关接口
        /// <summary>
        /// 从表现数据里重新构建战斗数据
        /// 主要用途是在动态相机中可以正常的进行伤害或治疗计算
        /// </summary>
        /// <param name="resetFSM">是否重置FSM</param>
        public void RebuildCharacterData(bool resetFSM = true)
        {
            // Only flags are set here. The rebuild and the optional FSM reset happen in
            // TickCharacterData on the next stage tick, while the attack timer is exceeded at
            // once.
            needResetFSM = resetFSM;
            needRebuildData = true;
            // 这次更新stage时，RebuildData会执行。这里先设为True，否则技能会把需要的数值设成0
            ExceedAttackTimer();
        }

        public void RandAISearchForShadowUnit()
        {
            // The draw is compared with the configured probability. A probability of 0.3 and a
            // draw of 0.12 give true, and a draw of 0.5 gives false.
            _aiSearchForShadowUnit = FightRandomMan.Instance.RandomSingle() < _aiSearchForShadowUnitProb;
        }

        /// <summary>
        /// 从外部（相机、动画事件等）设置，在下一次stage更新时重建角色数据
        /// </summary>
        protected bool needResetFSM;
        private bool needRebuildData;
        private bool isTransformating;
        protected bool isChangingSkills;

        /// <summary>
        /// Empty hook called from TickCharacterData when a rebuild is pending. Subclasses refill
        /// the data objects here.
        /// </summary>
        protected virtual void _RebuildCharacterData()
        {

        }
        public CharacterBaseData GetCharacterBaseData()
        {
            return baseData;
        }

        public CharacterData GetCharacterData()
        {
            return data;
        }

        public float DeadTime
        {
            get { return GetCharacterData().DeadTime; }
        }

        public bool DeadBodySink
        {
            get { return GetCharacterData().DeadBodySink; }
        }

        #region 攻击判定
        /// <summary>
        /// 连击的环节
        /// 获取了连击环节技能ID装备的的attackSkills中
        /// </summary>
        private int attackSection;

        /// <summary>
        /// 连击的环节
        /// 获取了连击环节技能ID装备的的attackSkills中
        /// </summary>
        public int AttackSection
        {
            // Values outside the configured sections, or any value when there are none, reset the
            // combo to 0. With three sections, setting 3 wraps back to the first attack.
            get
            {
                return attackSection;
            }
            set
            {
                if (value >= 0 && GetCharacterData().AttackSections != null && value < GetCharacterData().AttackSections.Length)
                {
                    attackSection = value;
                }
                else
                {
                    attackSection = 0;
                }
            }
        }

        /// 上一次受到的攻击者，用于击杀时的判定
        private int lastAttacker;

        /// <summary>
        /// 人物对于其他人物的仇恨值
        /// </summary>
        public int Hatred {
            get { return hatred; }
            protected set { hatred = value; }
        }
        #endregion // end of 攻击判定

        #region HP 相关操作

        /// <summary>
        /// Reads the raw HP. A near-death character held at 1 HP is therefore not zero.
        /// </summary>
        public bool HPIsZero()
        {
            return GetCharacterBaseData().Hp.Value <= 0;
        }

        /// <summary>
        /// 角色重生后会清除其他逻辑做的攻击限定
        /// </summary>
        public void ResetAttackTimer()
        {
            attackTimer.Reset();
        }

        /// <summary>
        /// 角色能够直接开始下一次Attack动作
        /// </summary>
        public void ExceedAttackTimer()
        {
            // An exceeded timer is not advanced by _TickFightData, so it no longer resets the
            // combo section on its own.
            attackTimer.Exceed();
        }


        public int GetLevel()
        {
            return GetCharacterBaseData().Level;
        }

        public float MoveSpeed
        {
            get { return GetCharacterBaseData().MoveSpeed.Value32; }
            // Setting re-bases the attribute through Redefine rather than adding to the current
            // value.
            set { GetCharacterBaseData().MoveSpeed.Redefine(value, 1f, 0); }
        }

        public float AngularSpeed
        {
            get { return GetCharacterBaseData().AngularSpeed.Value32; }
            set { GetCharacterBaseData().AngularSpeed.Redefine(value, 1f, 0); }
        }

        AttributeVariable GetMoveSpeed()
        {
            return GetCharacterBaseData().MoveSpeed;
        }

        /// <summary>
        /// The cast truncates toward zero, so 99.9 becomes 99.
        /// </summary>
        public void SetHP(double hp)
        {
            GetCharacterBaseData().Hp.Value = (long)hp;
        }

        public void SetHP(long hp)
        {
            GetCharacterBaseData().Hp.Value = hp;
        }

        /// <summary>
        /// A positive result always sets the damage add and reduce rates from the positive fields,
        /// and the shield rates only outside PVP. A negative result outside PVP negates the shield
        /// rates and the negative_ damage fields. In PVP it negates the positive_ damage fields and
        /// leaves the shield rates alone. The final basic values are then reported to the fight
        /// record.
        /// </summary>
        public void ApplyFightPowerSuppressData(FightPowerSuppressData suppressData, bool isPositive)
        {
            if (isPositive)
            {
                baseData.FightPowerDamageAddRate.Redefine(suppressData.positive_damage_add_rate, 1f, 0);
                baseData.FightPowerDamageReduceRate.Redefine(suppressData.positive_damage_reduce_rate, 1f, 0);
                if (!StageManager.Instance.IsPVP())
                {
                    baseData.PVEShieldDamageAddRate.Redefine(suppressData.shield_damage_add_rate, 1f, 0);
                    baseData.PVEShieldDamageReduceRate.Redefine(suppressData.shield_damage_reduce_rate, 1f, 0);
                }
            }
            else
            {
                if (!StageManager.Instance.IsPVP())
                {
                    baseData.PVEShieldDamageAddRate.Redefine(-suppressData.shield_damage_add_rate, 1f, 0);
                    baseData.PVEShieldDamageReduceRate.Redefine(-suppressData.shield_damage_reduce_rate, 1f, 0);
                    baseData.FightPowerDamageAddRate.Redefine(-suppressData.negative_damage_add_rate, 1f, 0);
                    baseData.FightPowerDamageReduceRate.Redefine(-suppressData.negative_damage_reduce_rate, 1f, 0);
                }
                else
                {
                    baseData.FightPowerDamageAddRate.Redefine(-suppressData.positive_damage_add_rate, 1f, 0);
                    baseData.FightPowerDamageReduceRate.Redefine(-suppressData.positive_damage_reduce_rate, 1f, 0);
                }
            }
            FightRecordMan.Instance.OnApplyFightPowerSuppress(this, (float)baseData.FightPowerDamageAddRate.Basic, (float)baseData.FightPowerDamageReduceRate.Basic, (float)baseData.PVEShieldDamageAddRate.Basic, (float)baseData.PVEShieldDamageReduceRate.Basic);
        }

        /// <summary>
        /// 角色近似死亡，不在ChangeHealthPointValue里死亡是为了在播放技能时，角色不会中断，伤害正确结算
        /// 算完伤害后，如果是近似死亡，则重置
        /// </summary>
        public bool NearDeath { get; private set; }

        /// <summary>
        /// Returns the HP change actually applied. Zero changes and changes at zero HP do nothing,
        /// and near death refuses healing. When the change would reach zero, NeverDie or FAKE_DEATH
        /// hold HP at 1. The first lethal change otherwise enters near death at 1 HP, and a lethal
        /// change while already near death sets 0. At 50 HP, -80 gives near death and returns -49.
        /// </summary>
        public long ChangeHealthPointValue(long delta)
        {
            if (delta == 0 || HPIsZero()) return 0;
            if (NearDeath && delta > 0) return 0;

            long originalHp = GetCharacterBaseData().Hp.Value;
            GetCharacterBaseData().Hp.Value += delta;

            // 通过这两个分支的处理，免死，或者近似死亡来防止死亡
            if (HPIsZero())
            {
                if (NeverDie || GetStatus(StatusType.FAKE_DEATH))
                {
                    GetCharacterBaseData().Hp.Value = 1;
                    if (this is Hero)
                    {
                        LogMan.Warning("Hero fake death!!!{0} {1}", ID, NeverDie);
                    }
                }
                else if (!NearDeath)
                {
                    //濒死状态，hp数值在内部被强制设置为1，伤害计算还是完整的，处理完掉血后又会强制设置回0
                    NearDeath = true;
                    GetCharacterBaseData().Hp.Value = 1;
                    if (this is Hero)
                    {
                        LogMan.Warning("Hero near death!!!{0}", ID);
                    }
                }
                else GetCharacterBaseData().Hp.Value = 0; //近似死亡
            }
            return GetCharacterBaseData().Hp.Value - originalHp;
        }

        /// <summary>
        /// Shield damage goes to the weak shield in idle, move, controlled, fly and hit states, and
        /// to the strong shield in action and cast states. In any other state it is dropped.
        /// </summary>
        public void ChangeShield(float delta)
        {
            if (IsWeakShieldEnabled)
            {
                GetCharacterData().WeakShield.Value -= delta;
            }else if (IsStrongShieldEnabled)
            {
                GetCharacterData().StrongShield.Value -= delta;
            }

        }



        #endregion

        #region AttributeVariable相关操作

        /// <summary>
        /// Zero parts are skipped, so a call can change only the absolute part, only the relative
        /// part, or both.
        /// </summary>
        public void ChangeAttributeValue(RealAttributeType key, double abs, float relativate)
        {
            if (!abs.IsZero())
            {
                ChangeAttributeAbsoluteValue(key, abs);
            }

            if (!relativate.IsZero())
            {
                ChangeAttributeRelativeValue(key, relativate);
            }
        }

        /// <summary>
        /// 通过直接减血加血对应的效果，直接改变HP值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="delta">如果是血就是一个值/基础值</param>
        public void ChangeAttributeAbsoluteValue(RealAttributeType key, double delta)
        {
            switch (key)
            {
            case RealAttributeType.REAL_NONE:
                break;
            // Changing max HP keeps the current HP ratio. At 500/1000 (ratio 0.5), if Max becomes
            // 1200, HP is set to 600 and a ChangeHPEvent of +100 fires.
            case RealAttributeType.REAL_HP:
                // 先保存
                double valueForSaveHp = GetVariableValue(RealAttributeType.REAL_NOW_HP_RATE);
                // 设定变化值
                GetCharacterBaseData().Hp.MaxAbsolute += delta;
                // 再恢复
                long originalHpForChangeHp = GetCharacterBaseData().Hp.Value;
                GetCharacterBaseData().Hp.Value = (long)(GetCharacterBaseData().Hp.Max * valueForSaveHp);
                StageEventManager.Instance.FireEvent(new ChangeHPEvent(ID, GetCharacterBaseData().Hp.Value - originalHpForChangeHp), StageEventManager.Usage.Immediate);
                break;
            // The delta is added to the current ratio. At ratio 0.5 with Max 1000, a delta of 0.1
            // sets HP to 600, and the event carries the difference.
            case RealAttributeType.REAL_NOW_HP_RATE:
                double valueForChangeHpRate = GetVariableValue(RealAttributeType.REAL_NOW_HP_RATE);
                valueForChangeHpRate += delta;
                long originalHpForChangeHpRate = GetCharacterBaseData().Hp.Value;
                GetCharacterBaseData().Hp.Value = (long)(GetCharacterBaseData().Hp.Max * valueForChangeHpRate);
                StageEventManager.Instance.FireEvent(new ChangeHPEvent(ID, GetCharacterBaseData().Hp.Value - originalHpForChangeHpRate), StageEventManager.Usage.Immediate);
                break;
            // Keys with no attribute variable are ignored silently.
            default:
                AttributeVariable attributeVariable = GetAttributeVariable(key);
                if (attributeVariable != null)
                {
                    attributeVariable.Absolute += delta;
                }
                break;
            }
        }

        /// <summary>
        /// 攻击属性提升
        /// </summary>
        /// <param name="key"></param>
        /// <param name="delta"></param>
        public void ChangeAttributeRelativeValue(RealAttributeType key, float delta)
        {
            switch (key)
            {
            case RealAttributeType.REAL_NONE:
                break;
            // Same ratio-keeping step as the absolute case, but the delta goes to MaxRelative.
            case RealAttributeType.REAL_HP:
                // 先保存
                double valueForSaveHp = GetVariableValue(RealAttributeType.REAL_NOW_HP_RATE);
                // 设定变化值
                GetCharacterBaseData().Hp.MaxRelative += delta;
                // 再恢复
                long originalHpForChangeHp = GetCharacterBaseData().Hp.Value;
                GetCharacterBaseData().Hp.Value = (long)(GetCharacterBaseData().Hp.Max * valueForSaveHp);
                StageEventManager.Instance.FireEvent(new ChangeHPEvent(ID, GetCharacterBaseData().Hp.Value - originalHpForChangeHp), StageEventManager.Usage.Immediate);
                break;
            case RealAttributeType.REAL_NOW_HP_RATE:
                double valueForChangeHpRate = GetVariableValue(RealAttributeType.REAL_NOW_HP_RATE);
                valueForChangeHpRate += delta;
                long originalHpForChangeHpRate = GetCharacterBaseData().Hp.Value;
                GetCharacterBaseData().Hp.Value = (long)(GetCharacterBaseData().Hp.Max * valueForChangeHpRate);
                StageEventManager.Instance.FireEvent(new ChangeHPEvent(ID, GetCharacterBaseData().Hp.Value - originalHpForChangeHpRate), StageEventManager.Usage.Immediate);
                break;
            default:
                AttributeVariable attributeVariable = GetAttributeVariable(key);
                if (attributeVariable != null)
                {
                    attributeVariable.Relative += delta;
                }
                break;
            }
        }

        /// <summary>
        /// Returns 0 when the key has no attribute variable.
        /// </summary>
        public double GetAttributeValue(RealAttributeType key)
        {
            AttributeVariable attributeVariable = GetAttributeVariable(key);
            if (attributeVariable == null)
            {
                return 0;
            }
            return attributeVariable.Value64;
        }

        /// <summary>
        /// Two alias names map to REAL_HP read with now set. Any other name is parsed as a
        /// RealAttributeType name, and Enum.Parse throws ArgumentException for unknown names.
        /// </summary>
        public double GetVariableValue(string key)
        {
            if (key == "REAL_NOW_HP" || key == "REAL_HP_NOW")
            {
                return GetVariableValue(RealAttributeType.REAL_HP, true);
            }
            else
            {
                RealAttributeType real_key = (RealAttributeType)Enum.Parse(typeof(RealAttributeType), key);

                return GetVariableValue(real_key);
            }
        }

       

        public AttributeVariable GetAttributeVariable(RealAttributeType key)
        {
            return GetCharacterBaseData().GetAttributeVariable(key);
        }

        /// <summary>
        /// true returns the absolute current HP, false its ratio; CanCastSkill uses the ratio form.
        /// </summary>
        public double GetCurrentHP(bool absolute)
        {
            return GetVariableValue(absolute ? RealAttributeType.REAL_NOW_HP: RealAttributeType.REAL_NOW_HP_RATE);
        }

        /// <summary>
        /// 由于NearDeath是手段，所以获取StageUnit.GetHealthPoint的时候，不应该受到手段影响
        /// 所以这里需要直接获取服务器的数值
        /// </summary>
        /// <returns></returns>
        public long GetCurrentHP()
        {
            return GetCharacterBaseData().Hp.Value;
        }

        public double GetHPMax()
        {
            return GetVariableValue(RealAttributeType.REAL_HP);
        }

        public double GetVariableValue(RealAttributeType key, bool now = false)
        {
            return GetCharacterBaseData().GetVariableValue(key, now);
        }

        #endregion // end of AttributeVariable相关操作

        #region Status相关操作
        // 添加一个StaTus加一，当等于0时没有状态，大于0时有状态
        // 移除一个Status减一，当等于0时没有状态，大于0时有状态，不会小于0
        public bool GetStatus(StatusType statusType)
        {
            // A status never set counts as off. Otherwise it is on while its count is above 0.
            if (GetCharacterData().Status.ContainsKey((int)statusType))
            {
                return GetCharacterData().Status[(int)statusType] > 0;
            }
            return false;
        }

        /// <summary>
        /// Each true adds one holder and each false removes one, with a floor of 0. Two buffs
        /// setting DIZZY give a count of 2, so removing one keeps the character dizzy. Every true
        /// for ROOT also sends a Rooted FSM event.
        /// </summary>
        public void SetStatus(StatusType statusType, bool status)
        {
            if (!GetCharacterData().Status.ContainsKey((int)statusType))
            {
                GetCharacterData().Status[(int)statusType] = 0;
            }

            if (status)
            {
                GetCharacterData().Status[(int)statusType]++;
                if (statusType == StatusType.ROOT)
                    Rooted();
            }
            else
            {
                GetCharacterData().Status[(int)statusType]--;
                if (GetCharacterData().Status[(int)statusType] < 0)
                    GetCharacterData().Status[(int)statusType] = 0;
            }
        }

        /// <summary>
        /// Overwrites the count with 1 or 0, dropping any other holders.
        /// </summary>
        public void ResetStatus(StatusType statusType, bool status)
        {
            GetCharacterData().Status[(int) statusType] = status ? 1 : 0;
        }

        /// <summary>
        /// Status values never set read as 0.
        /// </summary>
        public float GetStatusValue(StatusValueType statusValueType)
        {
            return GetCharacterBaseData().StatusValues.ContainsKey((int)statusValueType) ? GetCharacterBaseData().StatusValues[(int)statusValueType] : 0;
        }

        public void SetStatusValue(StatusValueType statusValueType, float value)
        {
            GetCharacterBaseData().StatusValues[(int)statusValueType] = value;
        }


        /// <summary>
        /// Effect resistances are held with the same counts as statuses, so a resistance lasts
        /// until every Add has a matching Remove.
        /// </summary>
        public bool GetEffectResistance(int effectType)
        {
            if (GetCharacterData().EffectResistances.ContainsKey(effectType))
            {
                return GetCharacterData().EffectResistances[effectType] > 0;
            }
            return false;
        }

        public void AddEffectResistance(int effectType)
        {
            if (!GetCharacterData().EffectResistances.ContainsKey(effectType))
            {
                GetCharacterData().EffectResistances[effectType] = 0;
            }

            GetCharacterData().EffectResistances[effectType]++;
        }

        public void RemoveEffectResistance(int effectType)
        {
            if (GetCharacterData().EffectResistances.ContainsKey(effectType))
            {
                GetCharacterData().EffectResistances[effectType]--;
                if (GetCharacterData().EffectResistances[effectType] < 0)
                    GetCharacterData().EffectResistances[effectType] = 0;
            }
        }

        public bool GetBuffTypeResistance(int buffType)
        {
            if (GetCharacterData().BuffTypeResistances.ContainsKey(buffType))
            {
                return GetCharacterData().BuffTypeResistances[buffType] > 0;
            }
            return false;
        }

        /// <summary>
        /// Same counting as SetStatus, for buff types; the count never goes below 0.
        /// </summary>
        public void SetBuffTypeResistance(int buffType, bool status)
        {
            if (!GetCharacterData().BuffTypeResistances.ContainsKey(buffType))
            {
                GetCharacterData().BuffTypeResistances[buffType] = 0;
            }

            if (status)
            {
                GetCharacterData().BuffTypeResistances[buffType]++;
            }
            else
            {
                GetCharacterData().BuffTypeResistances[buffType]--;
                if (GetCharacterData().BuffTypeResistances[buffType] < 0)
                    GetCharacterData().BuffTypeResistances[buffType] = 0;
            }
        }

        #endregion // end of Status相关操作

        #region 基础属性读取、设置

        /// ID
        public int ID
        {
            get { return GetCharacterBaseData().ID; }
            set { GetCharacterBaseData().ID = value; }
        }

        /// 阵营，当前角色的阵营定义
        public EffectCampType Camp
        {
            get { return GetCharacterData().Camp; }
            set { GetCharacterData().Camp = value; }
        }

        /// <summary>
        /// 角色体型，决定了该角色是什么形态（骑士，步兵）
        /// </summary>
        public int BodyShape
        {
            get { return GetCharacterData().BodyShape; }
        }

        #endregion // end of 基础属性读取、设置

        #region BUFFGAF

        /// <summary>
        /// A hit or HP-change effect with the fight time it was started, used for the cooldown
        /// checks.
        /// </summary>
        struct AliveGFX
        {
            public float time;
            public IGFX gfx;
        }

        /// <summary>
        /// Links a bone effect to the buff that made it, so _TickBuffGFX can drop it when the buff
        /// is gone.
        /// </summary>
        struct BuffGFX
        {
            public int buffID;
            public IGFX gfx;
        }

        #endregion

        #endregion

        #endregion // end of 行为接口

        #region 基础

        /// <summary>
        /// 从外部（相机、动画事件等）设置，在下一次stage更新时重建角色数据
        /// </summary>
        /// <param name="deltaTime"></param>
        public void TickCharacterData(float deltaTime)
        {
            // Characters created by an animation skip this. Pending rebuild and reset flags stay
            // set until a tick that does not skip.
            if (stageUnit != null && stageUnit.CreatedByAnim) return;
            // 角色重建
            if (needRebuildData)
            {
                _RebuildCharacterData();
                needRebuildData = false;
            }

            // fsm 重置
            if (needResetFSM)
            {
                ResetFSM();
                needResetFSM = false;
            }
        }

        // 战斗相关的tick，动画角色不会调用
        private void _TickFightData(float deltaTime)
        {
            // An active character at zero HP is killed here, with the recorded last attacker. Once
            // the FSM leaves the active states, IsActive stops this.
            if(IsActive() && HPIsZero()) {
                BeKilled(lastAttacker);
            }
            // When the combo timer runs out, the combo restarts at the first attack.
            if (attackTimer.IsNotExceed() && attackTimer.Increase(deltaTime))
            {
                attackSection = 0;
            }
            // The enabled shield regenerates per second, and the disabled one is refilled to its
            // maximum. A character switching between idle and casting therefore always enters the
            // new mode with that shield full.
            if (IsWeakShieldEnabled) {
                GetCharacterData().WeakShield.Value += GetCharacterData().WeakShieldRecoverPerSecond.Value32 * deltaTime;
            } else {
                GetCharacterData().WeakShield.Value = (float)GetCharacterData().WeakShield.Max;
            }
            if (IsStrongShieldEnabled)
            {
                GetCharacterData().StrongShield.Value += GetCharacterData().StrongShieldRecoverPerSecond.Value32 * deltaTime;
            }else{
                GetCharacterData().StrongShield.Value = (float)GetCharacterData().StrongShield.Max;
            }

        }



        #endregion
        #region 角色表现
        /// <summary>
        ///	获得人物的头顶的高度
        /// </summary>
        /// <returns></returns>
        public virtual float GetTitleHeight()
        {
            // Falls back to 2 when there is no skin.
            if (Skin != null)
            {
                return Skin.model.titleHeight;
            }
            return 2f;
        }

        #endregion // end of 角色表现

        #region 属性定义

        private bool manuallyMoving;

        #endregion // end of 属性定义

        #region FSM接口

        public CharacterFSM DebugGetFSM()
        {
            return fsm;
        }

        /// <summary>
        /// Full reset: FSM, processors, combo section and attack timer.
        /// </summary>
        public void Reset()
        {
            ResetFSM();
            ResetProcessor();
            AttackSection = 0;
            ExceedAttackTimer();
        }

        public void ResetFSM()
        {
            fsm.Reset();
        }

        public bool InputFSMEvent(CharacterFSMEvent e)
        {
            return fsm.Input(e);
        }

        public CharacterFSMStateType GetFSMState()
        {
            return fsm.CurrentStateType;
        }

        /// <summary>
        /// 服务器同步玩家位置时调用
        /// 如果已经在自动寻路，则不再同步位置，以免导致路径重算（因为）
        /// </summary>
        /// <param name="pos"></param>
        public void SetNavigationMove(FFVector3 pos)
        {
            // Server positions are ignored only while the character is both in the MOVE state and
            // moving under manual control.
            if (!IsMoving() || !IsManuallyMoving())
            {
                using (MoveEvent evt = MoveEvent.Create(MoveEvent.Mode.Position, pos))
                {
                    InputFSMEvent(evt);
                }
            }
        }

        public void StartManuallyMove()
        {
            manuallyMoving = true;
        }

        /// <summary>
        /// The direction event is sent even when manual movement has not been started.
        /// </summary>
        public void SetManuallyMoveDirection(FFRotation1 r)
        {
            manuallyMoveDirection = r;

            using (var e = MoveEvent.Create(MoveEvent.Mode.Direction, r.ToVector3()))
            {
                InputFSMEvent(e);
            }
        }

        public void StopManuallyMove()
        {
            manuallyMoving = false;
        }

        /// <summary>
        /// Clears manual movement and sends a stop event only when the character is not already
        /// standing.
        /// </summary>
        public void StopMove()
        {
            manuallyMoving = false;
            if (!IsStand())
                InputFSMEvent(new StopMoveEvent());
        }

        public bool IsManuallyMoving()
        {
            return manuallyMoving;
        }

        public FFRotation1 GetManuallyMoveDirection()
        {
            return manuallyMoveDirection;
        }

        /// <summary>
        /// Rotating in place counts as standing.
        /// </summary>
        public bool IsStand()
        {
            return GetFSMState() == CharacterFSMStateType.IDLE || GetFSMState() == CharacterFSMStateType.ROTATE;
        }

        public bool IsMoving()
        {
            return GetFSMState() == CharacterFSMStateType.MOVE;
        }

        public bool IsRooted()
        {
            return GetFSMState() == CharacterFSMStateType.ROOTED;
        }

        public bool IsBorn()
        {
            return GetFSMState() == CharacterFSMStateType.BORN;
        }

        public bool IsDead()
        {
            return GetFSMState() == CharacterFSMStateType.DEAD;
        }

        public bool IsRevive()
        {
            return GetFSMState() == CharacterFSMStateType.REVIVE;
        }

        public bool IsDisapper()
        {
            return GetFSMState() == CharacterFSMStateType.DISAPPER;
        }

        public bool IsRolling()
        {
            return GetFSMState() == CharacterFSMStateType.ROLL;
        }

        public bool IsGettingUp()
        {
            return GetFSMState() == CharacterFSMStateType.GETUP;
        }

        public bool IsFlying()
        {
            return GetFSMState() == CharacterFSMStateType.FLY;
        }

        public bool IsControlled()
        {
            return GetFSMState() == CharacterFSMStateType.CONTROLLED; // 眩晕等
        }

        public bool IsAction()
        {
            return GetFSMState() == CharacterFSMStateType.ACTION;
        }

        public bool IsHit()
        {
            return GetFSMState() == CharacterFSMStateType.HIT;
        }

        public bool IsCastSkill()
        {
            return GetFSMState() == CharacterFSMStateType.CASTSKILL;
        }

        /// <summary>
        /// Blocked by control, flight, getting up, root or silence. A stun alone does not block
        /// casting here.
        /// </summary>
        public bool CanCastSkill()
        {
            return !IsControlled() && !IsFlying() && !IsGettingUp() && !IsRooted() && !IsSilence;
        }

        /// <summary>
        /// Each control type maps to its resist-aware property. Unlisted types return false.
        /// </summary>
        public bool IsControlled(ControlType type)
        {
            switch (type)
            {
            case ControlType.FREEZE:
                return IsFreeze;
            case ControlType.DIZZY:
                return IsDizzy;
            case ControlType.CONFUSION:
                return IsConfusion;
            case ControlType.ELECTRIFICATION:
                return IsElectrification;
            case ControlType.FEAR:
                return IsFear;
            case ControlType.STUN:
                return IsStun;
            case ControlType.SILENCE:
                return IsSilence;
            case ControlType.WEAKNESS:
                return IsWeaknessBreak;
            }
            return false;
        }

        /// <summary>
        /// 角色是否存活
        /// </summary>
        /// <returns></returns>
        public virtual bool IsActive()
        {
            // Destroyed characters, and those dead, reviving, disappeared or being born, count as
            // not alive. Many checks use this, such as halo ticking and passive event broadcast.
            if (destroyed || IsDead() || IsRevive() || IsDisapper() || IsBorn())
            {
                return false;
            }
            return true;
        }

        #endregion // end of FSM接口

        #region 状态机事件接口

        public void Appear()
        {
            InputFSMEvent(new CharacterFSMEvent(CharacterFSMEventType.Appear));
        }

        public void Idle()
        {
            InputFSMEvent(new CharacterFSMEvent(CharacterFSMEventType.Idle));
        }

        public void Rotate(FFVector3 target, float duration = 0f)
        {
            InputFSMEvent(new RotateEvent(target, duration));
        }

        // 播放BornAction动作

        public void Born()
        {
            InputFSMEvent(new CharacterFSMEvent(CharacterFSMEventType.Born));
        }

        public void Disappear()
        {
            InputFSMEvent(new CharacterFSMEvent(CharacterFSMEventType.Disappear));
        }

        public void Rooted()
        {
            InputFSMEvent(new RootedEvent());
        }

        /// <summary>
        /// 被技能击飞
        /// </summary>
        /// <param name="data"></param>
        public void Fly(FlyEffectData data)
        {
            InputFSMEvent(new FlyEvent(data));
        }

        /// 死亡
        public virtual void BeKilled(int id)
        {
            // All characters get the Dead passive event before the FSM handles the kill.
            PutPassiveSkillEventToAll(PassiveSkillEventType.Dead, ID);

            using (var evt = BeKilledEvent.Create(id))
            {
                InputFSMEvent(evt);
            }
        }

        /// 召唤物超时
        public void OnSummonTimeout(int id)
        {
            PutPassiveSkillEventToAll(PassiveSkillEventType.Dead, ID);
            InputFSMEvent(new SummonTimeoutEvent(id));
        }

        /// 依据ControlType获取控制状态类型
        /// 利用BuffManager将获取控制状态修改较为方便
        public void Control(ControlType t)
        {
            InputFSMEvent(new ControlEvent(t));
        }

        /// 被击
        /// 有护盾，免疫，散步眩晕则不会此状态
        public void BeAttacked()
        {
            // With no shield mode active, or the active shield used up, IsShield and the control
            // checks decide the reaction. Active shields with value left, controls other than
            // dizziness, and RESIST_HIT all suppress the hit reaction. A dizzy character still
            // reacts.
            if ((IsDizzy || !IsBeControlled) && !IsShield &&
                GetStatus(StatusType.RESIST_HIT) == false)
            {
                using (var evt = BeAttackedEvent.Create())
                {
                    InputFSMEvent(evt);
                }
            }
        }
        public void BeAttacked(DamageInfo damage)
        {
            if ((IsDizzy || !IsBeControlled) && !IsShield &&
                GetStatus(StatusType.RESIST_HIT) == false)
            {
                using (var evt = BeAttackedEvent.Create(damage))
                {
                    InputFSMEvent(evt);
                }
            }
        }

        /// <summary>
        /// Plays at once. PlayActionQueued sends the same event with the queue flag set.
        /// </summary>
        public void PlayAction(string actionName, bool isLoop = false)
        {
            InputFSMEvent(new ActionEvent(actionName, isLoop, false));
        }

        public void PlayActionQueued(string actionName, bool isLoop = false)
        {
            InputFSMEvent(new ActionEvent(actionName, isLoop, true));
        }
        
        #endregion // end of 状态机事件接口

        #region Status Property
        /// <summary>
        /// 是否可以被选中 (客户端预测状态）
        /// </summary>
        public bool Targetable
        {
            // Needs the character to be visible and free of both stage-level and fight-level
            // untargetable statuses.
            get { return Visible && !GetStatus(StatusType.STAGE_NOT_TARGETABLE) && !GetStatus(StatusType.FIGHT_NOT_TARGETABLE); }

        }

        /// <summary>
        /// 是否无敌
        /// </summary>
        public bool NotDamageable
        {

            // An invisible or disappeared character always counts as invulnerable. The setter adds
            // or removes one holder of the status.
            get
            {
                if (IsDisapper() || !Visible)
                    return true;

                return GetStatus(StatusType.NOT_DAMAGEABLE);
            }
            set { SetStatus(StatusType.NOT_DAMAGEABLE, value); }
        }

        /// 活动是否无敌
        public bool StageNotDamagable
        {
            get
            {
                if (IsDisapper() || !Visible)
                    return true;

                return GetStatus(StatusType.STAGE_NOT_DAMAGEABLE);
            }
            set { SetStatus(StatusType.STAGE_NOT_DAMAGEABLE, value); }
        }
        /// <summary>
        /// 是否不能被治疗
        /// </summary>
        public bool NotHealable
        {
            // Dead or disappeared characters cannot be healed, whatever the status count says.
            get
            {
                if (IsDead() || IsDisapper())
                    return true;
                return GetStatus(StatusType.NOT_HEALABLE);
            }
            set { SetStatus(StatusType.NOT_HEALABLE, value); }
        }

        /// <summary>
        /// 是否眩晕
        /// </summary>
        public bool IsDizzy
        {
            // A resist status overrides the control. The setter sends a Control event only when
            // the status ends up active, so a resisted dizziness changes the count but starts no
            // control.
            get { return !GetStatus(StatusType.RESIST_DIZZY) && GetStatus(StatusType.DIZZY); }
            set
            {
                SetStatus(StatusType.DIZZY, value);
                if (value && IsDizzy)
                {
                    Control(ControlType.DIZZY);
                }
            }
        }

        /// <summary>
        /// 是否冰冻
        /// </summary>
        public bool IsFreeze
        {
            get { return !GetStatus(StatusType.RESIST_FREEZE) && GetStatus(StatusType.FREEZE); }
            set
            {
                SetStatus(StatusType.FREEZE, value);
                if (value && IsFreeze)
                {
                    Control(ControlType.FREEZE);
                }
            }
        }

        /// <summary>
        /// 是否混乱
        /// </summary>
        public bool IsConfusion
        {
            get { return !GetStatus(StatusType.RESIST_CONFUSION) && GetStatus(StatusType.CONFUSION); }
            set
            {
                SetStatus(StatusType.CONFUSION, value);
                if (value && IsConfusion)
                {
                    Control(ControlType.CONFUSION);
                }
            }
        }

        /// <summary>
        /// 是否定身（能移动，但不能施法）
        /// </summary>
        public bool IsStun
        {
            // Stun and silence only set the status. No Control FSM event is sent for them.
            get { return !GetStatus(StatusType.RESIST_STUN) && GetStatus(StatusType.STUN); }
            set { SetStatus(StatusType.STUN, value); }
        }

        /// <summary>
        /// 是否被沉默
        /// </summary>
        public bool IsSilence
        {
            get { return !GetStatus(StatusType.RESIST_SILENCE) && GetStatus(StatusType.SILENCE); }
            set { SetStatus(StatusType.SILENCE, value); }
        }

        public bool IsElectrification
        {
            get { return !GetStatus(StatusType.RESIST_ELECTRIFICATION) && GetStatus(StatusType.ELECTRIFICATION); }
            set
            {
                SetStatus(StatusType.ELECTRIFICATION, value);
                if (value && IsElectrification)
                {
                    Control(ControlType.ELECTRIFICATION);
                }
            }
        }

        public bool IsWeaknessBreak
        {
            // Counts only for characters that have weakness data.
            get { return GetCharacterData().HasWeakness && GetStatus(StatusType.WEAKNESS); }
            set
            {
                SetStatus(StatusType.WEAKNESS, value);
                if (value && IsWeaknessBreak)
                {
                    Control(ControlType.WEAKNESS);
                }
            }
        }

        /// 恐惧时角色指向的目标位置
        public FFVector3 FearTargetPosition { get; set; }

        /// 是否恐惧
        public bool IsFear
        {
            get { return !GetStatus(StatusType.RESIST_FEAR) && GetStatus(StatusType.FEAR); }
            set
            {
                SetStatus(StatusType.FEAR, value);
                if (value && IsFear)
                {
                    Control(ControlType.FEAR);
                }
            }
        }

        /// 是否处于护盾状态
        public bool IsShield
        {
            // Returns true when neither shield mode is active, so BeAttacked sees a shield and
            // plays no hit reaction in those states.
            get
            {
                if (IsWeakShieldEnabled)
                {
                    return GetCharacterData().WeakShield.Value > 0;
                }
                else if (IsStrongShieldEnabled)
                {
                    return GetCharacterData().StrongShield.Value > 0;
                }
                return true; //如果没有开启护盾状态，返回True，方便伤害计算;
            }
        }

        /// <summary>
        /// 监测是否开启受击状态护盾
        /// </summary>
        public bool IsWeakShieldEnabled
        {
            get {
                // Exactly one of the two shield modes is active for these states; other states
                // enable neither.
                if (IsStand() || IsMoving() || IsControlled() || IsFlying() || IsHit()) return true; else return false;
            }
        }

        /// <summary>
        /// 监测是否开启攻击状态护盾
        /// </summary>
        public bool IsStrongShieldEnabled
        {
            get {
                if (IsAction() || IsCastSkill()) return true; else return false;
            }
        }

        /// 是否可以被控制
        public bool IsBeControlled
        {
            // Stun and silence are not counted here, so they do not block hit reactions in
            // BeAttacked.
            get { return IsFreeze || IsDizzy || IsConfusion || IsElectrification || IsFear || IsWeaknessBreak; }
        }

        #endregion // end of Status Property操作

        #region SFX/GFX 表现接口

        public bool IsPlayingAction(string actionName)
        {
            return iview.IsPlayingAction(actionName);
        }

        #region 动画

        /// <summary>
        /// 播放动作
        /// </summary>
        /// <param name="action">动作名称</param>
        /// <param name="start">动作起始播放[0,1]</param>
        /// <param name="fade">过渡淡入长度</param>
        /// <param name="speed">倍速</param>
        /// <param name="withGFX">动画有对应gfx/sfx事件</param>
        public bool PlayAnimation(string action, float start = 0, float fade = .2f, float speed = 1, bool withGFX = true)
        {

            // Refused while rooted or when the model has no such action, and false is returned. A
            // negative speed is forced to 1, with a warning logged once.
            if (IsRooted() || !HasAction(action))
                return false;

            if (speed < 0)
            {
                LogMan.WarningOnce("不允许出现 < 0 的速度，动作：{0}。速度强制改为1", action);
                speed = 1f;
            }
            iview.PlayAnimation(action, start, fade, speed, withGFX);
            return true;
        }

        /// 立即停止任何动作
        public void StopAction()
        {
            iview.StopAnimation();
        }

        /// 根据攻击速度/施法速度设定动画仓促
        public bool PlayAttackAction(string actionName, bool useAttackSpeed, bool useCastSpeed, float fadeLength = .2f)
        {
            // Speeds multiply. Attack speed 1.2 with cast speed 1.5 plays at 1.8.
            float speed = 1f;
            if (useAttackSpeed)
            {
                speed *= GetSkillAttackSpeed();
            }

            if (useCastSpeed)
            {
                speed *= GetSkillCastSpeed();
            }

            return PlayAnimation(actionName, 0f, fadeLength, speed, true);
        }

        /// 播放move动作
        public void SetMoveSpeed(float speed)
        {
            // Sets the playback speed of the current move action on the view.
            iview.SetMoveActionSpeed(MoveAction, speed);
        }

        /// <summary>
        /// Looked up by model name and action, so it follows the current skin's model.
        /// </summary>
        public float GetActionLength(string action)
        {
            return ActionLengthMan.Instance.GetActionLength(Skin.model.main.Model, action);
        }

        public bool HasAction(string action)
        {
            return ActionLengthMan.Instance.HasAction(Skin.model.main.Model, action);
        }

        #endregion // end of 动画

        #region 模型 layer

        public void SetModelLayer(int layer)
        {
            iview.SetLayer(layer);
        }

        public void ResetModelLayer()
        {
            iview.ResetLayer();
        }

        #endregion // end of 模型 layer

        #region 动作列表相关

        public void InitActions()
        {
            iview.SetStandAction(StandAction);
        }

        #endregion // end of 动作列表相关

        #region 溶解

        public void StartFireDissolve(float time)
        {
            iview.PlaySpecialAnimation(CharacterSpecialAnimation.FireDissolve, time);
        }

        public void StartThunderDissolve(float time)
        {
            iview.PlaySpecialAnimation(CharacterSpecialAnimation.ThunderDissove, time);
        }

        public void StartPoisonDissolve(float time)
        {
            iview.PlaySpecialAnimation(CharacterSpecialAnimation.PoisonDissove, time);
        }

        public void StopDissolve()
        {
            iview.StopSpecialAnimation();
        }

        #endregion // end of 溶解

        #region 变身

        /// 变身到外观 present，动态从present建立主体
        public void Transformation(NPCPresentTemplate present, bool showGFX = false, bool reset = true)
        {
            // A null present changes nothing but still calls OnTransformBegin. Otherwise the
            // transformation skin takes over, a fixed move speed from the present replaces the
            // saved one, and the view starts the transform. The FSM is reset unless the character
            // is controlled or reset is false; in those cases a standing or moving character gets
            // its Idle or Move event again. Effects, combo and attack timer are reset, and
            // CharacterSkinChangedEvent fires.
            if (present != null)
            {
                transformSkin = CharacterSkinManager.Instance.SetSkinForScene(present);
                transformPresent = present;
                // The current move speed is saved only when the present sets its own. A second
                // transformation before stopping saves the already overridden speed.
                if(present.originMoveSpeed > 0f){
                    tempMoveSpeed.CopyFrom(GetMoveSpeed());
                    GetMoveSpeed().Redefine(0,1,present.originMoveSpeed);
                }
                Global.Assert(present.HasModel, "暂时不支持变身为隐形怪。");

                InitActions();

                iview.StartTransform(present);
                isTransformating = true;

                if (reset && !IsControlled())
                {
                    ResetFSM();
                }
                else if (IsStand())
                {
                    InputFSMEvent(new CharacterFSMEvent(CharacterFSMEventType.Idle));
                }
                else if (IsMoving())
                {
                    InputFSMEvent(new CharacterFSMEvent(CharacterFSMEventType.Move));
                }

                GetEffectProcessor().Reset();

                AttackSection = 0;
                ExceedAttackTimer();

                if (showGFX)
                {
                    PlayGFX(Config.transformationconst.gfxPath, Config.transformationconst.lifeTime, Config.transformationconst.disappearTime, "");
                }

                StageEventManager.Instance.FireEvent(CharacterSkinChangedEvent.Create(ID), StageEventManager.Usage.Immediate);
            }
            OnTransformBegin();
        }

        /// <summary>
        /// Clears the transformation in every case, without touching the FSM or effects, and
        /// restores move speed first when the present had set it.
        /// </summary>
        public void StopTranformationWhenRevive(){
            if(transformPresent != null && transformPresent.originMoveSpeed > 0){
                GetMoveSpeed().CopyFrom(tempMoveSpeed);
            }

            transformPresent = null;
            transformSkin    = null;
            isTransformating = false;
            InitActions();
            AttackSection = 0;
            iview.StopTransform();
            OnTransformEnd();
        }

        /// 停止变身，使用skinbase覆盖，切换 model，action，材质
        public void StopTransformation(bool showGFX = false, bool resetFSM = true)
        {
            // Does nothing when not transformed. The skin and present are cleared before the death
            // check, so a dead character keeps its model while Skin reports the base skin again.
            if (!isTransformating) return;
            if(transformPresent != null && transformPresent.originMoveSpeed > 0){
                GetMoveSpeed().CopyFrom(tempMoveSpeed);
            }
            
            transformPresent = null;
            transformSkin = null;
            // 角色死了之后不再做‘end transformation’的动作
            // 因为replaceskinbase会让主模型再回来，导致尸体上还有两具干尸
            if (IsDead()) return;

            InitActions();
            iview.StopTransform(); // 模型换回去
            isTransformating = false;

            // Same FSM handling as Transformation: reset unless controlled or told not to,
            // otherwise re-send Idle or Move for a standing or moving character.
            if (resetFSM && !IsControlled())
            {
                ResetFSM();
            }
            else if (IsStand())
            {
                InputFSMEvent(new CharacterFSMEvent(CharacterFSMEventType.Idle));
            }
            else if (IsMoving())
            {
                InputFSMEvent(new CharacterFSMEvent(CharacterFSMEventType.Move));
            }

            GetEffectProcessor().Reset();


            AttackSection = 0;
            ExceedAttackTimer();
         

            OnTransformEnd();

            if (showGFX)
            {
                PlayGFX(Config.transformationconst.gfxPath, Config.transformationconst.lifeTime, Config.transformationconst.disappearTime, "");
            }
        }

        public bool IsTransformating()
        {
            return isTransformating;
        }

        /// 子类可以有一些行为在变身变化的时候
        protected virtual void OnTransformBegin() { }

        protected virtual void OnTransformEnd() { }

        #endregion

        #region 其它接口

        /// 脚底特效相关
        public virtual GfxEffectType GetFootGfx()
        {
            return GfxEffectType.None;
        }

        public virtual float GetFootGfxSize()
        {
            return 1.0f;
        }

        /// 不使用animation的动作播放速度, 总比例
        public float GetActionSpeed()
        {
            // The share of move speed against its basic value. 6 against a basic 5 gives 1.2.
            var move = GetCharacterBaseData().MoveSpeed;
            return move.Value32 / (float)move.Basic;
        }

        private class ServerData
        {
            public CALTAVIA.PlayerId ServerID;
        }

        private ServerData _serverData;

        /// 设置服务器id
        public void SetServerID(CALTAVIA.PlayerId serverID)
        {
            // Server data is created only on first use. GetServerID returns PlayerId(0, 0) until
            // then.
            if (_serverData == null) _serverData = new ServerData();
            _serverData.ServerID = serverID;
        }

        public CALTAVIA.PlayerId GetServerID()
        {
            if (_serverData == null) return new PlayerId(0, 0);
            else return _serverData.ServerID;
        }

        /// <summary>
        /// Without a bone, the effect is returned but not tracked. With a bone, it is stored so
        /// _TickBuffGFX can manage it against the buff's lifetime.
        /// </summary>
        public IGFX PlayBuffGFX(int buffID, string path, float lifeTime, float disapperTime, string bone)
        {
            var gfx = PlayGFX(path, lifeTime, disapperTime, bone);
            if (gfx != null)
            {
                if (ExtendedString.IsNullOrEmpty(bone))
                {
                    return gfx;
                }
                else
                {
                    BuffGFX gd;
                    gd.buffID = buffID;
                    gd.gfx = gfx;
                    if (!_buffGFXs.ContainsKey(bone))
                    {
                        _buffGFXs.Add(bone, new List<BuffGFX>());
                    }

                    var gs = _buffGFXs[bone];

                    // 同时最多只有该部位的一个头顶建筑, 头顶强制盖掉
                    if (bone == "hh_head")
                    {
                        if (gs.Count > 0)
                        {
                            var last = gs[gs.Count - 1];
                            if (last.gfx != null) last.gfx.Disapper();
                        }
                    }
                    else
                    { // 叠加的特效, 销毁上一个同ID的
                        // On other bones, an effect with the same buff ID replaces the older one,
                        // which is hidden and removed.
                        for (int i = 0; i < gs.Count; ++i)
                        {
                            var gsi = gs[i];
                            if (gsi.buffID == gd.buffID)
                            {
                                if (gsi.gfx != null && !gsi.gfx.IsDisapper()) gsi.gfx.Disapper();
                                gs.RemoveAt(i);
                                --i;
                            }
                        }
                    }

                    gs.Add(gd);
                }
            }
            return gfx;
        }

        /// 根据隐藏状态调整累加头顶建筑的可见性(GFX的可见性不可控，所以叠加的效果控制下)
        public void RefreshBuffVisibility()
        {
            // 若stageunit处于播片开始阶段，则不允许角色可见，并把所有gfx(不只buffgfx)设置为不可见

            bool visibile = Visible && (stageUnit == null || !stageUnit.InAnim);
            var bgs = _buffGFXs.GetEnumerator();
            while (bgs.MoveNext())
            {
                var gs = bgs.Current.Value;
                for (int i = 0; i < gs.Count; ++i)
                {
                    gs[i].gfx.SetResourceGameObjectActive(visibile);
                }
            }
        }

        /// <summary>
        /// On the head bone the list works as a stack. When the top effect has ended, it is popped,
        /// and lower entries are popped until one whose buff still exists is played again. Then
        /// every bone drops entries whose effect is null or whose buff no longer exists.
        /// </summary>
        private void _TickBuffGFX()
        {
            var bgs = _buffGFXs.GetEnumerator();
            while (bgs.MoveNext())
            {
                var gs = bgs.Current.Value;

                // 若头顶时头折定的
                if (bgs.Current.Key == "hh_head")
                {
                    if (gs.Count > 0)
                    {
                        var last = gs[gs.Count - 1];
                        if (last.gfx == null || last.gfx.IsDisapper())
                        {
                            gs.RemoveAt(gs.Count - 1);
                            while (gs.Count > 0)
                            {
                                last = gs[gs.Count - 1];
                                if (buffProcessor.HasBuff(BuffEffectDataKey.ID, last.buffID))
                                {
                                    last.gfx.Play();
                                    break;
                                }
                                gs.RemoveAt(gs.Count - 1);
                            }
                        }
                    }
                }

                // 中间的Buff被销毁时
                for (int i = 0; i < gs.Count; ++i)
                {
                    var gsi = gs[i];
                    if (gsi.gfx == null || !buffProcessor.HasBuff(BuffEffectDataKey.ID, gsi.buffID))
                    {
                        gs.RemoveAt(i);
                        --i;
                    }
                }
            }
        }

        public IGFX PlayHitGFXSFX(string path, float lifeTime, float disapperTime, string bone, string sfx)
        {
            // Ended or missing effects are pruned first, so they count toward neither the cooldown
            // nor the cap.
            using (var ds = TempList<string>.Alloc())
            {
                var es = _hitGFXs.GetEnumerator();
                while (es.MoveNext())
                {
                    var ag = es.Current.Value;
                    if (ag.gfx == null || ag.gfx.IsDisapper()) ds.Add(es.Current.Key);
                }
                for (int i = 0; i < ds.Count; ++i)
                {
                    _hitGFXs.Remove(ds[i]);
                }
            }

            // Only hh_hit and biproot effects are throttled. A path already playing within
            // fightHitEffectCD returns null. A new path is refused once fightHitEffectMaxCount
            // different paths are alive: with a max of 3, a fourth path returns null.
            if(bone == "hh_hit" || bone == "biproot") {
                if (!ExtendedString.IsNullOrEmpty(path) && _hitGFXs.ContainsKey(path))
                {
                    var oldHitGFX = _hitGFXs[path];
                    if (oldHitGFX.gfx != null && oldHitGFX.gfx.IsPlaying() && FightCoreMan.Instance.Time - oldHitGFX.time < Config.fight.ui.fightHitEffectCD)
                    {
                        return null;
                    }
                }
                else if (_hitGFXs.Keys.Count >= Config.fight.ui.fightHitEffectMaxCount)
                {
                    return null;
                }

                var gfx = PlayGFXSFX(path, lifeTime, disapperTime, bone, sfx);

                // The start time is recorded even when PlayGFXSFX returned null. The next prune
                // then removes that entry.
                _hitGFXs[path] = new AliveGFX()
                {
                    gfx = gfx,
                    time = FightCoreMan.Instance.Time
                };
                return gfx;
            }
            else
            {
                return PlayGFXSFX(path, lifeTime, disapperTime, bone, sfx);
            }
        }

        /// <summary>
        /// Same pruning and per-path cooldown as the hit effects, using changeHpEffectCD and no
        /// count limit.
        /// </summary>
        public IGFX PlayChangeHpGFXSFX(string path, float lifeTime, float disapperTime, string bone, string sfx)
        {
            using (var ds = TempList<string>.Alloc())
            {
                var es = _hpChangedGFXs.GetEnumerator();
                while (es.MoveNext())
                {
                    var ag = es.Current.Value;
                    if (ag.gfx == null || ag.gfx.IsDisapper()) ds.Add(es.Current.Key);
                }
                for (int i = 0; i < ds.Count; ++i)
                {
                    _hpChangedGFXs.Remove(ds[i]);
                }
            }

            if (!ExtendedString.IsNullOrEmpty(path) && _hpChangedGFXs.ContainsKey(path))
            {
                var oldHpGFX = _hpChangedGFXs[path];
                if (oldHpGFX.gfx != null && oldHpGFX.gfx.IsPlaying() && FightCoreMan.Instance.Time - oldHpGFX.time < Config.fight.ui.changeHpEffectCD)
                {
                    return null;
                }
            }

            var _gfx = PlayGFXSFX(path, lifeTime, disapperTime, bone, sfx);

            _hpChangedGFXs[path] = new AliveGFX()
            {
                gfx = _gfx,
                time = FightCoreMan.Instance.Time
            };
            return _gfx;
        }

        public IGFX PlayGFXSFX(string path, float lifeTime, float disapperTime, string bone, string sfx)
        {
            // The sound starts before the effect, and plays even if the effect fails.
            iview.PlaySFX(sfx);
            return PlayGFX(path, lifeTime, disapperTime, bone);
        }

        public IGFX PlayGFX(string path, float lifeTime, float disapperTime, string bone, bool force = false)
        {
            return iview.PlayGFX(path, lifeTime, disapperTime, bone, force);
        }

        public void PlaySFX(string sfx)
        {
            iview.PlaySFX(sfx);
        }

        public void StopSFX()
        {
            iview.StopSFX();
        }

        /// 清除processor全部状态
        /// 用于角色受击时，清楚当前效果状态
        /// 没走重新构建数据，直接调用，进取重置processor
        public void ClearProcessor()
        {
            // Clears all four processors. ClearSkillProcessor clears only skills and halos, and
            // ResetProcessor resets instead of clearing.
            GetSkillProcessor().Clear();
            GetBuffProcessor().Clear();
            GetEffectProcessor().Clear();
            GetHaloProcessor().Clear();
        }

        public void ClearSkillProcessor()
        {
            GetSkillProcessor().Clear();
            GetHaloProcessor().Clear();
        }

        /// <summary>
        /// Clears only the skills and keeps halos, unlike ClearSkillProcessor.
        /// </summary>
        public void ClearOnlyOnlySkillProcessor()
        {
            GetSkillProcessor().ClearOnlySkills();
        }

        public void ClearSkills(int[] skills)
        {
            GetSkillProcessor().ClearSkills(skills);
        }

        public void ClearSkills(int skill)
        {
            ClearSkills(new int[] { skill });
        }

        public void ClearPassiveSkills(int[] passiveSkills)
        {
            GetSkillProcessor().ClearPassiveSkills(passiveSkills);
        }

        /// <summary>
        /// 只清缓存的各种Effect
        /// </summary>
        public void ClearEffectProcessor()
        {
            GetEffectProcessor().Clear();
        }

        public void ClearBuffProcessor()
        {
            GetBuffProcessor().Clear();
        }

        /// 重置processor，使用继承状态，直接重置，没有走角色数据重新构建的过程
        public void ResetProcessor()
        {
            GetSkillProcessor().Reset();
            GetBuffProcessor().Reset();
            GetEffectProcessor().Reset();
            GetHaloProcessor().Reset();
        }
        /// 重置processor，除了buff，使用继承状态
        public void ResetAllProcessorExceptBuff()
        {
            GetSkillProcessor().Reset();
            GetEffectProcessor().Reset();
            GetHaloProcessor().Reset();
         }

        #endregion // end of 其它接口

        #endregion

        #region 技能相关接口
        public void CreateSkill(int id)
        {
            GetSkillProcessor().CreateSkill(id, 1);
        }

        public void CreateSkill(int id, int level)
        {
            GetSkillProcessor().CreateSkill(id, level);
        }

        public void CreatePassiveSkill(int id)
        {
            GetSkillProcessor().CreatePassiveSkill(id, 1);
        }

        public void CreatePassiveSkill(int id, int level)
        {
            GetSkillProcessor().CreatePassiveSkill(id, level);
        }

        /// <summary>
        /// The skill is interrupted before removal, so a cast in progress leaves the FSM before the
        /// skill disappears.
        /// </summary>
        public void DestroySkill(int id)
        {
            InterruptSkill(id, true);
            GetSkillProcessor().DestroySkill(id);
        }

        public void DestroyPassiveSkill(int id)
        {
            GetSkillProcessor().DestroyPassiveSkill(id);
        }



        public virtual FFResult CanCastSkill(ISkill skill, ISkillReceiver receiver)
        {
            return FFResult.Success;
        }

        /// <summary>
        /// Missing skills and failed CanCast checks return their codes. Immediate skills cast
        /// directly, without the FSM. Roll skills and other skills go through the FSM as different
        /// events, and a rejected event returns SkillCastFail_CharacterFSMReject.
        /// </summary>
        public virtual FFResult CastSkill(int id, ISkillReceiver receiver)
        {
            Skill skill = GetSkillProcessor().GetSkill(id);
            if (skill == null) return FFResult.SkillCastFail_CharacterNoSuchSkill;

            FFResult castingResult = skill.CanCast(receiver);
            if (castingResult != FFResult.Success) return castingResult;

            if (skill.IsImmediately)
            {
                return skill.Cast(receiver);
            }

            if (skill.Data.IsRollSkill)
            {
                return InputFSMEvent(new CastRollEvent(id, receiver)) ? FFResult.Success : FFResult.SkillCastFail_CharacterFSMReject;
            }
            else
            {
                return InputFSMEvent(new CastSkillEvent(id, receiver)) ? FFResult.Success : FFResult.SkillCastFail_CharacterFSMReject;
            }
        }


        /// 打断释放中技能
        /// <summary>
        /// 工具
        /// </summary>
        /// <param name="id">技能的ID或者技能的Level</param>
        public void InterruptSkill(int id, bool force = false)
        {
            // Sends an interrupt event only while the skill is in effect. The force argument does
            // not change what is sent.
            Skill skill = GetSkillProcessor().GetSkill(id);
            if (skill != null)
            {
                if (skill.IsEffecting)
                {
                    InputFSMEvent(new InterruptSkillEvent(false, true));
                }
            }
        }

        public Skill GetSkill(int id)
        {
            return GetSkillProcessor().GetSkill(id);
        }

        public PassiveSkill GetPassiveSkill(int id)
        {
            return GetSkillProcessor().GetPassiveSkill(id);
        }

        public virtual SkillProcessor GetSkillProcessor()
        {
            return skillProcessor;
        }

        public virtual BuffProcessor GetBuffProcessor()
        {
            return buffProcessor;
        }

        public virtual EffectProcessor GetEffectProcessor()
        {
            return effectProcessor;
        }

        public virtual HaloProcessor GetHaloProcessor()
        {
            return haloProcessor;
        }
        #endregion // end of 技能相关接口

        #region IFightActor interfaces

        public int GetID()
        {
            return ID;
        }

        public virtual int GetActorType()
        {
            return 0;
        }

        public virtual EffectCampType GetCampType()
        {
            return Camp;
        }

        public virtual FFVector3 GetActorPosition()
        {
            return Position;
        }

        public virtual FFRotation1 GetActorRotation()
        {
            return Rotation;
        }

        public float GetActorRadius()
        {
            return HitRadius;
        }

        public virtual float GetSkillAttackSpeed()
        {
            return GetCharacterBaseData().AttackAccelerate.Value32;
        }

        public virtual float GetSkillCastSpeed()
        {
            return GetCharacterBaseData().CastAccelerate.Value32;
        }

        public virtual float GetSkillCoolSpeed()
        {
            return GetCharacterBaseData().CdReduceRate.Value32;
        }

        #endregion

        #region ISkillCaster interfaces

        public virtual void SkillReceiverCollection(int targetType, EffectAreaType areaType, float radius, float range, ICollection<ISkillReceiver> receivers)
        {
        }

        public int GetEffectingSkillID()
        {
            Skill skill = GetEffectingSkill();
            return skill != null ? skill.ID : 0;
        }

        /// <summary>
        /// Only the CASTSKILL state has an effecting skill; every other state returns null.
        /// </summary>
        public Skill GetEffectingSkill()
        {
            Skill skill = null;
            CharacterFSMStateType state = GetFSMState();
            switch (state)
            {
            case CharacterFSMStateType.CASTSKILL:
                CastSkillState castSkill = fsm.CurrentState as CastSkillState;
                skill = castSkill.GetSkill();
                break;
            }
            return skill;
        }

        public void OnSkillCast(ISkill skill)
        {
            if (skill != null)
            {
                // A cast adds the skill's buff status change to the buff processor.
                GetBuffProcessor().AddBuffStatusValue(skill.Data.BuffStatusChangeValue);
            }
        }

        public virtual void OnSkillEffectHit(ISkill skill, EffectData data)
        {
            // 技能音效统一播放，其它特效根据需要播，爆炸等
            PlaySFX(data.SFXPath);
        }

        public void OnSkillFinished(ISkill skill, bool interrupt)
        {
        }

        #endregion

        #region ISkillReceiver interfaces
        // 受击者不在考虑Fear状态，是因为Fear状态时，施法者不能作为AI选择技能目标
        // 如果不判断，在技能判定时也会被作为受击者，这里在获取有效的受击者时，会筛选掉施法者自身
        // 由于Fear的状态下，施法者也能选到自己，所以技能判定就禁用了fear，该判定改为施法者不会选到自己作为施法对象
        public bool IsShadow { get; set; }
        public int TargetIndicatorIndex { get; set; }
        public bool AISearchForShadowUnit {
            get {
                return _aiSearchForShadowUnit;
            }
        }

        /// <summary>
        /// Refused for characters that are not alive and for effect types this character currently
        /// resists.
        /// </summary>
        public virtual bool CanReceiveEffect(ISkillCaster caster, EffectData data)
        {
            if (!IsActive())
            {
                return false;
            }

            if (GetEffectResistance((int)data.EffectType))
            {
                return false;
            }

            return true;
        }

        public virtual HeroElement GetElementType()
        {
            return HeroElement.HERO_ELEMENT_NONE;
        }

        #endregion

        #region 被动技相关

        public void PutPassiveSkillEvent(PassiveSkillEventType e, SkillEventParam param)
        {
            // Passive events are delivered through the halo processor.
            if (haloProcessor != null)
            {
                haloProcessor.PutHaloSkillEvent(e, param);
            }
        }

        // 把被动事件对战场上的所有角色进行辐射(只有Hero和NPC处理该消息)
        public static void PutPassiveSkillEventToAll(PassiveSkillEventType e, int actorId, int skillID = 0)
        {
            // This character gets the event first, even if not alive. Then every other active hero
            // and NPC gets it with the same parameters.
            SkillEventParam param = SkillEventParam.Create(actorId, skillID);

            // 自身先收到消息
            Character c = GetCharacter(actorId);
            if (c != null)
            {
                c.PutPassiveSkillEvent(e, param);
            }

            // 辐射队友
            var it = HeroManager.Instance.GetEnumerator();
            while (it.MoveNext())
            {
                Hero h = it.Current.Value;
                if (h.IsActive() && h.ID != actorId)
                {
                    h.PutPassiveSkillEvent(e, param);
                }
            }

            // 辐射非队友(包实例）
            var it2 = NPCManager.Instance.GetEnumerator();
            while (it2.MoveNext())
            {
                NPC n = it2.Current.Value;
                if (n.IsActive() && n.ID != actorId)
                {
                    n.PutPassiveSkillEvent(e, param);
                }
            }
        }

        #endregion // end of 被动技相关

        #region Show before battle

        public TickableLock BeginMonoShow()
        {
            // A running show is ended before a new lock starts. The lock pauses ticking for
            // everything except this stage unit, and the game time scale is cleared. The returned
            // lock must be passed back to EndMonoShow.
            if (oneManShowLock != null)
                TickableMan.Instance.LockEnd(oneManShowLock);
            oneManShowLock = TickableMan.Instance.LockBegin();
            TickableMan.Instance.LockAddExcept(oneManShowLock, stageUnit);
            TimeScaleManager.Instance.ClearGameTimeScale();
            return oneManShowLock;
        }

        public void EndMonoShow(TickableLock lockToEnd)
        {
            // Ends only the current lock. A stale lock from an earlier show is ignored.
            if (lockToEnd != null && lockToEnd == oneManShowLock)
            {
                TickableMan.Instance.LockEnd(oneManShowLock);
                oneManShowLock = null;
            }
        }

        public bool IsInMonoShow()
        {
            return oneManShowLock != null;
        }

        /// <summary>
        /// Lets another tickable keep running during the show; it needs an active show lock.
        /// </summary>
        public void AddToMonoShow(IStageTickable tickable)
        {
            TickableMan.Instance.LockAddExcept(oneManShowLock, tickable);
        }

        #endregion // end of Show before battle

        #region NotACharacter

        /// <summary>
        /// Returns 0 when no attack sections are configured.
        /// </summary>
        public int GetNormalAttackSkill(int index)
        {
            int[] attackSections = GetCharacterData().AttackSections;
            if (attackSections == null) return 0;
            return attackSections.GetItemEx(index);
        }

        public int GetNextNormalAttackSkill()
        {
            int[] attackSections = GetCharacterData().AttackSections;
            return attackSections.GetItemEx(AttackSection);
        }

        public void CastNormalAttack(ISkillReceiver receiver)
        {
            using (var e = AttackEvent.Create(receiver))
            {
                InputFSMEvent(e);
            }
        }

        // 检查技能和血量是否符合施放的标准
        public bool CanCastSkill(ConfSkillAI conf)
        {
            // Fails when the skill is missing or cooling, or when the HP ratio is outside the
            // configured limits. With limits 0 to 0.5, a ratio of 0.6 fails. Self heals are
            // skipped at full HP, and team heals need a hurt partner.
            if (conf == null)
                return false;

            // 技能是否在冷却中
            Skill skill = GetSkill(conf.skill_id);
            if (skill == null || skill.IsCooling)
                return false;

            // HP范围
            double hp = GetCurrentHP(false); // hp百分比
            if (conf.hp_lower_limit > hp || conf.hp_upper_limit < hp)
                return false;
            if (conf.type == SkillAIType.SelfHeal && GetCurrentHP(false).EqualsEx(1))
                return false;
            // 队友血量
            if (conf.type == SkillAIType.TeamHeal)
            {
                if (!_NeedCastTeamHealSkill())
                    return false;
            }

            // 符合施法标准
            return true;
        }

        /// <summary>
        /// True when any active hero or NPC in a partner camp is below full HP. This character
        /// itself is not excluded.
        /// </summary>
        bool _NeedCastTeamHealSkill()
        {
            EffectCampType myCamp = Camp;

            var it = HeroManager.Instance.GetEnumerator();
            while (it.MoveNext())
            {
                Hero h = it.Current.Value;
                if (h.IsActive() && EffectData.IsPartner(myCamp, h.Camp) && h.GetCurrentHP(false) < 1)
                    return true;
            }

            var it2 = NPCManager.Instance.GetEnumerator();
            while (it2.MoveNext())
            {
                NPC n = it2.Current.Value;
                if (n.IsActive() && EffectData.IsPartner(myCamp, n.Camp) && n.GetCurrentHP(false) < 1)
                    return true;
            }

            return false;
        }

        public void CastHealSkill()
        {

            // Tries every self-heal and team-heal config in order, casting on itself. Several
            // heals can start in one call.
            ConfSkillAI[] confs = GetActiveSkillAIConfs();
            if (confs == null) return;

            for (int i = 0; i < confs.Length; ++i)
            {
                if (confs[i] != null)
                {
                    SkillAIType t = confs[i].type;
                    if (t == SkillAIType.SelfHeal || t == SkillAIType.TeamHeal)
                    {
                        if (CanCastSkill(confs[i]))
                            CastSkill(confs[i].skill_id, this);
                    }
                }
            }
        }

        public virtual int[] GetActiveSkills()
        {
            return null;
        }

        public virtual ConfSkillAI[] GetActiveSkillAIConfs()
        {
            return null;
        }

        public virtual void ClearTransSkills()
        {
        }

        public virtual void EquipTransSkills(int[] attackSkills, int[] skills, int[] passiveSkills, int switchSkill, int rollSkill)
        {
        }

        public virtual void ClearChangedSkills()
        {
        }

        public virtual void EquipChangedSkills(int[] attackSkills, int[] skills, int[] passiveSkills)
        {
            // Sets the changing flag and announces the new skill lists by event.
            isChangingSkills = true;
            StageEventManager.Instance.FireEvent(new ChangeSkillEvent(ID, attackSkills, skills, passiveSkills), StageEventManager.Usage.Immediate);
        }

        public virtual void ReloadSkill()
        {
        }

        public virtual void ShowExtraSkills()
        {
        }

        #endregion
        #region Transform

        public FFVector3 Position
        {
            get
            {
                return pos;
            }
            // The stored position changes even after Destroy, but the collision agent and view are
            // only updated while the character exists. The collision check runs after the agent
            // moves.
            set
            {
                pos = value;
                if (destroyed) return;
                if (collisionAgent != null)
                {
                    collisionAgent.SetPosition(pos);
                    CharacterCollisionMan.Instance.CheckCharacterCollision(this);
                }
                iview.SetPosition(pos);
            }
        }

        public FFRotation1 Rotation
        {
            get
            {
                return iview.GetRotation();
            }
            set
            {
                if (destroyed) return;
                // The rotation is normalised before it reaches the view. Writes after Destroy are
                // ignored.
                iview.SetRotation(value.Normalized);
            }
        }

        public FFVector3 EulerAngles
        {
            get { return iview.GetRotation().ToEuler(); }
            set { iview.SetRotation(FFRotation1.Euler(value)); }
        }

        public virtual void TweenRotation(FFRotation1 r, float time)
        {
            // Controlled characters keep their facing.
            if (!IsControlled())
            {
                iview.TweenRotation(r, time);
            }
        }

        /// <summary>
        /// The turn time comes from GetRotateTime, and the same time is returned to the caller.
        /// </summary>
        public virtual float TweenRotationToTarget(FFVector3 target)
        {
            FFRotation1 r = FFRotation1.LookFromTo(Position, target, Rotation);
            float time = GetRotateTime(Rotation, r);
            TweenRotation(r, time);
            return time;
        }

        /// <summary>
        /// Cost grows as the facings diverge. With x and y as a unit direction, the same facing
        /// gives 0 seconds and the opposite facing gives 2 * 0.1 = 0.2 seconds.
        /// </summary>
        protected virtual float GetRotateTime(FFRotation1 from, FFRotation1 to)
        {
            float diff = 1f - (from.x * to.x + from.y * to.y);
            return diff * 0.1f;
        }

        /// <summary>
        /// With playMoveAction set, the turn goes through the FSM as a Rotate, and the time comes
        /// from angular speed; the passed time is not used.
        /// </summary>
        public virtual float TweenRotationToTarget(FFVector3 target, float time, bool playMoveAction = false)
        {
            FFRotation1 r = FFRotation1.LookFromTo(Position, target, Rotation);
            if (playMoveAction)
            {
                TweenMoveRotation(r, time);
                return GetMoveRotateTime(Rotation, r);
            }
            TweenRotation(r, time);
            return time;
        }

        /// <summary>
        /// Rotates toward a point 5 units ahead along r. A controlled character does not turn and
        /// gets 0.1 back.
        /// </summary>
        public float TweenMoveRotation(FFRotation1 r, float time)
        {
            if (!IsControlled())
            {
                Rotate(r.ToVector3() * 5f + Position, 0f);
                return GetMoveRotateTime(Rotation, r);
            }
            return 0.1f;
        }

        /// <summary>
        /// Angle between the current facing and the flat direction to the target point, divided by
        /// AngularSpeed. An angle of 90 at speed 360 gives 0.25. Without angular speed it returns
        /// 0.1.
        /// </summary>
        protected float GetMoveRotateTime(FFRotation1 from, FFRotation1 to)
        {
            FFVector3 start = Position;
            FFVector3 end = to.ToVector3() * 5f + Position;
            FFVector3 dir = (end - start).NormalizedWithoutHeight();
            FFVector3 fromDir = from.ToVector3();
            float angle = FFVector3.Angle(dir, fromDir);
            if (AngularSpeed > 0f)
            {
                return angle / AngularSpeed;
            }
            return 0.1f;
        }

        public FFRotation1 Forward
        {
            get { return Rotation; }
        }

        public FFRotation1 Right
        {
            get { return Rotation.Right; }
        }

        /// <summary>
        /// Scale changes every size derived from the skin, so the view and the collider are
        /// refreshed with it.
        /// </summary>
        public float Scale
        {
            set
            {
                scale = value;
                iview.SetScale(scale);
                UpdateViewColliderAndCollisionAgent();
            }
        }

        public FFVector3 Center
        {
            // Half of the scaled physics height above the feet.
            get { return pos + new FFVector3(0f, Height / 2f, 0f); }
        }

        public float Height
        {
            // These sizes are skin sizes times scale, and 0 without a skin.
            get { return Skin != null ? Skin.model.physicsHeight * scale : 0f; }
        }

        public float Radius
        {
            get { return Skin != null ? Skin.model.physicsRadius * scale : 0f; }
        }

        public float HitRadius
        {
            get { return Skin != null ? Skin.model.hitRadius * scale : 0f; }
        }

        public float VisualRadius
        {
            get { return Skin != null ? Skin.model.visualRadius * scale : 0f; }
        }

        public void OverrideBaseHeight(float height)
        {
            // Only refreshes the collider; the height argument is not stored.
            UpdateViewColliderAndCollisionAgent();
        }

        public int HitLayer
        {
            set
            {
                hit.layer = value;
                UpdateViewColliderAndCollisionAgent();
            }
        }

        public bool HitWithOthers
        {
            set
            {
                hit.hitWithOthers = value;
                UpdateViewColliderAndCollisionAgent();
            }
        }

        public bool HasGravity
        {
            set { gravity.enabled = value; }
        }

        /// <summary>
        /// The agent's size and layer are updated only when not overlapping another character.
        /// Otherwise they are marked dirty for TickCollision, so a growing collider never expands
        /// into a neighbour. The view collider is always updated.
        /// </summary>
        protected void UpdateViewColliderAndCollisionAgent()
        {
            if (collisionAgent != null)
            {
                int layer = GetLayer();
                if (!CharacterCollisionMan.Instance.CheckCharacterCollision(this))
                {
                    collisionAgent.SetProps(Radius, Height, layer);
                    collisionPropsDirty = false;
                }
                else
                {
                    collisionPropsDirty = true;
                }
            }
            if (iview != null) iview.SetCollider(Radius, Height);
        }

        /// <summary>
        /// Turns the mapped local offset by the facing and adds the position. An empty bone returns
        /// the position itself.
        /// </summary>
        public FFVector3 GetBonePostion(string bone)
        {
            if (ExtendedString.IsNullOrEmpty(bone))
                return Position;
            FFVector3 localPos = GetBoneLocalPosition(bone);
            return Position + Rotation * localPos;
        }

        public FFVector3 GetBoneRealPosition(string bone)
        {
            return iview.GetBonePosition(bone);
        }

        /// <summary>
        /// Resolves a bone name through skillconst bone_mappings to a scaled skin offset. The first
        /// matching mapping of a known type wins. An unmapped name logs an error and returns zero.
        /// </summary>
        public FFVector3 GetBoneLocalPosition(string bone)
        {
            if (ExtendedString.IsNullOrEmpty(bone))
                return FFVector3.zero;
            if (Config.skillconst.bone_mappings != null)
            {
                for (int i = 0; i < Config.skillconst.bone_mappings.Length; ++i)
                {
                    if (Config.skillconst.bone_mappings[i].bone_name == bone)
                    {
                        switch (Config.skillconst.bone_mappings[i].mapped_bone)
                        {
                            case CharacterBoneType.hh_hit:
                                return Skin.model.hh_hitOffset * scale;
                            case CharacterBoneType.hh_center:
                                return Skin.model.hh_centerOffset * scale;
                            case CharacterBoneType.hh_head:
                                return Skin.model.hh_headOffset * scale;
                        }
                    }
                }
            }
            LogMan.Error("骨骼{0}没有对应的配置(skillconst.xml)", bone);
            return FFVector3.zero;
        }

        public void Enable(CharacterViewFlag flag)
        {
            if (iview!= null) iview.Enable(flag);
        }

        public void Disable(CharacterViewFlag flag)
        {
            if (iview != null) iview.Disable(flag);
        }

        /// <summary>
        /// Unlike Enable and Disable, this assumes a view exists.
        /// </summary>
        public void SetEnable(CharacterViewFlag flag, bool value)
        {
            if (value)
                iview.Enable(flag);
            else
                iview.Disable(flag);
        }

        public void ChangeFootGfx(GfxEffectType effectType)
        {
            iview.ChangeFootGfx(effectType, GetFootGfxSize());
        }

        /// <summary>
        /// Freezes action time and holds the given frame, then disables the Action flag so nothing
        /// else replaces the pose.
        /// </summary>
        public void Pose(string actionName, float frame)
        {
            SetTimeScale(0f);
            iview.Pose(actionName, frame);
            Disable(CharacterViewFlag.Action);
        }

        public bool Visible
        {
            get
            {
                return vis.visible;
            }
            // The flag is stored even after Destroy. While alive, the view, the collision layer
            // and the buff effects all follow it.
            set
            {
                vis.visible = value;
                if (destroyed) return;
                iview.SetVisible(vis.visible);
                UpdateViewColliderAndCollisionAgent();
                RefreshBuffVisibility();
            }
        }

        public bool IsOffBattle()
        {
            return _offBattle;
        }

        /// <summary>
        /// Leaves battle once: transformation is ended, processors reset, the foot effect hidden
        /// and the character made untargetable. By default it also disappears.
        /// </summary>
        public virtual void GoOffBattle(bool disappear = true)
        {
            if (_offBattle) return;
            _offBattle = true;
            StopTransformation();
            ResetProcessor();

            // 固定特效也同时关掉，已解决新手引导中点击头像小窗时，角色突然出现的问题
            Disable(CharacterViewFlag.FootGfx);

            SetStatus(StatusType.FIGHT_NOT_TARGETABLE, true);

            if (disappear)
                Disappear();
        }

        /// <summary>
        /// Reverses GoOffBattle. It then updates halos and sends AppearOnBattle to this character
        /// only.
        /// </summary>
        public virtual void AppearOnBattle()
        {
            if (!_offBattle) return;
            Enable(CharacterViewFlag.FootGfx);
            _offBattle = false;
            SetStatus(StatusType.FIGHT_NOT_TARGETABLE, false);
            Appear();
            GetSkillProcessor().UpdateHalos();
            PutPassiveSkillEvent(PassiveSkillEventType.AppearOnBattle, SkillEventParam.Create(ID, 0));
        }

        public virtual bool Render
        {
            get { return vis.render; }
            set
            {
                vis.render = value;
                SetEnable(CharacterViewFlag.Renderer, vis.render);
            }
        }

        public bool GetStuck
        {
            get
            {
                return _getStuck;
            }
        }

        #endregion // end of Transform

        #region Layer
        /// get and set
        /// <summary>
        /// 获取或设置物理LayerMask，只有当自身visible && hitWithOthers时才有效
        /// </summary>
        /// <returns></returns>
        public int GetLayer()
        {
            // A hidden character, or one that does not hit others, only collides with the scene
            // layer.
            return hit.hitWithOthers && vis.visible ? hit.layer : LayerConstants.OnlyCastSceneLayer;
        }
        #endregion // end of Layer

        #region Collision

        // 碰撞尝试移动，仅用于物理碰撞
        public void PhysicsMove(FFVector3 motion)
        {
            // Moves horizontally only; vertical motion belongs to TickGravity. Leaving the ground
            // clears grounded, so gravity starts on the next tick.
            if (collisionAgent != null)
            {
                motion.y = 0;
                pos = collisionAgent.Move(motion);
                iview.SetPosition(pos);
if(!collisionAgent.IsGround)
                gravity.grounded = false;
            }
        }

        /// <summary>
        /// Speed builds up by G per second. From rest with a 0.02 s step, the speed becomes -0.196
        /// and the move is about -0.004. If the ground probe misses, the move is undone. If the
        /// probe finds ground above the new position, the character is set on the hit point plus
        /// the skin width. Either way the fall ends.
        /// </summary>
        void TickGravity(float deltaTime)
        {
            if (collisionAgent != null && gravity.enabled && !gravity.grounded)
            {
                gravity.verticalSpeed += G * deltaTime;
                pos = collisionAgent.VerticalMove(gravity.verticalSpeed * deltaTime);
                var bIsColliderHit = true;
                FFVector3 hitPoint = CALTAVIA.Fight.StageManager.GetCharacterPositionOnGroundWithHit(pos, out bIsColliderHit, 0f);
                if (pos.y < hitPoint.y || bIsColliderHit == false)
                {
                    if (bIsColliderHit == false)
                        pos = collisionAgent.VerticalMove(-gravity.verticalSpeed * deltaTime); // 落在地上了
                    else
                    {
                        pos.y = hitPoint.y + SkinWidth;
                        collisionAgent.SetPosition(pos);
                    }
                    gravity.verticalSpeed = 0;
                    gravity.grounded = true;
                }

                iview.SetPosition(pos);

                if (collisionAgent.IsGround)
                {
                    gravity.verticalSpeed = 0;
                    gravity.grounded = true;
                }
            }
        }

        #endregion

        #region Main

        /// <summary>
        /// Sets HP to 0, reports the lost HP, and ticks the FSM with zero time, so the kill takes
        /// effect in this call instead of the next tick.
        /// </summary>
        public void KillImmediately()
        {
            int currentHP = (int)GetCurrentHP(true);
            SetHP(0);
            StageEventManager.Instance.FireEvent(new ChangeHPEvent(ID, -currentHP), StageEventManager.Usage.Immediate);
            InputFSMEvent(new CharacterFSMEvent(CharacterFSMEventType.BeKilledImmediately));
            fsm.Tick(0);
        }

        /// <summary>
        /// 角色正式tick（只有被StageCharacterManager调用，仅限stage角色）
        /// 形状演算（通过CharacterShapeManager统一进行）
        /// FSM
        /// HP自然恢复/减少
        /// AI
        /// 等
        /// </summary>
        public void Tick(float deltaTime)
        {
            // A destroyed character logs a crash and stops. The AI tick runs only while the unit
            // allows it, and the first non-AI tick stops movement. Both ticks get time scaled by
            // timeScale.
            if (destroyed)
            {
                LogMan.Crash("{0}:{1}被销毁了但还在tick", this.GetType().Name,GetCharacterData().Name);
                return;
            }
            if (!IsTicking()) return;
            bool tick = IsAITicking();
            if (!tick && lastAITicking) StopMove();
            lastAITicking = tick;
            deltaTime *= timeScale;
            if (tick) OnAITick(deltaTime);
            OnTick(deltaTime);
        }

        protected virtual void OnAITick(float deltaTime)
        {

        }

        /// <summary>
        /// Order matters: the FSM runs before gravity and the view, data rebuilds follow, and
        /// fight-only work (weakness, shields, processors, halos, hurt flag) is skipped in town.
        /// The stuck and collision checks run last, on the final position.
        /// </summary>
        protected virtual void OnTick(float deltaTime)
        {
            if (stageUnit != null && !stageUnit.Active) return; // 没有Active属性就不Tick
            TickView();

            fsm.Tick(deltaTime);

            TickGravity(deltaTime);
            iview.Tick(deltaTime);

            TickCharacterData(deltaTime);
            if (!IsInTown)
            {
                TickWeakness(deltaTime);
                _TickFightData(deltaTime);
                _TickBuffGFX();
                //Stage结束的时候有可能所有Character还没有删除，需要删除processor里面的ProcessorEffect，保证数值计算准确
                if (!deltaTime.IsZero())
                {
                    skillProcessor.Tick(deltaTime);
                    effectProcessor.Tick(deltaTime);
                    buffProcessor.Tick(deltaTime);
                }
                if (IsActive())
                {
                    haloProcessor.Tick(deltaTime);
                }
                // Hides the Hurt flag once the time since the last damage runs out.
                if (_damageEmissionCounter.IsNotExceed())
                {
                    if (_damageEmissionCounter.Increase(deltaTime))
                    {
                        Disable(CharacterViewFlag.Hurt);
                    }
                }
            }
            CheckGetStuck(deltaTime);
            TickCollision(deltaTime);
        }

        protected virtual void GetColliedCharacters(TempList<Character> list)
        {
            CharacterCollisionMan.Instance.GetCollidedCharacters(this, list);
        }

        /// <summary>
        /// Runs only while an overlap is flagged. With no overlap left, deferred collision props
        /// are applied. Otherwise a pushable character moves away along the sum of unit vectors
        /// from each neighbour. If these cancel out, as with neighbours on exactly opposite sides,
        /// it moves forward instead.
        /// </summary>
        private void TickCollision(float deltaTime)
        {
            if (!CollidedWithOtherCharacter) return;
            using (var list = TempList<Character>.Alloc())
            {
                GetColliedCharacters(list);

                if (list.Count == 0)
                {
                    CollidedWithOtherCharacter = false;
                    if (collisionAgent != null && collisionPropsDirty)
                    {
                        collisionAgent.SetProps(Radius, Height, GetLayer());
                        collisionPropsDirty = false;
                    }
                }
                else
                {
                    if (GetCharacterData().CanPush && !GetCharacterData().BeatBackFactor.IsZero())
                    {
                        FFVector3 pushDir = FFVector3.zero;
                        for (int i = 0; i < list.Count; i++)
                        {
                            var delta = Position - list[i].Position;
                            if (!delta.IsZero()) pushDir += delta.normalized;
                        }
                        if (pushDir.IsZero()) pushDir = Forward.ToVector3();
                        else pushDir.Normalize();

                        // Push distance per tick is BeatBackFactor * repulsive_force_factor *
                        // deltaTime. For example 2 * 3 * 0.02 = 0.12.
                        float pushPower = GetCharacterData().BeatBackFactor * Config.fight.hero.repulsive_force_factor;
                        PhysicsMove(pushDir * deltaTime * pushPower); // 经过验证，body的此方法不管撞几个人只移动一次
                    }
                }
            }

        }
        // 检查该角色是否卡住，需要做出相应动作
        private void CheckGetStuck(float deltaTime)
        {
            // Counts only while moving, blocked at the sides and moving less than 0.01 since the
            // last tick. Once that has lasted the timer's length, GetStuck is true for each tick
            // the conditions hold. Any progress resets the timer.
            if (collisionAgent == null) return;

            _getStuck = false;
            // 客户端body也会卡在地形内无法设置位置，应及时检测
            // 目前只考虑检测地形碰撞，因为角色间碰撞的恢复可以由排斥力解决
            if (IsMoving() &&  collisionAgent.IsCollidedSides && (Position - _prevPostion).sqrMagnitude < 0.0001)
            {
                if (_getStuckTimer.IsExceed())
                {
                    _getStuck = true;
                }
                else
                {
                    _getStuckTimer.Increase(deltaTime);
                }
            }
            else
            {
                _getStuckTimer.Reset();
            }
            _prevPostion = Position;
        }

        public bool IsTicking()
        {
            return stageUnit == null || stageUnit.IsTicking();
        }

        public virtual bool IsAITicking()
        {
            return stageUnit == null || stageUnit.IsAITicking();
        }
        // 由于NearDeath是手段，所以需要检测是确实死还是近似死亡，不死则回到FSM，等待动画播完
        public void CheckDeath()
        {
            // Ends near death. The held 1 HP is removed, and the character is killed by the last
            // attacker if that leaves HP at zero. Healing cannot raise HP during near death, so
            // the kill always follows unless NeverDie or FAKE_DEATH keeps HP at 1.
            if (NearDeath)
            {
                ChangeHealthPointValue(-1);
                StageEventManager.Instance.FireEvent(new ChangeHPEvent(ID, -1), StageEventManager.Usage.Immediate);
                NearDeath = false;
                if (HPIsZero())
                {
                    Disable(CharacterViewFlag.Hurt);
                    BeKilled(lastAttacker);
                }
            }
        }

        /// <summary>
        /// Heroes are checked before NPCs. IDs found in neither manager return null.
        /// </summary>
        public static Character GetCharacter(int id)
        {
            if (HeroManager.Instance.IsHero(id))
            {
                return HeroManager.Instance.GetHero(id);
            }

            if (NPCManager.Instance.IsNPC(id))
            {
                return NPCManager.Instance.GetNPC(id);
            }

            return null;
        }

        #endregion //Main

        #region Weakness

        /// <summary>
        /// The weakness window only advances while invoked, so clearing the invoke flag pauses it.
        /// When the window ends, WeaknessEndEvent fires once. A break already cleared isInWeakness,
        /// so no end event follows a break. The dizzy counter then runs and clears IsWeaknessBreak
        /// when done.
        /// </summary>
        private void TickWeakness(float deltaTime)
        {
            if (GetCharacterData().HasWeakness)
            {
                if (weaknessTimer.IsNotExceed())
                {
                    if (isWeaknessInvoke)
                    {
                        weaknessTimer.Increase(deltaTime);
                    }
                }
                else
                {
                    if (this.isInWeakness)
                    {
                        this.isInWeakness = false;
                        this.isWeaknessInvoke = false;
                        StageEventManager.Instance.FireEvent(new WeaknessEndEvent(stageUnit), StageEventManager.Usage.Immediate);
                    }

                    if (weaknessDizzyTimer.IsNotExceed())
                    {
                        if (weaknessDizzyTimer.Increase(deltaTime))
                        {
                            IsWeaknessBreak = false;
                        }
                    }
                }
            }

        }

        public void SetAsTarget(bool target)
        {
            this.asTarget = target;
        }

        public bool IsAsTarget()
        {
            // Bosses always count as targets, as do characters marked by SetAsTarget or
            // SetTransferFirepowerTarget.
            return this.asTarget || this.IsTransferFirepowerTarget() || this.IsBoss();
        }

        public void SetTransferFirepowerTarget(bool isTarget)
        {
            
            this.isTransferFirepowerTarget = isTarget;
        }

        public bool IsTransferFirepowerTarget()
        {
            return this.isTransferFirepowerTarget;
        }

        public bool IsWeakness()
        {
            // Weak only with weakness data, a running window and the invoke flag set.
            if (GetCharacterData().HasWeakness && (this.weaknessTimer.IsNotExceed()))
            {
                return this.isWeaknessInvoke;
            }
            return false;
        }

        /// <summary>
        /// Ignored without weakness data or target status. Each call restarts the window and the
        /// dizzy length and clears the damage count. The start event fires only when a new weakness
        /// begins.
        /// </summary>
        public void SetWeakness(float elapse)
        {
            if (GetCharacterData().HasWeakness && IsAsTarget())
            {
                weaknessTimer.Redefine(elapse);
                weaknessDizzyTimer.Redefine(GetCharacterData().WeaknessDizzyTime);
                weaknessHurt = 0;
                weaknessHurtRate = 0;
                if (!isInWeakness)
                {
                    isInWeakness = true;
                    isWeaknessInvoke = true;
                    StageEventManager.Instance.FireEvent(new WeaknessStartEvent(stageUnit), StageEventManager.Usage.Immediate);
                }
                
            }
        }

        public void SetWeaknessInvoke(bool flag)
        {
            // Clearing this stops damage from counting toward a break and pauses the window.
            this.isWeaknessInvoke = flag;
        }

        public float WeaknessHurtRate()
        {
            return this.weaknessHurtRate;
        }

        public float WeaknessRemain()
        {
            return weaknessTimer.Remain;
        }

        #endregion

        #region last attacker相关

        public int GetLastAttacker()
        {
            return lastAttacker;
        }

        public void SetKiller(int killer)
        {
            lastAttacker = killer;
        }

        /// <summary>
        /// 死亡造成击飞的方向
        /// </summary>
        private FFVector3 deathDirection = FFVector3.zero;

        /// <summary>
        /// 死亡后飞行距离
        /// </summary>
        private float deathFlyDistance = 0;


        /// <summary>
        /// 死亡后飞行时间
        /// </summary>
        private float deathFlyTime = 0;

        /// <summary>
        /// 死亡的时候击杀角色是不是协助角色
        /// </summary>
        private bool deathAttackerAssistant = false;
        public FFVector3 GetDeathDirection()
        {
            return deathDirection;
        }
        public float GetDeathFlyDistance()
        {
            return deathFlyDistance;
        }
        public float GetDeathFlyTime()
        {
            return deathFlyTime;
        }

        public bool IsDeathAttackerAssistant()
        {
            return deathAttackerAssistant;
        }
        #endregion // end of last attacker相关

        public virtual string GetIconSpriteName()
        {
            return string.Empty;
        }

        #region Ai和技能系统的接口
        /// <summary>
        /// 预测目标特效是否能击中当前角色
        /// </summary>
        /// <param name="skill">技能</param>
        /// <param name="receiver">特效释放目标点为自身</param>
        /// <returns></returns>
        public bool TargetInSkillRange(Skill skill, ISkillReceiver receiver)
        {
            if (skill == null)
                return false;
            // The hit range is shrunk to 90 percent. A skill radius of 3 and a receiver radius of
            // 0.5 give 3.15, which is compared squared (9.9225) against the squared distance.
            float range = (skill.Radius + receiver.GetActorRadius()) * 0.9f;
            return  (receiver.GetActorPosition() - GetActorPosition()).sqrMagnitude < range * range;
        }
        #endregion // end of Ai和技能系统的接口

        #region TimeScale系统
        public void OnPauseTick()
        {
            if (iview != null)
                iview.Pause();
        }

        public void OnResumeTick()
        {
            if (iview != null)
                iview.Resume();
        }

        protected float timeScale = 1.0f;

        public void SetTimeScale(float timeScale)
        {
            // The same factor scales Tick's deltaTime and the view's action playback; 0 freezes
            // both, as Pose does.
            this.timeScale = timeScale;
            iview.SetActionTimeScale(timeScale);
        }

        #endregion

        #region 公会战伤害计算修正接口

        public virtual float GetDamageFactor()
        {
            return baseData.DamageFactor;
        }

        public int GetCaptainGrade()
        {
            return baseData.CaptainGrade;
        }

        public int GetStar()
        {
            return baseData.Star;
        }

        public void SetDamageFactor(float damageFactor)
        {
            baseData.DamageFactor = damageFactor;
        }

        public virtual float GetHurtFactor()
        {
            return baseData.HurtActualRatio;
        }

        public void SetHurtFactor(float resistentFactor)
        {
            baseData.HurtActualRatio = resistentFactor;
        }

        public virtual void ResetHitLayer()
        {
            HitLayer = LayerConstants.OnlyCastSceneLayer;
        }
        #endregion

 
        #region RTTI
        //char type
        public virtual bool IsHero()
        {
            return false;
        }
        public virtual bool IsAvatar()
        {
            return false;
        }
        public virtual bool IsBoss()
        {
            return false;
        }
        public virtual bool IsNPC()
        {
            return false;
        }
        public virtual bool IsEidolon()
        {
            return false;
        }
        public virtual bool IsHostPlayerHero()
        {
            return false;
        }

        #endregion

        #region Attributes
        // 挂(死亡状态or避免重叠状态)的角色不显示头顶信息等表现
        void TickView()
        {
            // Does nothing in battle stages and for the host player's hero. Other heroes hide
            // their view when the settings show titles only.
            if (StageManager.Instance.IsBattleStage())
                return;
            
            if (IsHostPlayerHero())
                return;
 
            if (Bean<SettingsMan>.Instance != null && IsHero())
                iview.SetActive(!Bean<SettingsMan>.Instance.OnlyShowTitle);
        }

        #endregion

        #region Other Property
        public bool IsInTown;

        public virtual ResourceGameObjectTag ResourceTag { get { return ResourceGameObjectTag.Unkonwn; } }

        public bool destroyed;////是否被销毁
        #endregion
        #region Debug

        public void DebugDraw()
        {
            // Screen y is flipped, because IMGUI measures from the top while WorldToScreenPoint
            // measures from the bottom.
            Vector3 pos = Camera.main.WorldToScreenPoint((Vector3)Position + Vector3.up * 2f);
            GUI.Box(new Rect(pos.x - 50, Screen.height - pos.y, 100, 20), "HP: " + GetCurrentHP(true) + "/" + GetHPMax());
        }

        #endregion

        #region 内部类型

        public class VisibleProp
        {
            public bool visible = true;
            public bool render = true;
        }

        public class Hit
        {
            public int layer = LayerConstants.OnlyCastSceneLayer;
            public bool hitWithOthers = true;
        }

        /// <summary>
        /// grounded starts true, so gravity does nothing until PhysicsMove leaves the ground.
        /// </summary>
        public class Gravity
        {
            public float verticalSpeed;
            public bool enabled = true;
            public bool grounded = true;
        }

        /// <summary>
        /// An action with remaining time. Tick clears both fields once the time reaches 0.
        /// </summary>
        public class ActionStatus
        {
            public string action;
            public float timeLeft;

            public void Clear()
            {
                action = null;
                timeLeft = 0f;
            }

            public void Tick(float deltaTime)
            {
                timeLeft -= deltaTime;
                if (timeLeft <= 0f) Clear();
            }
        }

        public enum Action
        {
            Born = 0,
            Stand = 1,
            Selecting = 2,
            Move = 3,
        }

        #endregion
    }
}
