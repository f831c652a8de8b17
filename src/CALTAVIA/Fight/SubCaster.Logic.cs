/*
 * Runs a pooled projectile-like skill object that a caster character spawns. It acts as its own
 * skill caster and fight actor, but forwards most character queries to the caster's Character and
 * falls back to fixed defaults once that reference is cleared. Init binds the caster and receiver,
 * gives one random seed to both the flight object and the visuals, loads the effect and registers
 * for ticking. OnPreRecycle or Destroy unregisters and unloads it. Each tick updates the follow
 * transforms, then the state machine, then the effect scale. The collision raycast and the editor
 * gizmos both size themselves from PhysicsRadius, which grows or shrinks with ScaleFactor.
 */
using System;
using Unique;
using Client;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 含表现和物理逻辑
    /// </summary>
    public partial class SubCaster : ISkillCaster, ISkillActor, IFightActor, IEffect, IPoolItem, IDisposable, IStageTickable
    {
        /// <summary>
        /// The state machine and the effect wrapper are created once per instance and reused across
        /// pool cycles; Init resets the state machine instead of building a new one.
        /// </summary>
        public SubCaster()
        {
            _fsm = new SubCasterFSM(this);
            _gfx = FightGFXManager.Instance.CreateSubCasterGFX();
        }

        /// <summary>
        /// Precondition: data must be a SubCasterEffectData, because the `as` cast yields null
        /// otherwise and _data.UseUnityPos is read a few lines later. canDisperse is not read here.
        /// </summary>
        public void Init(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
            _data = data as SubCasterEffectData;
            _skill = skill;
            _casterId = caster.GetID();
            _fsm.Reset();
            _caster = caster;
            _camp = caster.GetCampType();
            BezierCurveDraw = null;
            _receiver = receiver;
            // A null receiver is stored as id 0, and that id is still passed to the character
            // lookup on the next line.
            _receiverId = null != receiver ? receiver.GetID() : 0;
            _receiverCharacter = Client.Character.Character.GetCharacter(_receiverId);
            _casterCharacter = Client.Character.Character.GetCharacter(_casterId);
            // The same seed goes to both the flight object and the effect, so both are driven from
            // one random sequence per launch.
            int seed = FightRandomMan.Instance.GetSeed();
            _flyObject.Init(this, _caster, _receiver, seed, _data.UseUnityPos);
            _gfx.Init(this, _caster, _receiver, seed, true);
            // This must come after _data and _casterCharacter are set, because LoadGFX passes the
            // caster character and reads Scale, which depends on _data and ScaleFactor.
            LoadGFX(_data.GFXPath);
            TickableMan.Instance.RegisterTickable(this);

            // If the caster is currently in a mono show, this sub caster joins it too.
            if (null != _casterCharacter && _casterCharacter.IsInMonoShow())
            {
                _casterCharacter.AddToMonoShow(this);
            }
		}

        public void Dispose()
        {
            Destroy();
        }

        /// <summary>
        /// Undoes Init before the instance goes back to the pool. ScaleFactor returns to 0 so the
        /// next use starts with a size multiplier of 1. Clearing _casterCharacter makes the
        /// forwarding getters below return their fallback values. The state machine is not reset
        /// here; Init resets it.
        /// </summary>
        public void OnPreRecycle()
        {
            TickableMan.Instance.UnregisterTickable(this);
            UnloadGFX();
            ScaleFactor = 0;
            _camp = EffectCampType.Loner;
            _caster = null;
            _receiver = null;
            _casterCharacter = null;
            _receiverCharacter = null;
            BezierCurveDraw = null;
            _skill = null;
        }

        public bool IsTicking()
        {
            // True only while the tick manager still schedules this instance.
            return TickableMan.Instance.WillTick(this);
        }

        /// <summary>
        /// Pausing and resuming ticks also pauses and resumes the loaded effect, if there is one.
        /// </summary>
        public void OnResumeTick()
        {
            ResumeGfx();
        }

        public void OnPauseTick()
        {
            PauseGfx();
        }

        public bool InAnim
        {
            get { return false; }
        }

        /// <summary>
        /// Reads attributes from the caster character. After recycling it logs a single warning and
        /// returns 1 as a neutral value.
        /// </summary>
        public virtual double GetVariableValue(RealAttributeType key, bool now = false)
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.GetVariableValue(key, now);
            }
            else
            {
                LogMan.WarningOnce("试图从已回收的子物体读取caster的属性");
                return 1f;
            }
        }

        public float GetStatusValue(StatusValueType statusValueType)
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.GetStatusValue(statusValueType);
            }
            else
            {
                LogMan.WarningOnce("试图从已回收的子物体读取caster的状态");
                return 0f;
            }
        }

        /// <summary>
        /// True only when both the receiver and its character are active and the skill either
        /// targets Self or allows the receiver's camp as a target for this object's Camp. It reads
        /// _skill, so it needs an initialised instance.
        /// </summary>
        public bool TargetAvailable
        {
            get
            {
                return
                    null != _receiver &&
                    _receiver.IsActive() &&
                    null != _receiverCharacter &&
                    _receiverCharacter.IsActive() &&
                    (
                    EffectData.IsTargetType((EffectTargetType)_skill.TargetType, EffectTargetType.Self) ||
                    EffectData.IsTarget((EffectTargetType)_skill.TargetType, Camp, _receiverCharacter.GetCampType())
                    );
            }
        }

        public bool CasterAvailable
        {
            get
            {
                return null != _caster && _caster.IsActive() && null != _casterCharacter && _casterCharacter.IsActive();
            }
        }

        public ISkill Skill
        {
            get { return _skill; }
        }

        public Client.Character.Character Caster
        {
            get { return _casterCharacter; }
        }
        
        public Client.Character.Character Receiver
        {
            get { return _receiverCharacter; }
        }
        
        /// <summary>
        /// Returns 0 when there is no caster character.
        /// </summary>
        public virtual int GetLevel()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.GetLevel();
            }
            return 0;
        }

        /// <summary>
        /// Only stops ticking and unloads the effect; unlike OnPreRecycle it leaves the caster,
        /// receiver and skill references set.
        /// </summary>
        public void Destroy()
        {
            TickableMan.Instance.UnregisterTickable(this);
            UnloadGFX();
        }

        /// <summary>
        /// Follow transforms are updated first, so the state machine ticks against this frame's
        /// positions, and the effect is then rescaled with the current Scale.
        /// </summary>
        public void Tick(float deltaTime)
        {
            _TickSubCaster(deltaTime);
            _fsm.Tick(deltaTime);
            _TickGFX(deltaTime);
        }

        private void _TickSubCaster(float deltaTime)
        {
            _flyObject.UpdateFollowTranform(this, _caster, _receiver);
            _gfx.UpdateFollowTranform(this, _caster, _receiver);
        }

        /// <summary>
        /// The mask includes scene blockers and/or ground, depending on the data flags; with
        /// neither flag set the mask is 0. The ray starts PhysicsRadius behind the center and is
        /// lengthened by the same amount. For example, with a unit dir, radius 0.5 and distance 2,
        /// it starts at center - 0.5*dir and runs 2.5, ending at center + 2*dir.
        /// </summary>
        public bool CollisionDetect(FFVector3 center, FFVector3 dir, float distance)
        {
            FFRaycastHit hitInfo;
            int mask = 0;
            if (DetectScene) mask |= LayerConstants.StopSubCasterLayerMask;
            if (DetectGround) mask |= LayerConstants.GroundLayerMask;
            FFVector3 offset = center - dir * PhysicsRadius;
            bool ret = StageCollisionManager.Instance.Raycast(offset, dir, out hitInfo, distance + PhysicsRadius, mask);
            if (ret)
            {
                LogMan.BattleVerbose("SubCaster hit = {0}", hitInfo.colliderLayer);
            }
            return ret;
        }

        public void OnStateStart()
        {
        }

        /// <summary>
        /// Always reports true for the state tick.
        /// </summary>
        public bool OnStateTick(float deltaTime)
        {
            return true;
        }

        public void OnStateInterval()
        {
            
        }

        public void OnStateFinish(bool interrupt)
        {
        }

        /// <summary>
        /// The caster-kind queries below all return false once the caster character is gone.
        /// </summary>
        public bool IsHero()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.IsHero();
            }
            return false;
        }

        public bool IsAvatar()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.IsAvatar();
            }
            return false;
        }

        public bool IsBoss()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.IsBoss();
            }
            return false;
        }

        public bool IsNPC()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.IsNPC();
            }
            return false;
        }

        public bool IsEidolon()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.IsEidolon();
            }
            return false;
        }

        public bool IsHostPlayerHero()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.IsHostPlayerHero();
            }
            return false;
        }

        /// <summary>
        /// Falls back to a damage factor of 1 when there is no caster.
        /// </summary>
        public float GetDamageFactor()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.GetDamageFactor();
            }
            return 1f;
        }

        /// <summary>
        /// Captain grade and star fall back to -1 when there is no caster.
        /// </summary>
        public int GetCaptainGrade()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.GetCaptainGrade();
            }
            return -1;
        }

        public int GetStar()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.GetStar();
            }
            return -1;
        }

        /// <summary>
        /// Curve drawn only by OnDrawGizmos; Init and OnPreRecycle clear it.
        /// </summary>
        public BezierCurve BezierCurveDraw;

        public bool Watch { get; set; }

        /// <summary>
        /// Draws debug shapes in the flight object's local space. Blue is the physics sphere, cyan
        /// the target position, green the detection box, yellow the collision effect areas, green
        /// again the tick effect areas and red the final effect areas. A rectangle of AreaRange 1
        /// and AreaRadius 4 is drawn 2 wide and 2 tall, centered at z = 2, so it spans z from 0 to
        /// 4 in front of the object.
        /// </summary>
        public void OnDrawGizmos()
        {
            UnityEngine.Matrix4x4 originalMatrix = UnityEngine.Gizmos.matrix;
            UnityEngine.Gizmos.matrix = _flyObject.GetLocalToWorldMatrix();
            UnityEngine.Gizmos.color = UnityEngine.Color.blue;
            UnityEngine.Gizmos.DrawWireSphere(FFVector3.zero, PhysicsRadius);
            UnityEngine.Gizmos.color = UnityEngine.Color.cyan;
            UnityEngine.Gizmos.DrawSphere(_flyObject.TargetPosition, 0.1f);
            // Only the Rectangle area type of the detection area is drawn; other detection shapes
            // get no gizmo.
            if (_data.DetectCollisions || _data.DetectTargetCollision)
            {
                UnityEngine.Gizmos.color = UnityEngine.Color.green;
                if (_data.DetectCollisionsAreaType == EffectAreaType.Rectangle)
                {
                    FFVector3 size = new FFVector3(
                        _data.DetectCollisionsAreaRange,
                        1.0f,
                        _data.DetectCollisionsAreaRadius * 0.5f) * 2f;
                    UnityEngine.Gizmos.DrawWireCube(
                        new FFVector3(0f, 0f, _data.DetectCollisionsAreaRadius * 0.5f),
                        size);
                }
            }
            UnityEngine.Gizmos.color = UnityEngine.Color.yellow;
            for (int i = 0; i < _data.CollisionEffectData.Count; ++i)
            {
                EffectData effectData = _data.CollisionEffectData[i];
                if (effectData.AreaType == EffectAreaType.Rectangle)
                {
                    FFVector3 size = new FFVector3(
                        effectData.AreaRange,
                        1f,
                        effectData.AreaRadius * 0.5f) * 2f;
                    UnityEngine.Gizmos.DrawWireCube(
                        new FFVector3(0f, 0f, effectData.AreaRadius * 0.5f),
                        size);
                }
                else
                {
                    UnityEngine.Gizmos.DrawWireSphere(FFVector3.zero, effectData.AreaRadius);
                }
            }
            UnityEngine.Gizmos.color = UnityEngine.Color.green;
            for (int i = 0; i < _data.TickEffectData.Count; ++i)
            {
                EffectData effectData = _data.TickEffectData[i];
                if (effectData.AreaType == EffectAreaType.Rectangle)
                {
                    FFVector3 size = new FFVector3(
                        effectData.AreaRange,
                        1f,
                        effectData.AreaRadius * 0.5f) * 2f;
                    UnityEngine.Gizmos.DrawWireCube(
                        new FFVector3(0f, 0f, effectData.AreaRadius * 0.5f),
                        size);
                }
                else
                {
                    UnityEngine.Gizmos.DrawWireSphere(FFVector3.zero, effectData.AreaRadius);
                }
            }
            UnityEngine.Gizmos.color = UnityEngine.Color.red;
            for (int i = 0; i < _data.FinalEffectData.Count; ++i)
            {
                EffectData effectData = _data.FinalEffectData[i];
                if (effectData.AreaType == EffectAreaType.Rectangle)
                {
                    FFVector3 size = new FFVector3(
                        effectData.AreaRange,
                        1f,
                        effectData.AreaRadius * 0.5f) * 2f;
                    UnityEngine.Gizmos.DrawWireCube(
                        new FFVector3(0f, 0f, effectData.AreaRadius * 0.5f),
                        size);
                }
                else
                {
                    UnityEngine.Gizmos.DrawWireSphere(FFVector3.zero, effectData.AreaRadius);
                }
            }
            // The original matrix is restored before the curve is drawn, so the curve points are
            // not put through the flight object's transform.
            UnityEngine.Gizmos.matrix = originalMatrix;
            if (null != BezierCurveDraw)
            {
                FFVector3 wp = BezierCurveDraw.InterpolatePosition(0f);
                // Samples the curve at t = 0, 0.01, ..., 1, which gives 101 points joined by 100
                // segments.
                int precision = 100;
                for (int i = 1; i <= precision; ++i)
                {
                    FFVector3 np = BezierCurveDraw.InterpolatePosition((float)i / (float)precision);
                    UnityEngine.Gizmos.color = UnityEngine.Color.magenta;
                    UnityEngine.Gizmos.DrawLine(wp, np);
                    wp = np;
                }
            }
        }
    }
}
