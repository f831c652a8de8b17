/*
 * Computes a sub-caster projectile's spawn pose and its position and facing on each tick. Init
 * resolves the start position, target position and start direction from the sub-caster's effect
 * data, draws random offsets from a generator seeded by the caller, and keeps snapshots of the
 * results. UpdateFollowTranform refreshes whichever of those values use the Follow search method.
 * StartFly resets the flight state. After that, each CalcFlyPosition call advances the timer and
 * dispatches on the trail type to produce the next position, updating the stored rotation as it
 * goes. The sub-caster and actors are bound only during Init and UpdateFollowTranform; the tick
 * methods read the SubCaster passed to them instead.
 */
using System;
using Client.Character;
using UnityEngine;
using Client;
using Unique;

namespace CALTAVIA.Fight
{
    //飞行道具
    public class SubCasterFlyObject
    {
        /// <summary>
        /// Set by CopyData and cleared by ClearData, so it is non-null only inside Init and
        /// UpdateFollowTranform. The forwarding properties below dereference it and would throw a
        /// NullReferenceException if read at any other time.
        /// </summary>
        private SubCaster _subCaster;
        private ISkillCaster _caster;
        private ISkillReceiver _receiver;

        /// <summary>
        /// Shorthand for the held sub-caster's effect data. Like the other forwarding properties,
        /// it depends on _subCaster being bound.
        /// </summary>
        private SubCasterEffectData _data
        {
            get { return _subCaster.Data; }
        }

        private Character _casterCharacter
        {
            get { return _subCaster.Caster; }
        }

        private Character _receiverCharacter
        {
            get { return _subCaster.Receiver; }
        }

        private ISkill _skill
        {
            get { return _subCaster.Skill; }
        }

        /// <summary>
        /// Seeded in Init before any draw. With the same seed and the same inputs, the random start
        /// points and the angle offset come out the same.
        /// </summary>
        private GLibcRandomCore _random = new GLibcRandomCore();

        /// <summary>
        /// Current facing. Init resets it to identity, and after that it changes only through the
        /// SetRotation overloads, which ignore zero-length directions.
        /// </summary>
        private FFQuaternion _rotation = FFQuaternion.identity;

        /// <summary>
        /// Last position stored by SetPosition. CalcFlyPosition reads it but returns the new
        /// position without storing it.
        /// </summary>
        private FFVector3 _position;

        /// <summary>
        /// Flight clock. It starts unbounded, StartFly redefines it with the effective time, and
        /// each CalcFlyPosition call increases it. Its Current value drives every time-based trail
        /// formula.
        /// </summary>
        private Counter Timer = new Counter(float.PositiveInfinity);

        /// <summary>
        /// Set by Line movement in To mode once a step reaches the target. From then on the
        /// direction is no longer re-aimed at the target.
        /// </summary>
        private bool _notTracking;
        /// <summary>
        /// Set in Tracking mode once the horizontal distance from StartPosition reaches FlyArgD.
        /// After that the smoothed turn is skipped.
        /// </summary>
        private bool _trackingOutRange;
        /// <summary>
        /// Forward and up axes captured in StartFly from the launch rotation. Parabolic trails lay
        /// their arcs along these fixed axes, not along the rotation they update each tick.
        /// </summary>
        private FFVector3 _forward;
        private FFVector3 _up;

        /// <summary>
        /// Built on the first BezierCurve tick and discarded by StartFly and StopFly, so each
        /// flight builds it from the poses at that moment.
        /// </summary>
        private BezierCurve _bezierCurve;

        /// <summary>
        /// These forward to the bound sub-caster and are readable only while it is bound. The
        /// Bezier tick reads the flags on its SubCaster argument instead.
        /// </summary>
        public bool TargetAvailable
        {
            get { return _subCaster.TargetAvailable; }
        }

        public bool CasterAvailable
        {
            get { return _subCaster.CasterAvailable; }
        }

        /// <summary>
        /// The curve being followed. It is null until the first Bezier tick of a flight.
        /// </summary>
        public BezierCurve Bezier
        {
            get { return _bezierCurve; }
        }

        /// <summary>
        /// Launch point, recalculated by UpdateFollowTranform when its search method is Follow. It
        /// is the origin for the Sin, Parabola, Circling, Follow and SimpleParabola trails.
        /// </summary>
        public FFVector3 StartPosition { get; private set; }
        /// <summary>
        /// Aim point, refreshed by UpdateFollowTranform when its method is Follow. Line, Parabola
        /// and SimpleParabola trails head toward it.
        /// </summary>
        public FFVector3 TargetPosition { get; private set; }

        /// <summary>
        /// Fixed per Init call. When true, bone positions come from the Unity view model if that
        /// model has the bone; otherwise they come from the logical character.
        /// </summary>
        private bool _useUnityPos;
        
        /// <summary>
        /// Start direction from Init, refreshed for Follow. Circling yaws it about world up, and
        /// the Follow trail faces along it.
        /// </summary>
        private FFVector3 StartDirection;
        /// <summary>
        /// These Init values are never refreshed. The Bezier control points start from
        /// StartInitPosition and fall back to these snapshots when the caster or receiver is no
        /// longer available.
        /// </summary>
        private FFVector3 StartInitPosition;
        private FFVector3 TargetInitPosition;
        private FFVector3 StartInitDirection;
        /// <summary>
        /// As the Chinese comment in Init says, it is only recorded for presentation. It is taken
        /// from the receiver when one is given, otherwise from the caster.
        /// </summary>
        private FFQuaternion TargetInitRotation;
        /// <summary>
        /// The configured direction offset with the random yaw from Init already applied. Keeping
        /// it lets Follow direction updates reuse the same random angle.
        /// </summary>
        private FFVector3 StartDirectionOffset;

        public SubCasterFlyObject()
        {
        }

        /// <summary>
        /// Binds the objects that the data properties and position helpers read. It must come
        /// before any Calc method reached from Init or UpdateFollowTranform.
        /// </summary>
        private void CopyData(SubCaster Content, ISkillCaster caster, ISkillReceiver receiver)
        {
            _subCaster = Content;
            _caster = caster;
            _receiver = receiver;
        }

