/*
 * Represents a stage region whose behaviour comes from its template's effect type, read at
 * construction. All area units share one static 0.2 s interval counter: BeforeTickAreaUnit
 * advances and resets it, and a unit's tick acts only while the counter reports exceeded. In that
 * window a ForceMove area gives characters inside its shape a horizontal velocity. An AnimTrigger
 * area jumps its animation to a label when the host leader enters, and a CustomUse area calls Lua
 * Enter and Leave as the leader crosses its border.
 */
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Fight;
using Client.Character;
using Client.StageUnits;

namespace Unique.StageUnits
{
    public class AreaUnit : StageUnit
    {
        Metadata.AreaUnitMetadata AreaMeta { get { return meta as Metadata.AreaUnitMetadata; } }
        /// <summary>
        /// When true, _PlayAnimation does nothing, so an AnimTrigger area keeps no controller and
        /// its label jumps are skipped.
        /// </summary>
        public bool IsLowMemoryLimit { get { return Singleton<FightExteranlAPI>.Instance.IsLimitMemoryAndroidDevice(); } }

        bool _IsAnimTriggerEnable = true;
        public bool IsAnimTriggerEnable { get { return _IsAnimTriggerEnable; } set { if (_IsAnimTriggerEnable != value) { _IsAnimTriggerEnable = value; } } }

        bool _Visible = true;
        public override bool Visible
        {
            get { return _Visible; }
            set { 
                if (_Visible != value) { 
                    _Visible = value; 
                    // Only AnimTrigger areas tie animation to visibility. Showing replays the
                    // animation when extra data exists, and hiding kills and drops the controller
                    // so a later show starts a new one.
                    if(_effectType == Metadata.AreaUnitTemplate.AreaEffectType.AnimTrigger)
                    {
                        if(_Visible && _extraData != null)
                        {
                            _PlayAnimation();
                        }
                        else
                        {
                            if(_animController!=null)
                            {
                                _animController.Kill();
                                _animController = null;
                            }
                        }
                    }
                } 
            }
        }

        /// <summary>
        /// Lets the static _SetForceMove callback know which area is iterating. It is set right
        /// before each iteration and shared by all instances.
        /// </summary>
        private static AreaUnit currentAreaUnit;
        private MathUtility.IShape shape;

        private Metadata.AreaUnitTemplate.AreaEffectType _effectType;
        private Metadata.AreaUnitTemplate.AreaUnitExtraData _extraData;

        /// <summary>
        /// The leader's in-area state from the previous check, so actions fire only on crossings.
        /// </summary>
        private bool _hostHeroInArea = false;
        private IAnimController _animController = null;

        public AreaUnit(FightCore core, Metadata.AreaUnitMetadata meta)
            : base(core)
        {
            this.meta = meta;
            Metadata.AreaUnitTemplate template = Config.Get<Metadata.AreaUnitTemplate>(meta.areaUnitTemplateID, true);
            _effectType = template.effectType;
            _extraData = template.extraData;
        }

        public override UnitType type { get { return UnitType.UnitTypeArea; } }

        public FFVector3 GetCenter()
        {
            return MathUtility.GetRegionCenter(shape);
        }

        public FFRotation1 GetRotation()
        {
            return FFRotation1.Euler(AreaMeta.orientation);
        }

        public bool CheckInShape(ITransformObject transform)
        {
            FFVector3 pos = transform.GetPosition();
            return MathUtility.PointInRegion(pos, shape);
        }

        static readonly Counter checkInterval = new Counter(0.2f);
        /// <summary>
        /// When the counter is already exceeded, it is reset and nothing else happens. Otherwise it
        /// advances, and when Increase reports true, every player and NPC has HasExteralForce
        /// cleared so ForceMove areas ticking in the exceeded window can assign a fresh velocity.
        /// The window lasts until the next call resets the counter.
        /// </summary>
        public static void BeforeTickAreaUnit(float deltaTime)
        {
            if (checkInterval.IsExceed())
            {
                checkInterval.Reset();
            }
            else if (checkInterval.Increase(deltaTime))
            {
                Singleton<StageUnitManager>.Instance.
                    IterateCharacter(UnitTypeHelper.PlayerAndNPC, actor => { 
                        if(actor!=null)
                            actor.HasExteralForce = false; 
                        return true; 
                     });
            }
        }

