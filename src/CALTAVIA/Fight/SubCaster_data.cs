/*
 * Holds the per-launch state of the sub caster and exposes its effect data as properties. It also
 * derives the scaled size and the time-based flight speed, maps state-machine states to lifecycle
 * checks and guards every effect call against a missing effect. The ISkillCaster and IFightActor
 * members either return fixed values or forward to the caster character. Most properties read
 * _data directly, so they need Init to have run first.
 */
using System;
using Unique;

namespace CALTAVIA.Fight
{
    public partial class SubCaster
    {
        /// <summary>
        /// Starts as Loner and goes back to Loner in OnPreRecycle; Init sets it to the caster's
        /// camp.
        /// </summary>
        private EffectCampType _camp = EffectCampType.Loner;
        private SubCasterEffectData _data;
        /// <summary>
        /// Created once per instance and reinitialised by each Init call rather than replaced.
        /// </summary>
        private readonly SubCasterFlyObject _flyObject = new SubCasterFlyObject();
        private ISkill _skill;
        /// <summary>
        /// Returned by GetID, so this object reports its caster's id as its own.
        /// </summary>
        private int _casterId;
        private int _receiverId;
        private SubCasterFSM _fsm;
        private ISubCasterGfx _gfx;
        private ISkillCaster _caster;
        private ISkillReceiver _receiver;
        private Client.Character.Character _casterCharacter;
        private Client.Character.Character _receiverCharacter;

        public SubCasterEffectData Data { get { return _data; } }
        public FFVector3 TargetPosition { get { return _flyObject.TargetPosition; } }
        public EffectType EffectType { get { return EffectType.SubCaster; } }
        public float EffectiveTime { get { return _data.EffectiveTime; } }
        public float IntervalTime { get { return _data.IntervalTime; } }
        public string SFX { get { return _data.SFXPath; } }
        public float GFXTime { get { return _data.GFXTime; } }
        public float DisapperTime { get { return _data.GFXTimeToDisapper; } }
        public int TargetType { get { return _data.TargetType; } }
        public int CollisionsTargetType { get { return _data.DetectCollisionsTargetType; } }
        public EffectAreaType CollisionsAreaType { get { return _data.DetectCollisionsAreaType; } }
        public float CollisionsAreaRadius { get { return _data.DetectCollisionsAreaRadius; } }
        public float CollisionsAreaRange { get { return _data.DetectCollisionsAreaRange; } }
        /// <summary>
        /// The per-axis scale plus the uniform scale, times max(0, 1 + ScaleFactor). For example,
        /// ScaleXYZ (0,0,0), Scale 1 and ScaleFactor 0.5 give (1.5, 1.5, 1.5); any ScaleFactor of
        /// -1 or lower gives zero.
        /// </summary>
        public FFVector3 Scale { get { return (_data.ScaleXYZ + new FFVector3(_data.Scale, _data.Scale, _data.Scale)) * Math.Max(0.0f, 1.0f + ScaleFactor); } }
        public float ScaleFactor { get; set; }
        public float AngleRange { get { return _data.AngleRange; } }
        public bool OnGround { get { return _data.OnGround; } }
        public bool DetectScene { get { return _data.DetectScene; } }
        public bool DetectGround { get { return _data.DetectGround; } }
        /// <summary>
        /// 是否检测碰撞
        /// </summary>
        public bool DetectCollisions { get { return _data.DetectCollisions; } }

        /// <summary>
        /// 是否检测目标
        /// </summary>
        public bool DetectTargetCollision { get { return _data.DetectTargetCollision; } }
        public bool DisappearWhenDectected { get { return _data.DisappearWhenDetected; } }
        /// <summary>
        /// Uses the same clamped multiplier as Scale, so the collision radius and the drawn size
        /// change together.
        /// </summary>
        public float PhysicsRadius { get { return _data.PhysicsRadius * Math.Max(0f, 1f + ScaleFactor); } }
        public SubCasterFlyType TrailType { get { return _data.FlyType; } }
        public float FlySpeed { get { return _data.FlySpeed; } }
        public float FlyArgA { get { return _data.FlyArgA; } }
        public float FlyArgB { get { return _data.FlyArgB; } }
        public float FlyArgC { get { return _data.FlyArgC; } }
        public float FlyArgD { get { return _data.FlyArgD; } }
        public string TrailTargetAttackBone { get { return _data.TargetAttachBone; } }

        /// <summary>
        /// Returns FlyAcceleration only inside the window from start time to end time, both ends
        /// included; a negative end time leaves the window open-ended. Outside it the value is 0.
        /// </summary>
        public float FlyAcceleration(float current)
        {
            if (current >= _data.FlyAccelerateStartTime)
            {
                if (_data.FlyAccelerateEndTime < 0f)
                {
                    return _data.FlyAcceleration;
                }
                if (current <= _data.FlyAccelerateEndTime)
                {
                    return _data.FlyAcceleration;
                }
            }
            return 0f;
        }

        /// <summary>
        /// Inside the same window the speed rises linearly from the start time; outside it the
        /// value is the base FlySpeed. For example, with speed 10, acceleration 2, start 1 and end
        /// 3, t = 2 gives 12, while t = 4 gives 10 again.
        /// </summary>
        public float FlyRealSpeed(float current)
        {
            if (current >= _data.FlyAccelerateStartTime)
            {
                if (_data.FlyAccelerateEndTime < 0f || current <= _data.FlyAccelerateEndTime)
                {
                    return _data.FlySpeed + _data.FlyAcceleration * (current - _data.FlyAccelerateStartTime);
                }
            }
            return _data.FlySpeed;
        }