        /// <summary>
        /// Drops the bound references. After this the forwarding properties cannot be read until
        /// the next CopyData.
        /// </summary>
        private void ClearData()
        {
            _subCaster = null;
            _caster = null;
            _receiver = null;
        }

        /// <summary>
        /// Pose of the sub-caster itself. It is used when a lost actor falls back to the
        /// projectile's own position or facing.
        /// </summary>
        private FFVector3 GetActorPosition()
        {
            return _subCaster.GetActorPosition();
        }

        private FFRotation1 GetActorRotation()
        {
            return _subCaster.GetActorRotation();
        }

        /// <summary>
        /// Must run before StartFly. It fills StartPosition, TargetPosition and StartDirection, and
        /// sets the rotation that StartFly takes its axes from. The start may be snapped to the
        /// ground through OnGround; the destination never is.
        /// </summary>
        public void Init(SubCaster subCaster, ISkillCaster caster, ISkillReceiver receiver, int seed, bool useUnityPos)
        {
            // Binding comes first and seeding second. The random draws then happen in call order:
            // the start position, then the target position, then the angle offset.
            CopyData(subCaster, caster, receiver);
            // 初始化种子
            _random.SetSeed(seed);
            _useUnityPos = useUnityPos;

            //初始化下发射出的初始位置
            // 起始位置
            StartPosition =
                CalcPosition(_data.StartPositionSearchMethod, _data.StartPositionReferenceType, _data.StartPositionOffset,
                    _data.StartPositionSearchAreaType, _data.StartPositionSearchAreaRadius,
                    _data.StartPositionSearchAreaRange, _data.OnGround, _useUnityPos);
            // Snapshot taken before any follow update can change StartPosition.
            StartInitPosition = StartPosition;
            // 目标位置
            TargetPosition = CalcPosition(_data.DestinationPositionSearchMethod, _data.DestinationPositionReferenceType,
                _data.DestinationPositionOffset, _data.DestinationPositionSearchAreaType,
                _data.DestinationPositionSearchAreaRadius, _data.DestinationPositionSearchAreaRange, false, _useUnityPos);
            TargetInitPosition = TargetPosition;
            // 目标朝向 只用在表现 给行为树记录
            if (_receiver != null)
            {
                // Recorded only once here and not refreshed by later updates.
                TargetInitRotation = _receiver.GetActorRotation().ToQuaternion();
            }
            else
            {
                TargetInitRotation = _caster.GetActorRotation().ToQuaternion();
            }

            _rotation = FFQuaternion.identity;
            // 角度偏移
            float deg = _data.AngleRange * (_random.RandSingle() - 0.5f) * 360;
            // Random yaw within plus or minus half of AngleRange of a full turn, for draws between
            // 0 and 1. For example, AngleRange 0.25 with a draw of 0.8 gives deg = 0.25 * 0.3 *
            // 360 = 27 degrees.
            FFQuaternion rot = FFQuaternion.AngleAxis(deg, FFVector3.up);

            // 初始方向
            StartDirectionOffset = rot * _data.StartDirectionOffset;
            // The yaw turns the offset vector before the reference actor's rotation is applied, so
            // the spread is about that actor's local up axis.
            StartDirection = CalcStartDirection(_data.StartDirectionSearchMethod, _data.StartDirectionReferenceType,
                StartDirectionOffset);
            StartInitDirection = StartDirection;

            // A zero StartDirection, which is what SubCasterDestination yields, leaves the
            // rotation at identity because SetRotation ignores zero-length vectors.
            SetPosition(StartPosition);
            SetRotation(StartDirection);

            ClearData();
        }

        /// <summary>
        /// Re-evaluates only the values whose search method is Follow. Each call passes the
        /// previous value as the default, so a lost actor set to its last-position fallback keeps
        /// the point where it was. It relies on Init having set _useUnityPos and
        /// StartDirectionOffset.
        /// </summary>
        public void UpdateFollowTranform(SubCaster subCaster, ISkillCaster caster, ISkillReceiver receiver)
        {
            CopyData(subCaster, caster, receiver);

            // 如果是随着读条骨骼
            if (_data.StartPositionSearchMethod == SubCasterPositionOrDirectionSearchMethod.Follow)
            {
                // 起始位置
                StartPosition =
                    CalcFollowPosition(_data.StartPositionReferenceType, _data.StartPositionOffset, StartPosition,
                        _useUnityPos, _data.OnGround);
            }

            // Unlike the start position, the destination is recomputed without ground snapping.
            if (_data.DestinationPositionSearchMethod == SubCasterPositionOrDirectionSearchMethod.Follow)
            {
                TargetPosition =
                    CalcFollowPosition(_data.DestinationPositionReferenceType, _data.DestinationPositionOffset,
                        TargetPosition, _useUnityPos);
            }

            // If the reference actor is unavailable, CalcFollowDirection returns zero, and later
            // SetRotation calls with that direction leave the facing unchanged.
            if (_data.StartDirectionSearchMethod == SubCasterPositionOrDirectionSearchMethod.Follow)
            {
                // 初始方向
                StartDirection = CalcFollowDirection(_data.StartDirectionReferenceType, StartDirectionOffset);
            }

            ClearData();
        }