        protected override void _TickImpl(float deltaTime)
        {
            if (!Visible)
                return;

            if (_effectType== Metadata.AreaUnitTemplate.AreaEffectType.None)
                return;
            if (!checkInterval.IsExceed())
                return;
            Hero heroLeader = Singleton<HeroManager>.Instance.GetHostLeader();
            switch (_effectType)
            {
                case Metadata.AreaUnitTemplate.AreaEffectType.ForceMove:
                    {
                        // Must be set before IterateCharacter, because _SetForceMove reads the
                        // area from this static.
                        currentAreaUnit = this;
                        Singleton<StageUnitManager>.Instance.IterateCharacter(UnitTypeHelper.PlayerAndNPC, _SetForceMove);
                    }
                break;

                case Metadata.AreaUnitTemplate.AreaEffectType.AnimTrigger:
                    if(IsAnimTriggerEnable && heroLeader!=null)
                    {
                        bool inArea = CheckInShape(heroLeader.GetSimpleTransform());
                        // Jumps only on the outside-to-inside edge. The stored state is still
                        // updated when no controller exists.
                        if(!_hostHeroInArea && inArea && _animController!=null)
                        {
                            _animController.GotoLabelWhenNotIn(_extraData.animLabel);
                        }
                        _hostHeroInArea = inArea;
                    }
                break;

                case Metadata.AreaUnitTemplate.AreaEffectType.CustomUse:
                    if(heroLeader!=null)
                    {
                        bool inArea = CheckInShape(heroLeader.GetSimpleTransform());
                        if (_hostHeroInArea != inArea)
                        {
                            if (inArea) Enter();
                            else Leave();

                            _hostHeroInArea = inArea;
                        }
                    }
                break;
            }
        }

        #region lua extension

        /// <summary>
        /// True only for CustomUse areas whose extra data names a Lua file; it gates every CallLua
        /// in this class.
        /// </summary>
        public bool IsLua { get { return _effectType == Metadata.AreaUnitTemplate.AreaEffectType.CustomUse && !string.IsNullOrEmpty(LuaFileName()); } }

        public string LuaFileName()
        {
            return _extraData != null? _extraData.luaName : null;
        }

        void Enter()
        {
            if (IsLua) { this.CallLua("Enter");  }
        }

        void Leave()
        {
            if (IsLua) { this.CallLua("Leave");  }
        }

        #endregion
        
        /// <summary>
        /// Uses the iterating area's velocity with y set to 0, and returns true for every
        /// character. A character already marked HasExteralForce keeps its velocity, so with
        /// overlapping areas the first to tick in a window wins.
        /// </summary>
        public static bool _SetForceMove(Client.Character.Character character)
        {
            FFVector3 velocity = currentAreaUnit._extraData.velocity;
            velocity.y = 0;
            if (character!=null && character.HasModel() && currentAreaUnit.CheckInShape(character.GetSimpleTransform()))
            {
                if (!character.HasExteralForce)
                {
                    character.HasExteralForce = true;
                    character.ExteralVelocity = velocity;
                }
            }
             return true;
        }

        protected override void _InitialseImpl()
        {
            // Creates the region used by CheckInShape and GetCenter; before this call, shape is
            // unset.
            shape = AreaUnitConf.shape.CreateInstance();
            if (_effectType == Metadata.AreaUnitTemplate.AreaEffectType.AnimTrigger)
            {
                _PlayAnimation();
            }

            // _TickStatus may switch Visible at once, which for an AnimTrigger area can kill the
            // animation just started above.
            _status = StageUnitStatus.Create(type, AreaMeta.id);
            _TickStatus();

            if (IsLua) { this.CallLua("InitialseImpl"); }
        }

        void _PlayAnimation()
        {
            if (IsLowMemoryLimit)
                return;
            // The temporary list only carries this unit into PlayAnimation and is released when
            // the using block ends.
            using (TempList<StageUnit> list = TempList<StageUnit>.Alloc())
            {
                list.Add(this);
                _animController = Singleton<CALTAVIA.FightAnimationManager>.Instance.PlayAnimation(list, _extraData.animID);
            }
        }

        protected override void _DestroyImpl()
        {
            if (_effectType == Metadata.AreaUnitTemplate.AreaEffectType.AnimTrigger)
            {
                if (_animController != null) _animController.Kill();
                _animController = null;
            }

            if (IsLua) { this.CallLua("DestroyImpl"); }
        }

        
        Metadata.AreaUnitMetadata AreaUnitConf { get { return meta as Metadata.AreaUnitMetadata; } }

        
        protected override void _TickStatus()
        {
            if (_status != null)
            {
                // Acts only when Tick reports true. SHOW on a hidden unit or HIDE on a visible one
                // sets Active and Visible; every other status is ignored.
                if (_status.Tick())
                {
                    Metadata.StageUnitStatusTemplate tp = _status.GetCurrentStatus();
                    if (tp != null)
                    {
                        if (tp.status == Metadata.NPCStatus.SHOW && !Visible)
                        {
                            Active = true;
                            Visible = true;
                             
                        }
                        else if (tp.status == Metadata.NPCStatus.HIDE && Visible)
                        {
                              Active = true;
                              Visible = false;
                           
                        }
                    }
                }
            }
        }
    }
}