        public EffectCampType Camp { get { return _camp; } set { _camp = value; } }

        public bool InputFSMEvent(SubCasterFSMEvent e)
        {
            return _fsm.Input(e);
        }

        public SubCasterFSMStateType GetFSMState()
        {
            return _fsm.CurrentStateType;
        }

        public bool IsBorn()
        {
            return GetFSMState() == SubCasterFSMStateType.Born;
        }

        public bool IsDead()
        {
            return GetFSMState() == SubCasterFSMStateType.Dead;
        }

        public bool IsDisapper()
        {
            return GetFSMState() == SubCasterFSMStateType.Disapper;
        }

        /// <summary>
        /// Not active while the state machine is in Born, Dead or Disapper; active in every other
        /// state.
        /// </summary>
        public bool IsActive()
        {
            if (IsDead() || IsDisapper() || IsBorn()) return false;
            return true;
        }

        public void PlaySFX()
        {
            PlaySFX(SFX);
        }

        /// <summary>
        /// Each effect call checks for a loaded effect first, so calling it before loading, or
        /// after an empty path, does nothing.
        /// </summary>
        public void PlayGFX()
        {
            if (_gfx.GetGFX() != null) _gfx.GetGFX().Play();
        }

        public void StopGFX()
        {
            if (_gfx.GetGFX() != null) _gfx.GetGFX().Stop();
        }

        public void DisapperGFX()
        {
            if (_gfx.GetGFX() != null) _gfx.GetGFX().Disapper();
        }

        public void LoadGFX(string path)
        {
            // An empty or null path skips loading entirely.
            if (ExtendedString.IsNullOrEmpty(path)) return;
            _gfx.LoadGFX(_casterCharacter, GFXTime, DisapperTime, Scale, path);
        }

        private void _TickGFX(float deltaTime)
        {
            _gfx.Tick(Scale);
        }

        public void UnloadGFX()
        {
            _gfx.UnloadGFX();
        }

        public void PauseGfx()
        {
            if (_gfx.GetGFX() != null)
            {
                _gfx.GetGFX().Pause();
            }
        }

        public void ResumeGfx()
        {
            if (_gfx.GetGFX() != null)
            {
                _gfx.GetGFX().Resume();
            }
        }

        /// <summary>
        /// Plays the sound through the caster and returns whatever effect is already loaded.
        /// </summary>
        public IGFX PlayGFXSFX(string path, float lifeTime, float disapperTime, string bone, string sfx)
        {
            PlaySFX(sfx);
            return _gfx.GetGFX();
        }

        /// <summary>
        /// Silent once the caster character is cleared.
        /// </summary>
        public void PlaySFX(string sfx)
        {
            if (null != _casterCharacter)
            {
                _casterCharacter.PlaySFX(sfx);
            }
        }

        public virtual FFResult CanCastSkill(ISkill skill, ISkillReceiver receiver)
        {
            return FFResult.Success;
        }

        /// <summary>
        /// Sends a cast event to the state machine; if the state machine rejects it, the result is
        /// SubCasterStateError.
        /// </summary>
        public virtual FFResult CastSkill(int id, ISkillReceiver receiver)
        {
            SubCasterCastSkillEvent e = new SubCasterCastSkillEvent(receiver);
            return InputFSMEvent(e) ? FFResult.Success : FFResult.SubCasterStateError;
        }

        public SkillProcessor GetSkillProcessor()
        {
            return null;
        }

        public EffectProcessor GetEffectProcessor()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.GetEffectProcessor();
            }
            return null;
        }

        public BuffProcessor GetBuffProcessor()
        {
            if (null != _casterCharacter)
            {
                return _casterCharacter.GetBuffProcessor();
            }
            return null;
        }

        public int GetID()
        {
            return _casterId;
        }

        public virtual int GetActorType()
        {
            return (int)FightActorType.SubCaster;
        }

        public EffectCampType GetCampType()
        {
            return Camp;
        }

        /// <summary>
        /// Position and rotation come from the flight object, not from the caster.
        /// </summary>
        public FFVector3 GetActorPosition()
        {
            return _flyObject.GetPosition();
        }

        public FFRotation1 GetActorRotation()
        {
            return FFRotation1.Quaternion(_flyObject.GetRotation());
        }

        /// <summary>
        /// Returns the scaled PhysicsRadius.
        /// </summary>
        public virtual float GetActorRadius()
        {
            return PhysicsRadius;
        }

        /// <summary>
        /// Attack, cast and cooldown speeds are fixed at 1.
        /// </summary>
        public virtual float GetSkillAttackSpeed()
        {
            return 1f;
        }

        public virtual float GetSkillCastSpeed()
        {
            return 1f;
        }

        public float GetSkillCoolSpeed()
        {
            return 1f;
        }

        public void OnSkillCast(ISkill skill)
        {
        }

        public void OnSkillFinished(ISkill skill, bool interrupt)
        {
        }

        /// <summary>
        /// Hits are passed on to the caster character so it receives the effect hit.
        /// </summary>
        public void OnSkillEffectHit(ISkill skill, EffectData data)
        {
            if (null != Caster)
            {
                Caster.OnSkillEffectHit(skill, data);
            }
        }

        public SubCasterFlyObject FlyObject { get { return _flyObject; } }
        public ISubCasterGfx Gfx { get { return _gfx; } }

    }
}