        /// <summary>
        /// Computes the actor-relative point used for Follow updates. When the reference actor is
        /// gone, the configured lost-actor method chooses the fallback. It can be a point 10000
        /// units ahead along the projectile's own facing, the projectile's current position, or the
        /// previous value. An enum value that matches no case yields the zero vector.
        /// </summary>
        private FFVector3 CalcFollowPosition(SubCasterReferenceType referenceType, FFVector3 offset,
            FFVector3 defaultPosition, bool unityPos, bool onGround = false)
        {
            var pos = FFVector3.zero;
            switch (referenceType)
            {
                case SubCasterReferenceType.Caster:
                    if (CasterAvailable)
                    {
                        // Each reference kind uses its own attach-bone setting: StartAttachBone
                        // for the caster and TargetAttachBone for the receiver.
                        pos = CalcBasePosition(GetActorPosition(_caster, _data.StartAttachBone, unityPos),
                            _caster.GetActorRotation(), offset, onGround);
                    }
                    else
                    {
                        switch (_data.CasterPositionFlyLostCasterSearchCasterPositionMethod)
                        {
                            case SubCasterFlyLostCasterSearchCasterPositionMethod.SubCasterFrontInfinityPosition:
                                // Turning (0, 0, 10000) by the projectile's rotation puts the
                                // point 10000 units along its local forward axis.
                                pos = CalcBasePosition(GetActorPosition(), GetActorRotation(), new FFVector3(0, 0, 10000),
                                    onGround);
                                break;
                            case SubCasterFlyLostCasterSearchCasterPositionMethod.SubCasterNowPosition:
                                pos = GetActorPosition();
                                break;
                            case SubCasterFlyLostCasterSearchCasterPositionMethod.CasterLastPosition:
                                pos = defaultPosition;
                                break;
                        }
                    }
                    break;
                case SubCasterReferenceType.Receiver:
                    if (TargetAvailable)
                    {
                        pos = CalcBasePosition(GetActorPosition(_receiver, _data.TargetAttachBone, unityPos),
                            _receiver.GetActorRotation(), offset, onGround);
                    }
                    else
                    {
                        switch (_data.ReceiverPositionFlyLostReceiverSearchReceiverPositionMethod)
                        {
                            case SubCasterFlyLostReceiverSearchReceiverPositionMethod
                                .SubCasterFrontInfinityPosition:
                                pos = CalcBasePosition(GetActorPosition(), GetActorRotation(),
                                    new FFVector3(0, 0, 10000), onGround);
                                break;
                            case SubCasterFlyLostReceiverSearchReceiverPositionMethod.SubCasterNowPosition:
                                pos = GetActorPosition();
                                break;
                            case SubCasterFlyLostReceiverSearchReceiverPositionMethod.ReceiverLastPosition:
                                pos = defaultPosition;
                                break;
                            // The receiver fallback can also re-anchor to the caster, placing the
                            // point at ReceiverPositionFlyLostReceiverCasterOffset in the caster's
                            // frame.
                            case SubCasterFlyLostReceiverSearchReceiverPositionMethod.CasterOffsetPosition:
                                pos = CalcBasePosition(GetActorPosition(_caster, _data.StartAttachBone, unityPos),
                                    _caster.GetActorRotation(), _data.ReceiverPositionFlyLostReceiverCasterOffset,
                                    onGround);
                                break;
                        }
                    }
                    break;
                case SubCasterReferenceType.Stage:
                    // Stage coordinates are the offset itself, with no actor frame and no ground
                    // snapping.
                    pos = offset;
                    break;
            }
            return pos;
        }

