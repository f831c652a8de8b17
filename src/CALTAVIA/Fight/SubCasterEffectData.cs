/*
 * Holds the settings of a sub-caster effect, spawns sub-casters from them when a skill fires, and
 * moves those settings to and from a binary stream and an XML element. ProcessEffect picks
 * receivers by SearchTargetMethod: the parent receiver, the skill's receiver, or a pick from an
 * area collection around the caster. It hands each non-null pick, together with this data, to
 * SkillUtil.CreateSkillSubCaster. ReadBinary and WriteBinary visit the fields in one shared order
 * after the base class's fields, and ReadXml and WriteXml pair the same attribute names. The four
 * nested effect lists are sorted after every read and before every write, and Clone copies them
 * entry by entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 子施法者
    /// </summary>
    public class SubCasterEffectData : EffectData
    {
        /// <summary>
        /// 子施法者GFX路径
        /// </summary>
        private string gfxPath;

        /// <summary>
        /// 子施法者GFX路径
        /// </summary>
        public override string GFXPath
        {
            // The getter never returns null: a null field reads as "" and any other value comes
            // back trimmed, so "  a/b  " is returned as "a/b". WriteBinary and WriteXml both read
            // through this getter, so surrounding spaces are dropped on every save.
            get { return this.gfxPath == null ? "" : this.gfxPath.Trim(); }
            // Null is stored as "", so the field only holds null before the first assignment, and
            // the getter covers that case.
            protected set { this.gfxPath = value == null ? "" : value; }
        }

        /// <summary>
        /// 子施法者GFX时间
        /// </summary>
        public float GFXTime = 1f;

        /// <summary>
        /// 子施法者GFX可被删除时间
        /// </summary>
        public float GFXTimeToDisapper = 0;

        /// <summary>
        /// 子施法者使用Unity坐标系的位置
        /// </summary>
        public bool UseUnityPos = false;

        /// <summary>
        /// 起始位置挂接骨骼
        /// </summary>
        public string StartAttachBone = "";

        /// <summary>
        /// 搜索目标方式
        /// </summary>
        public SubCasterSearchTargetMethod SearchTargetMethod = SubCasterSearchTargetMethod.UseSkill;

        /// <summary>
        /// 条件ID
        /// </summary>
        public int ConditionID;

        /// <summary>
        /// 目标挂接骨骼
        /// </summary>
        public string TargetAttachBone = "";

        /// <summary>
        /// 目标位置查找方式
        /// </summary>
        public SubCasterPositionOrDirectionSearchMethod DestinationPositionSearchMethod =
            SubCasterPositionOrDirectionSearchMethod.Fix;

        /// <summary>
        /// 目标位置的参考类型
        /// </summary>
        public SubCasterReferenceType DestinationPositionReferenceType = SubCasterReferenceType.Receiver;

        /// <summary>
        /// 目标位置的位置偏移
        /// </summary>
        public FFVector3 DestinationPositionOffset = FFVector3.zero;

        /// <summary>
        /// 目标位置的搜索区域类型
        /// </summary>
        public EffectAreaType DestinationPositionSearchAreaType = EffectAreaType.None;

        /// <summary>
        /// 目标位置的搜索区域半径
        /// </summary>
        public float DestinationPositionSearchAreaRadius;

        /// <summary>
        /// 目标位置的搜索区域范围
        /// </summary>
        public float DestinationPositionSearchAreaRange;

        /// <summary>
        /// 起始位置查找方式
        /// </summary>
        public SubCasterPositionOrDirectionSearchMethod StartPositionSearchMethod =
            SubCasterPositionOrDirectionSearchMethod.Fix;

        /// <summary>
        /// 起始位置的参考类型
        /// </summary>
        public SubCasterReferenceType StartPositionReferenceType = SubCasterReferenceType.Caster;

        /// <summary>
        /// 起始位置的位置偏移
        /// </summary>
        public FFVector3 StartPositionOffset = FFVector3.zero;

        /// <summary>
        /// 起始位置的搜索区域类型
        /// </summary>
        public EffectAreaType StartPositionSearchAreaType = EffectAreaType.None;

        /// <summary>
        /// 起始位置的搜索区域半径
        /// </summary>
        public float StartPositionSearchAreaRadius;

        /// <summary>
        /// 起始位置的搜索区域范围
        /// </summary>
        public float StartPositionSearchAreaRange;

        /// <summary>
        /// 起始位置在地面
        /// </summary>
        public bool OnGround;

        /// <summary>
        /// 起始方向查找方式
        /// </summary>
        public SubCasterPositionOrDirectionSearchMethod StartDirectionSearchMethod =
            SubCasterPositionOrDirectionSearchMethod.Fix;

        /// <summary>
        /// 起始方向的参考类型
        /// </summary>
        public SubCasterReferenceType StartDirectionReferenceType = SubCasterReferenceType.Caster;

        /// <summary>
        /// 起始方向的偏移
        /// </summary>
        public FFVector3 StartDirectionOffset = FFVector3.forward;

        /// <summary>
        /// 起始方向的搜索角度范围
        /// </summary>
        public float AngleRange;

        /// <summary>
        /// 接受者初始丢失时搜索接受者位置的方式
        /// </summary>
        public SubCasterInitLostReceiverSearchReceiverPositionMethod ReceiverPositionInitLostReceiverSearchReceiverPositionMethod =
            SubCasterInitLostReceiverSearchReceiverPositionMethod.CasterFrontInfinityPosition;

        /// <summary>
        /// 接受者初始丢失时搜索接受者位置的方式 - 施法者朝向偏移
        /// </summary>
        public FFVector3 ReceiverPositionInitLostReceiverCasterOffset = FFVector3.zero;

        /// <summary>
        /// 接受者飞行丢失时搜索接受者位置的方式
        /// </summary>
        public SubCasterFlyLostReceiverSearchReceiverPositionMethod ReceiverPositionFlyLostReceiverSearchReceiverPositionMethod =
            SubCasterFlyLostReceiverSearchReceiverPositionMethod.SubCasterFrontInfinityPosition;

        /// <summary>
        /// 接受者飞行丢失时搜索接受者位置的方式 - 施法者朝向偏移
        /// </summary>
        public FFVector3 ReceiverPositionFlyLostReceiverCasterOffset = FFVector3.zero;

        /// <summary>
        /// 施法者飞行丢失时搜索施法者位置
        /// </summary>
        public SubCasterFlyLostCasterSearchCasterPositionMethod CasterPositionFlyLostCasterSearchCasterPositionMethod =
            SubCasterFlyLostCasterSearchCasterPositionMethod.SubCasterFrontInfinityPosition;

        /// <summary>
        /// 物理表现半径
        /// </summary>
        public float PhysicsRadius = 1f;

        /// <summary>
        /// 缩放
        /// </summary>
        public float Scale = 1f;

        /// <summary>
        /// 缩放XYZ
        /// </summary>
        public FFVector3 ScaleXYZ = FFVector3.zero;

        /// <summary>
        /// 缩放系数
        /// </summary>
        public float ScaleFactor = 0;

        /// <summary>
        /// 数量
        /// </summary>
        public int Count = 1;

        /// <summary>
        /// 探测场景地面
        /// </summary>
        public bool DetectGround;

        /// <summary>
        /// 探测场景
        /// </summary>
        public bool DetectScene;

        /// <summary>
        /// 探测碰撞
        /// </summary>
        public bool DetectCollisions;

        /// <summary>
        /// 探测碰撞目标类型
        /// </summary>
        public int DetectCollisionsTargetType = 0;

        /// <summary>
        /// 探测目标碰撞
        /// </summary>
        public bool DetectTargetCollision;

        /// <summary>
        /// 探测到后消失
        /// </summary>
        public bool DisappearWhenDetected;

        /// <summary>
        /// 技能结束后消失
        /// </summary>
        public bool DisappearWhenSkillFinish;

        /// <summary>
        /// 探测碰撞的区域类型
        /// </summary>
        public EffectAreaType DetectCollisionsAreaType = EffectAreaType.None;

        /// <summary>
        /// 探测碰撞的区域半径
        /// </summary>
        public float DetectCollisionsAreaRadius;

        /// <summary>
        /// 探测碰撞的区域范围
        /// </summary>
        public float DetectCollisionsAreaRange;

        /// <summary>
        /// 飞行方式
        /// </summary>
        public SubCasterFlyType FlyType = SubCasterFlyType.None;

        /// <summary>
        /// 飞行追踪方式
        /// </summary>
        public SubCasterFlyTrackingType FlyTrackingType = SubCasterFlyTrackingType.None;

        /// <summary>
        /// 飞行速度
        /// </summary>
        public float FlySpeed = 1f;

        /// <summary>
        /// 飞行加速度
        /// </summary>
        public float FlyAcceleration;

        /// <summary>
        /// 飞行加速开始时间
        /// </summary>
        public float FlyAccelerateStartTime;

        /// <summary>
        /// 飞行加速结束时间
        /// </summary>
        public float FlyAccelerateEndTime = -1f;

        /// <summary>
        /// 飞行参数A
        /// </summary>
        public float FlyArgA = 1f;

        /// <summary>
        /// 飞行参数B
        /// </summary>
        public float FlyArgB = 1f;

        /// <summary>
        /// 飞行参数C
        /// </summary>
        public float FlyArgC;

        /// <summary>
        /// 飞行参数D
        /// </summary>
        public float FlyArgD;

        /// <summary>
        /// 贝塞尔曲线点（不含初始点）
        /// </summary>
        public List<BezierCurvePoint> BezierCurvePoints = new List<BezierCurvePoint>();

        /// <summary>
        /// 使用目标位置作为贝塞尔曲线最后一个点
        /// </summary>
        public bool UseDestinationPositionAsLastBezierCurvePoint = true;

        /// <summary>
        /// 碰撞效果
        /// </summary>
        public List<EffectData> CollisionEffectData = new List<EffectData>();

        /// <summary>
        /// 碰撞到的目标作为受击者
        /// </summary>
        public bool UseCollisionTargetAsReceiver = false;

        /// <summary>
        /// 开始效果
        /// </summary>
        public List<EffectData> StartEffectData = new List<EffectData>();

        /// <summary>
        /// 跳动效果
        /// </summary>
        public List<EffectData> TickEffectData = new List<EffectData>();

        /// <summary>
        /// 结束效果
        /// </summary>
        public List<EffectData> FinalEffectData = new List<EffectData>();

        /// <summary>
        /// 构造
        /// </summary>
        public SubCasterEffectData() :
            base(EffectType.SubCaster)
        {
        }

        /// <summary>
        /// 排序影响的效果数据
        /// </summary>
        public void SortEffectData()
        {
            // Each of the four lists is reordered with EffectData.Compare. ReadBinary and ReadXml
            // call this after loading, and WriteBinary and WriteXml call it before emitting the
            // lists, so the stored order and the in-memory order both follow the comparer rather
            // than the order entries were added.
            this.CollisionEffectData.Sort(EffectData.Compare);
            this.StartEffectData.Sort(EffectData.Compare);
            this.TickEffectData.Sort(EffectData.Compare);
            this.FinalEffectData.Sort(EffectData.Compare);
        }

        /// <summary>
        /// 使用父接受者
        /// </summary>
        /// <returns>使用父接受者</returns>
        public override bool UseParentReceiver()
        {
            // This override returns true unconditionally, whatever the search method or
            // configuration.
            return true;
        }

        /// <summary>
        /// 处理效果
        /// </summary>
        /// <param name="skill">施法的技能</param>
        /// <param name="caster">施法者</param>
        /// <param name="receiver">接受者</param>
        /// <param name="watch"></param>
        /// <returns></returns>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // The alias only shortens field access below; effect and this are the same object
            // throughout the method.
            var effect = this;

            // The receivers found by the search go here, and each non-null one gets its own
            // sub-caster. The parent receiver's ID is taken next, with 0 standing in when there is
            // no receiver, so the "without parent" searches skip an entry whose ID is 0 in that
            // case.
            var receivers = new List<ISkillReceiver>();

            // 记录父接受者ID
            int parentReceiverId = (receiver == null ? 0 : receiver.GetID());

            // 得到目标
            switch (effect.SearchTargetMethod)
            {
                // 父接受者
                case SubCasterSearchTargetMethod.UseParent:
                {
                    // The receiver passed in is added as is, with no area search. The creation
                    // loop below filters it out if it is null.
                    receivers.Add(receiver);
                }
                    break;
                // 技能关联的接受者
                case SubCasterSearchTargetMethod.UseSkill:
                {
                    // This uses the receiver held by the skill rather than the one passed to this
                    // call.
                    receivers.Add(skill.Receiver);
                }
                    break;
                // 范围内的目标 (随机，最近，满足条件的)
                default:
                {
                    // 采集目标
                    using (var receiverCollection = SkillReceiverCollector.Collect(caster.GetActorPosition(),
                        caster.GetActorPosition(), caster, (EffectTargetType) effect.TargetType, effect.AreaType,
                        effect.AreaRadius, effect.AreaRange, (HeroElement) effect.ElementType, effect.IgnoreTargetable))
                    {
                        // Every other search method collects candidates around the caster's
                        // position, which is passed as both position arguments, filtered by the
                        // base class's target type, area, element and targetable settings. With an
                        // empty collection nothing is added and the method returns false.
                        if (receiverCollection.Count > 0)
                        {
                            // Only the five methods below pick from the collection. Any other
                            // SearchTargetMethod value that reaches here adds nothing.
                            switch (effect.SearchTargetMethod)
                            {
                                // 随机
                                case SubCasterSearchTargetMethod.Random:
                                {
                                    // The drawn index is used directly on the collection, so the
                                    // random range has to stay within 0 to Count - 1. One
                                    // candidate is picked, not Count candidates.
                                    var index = FightRandomMan.Instance.RandomIntRange(0, receiverCollection.Count);
                                    // The pick is resolved again through its ID to a character
                                    // object and cast to ISkillReceiver. The Condition branches
                                    // below add the collection entry itself instead.
                                    receivers.Add((ISkillReceiver) Client.Character.Character.GetCharacter(
                                        receiverCollection[index].GetID()));
                                }
                                    break;
                                // 最近的距离
                                case SubCasterSearchTargetMethod.MinimalDistance:
                                {
                                    // -1 marks "none found yet" and float.MaxValue guarantees the
                                    // first measured distance replaces the start value.
                                    var receiverIndex = -1;
                                    var distance = float.MaxValue;
                                    for (var i = 0; i < receiverCollection.Count; ++i)
                                    {
                                        var dis = FFVector3.Distance(receiverCollection[i].GetActorPosition(),
                                            caster.GetActorPosition());
                                        // The comparison is strict, so on a tie the earlier entry
                                        // wins. With distances 5, 3, 3 the index ends at 1.
                                        if (distance > dis)
                                        {
                                            receiverIndex = i;
                                            distance = dis;
                                        }
                                    }

                                    // This is only false if no distance is below float.MaxValue,
                                    // for example when every distance is infinite or NaN.
                                    if (receiverIndex != -1)
                                    {
                                        receivers.Add((ISkillReceiver) Client.Character.Character.GetCharacter(
                                            receiverCollection[receiverIndex].GetID()));
                                    }
                                }
                                    break;
                                // 最近的距离(不包含父接受者)
                                case SubCasterSearchTargetMethod.MinimalDistanceWithoutParentTarget:
                                {
                                    // This search is the same as the nearest-distance search,
                                    // except that the entry whose ID matches parentReceiverId is
                                    // never chosen.
                                    var receiverIndex = -1;
                                    var distance = float.MaxValue;
                                    for (var i = 0; i < receiverCollection.Count; ++i)
                                    {
                                        // 跳过父接受者
                                        if (receiverCollection[i].GetID() == parentReceiverId)
                                        {
                                            // For candidates with IDs 7 (distance 2) and 9
                                            // (distance 4) and a parent ID of 7, ID 7 is skipped
                                            // and ID 9 is picked. If the parent is the only
                                            // candidate, nothing is added.
                                            continue;
                                        }

                                        var dis = FFVector3.Distance(receiverCollection[i].GetActorPosition(),
                                            caster.GetActorPosition());
                                        if (distance > dis)
                                        {
                                            receiverIndex = i;
                                            distance = dis;
                                        }
                                    }

                                    if (receiverIndex != -1)
                                    {
                                        receivers.Add((ISkillReceiver) Client.Character.Character.GetCharacter(
                                            receiverCollection[receiverIndex].GetID()));
                                    }
                                }
                                    break;
                                // 满足条件
                                case SubCasterSearchTargetMethod.Condition:
                                {
                                    // Unlike the single-pick methods, every candidate that passes
                                    // the skill condition is added, so one call can produce
                                    // several sub-casters.
                                    for (var i = 0; i < receiverCollection.Count; ++i)
                                    {
                                        // Each candidate is tested by its ID against the
                                        // ConditionID field through the skill.
                                        if (skill.CheckCondition(receiverCollection[i].GetID(), effect.ConditionID))
                                        {
                                            receivers.Add(receiverCollection[i]);
                                        }
                                    }
                                }
                                    break;
                                // 满足条件(不包含父接受者)
                                case SubCasterSearchTargetMethod.ConditionWithoutParentTarget:
                                {
                                    // Both tests must hold, and the ID check comes first, so the
                                    // parent receiver is never passed to CheckCondition.
                                    for (var i = 0; i < receiverCollection.Count; ++i)
                                    {
                                        // 满足条件且不为父接受者
                                        if (receiverCollection[i].GetID() != parentReceiverId &&
                                            skill.CheckCondition(receiverCollection[i].GetID(), effect.ConditionID))
                                        {
                                            receivers.Add(receiverCollection[i]);
                                        }
                                    }
                                }
                                    break;
                            }
                        }
                    }
                }
                    break;
            }

            // 创建子施法者
            for (var i = 0; i < receivers.Count; ++i)
            {
                // Null entries are skipped, for example a null parent receiver in UseParent mode
                // or a skill with no receiver.
                if (receivers[i] != null)
                {
                    // One sub-caster is created per receiver, all sharing this data object, the
                    // skill, the caster and the watch flag.
                    SkillUtil.CreateSkillSubCaster(this, skill, caster, receivers[i], watch);
                }
            }

            // The result counts collected entries, not created sub-casters, so it is false exactly
            // when the search found nothing.
            return receivers.Count > 0;
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns>克隆的数据</returns>
        public override object Clone()
        {
            // The base class clone produces the copy. The lists assigned below are then replaced,
            // so the copy and the original do not share list instances.
            var data = (SubCasterEffectData) base.Clone();
            // Each Bezier point is cloned one by one, so editing a point on the copy leaves the
            // original's point unchanged.
            data.BezierCurvePoints = new List<BezierCurvePoint>();
            for (var i = 0; i < BezierCurvePoints.Count; ++i)
            {
                data.BezierCurvePoints.Add((BezierCurvePoint) BezierCurvePoints[i].Clone());
            }

            // Nested effect data is cloned recursively through each entry's own Clone. A nested
            // sub-caster therefore deep-copies its own lists in turn.
            data.CollisionEffectData = new List<EffectData>();
            for (var i = 0; i < CollisionEffectData.Count; ++i)
            {
                data.CollisionEffectData.Add((EffectData) CollisionEffectData[i].Clone());
            }

            // The start, tick and final lists are copied the same way as the collision list.
            data.StartEffectData = new List<EffectData>();
            for (var i = 0; i < StartEffectData.Count; ++i)
            {
                data.StartEffectData.Add((EffectData) StartEffectData[i].Clone());
            }

            data.TickEffectData = new List<EffectData>();
            for (var i = 0; i < TickEffectData.Count; ++i)
            {
                data.TickEffectData.Add((EffectData) TickEffectData[i].Clone());
            }

            data.FinalEffectData = new List<EffectData>();
            for (var i = 0; i < FinalEffectData.Count; ++i)
            {
                data.FinalEffectData.Add((EffectData) FinalEffectData[i].Clone());
            }

            return data;
        }

        /// <summary>
        /// 读取二进制
        /// </summary>
        /// <param name="reader">读取器</param>
        public override void ReadBinary(BinaryReader reader)
        {
            // The base fields come first in the stream, so this read must run before any field of
            // this class is read, matching WriteBinary.
            base.ReadBinary(reader);

            // From here on the field order must match WriteBinary exactly. Inserting, removing or
            // reordering one read shifts every later value and corrupts the rest of the record.
            this.GFXPath = reader.ReadString();
            this.GFXTime = reader.ReadSingle();
            this.GFXTimeToDisapper = reader.ReadSingle();
            this.UseUnityPos = reader.ReadBoolean();
            this.StartAttachBone = reader.ReadString();
            // Enum values are stored as Int32 and cast back without range checks, so an unknown
            // number becomes an enum value that no switch case handles.
            this.SearchTargetMethod = (SubCasterSearchTargetMethod) reader.ReadInt32();
            this.ConditionID = reader.ReadInt32();
            this.TargetAttachBone = reader.ReadString();
            this.DestinationPositionSearchMethod = (SubCasterPositionOrDirectionSearchMethod) reader.ReadInt32();
            this.DestinationPositionReferenceType = (SubCasterReferenceType) reader.ReadInt32();
            // A vector is three consecutive singles in x, y, z order. C# evaluates constructor
            // arguments left to right, which keeps that order.
            this.DestinationPositionOffset = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            this.DestinationPositionSearchAreaType = (EffectAreaType) reader.ReadInt32();
            this.DestinationPositionSearchAreaRadius = reader.ReadSingle();
            this.DestinationPositionSearchAreaRange = reader.ReadSingle();
            this.StartPositionSearchMethod = (SubCasterPositionOrDirectionSearchMethod) reader.ReadInt32();
            this.StartPositionReferenceType = (SubCasterReferenceType) reader.ReadInt32();
            this.StartPositionOffset = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            this.StartPositionSearchAreaType = (EffectAreaType) reader.ReadInt32();
            this.StartPositionSearchAreaRadius = reader.ReadSingle();
            this.StartPositionSearchAreaRange = reader.ReadSingle();
            this.OnGround = reader.ReadBoolean();
            this.StartDirectionSearchMethod = (SubCasterPositionOrDirectionSearchMethod) reader.ReadInt32();
            this.StartDirectionReferenceType = (SubCasterReferenceType) reader.ReadInt32();
            this.StartDirectionOffset = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            this.AngleRange = reader.ReadSingle();
            this.ReceiverPositionInitLostReceiverSearchReceiverPositionMethod =
                (SubCasterInitLostReceiverSearchReceiverPositionMethod) reader.ReadInt32();
            this.ReceiverPositionInitLostReceiverCasterOffset = new FFVector3(reader.ReadSingle(), reader.ReadSingle(),
                reader.ReadSingle());
            this.ReceiverPositionFlyLostReceiverSearchReceiverPositionMethod =
                (SubCasterFlyLostReceiverSearchReceiverPositionMethod) reader.ReadInt32();
            this.ReceiverPositionFlyLostReceiverCasterOffset = new FFVector3(reader.ReadSingle(), reader.ReadSingle(),
                reader.ReadSingle());
            this.CasterPositionFlyLostCasterSearchCasterPositionMethod =
                (SubCasterFlyLostCasterSearchCasterPositionMethod) reader.ReadInt32();
            this.PhysicsRadius = reader.ReadSingle();
            this.Scale = reader.ReadSingle();
            this.ScaleXYZ = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            this.ScaleFactor = reader.ReadSingle();
            // Count is read into the field here, but ProcessEffect does not use it.
            this.Count = reader.ReadInt32();
            this.DetectGround = reader.ReadBoolean();
            this.DetectScene = reader.ReadBoolean();
            this.DetectCollisions = reader.ReadBoolean();
            this.DetectCollisionsTargetType = reader.ReadInt32();
            this.DetectTargetCollision = reader.ReadBoolean();
            this.DisappearWhenDetected = reader.ReadBoolean();
            this.DisappearWhenSkillFinish = reader.ReadBoolean();
            this.DetectCollisionsAreaType = (EffectAreaType) reader.ReadInt32();
            this.DetectCollisionsAreaRadius = reader.ReadSingle();
            this.DetectCollisionsAreaRange = reader.ReadSingle();
            this.FlyType = (SubCasterFlyType) reader.ReadInt32();
            this.FlyTrackingType = (SubCasterFlyTrackingType) reader.ReadInt32();
            this.FlySpeed = reader.ReadSingle();
            this.FlyAcceleration = reader.ReadSingle();
            this.FlyAccelerateStartTime = reader.ReadSingle();
            this.FlyAccelerateEndTime = reader.ReadSingle();
            this.FlyArgA = reader.ReadSingle();
            this.FlyArgB = reader.ReadSingle();
            this.FlyArgC = reader.ReadSingle();
            this.FlyArgD = reader.ReadSingle();

            // A list is stored as an Int32 count followed by that many entries. A count of 0 or
            // less reads no points.
            var count = reader.ReadInt32();
            for (var i = 0; i < count; ++i)
            {
                // Object initializer assignments run in the order written, so the Int32 reference
                // type is read before the three point singles. This matches the order WriteBinary
                // emits them.
                this.BezierCurvePoints.Add(new BezierCurvePoint
                {
                    ReferenceType = (SubCasterReferenceType) reader.ReadInt32(),
                    Point = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle())
                });
            }

            // This flag sits between the Bezier points and the collision effects in the stream.
            // Its position matters as much as its value.
            this.UseDestinationPositionAsLastBezierCurvePoint = reader.ReadBoolean();

            count = reader.ReadInt32();
            for (var i = 0; i < count; ++i)
            {
                // The factory reads one nested effect record. A null result is not added to the
                // list, so the list can end up shorter than the stored count.
                var effectData = EffectDataFactory.CreateReadBinary(reader);
                if (effectData != null)
                {
                    this.CollisionEffectData.Add(effectData);
                }
            }

            // This boolean sits between the collision list and the start list, matching
            // WriteBinary.
            this.UseCollisionTargetAsReceiver = reader.ReadBoolean();

            // The start, tick and final lists follow, each as a count and then its nested records,
            // in the same order WriteBinary uses.
            count = reader.ReadInt32();
            for (var i = 0; i < count; ++i)
            {
                var effectData = EffectDataFactory.CreateReadBinary(reader);
                if (effectData != null)
                {
                    this.StartEffectData.Add(effectData);
                }
            }

            count = reader.ReadInt32();
            for (var i = 0; i < count; ++i)
            {
                var effectData = EffectDataFactory.CreateReadBinary(reader);
                if (effectData != null)
                {
                    this.TickEffectData.Add(effectData);
                }
            }

            // After the final list is read, the four lists are sorted so their order follows
            // EffectData.Compare whatever order the stream held.
            count = reader.ReadInt32();
            for (var i = 0; i < count; ++i)
            {
                var effectData = EffectDataFactory.CreateReadBinary(reader);
                if (effectData != null)
                {
                    this.FinalEffectData.Add(effectData);
                }
            }

            // 排序
            this.SortEffectData();
        }

        /// <summary>
        /// 写到二进制
        /// </summary>
        /// <param name="writer">写入器</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            // The base class writes its fields first, which is the prefix ReadBinary expects.
            base.WriteBinary(writer);

            // The getter's trimmed, non-null value is written, so BinaryWriter always gets a
            // string. Every write below mirrors the read order in ReadBinary.
            writer.Write(this.GFXPath);
            writer.Write(this.GFXTime);
            writer.Write(this.GFXTimeToDisapper);
            writer.Write(this.UseUnityPos);
            writer.Write(this.StartAttachBone);
            writer.Write((int) this.SearchTargetMethod);
            writer.Write(this.ConditionID);
            writer.Write(this.TargetAttachBone);
            writer.Write((int) this.DestinationPositionSearchMethod);
            writer.Write((int) this.DestinationPositionReferenceType);
            // Vectors are flattened to three singles in x, y, z order, which is what the
            // three-argument read in ReadBinary expects.
            writer.Write(this.DestinationPositionOffset.x);
            writer.Write(this.DestinationPositionOffset.y);
            writer.Write(this.DestinationPositionOffset.z);
            writer.Write((int) this.DestinationPositionSearchAreaType);
            writer.Write(this.DestinationPositionSearchAreaRadius);
            writer.Write(this.DestinationPositionSearchAreaRange);
            writer.Write((int) this.StartPositionSearchMethod);
            writer.Write((int) this.StartPositionReferenceType);
            writer.Write(this.StartPositionOffset.x);
            writer.Write(this.StartPositionOffset.y);
            writer.Write(this.StartPositionOffset.z);
            writer.Write((int) this.StartPositionSearchAreaType);
            writer.Write(this.StartPositionSearchAreaRadius);
            writer.Write(this.StartPositionSearchAreaRange);
            writer.Write(this.OnGround);
            writer.Write((int) this.StartDirectionSearchMethod);
            writer.Write((int) this.StartDirectionReferenceType);
            writer.Write(this.StartDirectionOffset.x);
            writer.Write(this.StartDirectionOffset.y);
            writer.Write(this.StartDirectionOffset.z);
            writer.Write(this.AngleRange);
            writer.Write((int) this.ReceiverPositionInitLostReceiverSearchReceiverPositionMethod);
            writer.Write(this.ReceiverPositionInitLostReceiverCasterOffset.x);
            writer.Write(this.ReceiverPositionInitLostReceiverCasterOffset.y);
            writer.Write(this.ReceiverPositionInitLostReceiverCasterOffset.z);
            writer.Write((int) this.ReceiverPositionFlyLostReceiverSearchReceiverPositionMethod);
            writer.Write(this.ReceiverPositionFlyLostReceiverCasterOffset.x);
            writer.Write(this.ReceiverPositionFlyLostReceiverCasterOffset.y);
            writer.Write(this.ReceiverPositionFlyLostReceiverCasterOffset.z);
            writer.Write((int) this.CasterPositionFlyLostCasterSearchCasterPositionMethod);
            writer.Write(this.PhysicsRadius);
            writer.Write(this.Scale);
            writer.Write(this.ScaleXYZ.x);
            writer.Write(this.ScaleXYZ.y);
            writer.Write(this.ScaleXYZ.z);
            writer.Write(this.ScaleFactor);
            writer.Write(this.Count);
            writer.Write(this.DetectGround);
            writer.Write(this.DetectScene);
            writer.Write(this.DetectCollisions);
            writer.Write(this.DetectCollisionsTargetType);
            writer.Write(this.DetectTargetCollision);
            writer.Write(this.DisappearWhenDetected);
            writer.Write(this.DisappearWhenSkillFinish);
            writer.Write((int) this.DetectCollisionsAreaType);
            writer.Write(this.DetectCollisionsAreaRadius);
            writer.Write(this.DetectCollisionsAreaRange);
            writer.Write((int) this.FlyType);
            writer.Write((int) this.FlyTrackingType);
            writer.Write(this.FlySpeed);
            writer.Write(this.FlyAcceleration);
            writer.Write(this.FlyAccelerateStartTime);
            writer.Write(this.FlyAccelerateEndTime);
            writer.Write(this.FlyArgA);
            writer.Write(this.FlyArgB);
            writer.Write(this.FlyArgC);
            writer.Write(this.FlyArgD);

            // The count is written before the entries so ReadBinary knows how many to read. Each
            // entry is an Int32 reference type followed by three singles.
            writer.Write(this.BezierCurvePoints.Count);
            foreach (var bezierCurvePoint in this.BezierCurvePoints)
            {
                writer.Write((int) bezierCurvePoint.ReferenceType);
                writer.Write(bezierCurvePoint.Point.x);
                writer.Write(bezierCurvePoint.Point.y);
                writer.Write(bezierCurvePoint.Point.z);
            }

            // This flag goes between the Bezier points and the collision list, where ReadBinary
            // reads it.
            writer.Write(this.UseDestinationPositionAsLastBezierCurvePoint);

            // 排序
            this.SortEffectData();

            // The sort just before this line reorders the live lists, so writing also changes this
            // object's list order to the comparer order.
            writer.Write(this.CollisionEffectData.Count);
            foreach (var effectData in this.CollisionEffectData)
            {
                // Each nested entry writes its own base and subclass fields, which
                // EffectDataFactory.CreateReadBinary reads back on load.
                effectData.WriteBinary(writer);
            }

            // This flag goes between the collision list and the start list, where ReadBinary reads
            // it.
            writer.Write(this.UseCollisionTargetAsReceiver);

            // The start, tick and final lists each go out as a count followed by their nested
            // records, in the order ReadBinary reads them.
            writer.Write(this.StartEffectData.Count);
            foreach (var effectData in this.StartEffectData)
            {
                effectData.WriteBinary(writer);
            }

            writer.Write(this.TickEffectData.Count);
            foreach (var effectData in this.TickEffectData)
            {
                effectData.WriteBinary(writer);
            }

            writer.Write(this.FinalEffectData.Count);
            foreach (var effectData in this.FinalEffectData)
            {
                effectData.WriteBinary(writer);
            }
        }

        /// <summary>
        /// 读取XML
        /// </summary>
        /// <param name="element"></param>
        public override void ReadXml(XmlElement element)
        {
            // The base class reads its attributes from the same element before the attributes of
            // this class are read.
            base.ReadXml(element);

            // Each scalar field is read from an attribute of the same name, except the three noted
            // below. WriteXml uses the same names.
            this.GFXPath = XmlIO.ImportStringAttribute(element, "GFXPath");
            this.GFXTime = XmlIO.ImportSingleAttribute(element, "GFXTime");
            this.GFXTimeToDisapper = XmlIO.ImportSingleAttribute(element, "GFXTimeToDisapper");
            this.UseUnityPos = XmlIO.ImportBooleanAttribute(element, "UseUnityPos");
            this.StartAttachBone = XmlIO.ImportStringAttribute(element, "StartAttachBone");
            // The integer is cast to the enum with no range check, as in ReadBinary.
            this.SearchTargetMethod = (SubCasterSearchTargetMethod) XmlIO.ImportInt32Attribute(element, "SearchTargetMethod");
            this.ConditionID = XmlIO.ImportInt32Attribute(element, "ConditionID");
            this.TargetAttachBone = XmlIO.ImportStringAttribute(element, "TargetAttachBone");
            this.DestinationPositionSearchMethod = (SubCasterPositionOrDirectionSearchMethod) XmlIO.ImportInt32Attribute(element, "DestinationPositionSearchMethod");
            this.DestinationPositionReferenceType = (SubCasterReferenceType) XmlIO.ImportInt32Attribute(element, "DestinationPositionReferenceType");
            // Vectors are single attributes, parsed and written by XmlIO.ImportVector3Attribute
            // and ExportAttribute.
            this.DestinationPositionOffset = XmlIO.ImportVector3Attribute(element, "DestinationPositionOffset");
            this.DestinationPositionSearchAreaType = (EffectAreaType) XmlIO.ImportInt32Attribute(element, "DestinationPositionSearchAreaType");
            this.DestinationPositionSearchAreaRadius = XmlIO.ImportSingleAttribute(element, "DestinationPositionSearchAreaRadius");
            this.DestinationPositionSearchAreaRange = XmlIO.ImportSingleAttribute(element, "DestinationPositionSearchAreaRange");
            this.StartPositionSearchMethod = (SubCasterPositionOrDirectionSearchMethod) XmlIO.ImportInt32Attribute(element, "StartPositionSearchMethod");
            this.StartPositionReferenceType = (SubCasterReferenceType) XmlIO.ImportInt32Attribute(element, "StartPositionReferenceType");
            this.StartPositionOffset = XmlIO.ImportVector3Attribute(element, "StartPositionOffset");
            this.StartPositionSearchAreaType = (EffectAreaType) XmlIO.ImportInt32Attribute(element, "StartPositionSearchAreaType");
            this.StartPositionSearchAreaRadius = XmlIO.ImportSingleAttribute(element, "StartPositionSearchAreaRadius");
            this.StartPositionSearchAreaRange = XmlIO.ImportSingleAttribute(element, "StartPositionSearchAreaRange");
            this.OnGround = XmlIO.ImportBooleanAttribute(element, "OnGround");
            this.StartDirectionSearchMethod = (SubCasterPositionOrDirectionSearchMethod) XmlIO.ImportInt32Attribute(element, "StartDirectionSearchMethod");
            this.StartDirectionReferenceType = (SubCasterReferenceType) XmlIO.ImportInt32Attribute(element, "StartDirectionReferenceType");
            this.StartDirectionOffset = XmlIO.ImportVector3Attribute(element, "StartDirectionOffset");
            this.AngleRange = XmlIO.ImportSingleAttribute(element, "AngleRange");
            this.ReceiverPositionInitLostReceiverSearchReceiverPositionMethod = (SubCasterInitLostReceiverSearchReceiverPositionMethod) XmlIO.ImportInt32Attribute(element, "ReceiverPositionInitLostReceiverSearchReceiverPositionMethod");
            this.ReceiverPositionInitLostReceiverCasterOffset = XmlIO.ImportVector3Attribute(element, "ReceiverPositionInitLostReceiverCasterOffset");
            this.ReceiverPositionFlyLostReceiverSearchReceiverPositionMethod = (SubCasterFlyLostReceiverSearchReceiverPositionMethod) XmlIO.ImportInt32Attribute(element, "ReceiverPositionFlyLostReceiverSearchReceiverPositionMethod");
            this.ReceiverPositionFlyLostReceiverCasterOffset = XmlIO.ImportVector3Attribute(element, "ReceiverPositionFlyLostReceiverCasterOffset");
            this.CasterPositionFlyLostCasterSearchCasterPositionMethod = (SubCasterFlyLostCasterSearchCasterPositionMethod) XmlIO.ImportInt32Attribute(element, "CasterPositionFlyLostCasterSearchCasterPositionMethod");
            this.PhysicsRadius = XmlIO.ImportSingleAttribute(element, "PhysicsRadius");
            this.Scale = XmlIO.ImportSingleAttribute(element, "Scale");
            this.ScaleXYZ = XmlIO.ImportVector3Attribute(element, "ScaleXYZ");
            this.ScaleFactor = XmlIO.ImportSingleAttribute(element, "ScaleFactor");
            this.Count = XmlIO.ImportInt32Attribute(element, "Count");
            // DetectGround is stored under the attribute name "DetectScene", and WriteXml writes
            // it under that same name.
            this.DetectGround = XmlIO.ImportBooleanAttribute(element, "DetectScene");
            // DetectScene is stored under "DetectScene2". Renaming either attribute in only one of
            // ReadXml and WriteXml swaps or drops these two flags.
            this.DetectScene = XmlIO.ImportBooleanAttribute(element, "DetectScene2");
            this.DetectCollisions = XmlIO.ImportBooleanAttribute(element, "DetectCollisions");
            this.DetectCollisionsTargetType = XmlIO.ImportInt32Attribute(element, "DetectCollisionsTargetType");
            this.DetectTargetCollision = XmlIO.ImportBooleanAttribute(element, "DetectTargetCollision");
            this.DisappearWhenDetected = XmlIO.ImportBooleanAttribute(element, "DisappearWhenDetected");
            // DisappearWhenSkillFinish is stored under "DisappearWhenSkillInterrupted", the same
            // name WriteXml uses.
            this.DisappearWhenSkillFinish = XmlIO.ImportBooleanAttribute(element, "DisappearWhenSkillInterrupted");
            this.DetectCollisionsAreaType = (EffectAreaType) XmlIO.ImportInt32Attribute(element, "DetectCollisionsAreaType");
            this.DetectCollisionsAreaRadius = XmlIO.ImportSingleAttribute(element, "DetectCollisionsAreaRadius");
            this.DetectCollisionsAreaRange = XmlIO.ImportSingleAttribute(element, "DetectCollisionsAreaRange");
            this.FlyType = (SubCasterFlyType) XmlIO.ImportInt32Attribute(element, "FlyType");
            this.FlyTrackingType = (SubCasterFlyTrackingType) XmlIO.ImportInt32Attribute(element, "FlyTrackingType");
            this.FlySpeed = XmlIO.ImportSingleAttribute(element, "FlySpeed");
            this.FlyAcceleration = XmlIO.ImportSingleAttribute(element, "FlyAcceleration");
            this.FlyAccelerateStartTime = XmlIO.ImportSingleAttribute(element, "FlyAccelerateStartTime");
            this.FlyAccelerateEndTime = XmlIO.ImportSingleAttribute(element, "FlyAccelerateEndTime");
            this.FlyArgA = XmlIO.ImportSingleAttribute(element, "FlyArgA");
            this.FlyArgB = XmlIO.ImportSingleAttribute(element, "FlyArgB");
            this.FlyArgC = XmlIO.ImportSingleAttribute(element, "FlyArgC");
            this.FlyArgD = XmlIO.ImportSingleAttribute(element, "FlyArgD");

            // The indexer returns the first child element with this name, or null if there is
            // none. Without the element, no points are added.
            var bezierCurvePointList = element["BezierCurvePoints"];
            if (bezierCurvePointList != null)
            {
                foreach (XmlNode node in bezierCurvePointList.ChildNodes)
                {
                    // Only children named "BezierCurvePoint" are read, so other child nodes such
                    // as comments or whitespace are skipped.
                    if (node.Name == "BezierCurvePoint")
                    {
                        // Each point element carries its reference type and its point as
                        // attributes, matching what WriteXml writes for a point.
                        var bezierCurvePoint = new BezierCurvePoint
                        {
                            ReferenceType = (SubCasterReferenceType) XmlIO.ImportInt32Attribute(node as XmlElement, "ReferenceType"),
                            Point = XmlIO.ImportVector3Attribute(node as XmlElement, "Point")
                        };

                        this.BezierCurvePoints.Add(bezierCurvePoint);
                    }
                }
            }

            // This flag is read from an attribute of the parent element, not from the
            // BezierCurvePoints child.
            this.UseDestinationPositionAsLastBezierCurvePoint = XmlIO.ImportBooleanAttribute(element, "UseDestinationPositionAsLastBezierCurvePoint");

            // Nested collision effects sit under a child element. Each "EffectData" child is
            // passed to the factory, and a null result is not added.
            var collisionEffectDataList = element["CollisionEffectData"];
            if (collisionEffectDataList != null)
            {
                foreach (XmlNode node in collisionEffectDataList.ChildNodes)
                {
                    if (node.Name == "EffectData")
                    {
                        var effectData = EffectDataFactory.CreateReadXml(node as XmlElement);
                        if (effectData != null)
                        {
                            this.CollisionEffectData.Add(effectData);
                        }
                    }
                }
            }

            // This flag is an attribute of the parent element, so its position relative to the
            // child elements does not matter in XML.
            this.UseCollisionTargetAsReceiver = XmlIO.ImportBooleanAttribute(element, "UseCollisionTargetAsReceiver");

            // The start, tick and final lists are each read from their own child element, in the
            // same way as the collision list.
            var startEffectDataList = element["StartEffectData"];
            if (startEffectDataList != null)
            {
                foreach (XmlNode node in startEffectDataList.ChildNodes)
                {
                    if (node.Name == "EffectData")
                    {
                        var effectData = EffectDataFactory.CreateReadXml(node as XmlElement);
                        if (effectData != null)
                        {
                            this.StartEffectData.Add(effectData);
                        }
                    }
                }
            }

            // Tick effects come from the TickEffectData child and are read like the collision
            // list.
            var tickEffectDataList = element["TickEffectData"];
            if (tickEffectDataList != null)
            {
                foreach (XmlNode node in tickEffectDataList.ChildNodes)
                {
                    if (node.Name == "EffectData")
                    {
                        var effectData = EffectDataFactory.CreateReadXml(node as XmlElement);
                        if (effectData != null)
                        {
                            this.TickEffectData.Add(effectData);
                        }
                    }
                }
            }

            // After final effects are read, the four lists are sorted so their order matches the
            // binary path.
            var finalEffectDataList = element["FinalEffectData"];
            if (finalEffectDataList != null)
            {
                foreach (XmlNode node in finalEffectDataList.ChildNodes)
                {
                    if (node.Name == "EffectData")
                    {
                        var effectData = EffectDataFactory.CreateReadXml(node as XmlElement);
                        if (effectData != null)
                        {
                            this.FinalEffectData.Add(effectData);
                        }
                    }
                }
            }

            // 排序
            this.SortEffectData();
        }

        /// <summary>
        /// 写到XML
        /// </summary>
        /// <param name="doc">Xml文档</param>
        /// <param name="element">元素</param>
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            // The base class writes its attributes onto this same element first.
            base.WriteXml(doc, element);

            // Every attribute name here must match the one ReadXml reads, or that value is lost on
            // reload.
            XmlIO.ExportAttribute(doc, element, "GFXPath", this.GFXPath);
            XmlIO.ExportAttribute(doc, element, "GFXTime", this.GFXTime);
            XmlIO.ExportAttribute(doc, element, "GFXTimeToDisapper", this.GFXTimeToDisapper);
            XmlIO.ExportAttribute(doc, element, "UseUnityPos", this.UseUnityPos);
            XmlIO.ExportAttribute(doc, element, "StartAttachBone", this.StartAttachBone);
            XmlIO.ExportAttribute(doc, element, "SearchTargetMethod", (int) this.SearchTargetMethod);
            XmlIO.ExportAttribute(doc, element, "ConditionID", this.ConditionID);
            XmlIO.ExportAttribute(doc, element, "TargetAttachBone", this.TargetAttachBone);
            XmlIO.ExportAttribute(doc, element, "DestinationPositionSearchMethod", (int) this.DestinationPositionSearchMethod);
            XmlIO.ExportAttribute(doc, element, "DestinationPositionReferenceType", (int) this.DestinationPositionReferenceType);
            // Each vector is written as one attribute, which ImportVector3Attribute reads back.
            XmlIO.ExportAttribute(doc, element, "DestinationPositionOffset", this.DestinationPositionOffset);
            XmlIO.ExportAttribute(doc, element, "DestinationPositionSearchAreaType", (int) this.DestinationPositionSearchAreaType);
            XmlIO.ExportAttribute(doc, element, "DestinationPositionSearchAreaRadius", this.DestinationPositionSearchAreaRadius);
            XmlIO.ExportAttribute(doc, element, "DestinationPositionSearchAreaRange", this.DestinationPositionSearchAreaRange);
            XmlIO.ExportAttribute(doc, element, "StartPositionSearchMethod", (int) this.StartPositionSearchMethod);
            XmlIO.ExportAttribute(doc, element, "StartPositionReferenceType", (int) this.StartPositionReferenceType);
            XmlIO.ExportAttribute(doc, element, "StartPositionOffset", this.StartPositionOffset);
            XmlIO.ExportAttribute(doc, element, "StartPositionSearchAreaType", (int) this.StartPositionSearchAreaType);
            XmlIO.ExportAttribute(doc, element, "StartPositionSearchAreaRadius", this.StartPositionSearchAreaRadius);
            XmlIO.ExportAttribute(doc, element, "StartPositionSearchAreaRange", this.StartPositionSearchAreaRange);
            XmlIO.ExportAttribute(doc, element, "OnGround", this.OnGround);
            XmlIO.ExportAttribute(doc, element, "StartDirectionSearchMethod", (int) this.StartDirectionSearchMethod);
            XmlIO.ExportAttribute(doc, element, "StartDirectionReferenceType", (int) this.StartDirectionReferenceType);
            XmlIO.ExportAttribute(doc, element, "StartDirectionOffset", this.StartDirectionOffset);
            XmlIO.ExportAttribute(doc, element, "AngleRange", this.AngleRange);
            XmlIO.ExportAttribute(doc, element, "ReceiverPositionInitLostReceiverSearchReceiverPositionMethod", (int) this.ReceiverPositionInitLostReceiverSearchReceiverPositionMethod);
            XmlIO.ExportAttribute(doc, element, "ReceiverPositionInitLostReceiverCasterOffset", this.ReceiverPositionInitLostReceiverCasterOffset);
            XmlIO.ExportAttribute(doc, element, "ReceiverPositionFlyLostReceiverSearchReceiverPositionMethod", (int) this.ReceiverPositionFlyLostReceiverSearchReceiverPositionMethod);
            XmlIO.ExportAttribute(doc, element, "ReceiverPositionFlyLostReceiverCasterOffset", this.ReceiverPositionFlyLostReceiverCasterOffset);
            XmlIO.ExportAttribute(doc, element, "CasterPositionFlyLostCasterSearchCasterPositionMethod", (int) this.CasterPositionFlyLostCasterSearchCasterPositionMethod);
            XmlIO.ExportAttribute(doc, element, "PhysicsRadius", this.PhysicsRadius);
            XmlIO.ExportAttribute(doc, element, "Scale", this.Scale);
            XmlIO.ExportAttribute(doc, element, "ScaleXYZ", this.ScaleXYZ);
            XmlIO.ExportAttribute(doc, element, "ScaleFactor", this.ScaleFactor);
            XmlIO.ExportAttribute(doc, element, "Count", this.Count);
            // DetectGround goes under "DetectScene", matching the read in ReadXml.
            XmlIO.ExportAttribute(doc, element, "DetectScene", this.DetectGround);
            // DetectScene goes under "DetectScene2", the name ReadXml reads it from.
            XmlIO.ExportAttribute(doc, element, "DetectScene2", this.DetectScene);
            XmlIO.ExportAttribute(doc, element, "DetectCollisions", this.DetectCollisions);
            XmlIO.ExportAttribute(doc, element, "DetectCollisionsTargetType", this.DetectCollisionsTargetType);
            XmlIO.ExportAttribute(doc, element, "DetectTargetCollision", this.DetectTargetCollision);
            XmlIO.ExportAttribute(doc, element, "DisappearWhenDetected", this.DisappearWhenDetected);
            // DisappearWhenSkillFinish goes under "DisappearWhenSkillInterrupted", matching
            // ReadXml.
            XmlIO.ExportAttribute(doc, element, "DisappearWhenSkillInterrupted", this.DisappearWhenSkillFinish);
            XmlIO.ExportAttribute(doc, element, "DetectCollisionsAreaType", (int) this.DetectCollisionsAreaType);
            XmlIO.ExportAttribute(doc, element, "DetectCollisionsAreaRadius", this.DetectCollisionsAreaRadius);
            XmlIO.ExportAttribute(doc, element, "DetectCollisionsAreaRange", this.DetectCollisionsAreaRange);
            XmlIO.ExportAttribute(doc, element, "FlyType", (int) this.FlyType);
            XmlIO.ExportAttribute(doc, element, "FlyTrackingType", (int) this.FlyTrackingType);
            XmlIO.ExportAttribute(doc, element, "FlySpeed", this.FlySpeed);
            XmlIO.ExportAttribute(doc, element, "FlyAcceleration", this.FlyAcceleration);
            XmlIO.ExportAttribute(doc, element, "FlyAccelerateStartTime", this.FlyAccelerateStartTime);
            XmlIO.ExportAttribute(doc, element, "FlyAccelerateEndTime", this.FlyAccelerateEndTime);
            XmlIO.ExportAttribute(doc, element, "FlyArgA", this.FlyArgA);
            XmlIO.ExportAttribute(doc, element, "FlyArgB", this.FlyArgB);
            XmlIO.ExportAttribute(doc, element, "FlyArgC", this.FlyArgC);
            XmlIO.ExportAttribute(doc, element, "FlyArgD", this.FlyArgD);

            // The container element is created and appended even when there are no points, so the
            // XML always has a BezierCurvePoints child.
            var bezierCurvePointList = doc.CreateElement("BezierCurvePoints");
            foreach (var bezierCurvePoint in this.BezierCurvePoints)
            {
                var bezierCurvePointElement = doc.CreateElement("BezierCurvePoint");
                // Each point element gets the reference type as an int plus the point vector,
                // which ReadXml reads by the same attribute names.
                XmlIO.ExportAttribute(doc, bezierCurvePointElement, "ReferenceType",(int) bezierCurvePoint.ReferenceType);
                XmlIO.ExportAttribute(doc, bezierCurvePointElement, "Point", bezierCurvePoint.Point);
                bezierCurvePointList.AppendChild(bezierCurvePointElement);
            }
            // The container is appended once, after all points are added to it.
            element.AppendChild(bezierCurvePointList);

            // This flag is written as an attribute of the parent element, not of the
            // BezierCurvePoints child.
            XmlIO.ExportAttribute(doc, element, "UseDestinationPositionAsLastBezierCurvePoint", this.UseDestinationPositionAsLastBezierCurvePoint);

            // 排序
            this.SortEffectData();

            // The live lists are sorted just before this, so the XML children appear in comparer
            // order and the object's lists are reordered as well.
            var collisionEffectDataList = doc.CreateElement("CollisionEffectData");
            foreach (var effectData in this.CollisionEffectData)
            {
                // Each nested effect gets its own "EffectData" element, the only child name
                // ReadXml passes to the factory.
                var effectDataElement = doc.CreateElement("EffectData");
                effectData.WriteXml(doc, effectDataElement);

                collisionEffectDataList.AppendChild(effectDataElement);
            }
            // This container is appended even when empty, like the other three lists.
            element.AppendChild(collisionEffectDataList);

            // This flag is written as an attribute of the parent element.
            XmlIO.ExportAttribute(doc, element, "UseCollisionTargetAsReceiver", this.UseCollisionTargetAsReceiver);

            // Start effects use the same container-and-child layout, under "StartEffectData".
            var startEffectDataList = doc.CreateElement("StartEffectData");
            foreach (var effectData in this.StartEffectData)
            {
                var effectDataElement = doc.CreateElement("EffectData");
                effectData.WriteXml(doc, effectDataElement);

                startEffectDataList.AppendChild(effectDataElement);
            }
            element.AppendChild(startEffectDataList);

            // Tick effects use the same layout, under "TickEffectData".
            var tickEffectDataList = doc.CreateElement("TickEffectData");
            foreach (var effectData in this.TickEffectData)
            {
                var effectDataElement = doc.CreateElement("EffectData");
                effectData.WriteXml(doc, effectDataElement);

                tickEffectDataList.AppendChild(effectDataElement);
            }
            element.AppendChild(tickEffectDataList);

            // Final effects use the same layout, under "FinalEffectData".
            var finalEffectDataList = doc.CreateElement("FinalEffectData");
            foreach (var effectData in this.FinalEffectData)
            {
                var effectDataElement = doc.CreateElement("EffectData");
                effectData.WriteXml(doc, effectDataElement);

                finalEffectDataList.AppendChild(effectDataElement);
            }
            // This is the last child element appended. ReadXml finds children by name, so the
            // order of the child elements does not matter when reading.
            element.AppendChild(finalEffectDataList);
        }
    }
}