        // 重新指定攻击起始位置
        private FFVector3 CalcPosition(SubCasterPositionOrDirectionSearchMethod method,
            SubCasterReferenceType referenceType, FFVector3 offset, EffectAreaType areaType, float areaRadius,
            float areaRange, bool onGround, bool useUnityPos)
        {
            var pos = FFVector3.zero;
            // Dispatches on the search method. A method that matches no case leaves the zero
            // vector.
            switch (method)
            {
                case SubCasterPositionOrDirectionSearchMethod.FixAtSkillCast:
                    pos = CalcFixAtSkillCastPosition(referenceType, useUnityPos, offset, onGround);
                    break;
                case SubCasterPositionOrDirectionSearchMethod.Fix:
                    pos = CalcFixPosition(referenceType, useUnityPos, offset, onGround);
                    break;
                case SubCasterPositionOrDirectionSearchMethod.Follow:
                    pos = CalcInitFollowPosition(referenceType, useUnityPos, offset, onGround);
                    break;
                case SubCasterPositionOrDirectionSearchMethod.Random:
                    pos = CalcRandomPosition(referenceType, offset, areaType, areaRadius, areaRange, onGround,
                        useUnityPos);
                    break;
                case SubCasterPositionOrDirectionSearchMethod.SubCasterDestination:
                    pos = CalcSubCasterDestination(referenceType, offset, onGround);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// Handles a sub-caster spawned by another SubCaster. The parent's TargetPosition becomes
        /// the base, and the offset is added under the identity rotation. For a caster that is not
        /// a SubCaster, or for any other reference type, the raw offset is returned.
        /// </summary>
        private FFVector3 CalcSubCasterDestination(SubCasterReferenceType referenceType, FFVector3 offset,
            bool onGround)
        {
            var pos = offset;
            var position = FFVector3.zero;
            switch (referenceType)
            {
                case SubCasterReferenceType.Caster:
                    var subCaster = _caster as SubCaster;
                    if (subCaster != null)
                    {
                        position = subCaster.TargetPosition;
                        pos = CalcBasePosition(position, FFRotation1.identity, offset, onGround);
                    }
                    break;
                default:
                    break;
            }
            return pos;
        }

        // 随机生成起始位置
        // 主要是生成范围（点）的选择。
        private FFVector3 CalcRandomPosition(SubCasterReferenceType referenceType, FFVector3 offset,
            EffectAreaType areaType, float areaRadius, float areaRange, bool onGround, bool useUnityPos)
        {
            // The reference actor supplies the centre, its radius as the inner edge of the area,
            // and its rotation. Stage uses the origin with zero radius and identity rotation.
            FFVector3 referencePosition = FFVector3.zero;
            float radius = 0;
            FFRotation1 rot1 = FFRotation1.identity;
            switch (referenceType)
            {
                case SubCasterReferenceType.Caster:
                    referencePosition = GetActorPosition(_caster, _data.StartAttachBone, useUnityPos);
                    radius = _caster.GetActorRadius();
                    rot1 = _caster.GetActorRotation();
                    break;
                case SubCasterReferenceType.Receiver:
                    if (TargetAvailable)
                    {
                        referencePosition = GetActorPosition(_receiver, _data.TargetAttachBone, useUnityPos);
                        radius = _receiver.GetActorRadius();
                        rot1 = _receiver.GetActorRotation();
                    }
                    else //20160919增加目标不存在判定
                    {
                        // With no receiver, the centre moves to a caster-based point, and the
                        // radius and rotation are also taken from the caster. A fallback value
                        // that matches no case leaves the centre at zero.
                        switch (_data.ReceiverPositionInitLostReceiverSearchReceiverPositionMethod)
                        {
                            case SubCasterInitLostReceiverSearchReceiverPositionMethod
                                .CasterFrontInfinityPosition:
                                referencePosition = CalcBasePosition(
                                    GetActorPosition(_caster, _data.StartAttachBone, useUnityPos)
                                    , _caster.GetActorRotation(), new FFVector3(0, 0, 10000), onGround);

                                break;
                            case SubCasterInitLostReceiverSearchReceiverPositionMethod.CasterOffsetPosition:
                                referencePosition = CalcBasePosition(
                                    GetActorPosition(_caster, _data.StartAttachBone, useUnityPos)
                                    , _caster.GetActorRotation(), _data.ReceiverPositionInitLostReceiverCasterOffset,
                                    onGround);
                                break;
                        }
                        radius = _caster.GetActorRadius();
                        rot1 = _caster.GetActorRotation();
                    }
                    break;
                case SubCasterReferenceType.Stage:
                    referencePosition = FFVector3.zero;
                    radius = 0;
                    rot1 = FFRotation1.identity;
                    break;
            }
            FFVector3 startPosition = FFVector3.zero;
            switch (areaType)
            {
                case EffectAreaType.Circle:
                    // Circle: a distance between radius and radius + areaRadius at a random angle,
                    // laid in world X/Z and not turned by rot1. For example, radius 1 and
                    // areaRadius 2 give points 1 to 3 units from the centre.
                    var randR = _random.RandSingleRange(radius, radius + areaRadius);
                    var theta = (float)(_random.RandSingle() * 2 * Math.PI);
                    startPosition.x = (float) (randR*Math.Cos(theta));
                    startPosition.z = (float) (randR*Math.Sin(theta));
                    break;
                case EffectAreaType.Rectangle:
                    // Rectangle: a forward distance from radius to radius + areaRadius and a
                    // sideways spread of plus or minus (radius + areaRange), both along rot1's
                    // axes.
                    FFVector3 forwardVector = rot1 * FFVector3.forward * _random.RandSingleRange(radius, radius + areaRadius);
                    FFVector3 rightVector = rot1 * FFVector3.right * _random.RandSingleRange(-radius - areaRange, radius + areaRange);
                    startPosition = forwardVector + rightVector;
                    break;
                case EffectAreaType.Sector:
                    // Sector: a forward distance as for the rectangle, then a yaw of areaRange *
                    // (draw - 0.5) * 360 degrees. For draws between 0 and 1, areaRange 0.5 spans
                    // plus or minus 90 degrees.
                    FFVector3 forward = rot1 * FFVector3.forward*_random.RandSingleRange(radius, radius + areaRadius);
                    float deg = areaRange*(_random.RandSingle() - 0.5f)*360;
                    FFQuaternion rot = FFQuaternion.AngleAxis(deg, FFVector3.up);
                    startPosition = rot * forward;
                    break;
                case EffectAreaType.Ring:
                    // Ring: a distance from radius + areaRange out to radius + areaRadius, so here
                    // areaRange sets the inner edge and areaRadius the outer. The angle is drawn
                    // as for Circle.
                    var randVious = _random.RandSingleRange(radius + areaRange, radius + areaRadius);
                    var randTheta = (float)(_random.RandSingleRange(0, 1) * 2 * Math.PI);
                    startPosition.x = (float)(randVious * Math.Cos(randTheta));
                    startPosition.z = (float)(randVious * Math.Sin(randTheta));
                    break;
            }
            startPosition.y = 0; // 怕有浮点误差
            // The random offset is added to the centre first. rot1 then turns only the configured
            // offset, and the ground snap applies to the total.
            return CalcBasePosition(startPosition + referencePosition, rot1, offset, onGround);
        }

        // 计算跟随方向
        private FFVector3 CalcFollowDirection(SubCasterReferenceType referenceType, FFVector3 offset)
        {
            // Rotates the offset by the reference actor's current rotation. If that actor is
            // unavailable the result stays zero, and an unknown reference type throws.
            FFVector3 direction = FFVector3.zero;

            switch (referenceType)
            {
                case SubCasterReferenceType.Caster:
                    if (CasterAvailable)
                    {
                        direction = _caster.GetActorRotation() * offset;
                    }
                    break;
                case SubCasterReferenceType.Receiver:
                    if (TargetAvailable)
                    {
                        direction = _receiver.GetActorRotation() * offset;
                    }
                    break;
                case SubCasterReferenceType.Stage:
                    direction = offset;
                    break;
                default:
                        throw new ArgumentOutOfRangeException("referenceType", referenceType, null);
            }

            return direction;
        }

        // 计算弹道初始化方向 ，Init中执行一次（没有更新这个方向的需求）
        private FFVector3 CalcStartDirection(SubCasterPositionOrDirectionSearchMethod method,
            SubCasterReferenceType referenceType, FFVector3 offset)
        {
            // Stage returns the offset before the method is examined. FixAtSkillCast uses the
            // rotations the skill recorded. Fix, Follow and Random use current actor rotations,
            // falling back to the caster's when the receiver is gone. SubCasterDestination yields
            // zero.
            FFVector3 direction = FFVector3.zero;

            if (referenceType == SubCasterReferenceType.Stage)
            {
                return offset;
            }

            switch (method)
            {
                case SubCasterPositionOrDirectionSearchMethod.FixAtSkillCast:
                    switch (referenceType)
                    {
                        case SubCasterReferenceType.Caster:
                            direction = _skill.CasterRotation * offset;
                            break;
                        case SubCasterReferenceType.Receiver:
                            direction = _skill.ReceiverRotation * offset;
                            break;
                    }
                    break;
                case SubCasterPositionOrDirectionSearchMethod.Fix:
                case SubCasterPositionOrDirectionSearchMethod.Follow:
                case SubCasterPositionOrDirectionSearchMethod.Random:
                    switch (referenceType)
                    {
                        case SubCasterReferenceType.Caster:
                            direction = _caster.GetActorRotation() * offset;
                            break;
                        case SubCasterReferenceType.Receiver:
                            if (TargetAvailable)
                            {
                                direction = _receiver.GetActorRotation() * offset;
                            }
                            else
                            {
                                direction = _caster.GetActorRotation() * offset;
                            }
                            break;
                    }
                    break;
                case SubCasterPositionOrDirectionSearchMethod.SubCasterDestination:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("method", method, null);
            }

            return direction;
        }

        //============================位置计算方法
        private FFVector3 CalcFixAtSkillCastPosition(SubCasterReferenceType referenceType, bool unityPos,
            FFVector3 offset, bool onGround)
        {
            // Starts from the position the skill recorded at cast time and adds the attach bone's
            // local offset when a character is known. The configured offset is then applied in the
            // actor's current rotation.
            FFVector3 pos = FFVector3.zero;
            switch (referenceType)
            {
                case SubCasterReferenceType.Caster:
                    FFVector3 casterLocalPos = _skill.CasterPosition;
                    if (_casterCharacter != null)
                    {
                        // The bone's local offset is added to the recorded position rather than
                        // using a live world bone position, so the base stays where the cast
                        // happened.
                        casterLocalPos += GetActorBoneLocalPosition(_casterCharacter, _data.StartAttachBone, unityPos);
                    }

                    pos = CalcBasePosition(casterLocalPos,
                        _caster.GetActorRotation(), offset, onGround);
                    break;
                case SubCasterReferenceType.Receiver:
                    // skill 记录位置作为基准
                    FFVector3 receiverLocalPos = _skill.ReceiverPosition;
                    if (_receiverCharacter != null)
                    {
                        receiverLocalPos += GetActorBoneLocalPosition(_receiverCharacter, _data.TargetAttachBone,
                            unityPos);
                    }

                    // The recorded receiver base is used only while the receiver is still
                    // available. Otherwise the same caster-based fallbacks as the other Calc
                    // methods apply, and a fallback value that matches no case leaves zero.
                    if (TargetAvailable)
                    {
                        pos = CalcBasePosition(receiverLocalPos,
                            _receiver.GetActorRotation(), offset, onGround);
                    }
                    else
                    {
                        switch (_data.ReceiverPositionInitLostReceiverSearchReceiverPositionMethod)
                        {
                            case SubCasterInitLostReceiverSearchReceiverPositionMethod
                                .CasterFrontInfinityPosition:
                                pos = CalcBasePosition(
                                    GetActorPosition(_caster, _data.StartAttachBone, unityPos)
                                    , _caster.GetActorRotation(), new FFVector3(0, 0, 10000), onGround);

                                break;
                            case SubCasterInitLostReceiverSearchReceiverPositionMethod.CasterOffsetPosition:
                                pos = CalcBasePosition(
                                    GetActorPosition(_caster, _data.StartAttachBone, unityPos)
                                    , _caster.GetActorRotation(), _data.ReceiverPositionInitLostReceiverCasterOffset,
                                    onGround);
                                break;
                        }
                    }
                    break;
                case SubCasterReferenceType.Stage:
                    pos = offset;
                    break;
            }
            return pos;
        }

        // 固定起始位置
        private FFVector3 CalcFixPosition(SubCasterReferenceType referenceType, bool unityPos, FFVector3 offset,
            bool onGround)
        {
            // Same body as CalcInitFollowPosition: the actor's current bone or position plus the
            // rotated offset. The Fix and Follow methods differ only in that UpdateFollowTranform
            // later recomputes the Follow values.
            FFVector3 pos = FFVector3.zero;
            switch (referenceType)
            {
                case SubCasterReferenceType.Caster:
                    pos = CalcBasePosition(GetActorPosition(_caster, _data.StartAttachBone, unityPos),
                        _caster.GetActorRotation(), offset, onGround);
                    break;
                case SubCasterReferenceType.Receiver:
                    if (TargetAvailable)
                    {
                        pos = CalcBasePosition(GetActorPosition(_receiver, _data.TargetAttachBone, unityPos),
                            _receiver.GetActorRotation(), offset, onGround);
                    }
                    else//20160919增加目标不存在判定
                    {
                        switch (_data.ReceiverPositionInitLostReceiverSearchReceiverPositionMethod)
                        {
                            case SubCasterInitLostReceiverSearchReceiverPositionMethod
                                .CasterFrontInfinityPosition:
                                pos = CalcBasePosition(
                                    GetActorPosition(_caster, _data.StartAttachBone, unityPos)
                                    , _caster.GetActorRotation(), new FFVector3(0, 0, 10000), onGround);

                                break;
                            case SubCasterInitLostReceiverSearchReceiverPositionMethod.CasterOffsetPosition:
                                pos = CalcBasePosition(
                                    GetActorPosition(_caster, _data.StartAttachBone, unityPos)
                                    , _caster.GetActorRotation(), _data.ReceiverPositionInitLostReceiverCasterOffset,
                                    onGround);
                                break;
                        }
                    }
                    break;
                case SubCasterReferenceType.Stage:
                    pos = offset;
                    break;
            }
            return pos;
        }

        // 初始化位置为玩家/怪物的状态 实际上最好叫Attachment Position
        private FFVector3 CalcInitFollowPosition(SubCasterReferenceType referenceType, bool unityPos, FFVector3 offset,
            bool onGround)
        {
            // Gives the initial value for Follow. Later values come from CalcFollowPosition, whose
            // lost-actor fallbacks include more options than the ones here.
            FFVector3 pos = FFVector3.zero;
            switch (referenceType)
            {
                case SubCasterReferenceType.Caster:
                    pos = CalcBasePosition(GetActorPosition(_caster, _data.StartAttachBone, unityPos),
                        _caster.GetActorRotation(), offset, onGround);
                    break;
                case SubCasterReferenceType.Receiver:
                    if (TargetAvailable)
                    {
                        pos = CalcBasePosition(GetActorPosition(_receiver, _data.TargetAttachBone, unityPos),
                            _receiver.GetActorRotation(), offset, onGround);
                    }
                    else //20160919增加目标不存在判定
                    {
                        switch (_data.ReceiverPositionInitLostReceiverSearchReceiverPositionMethod)
                        {
                            case SubCasterInitLostReceiverSearchReceiverPositionMethod
                                .CasterFrontInfinityPosition:
                                pos = CalcBasePosition(
                                    GetActorPosition(_caster, _data.StartAttachBone, unityPos)
                                    , _caster.GetActorRotation(), new FFVector3(0, 0, 10000), onGround);

                                break;
                            case SubCasterInitLostReceiverSearchReceiverPositionMethod.CasterOffsetPosition:
                                pos = CalcBasePosition(
                                    GetActorPosition(_caster, _data.StartAttachBone, unityPos)
                                    , _caster.GetActorRotation(), _data.ReceiverPositionInitLostReceiverCasterOffset,
                                    onGround);
                                break;
                        }
                    }
                    break;
                case SubCasterReferenceType.Stage:
                    pos = offset;
                    break;
            }
            return pos;
        }

        // 这个函数作用就是 skillcaster.getpos+rot*offset等同于resource参照系
        private FFVector3 CalcBasePosition(FFVector3 position, FFRotation1 rotation, FFVector3 offset,
            bool onGround = false)
        {
            // Example: position (1,0,2), a rotation facing along +X and offset (0,0,3) give
            // (4,0,2).
            FFVector3 res = position + rotation*offset;

            if (onGround)
            {
                FFRaycastHit output;
                // With onGround, the point is raised 10 units and a ray is cast straight down,
                // with 74 as its distance argument, against the scene and ground layers. On a hit
                // the point drops by the hit distance and lands on the surface, even if it began
                // up to 10 units below it. Without a hit it keeps the raised height.
                res.y = res.y + 10;
                if (Singleton<StageCollisionManager>.Instance.Raycast(res, -FFVector3.up, out output, 74f,
                    LayerConstants.SceneAndGroundLayerMask))
                {
                    res.y = res.y - output.distance;
                }
            }
            return res;
        }

        protected virtual FFVector3 GetActorPosition(ISkillActor actor, string bone, bool unityPos)
        {
            var character = actor as Character;
            // Bone lookup applies only to Character actors with a non-empty bone name. The Unity
            // view is consulted only when unityPos is set and the view's current model has the
            // bone; otherwise the logical character's bone position is used.
            if (character != null && !bone.IsNullOrEmpty())
            {
                if (unityPos)
                {
                    CharacterView view = Singleton<UnityStageModelViewSystem>.Instance.GetView(character);
                    if (view != null && view.CurModel.HasBone(bone))
                        return (FFVector3)view.GetBonePostion(bone);
                }
                return character.GetBonePostion(bone);
            }
            else
            {
                return actor.GetActorPosition();
            }
        }

        protected virtual FFVector3 GetActorBoneLocalPosition(Character c, string bone, bool unityPos)
        {
            // Returns the logical character's bone offset; the unityPos argument is not consulted
            // here.
            return c.GetBoneLocalPosition(bone);
        }

        //==============================================

        //======================== 在出生前设置的 出生后就不改变
        public void StartFly(float effectiveTime)
        {
            // Must follow Init. StartFly redefines the timer with effectiveTime, resets both
            // tracking flags, captures the launch axes from the current rotation, and drops any
            // curve so the next Bezier tick rebuilds it.
            Timer.Redefine(effectiveTime);

            _notTracking = false;
            _trackingOutRange = false;
            // _forward and _up are frozen here. Rotation changes during the flight do not move the
            // parabola axes.
            _forward = GetForward();
            _up = GetUp();
            _bezierCurve = null;
        }

        public void StopFly()
        {
            // Only drops the curve. The timer and the tracking flags keep their values until the
            // next StartFly.
            _bezierCurve = null;
        }

        public FFVector3 GetPosition()
        {
            return _position;
        }

        public FFQuaternion GetRotation()
        {
            return _rotation;
        }

        public FFVector3 GetForward()
        {
            return _rotation*FFVector3.forward;
        }

        //move move move ================================================
        public void SetPosition(FFVector3 pos)
        {
            _position = pos;
        }

        public virtual FFVector3 CalcFlyPosition(float deltaTime, SubCaster Content)
        {
            // The timer is increased before dispatch, so each trail formula already includes this
            // tick's deltaTime. The returned position is not stored here, but the tick methods do
            // update the rotation. Trail types without a branch return the current position.
            Timer.Increase(deltaTime);
            switch (Content.TrailType)
            {
                case SubCasterFlyType.None:
                    return _TickNonePosition(deltaTime);
                case SubCasterFlyType.Line:
                    return _TickLinePosition(deltaTime, Content);
                case SubCasterFlyType.Sin:
                    return _TickSinPosition(deltaTime, Content);
                case SubCasterFlyType.Parabola:
                    return _TickParabolaPosition(deltaTime, Content);
                case SubCasterFlyType.Vertical:
                    return _TickVerticalPosition(deltaTime, Content);
                case SubCasterFlyType.Circling:
                    return _TickCirclingPosition(deltaTime, Content);
                case SubCasterFlyType.Follow:
                    return _TickFollowPosition(deltaTime);
                case SubCasterFlyType.BezierCurve:
                    return _TickBezierCurvePosition(deltaTime, Content);
                case SubCasterFlyType.SimpleParabola:
                    return _TickSimpleParabolaPosition(deltaTime, Content);
                case SubCasterFlyType.Paralleline:
                case SubCasterFlyType.Quartic:
                case SubCasterFlyType.MoveAndWait:
                    // no realize
                    break;
                case SubCasterFlyType.Chain:
                    //move to subcaster 需要额外创建subcaster
                    break;
            }
            return GetPosition();
        }

        private FFVector3 GetUp()
        {
            return _rotation*FFVector3.up;
        }

        private FFVector3 GetRight()
        {
            return _rotation*FFVector3.right;
        }

        private void SetRotationH(FFVector3 dir)
        {
            // Flattens the direction onto the horizontal plane, dropping pitch. A purely vertical
            // or zero direction leaves the rotation unchanged.
            dir.y = 0;
            if (dir.sqrMagnitude > 0)
            {
                dir.Normalize();
                SetRotation(FFQuaternion.LookRotation(dir));
            }
        }

        private void SetRotation(FFVector3 dir)
        {
            // A zero-length direction keeps the previous facing and never reaches LookRotation.
            if (dir.sqrMagnitude > 0)
            {
                SetRotation(FFQuaternion.LookRotation(dir));
            }
        }

        private void SetRotation(FFQuaternion rot)
        {
            _rotation = rot;
        }

        private FFVector3 _TickNonePosition(float deltaTime)
        {
            // The None trail stays in place and keeps its facing.
            return GetPosition();
        }

        private FFVector3 _TickLinePosition(float deltaTime, SubCaster Content)
        {
            // Moves along the current forward at FlyRealSpeed(Timer.Current) * deltaTime. In To
            // mode the direction points straight at TargetPosition until a step would reach it,
            // then the projectile snaps there and stops re-aiming. In Tracking mode the direction
            // is blended toward the target while within FlyArgD of the start, and points directly
            // at it once past that range.
            FFVector3 dir = GetForward();
            switch (Content.Data.FlyTrackingType)
            {
                case SubCasterFlyTrackingType.None:
                    break;
                case SubCasterFlyTrackingType.To:
                    if (!_notTracking)
                    {
                        dir = TargetPosition - GetPosition();
                        float dist = dir.magnitude;
                        dir.Normalize();
                        //======如果当前移动距离 > 剩余距离 则直接移动过去 并同步保护方向
                        if (dist <= Content.FlyRealSpeed(Timer.Current)*deltaTime)
                        {
                            // _notTracking stays set, so later ticks keep moving along this final
                            // direction.
                            SetRotation(dir);
                            _notTracking = true;
                            return TargetPosition;
                        }
                    }
                    break;
                case SubCasterFlyTrackingType.Tracking:
                    dir = TargetPosition - GetPosition();
                    float distance = dir.magnitude;
                    dir.Normalize();

                    if (!_trackingOutRange)
                    {
                        // Range is measured on the X/Z plane only, so height changes do not end
                        // the turn phase.
                        FFVector3 p = GetPosition() - StartPosition;
                        FFVector2 l = new FFVector2(p.x, p.z);
                        if (l.magnitude < Content.FlyArgD)
                        {
                            // 平滑转向
                            float t = Content.FlyArgB + Content.FlyArgC*Timer.Current;
                            // The blend factor t = FlyArgB + FlyArgC * Timer.Current is clamped to
                            // [0,1]. For example, FlyArgB 0.1, FlyArgC 0.5 and Timer 1 give 0.6,
                            // placing the direction 60% of the way from the current forward to the
                            // target direction before normalising.
                            t = Math.Max(Math.Min(t, 1f), 0f);
                            dir = FFVector3.Lerp(GetForward(), dir, t);
                            dir.Normalize();
                        }
                        else
                        {
                            _trackingOutRange = true;
                        }
                    }

                    //======如果当前移动距离 > 剩余距离 则直接移动过去 并同步保护方向
                    if (distance <= Content.FlyRealSpeed(Timer.Current)*deltaTime)
                    {
                        // Tracking sets no latch. It snaps to the target on any tick that starts
                        // within one step of it.
                        SetRotation(dir);
                        return TargetPosition;
                    }
                    break;
            }
            SetRotation(dir);
            // Distance per tick is speed times deltaTime; for example, speed 20 and deltaTime 0.05
            // move 1 unit.
            return GetPosition() + dir*Content.FlyRealSpeed(Timer.Current)*deltaTime;
        }

        private FFVector3 _TickSinPosition(float deltaTime, SubCaster Content)
        {
            // Position is rebuilt from StartPosition each tick rather than accumulated. It is a
            // distance of FlySpeed * Timer along dir plus a sideways swing of sin(2π(FlyArgA *
            // Timer + FlyArgB)) * FlyAcceleration(Timer) along the current right axis. With a
            // tracking type, dir points from the start to the target raised by FlyArgA. The
            // rotation is not changed here.
            FFVector3 dir = GetForward();
            switch (Content.Data.FlyTrackingType)
            {
                case SubCasterFlyTrackingType.None:
                    break;
                case SubCasterFlyTrackingType.To:
                case SubCasterFlyTrackingType.Tracking:
                    dir = TargetPosition + new FFVector3(0, Content.FlyArgA, 0) - StartPosition;
                    dir.Normalize();
                    break;
            }
            float d = Content.FlySpeed*Timer.Current;
            float i = Content.FlyArgA*Timer.Current + Content.FlyArgB;
            double t = i*Math.PI*2;
            float g = (float) Math.Sin(t)*Content.FlyAcceleration(Timer.Current);
            return StartPosition + dir*d + GetRight()*g;
        }

        private FFVector3 _TickParabolaPosition(float deltaTime, SubCaster Content)
        {
            FFVector3 oldPos = GetPosition();
            switch (Content.Data.FlyTrackingType)
            {
                case SubCasterFlyTrackingType.None:
                    float f = Content.FlySpeed*Timer.Current;
                    float a = Content.FlyArgA;
                    float c = Content.FlyArgB;
                    if (c > 0)
                    {
                        // Height r = a - 4a(f - c/2)²/c² is 0 at f = 0 and at f = c, and peaks at
                        // a when f = c/2. For example, a 3, c 10 and f 2.5 give 3 - 0.75 = 2.25.
                        float r = -(f - c/2)*(f - c/2)*(4*a)/(c*c) + a;
                        FFVector3 normalForward = _forward*f + _up*r;
                        SetRotation(normalForward.normalized);
                        FFVector3 v = StartPosition + _forward*f + _up*r;

                        // The facing that remains is the step from the last stored position to v.
                        SetRotation(v - oldPos);

                        return v;
                    }
                    // A range FlyArgB that is zero or negative keeps the projectile where it is.
                    return GetPosition();
                case SubCasterFlyTrackingType.To:
                    FFVector3 targetPos = TargetPosition;
                    float dis = (targetPos - StartPosition).magnitude;
                    float speed = Content.FlySpeed;
                    FFVector3 direction = targetPos - StartPosition;
                    direction.Normalize();
                    float offset = speed*Timer.Current;
                    float c2 = Content.FlyArgA;
                    // Same arc shape, using the start-to-target distance as its range and FlyArgA
                    // as its peak height, laid along the straight start-to-target line.
                    float y = -(offset - dis/2)*(offset - dis/2)*(4*c2)/(dis*dis) + c2;
                    FFVector3 p = StartPosition + direction*offset + _up*y;

                    SetRotation(p - oldPos);

                    return p;
                case SubCasterFlyTrackingType.Tracking:
                    // Computes the same arc as To. Target movement reaches it only through
                    // TargetPosition, which UpdateFollowTranform refreshes for Follow
                    // destinations.
                    FFVector3 targetPos2 = TargetPosition;
                    float dis2 = (targetPos2 - StartPosition).magnitude;
                    float speed2 = Content.FlySpeed;
                    FFVector3 direction2 = targetPos2 - StartPosition;
                    direction2.Normalize();
                    float offset2 = speed2*Timer.Current;
                    float height = Content.FlyArgA;

                    float y2 = -(offset2 - dis2/2)*(offset2 - dis2/2)*(4*height)/(dis2*dis2) + height;
                    FFVector3 p2 = StartPosition + direction2*offset2 + _up*y2;

                    SetRotation(p2 - oldPos);
                    return p2;
                default:
                    return oldPos;
            }
        }

        private FFVector3 _TickVerticalPosition(float deltaTime, SubCaster Content)
        {
            // Rises along world up by FlySpeed per unit of time and leaves the rotation as it is.
            return GetPosition() + FFVector3.up*Content.FlySpeed*deltaTime;
        }

        private FFVector3 _TickCirclingPosition(float deltaTime, SubCaster Content)
        {
            // The offset from StartPosition is the cos and sin of 2π(FlyArgA * Timer + FlyArgB),
            // scaled by FlyAcceleration(Timer), along world forward and right. So FlyArgA gives
            // revolutions per unit of time and FlyAcceleration the radius.
            float f = Content.FlyArgA*Timer.Current + Content.FlyArgB;
            double d = f*Math.PI*2;
            float c = (float) Math.Cos(d)*Content.FlyAcceleration(Timer.Current);
            float y = (float) Math.Sin(d)*Content.FlyAcceleration(Timer.Current);
            // Separately, the facing yaws 360 * FlySpeed * Timer degrees from StartDirection; for
            // example, FlySpeed 0.5 after 1 unit of time turns it 180 degrees.
            FFQuaternion rot = FFQuaternion.AngleAxis(360*Content.FlySpeed*Timer.Current, FFVector3.up);
            FFVector3 dir = rot * StartDirection;
            SetRotationH(dir);
            return StartPosition + FFVector3.forward*c + FFVector3.right*y;
        }

        private FFVector3 _TickFollowPosition(float deltaTime)
        {
            // Pins the projectile to StartPosition and StartDirection, which UpdateFollowTranform
            // keeps current when they use Follow.
            SetRotation(StartDirection);
            return StartPosition;
        }

        private FFVector3 _TickBezierCurvePosition(float deltaTime, SubCaster Content)
        {
            // On the first tick of a flight the curve is built from StartInitPosition, then each
            // configured point resolved by its reference type, then optionally TargetPosition. A
            // Caster point is taken relative to the projectile's current pose, or its Init pose if
            // the caster is gone. A Receiver point is taken relative to the receiver's attach
            // bone, or its Init pose if the receiver is gone.
            if (_bezierCurve == null)
            {
                _bezierCurve = new BezierCurve();
                _bezierCurve.AddControlPoint(StartInitPosition);
                for (int i = 0; i < Content.Data.BezierCurvePoints.Count; i++)
                {
                    BezierCurvePoint data = Content.Data.BezierCurvePoints[i];
                    FFVector3 pos = data.Point;
                    switch (data.ReferenceType)
                    {
                        case SubCasterReferenceType.Caster:
                            if (Content.CasterAvailable)
                            {
                                pos = GetPosition() + GetRotation()*data.Point;
                            }
                            else
                            {
                                pos = StartInitPosition + FFQuaternion.LookRotation(StartInitDirection)*data.Point;
                            }
                            break;
                        case SubCasterReferenceType.Receiver:
                            if (Content.TargetAvailable)
                            {
                                pos = CalcBasePosition(
                                    GetActorPosition(Content.Receiver, Content.Data.TargetAttachBone, _useUnityPos),
                                    Content.Receiver.GetActorRotation(), data.Point);
                            }
                            else
                            {
                                pos = TargetInitPosition + TargetInitRotation*data.Point;
                            }
                            break;
                        case SubCasterReferenceType.Stage:
                            pos = data.Point;
                            break;
                    }
                    _bezierCurve.AddControlPoint(pos);
                }

                if (Content.Data.UseDestinationPositionAsLastBezierCurvePoint)
                {
                    _bezierCurve.AddControlPoint(TargetPosition);
                }
                // Start(0, 1) is called once, after all control points have been added.
                _bezierCurve.Start(0, 1);
            }

            if (!_bezierCurve.IsFinished())
            {
                // MoveStep receives a distance of speed times deltaTime and returns the next
                // point. The facing follows that step.
                float d = Content.FlyRealSpeed(Timer.Current)*deltaTime;
                FFVector3 pos = _bezierCurve.MoveStep(d);
                SetRotation((pos - GetPosition()).normalized);
                return pos;
            }
            // Once the curve is finished, movement continues as a Line trail using the current
            // facing and tracking mode.
            return _TickLinePosition(deltaTime, Content);
        }

        private FFVector3 _TickSimpleParabolaPosition(float deltaTime, SubCaster Content)
        {
            float f = Content.FlySpeed*Timer.Current;
            // Peak height is 4.905 * EffectiveTime², made positive by Abs; for example,
            // EffectiveTime 2 gives 19.62.
            float g = Math.Abs(-4.905f*Content.EffectiveTime*Content.EffectiveTime);
            float length = (TargetPosition - StartPosition).magnitude;
            FFVector3 forward = TargetPosition - StartPosition;
            forward.Normalize();
            // Same arc as Parabola over the current start-to-target distance: height 0 at the
            // start and end, and g at the midpoint.
            float h = -(f - length/2)*(f - length/2)*(4*g)/(length*length) + g;
            FFVector3 i = StartPosition + forward*f + _up*h;
            SetRotation(i - GetPosition());
            return i;
        }

        public Matrix4x4 GetLocalToWorldMatrix()
        {
            // Builds a Unity transform matrix from the current position and rotation with unit
            // scale, using explicit conversions to Unity types.
            return Matrix4x4.TRS((Vector3)_position, (Quaternion)_rotation, (Vector3)FFVector3.one);
        }
    }
}
