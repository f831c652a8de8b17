/*
 * Defines the shared base for animation resources, each of which pairs a scene object with an
 * AnimUnit record from a storyboard. The constructor gives a resource a short random key and GUID,
 * and Init later replaces them, and the id and input flag, with values from its unit, and caches
 * the object's transform. Curve methods then drive that transform each frame from the unit's
 * position, rotation, scale and custom curves. UpdateAnimUnit writes the resource's identity and
 * current pose back into a unit, along with finish states evaluated at message-event times. Attach
 * and detach reparent the object under another resource.
 */
using System.Collections.Generic;
using System.Linq;
using Anim.Config;
using Vector3 = UnityEngine.Vector3;
using UnityEngine;

namespace Anim
{
    public abstract class AnimResource
    {
        protected int id;
        protected string name;
        protected string key;
        protected string guid;
        protected bool input;
        protected StoryBoard storyBoard;
        protected AnimUnit unit;
        /// <summary>
        /// Shared by every resource instance, since it is static, and keyed through
        /// CurveTypeEqualityComparer.
        /// </summary>
        protected static readonly Dictionary<CurveType, CustomCurveKey> customCurveKeys = new Dictionary<CurveType, CustomCurveKey>(new CurveTypeEqualityComparer());

        /// <summary>
        /// The resource this object is currently parented to; it is set only after the target
        /// accepts the attach.
        /// </summary>
        protected AnimResource attachResource;
        /// <summary>
        /// Filled in Init from UnityGameObject. While it is null, the setters do nothing and the
        /// getters return defaults.
        /// </summary>
        protected Transform cachedTransform;

        public int ID => id;
        public string Name => name;
        /// <summary>
        /// The setter ignores null or empty values, so the current key survives an unit with no
        /// key.
        /// </summary>
        public string Key
        {
            get { return key; }
            set
            {
                if (!string.IsNullOrEmpty(value)) key = value;
            }
        }
        /// <summary>
        /// Like Key, an empty value is ignored, which keeps the GUID generated in the constructor.
        /// </summary>
        public string GUID
        {
            get { return guid; }
            set
            {
                if (!string.IsNullOrEmpty(value)) guid = value;
            }
        }
        public abstract bool Visible { get; set; }
        public bool HideInEditor
        {
            get => unit != null && unit.hide_in_editor;
            set
            {
                if (unit != null) unit.hide_in_editor = value;
            }
        }
        public bool Input
        {
            get { return input; }
            set { input = value; }
        }
        public bool DisableInRuntime
        {
            get => unit != null && unit.disable_in_runtime;
            set { if (unit != null) unit.disable_in_runtime = value; }
        }
        public abstract AnimUnitType Type { get; }
        public bool MoveToStart
        {
            get => unit != null && unit.move_to_start;
            set { if (unit != null) unit.move_to_start = value; }
        }
        public int ExtraId
        {
            get => unit != null ? unit.extra_id : 0;
            set { if (unit != null) unit.extra_id = value; }
        }
        public abstract GameObject UnityGameObject { get; }
        public virtual AnimUnit Unit => unit;

        /// <summary>
        /// True only when the context reports a host, and this resource is either a camera or that
        /// host itself.
        /// </summary>
        public bool IsFemalePositionEnabled
        {
            get
            {
                if (storyBoard != null && storyBoard.Context != null)
                {
                    AnimResource res = storyBoard.Context.GetFemaleHost();
                    if (res != null && (this is AnimCamera || this == res))
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Runtime is detected by the context's concrete type, AnimRuntimeContext.
        /// </summary>
        protected bool IsInRuntime => storyBoard != null && storyBoard.Context is AnimRuntimeContext;

        /// <summary>
        /// 是否有指定的曲线
        /// </summary>
        /// <param name="curveType">曲线类型</param>
        /// <returns></returns>
        public bool HasCurve(CurveType curveType)
        {
            if (unit != null)
            {
                if (unit.curves != null)
                {
                    for (int i = 0; i < unit.curves.Length; i++)
                    {
                        if (unit.curves[i].curveType == curveType) return true;
                    }
                }
            }

            return false;
        }

        protected AnimResource(int id, string name)
        {
            this.id = id;
            this.name = name;
            // Key and GUID start with the same 8-character value until Init copies the unit's
            // values over them.
            GUID = key = GenerateGuid();
        }

        /// <summary>
        /// Must run before the transform methods, because they all rely on cachedTransform. Stage
        /// and Gadget resources are always treated as input, whatever unit.input says, and id is
        /// taken from the unit.
        /// </summary>
        public virtual void Init(StoryBoard storyBoard, AnimUnit unit)
        {
            this.storyBoard = storyBoard;
            this.unit = unit;

            GUID = unit.guid;
            Key = unit.key;
            if (UnityGameObject != null)
            {
                cachedTransform = UnityGameObject.transform;
            }

            if (unit != null)
            {
                input = Type == AnimUnitType.AnimUnitStage || Type == AnimUnitType.AnimUnitGadget ? true : unit.input;
                id = unit.id;
            }
        }
        public abstract void Tick(float deltaTime);
        public abstract void Finish();
        public abstract void Destroy();
        public virtual void ReleaseFromAnim()
        {
        }

        public bool IsStageResource()
        {
            return Type == AnimUnitType.AnimUnitCamera ||
                   Type == AnimUnitType.AnimUnitStage ||
                   Type == AnimUnitType.AnimUnitGadget ||
                   Type == AnimUnitType.AnimUnitScene;
        }

        private string GenerateGuid()
        {
            // Keeps the first eight characters of the standard hyphenated GUID string, which is
            // its first hex group.
            return System.Guid.NewGuid().ToString().Substring(0, 8);
        }

        public abstract void TriggerEvent(TimelineEventMetadata evt);

        public abstract void PreviewEvent(TimelineEventMetadata evt, float delay, bool pause);

        public virtual void PreviewDefaultEvent(int statusKey)
        {
        }

        protected virtual void UpdateMoveStatus(bool inTweenPos, bool allowAutoToward)
        {
        }

        /// <summary>
        /// Writes identity fields into the given unit. The two calls at the end act on the unit
        /// field set in Init, not on this parameter.
        /// </summary>
        public void UpdateAnimUnit(AnimUnit unit)
        {
            unit.key = key;
            unit.type = Type;
            unit.guid = guid;
            unit.id = id;
            unit.input = input;
            if (unit.type == AnimUnitType.AnimUnitExternalResource)
                unit.path = name;
            CreateDefaultProperty();
            CreateFinishStateProperties();
        }

        /// <summary>
        /// Snapshots the current local position, rotation and scale into unit.property, creating
        /// the property if it is missing.
        /// </summary>
        public virtual void CreateDefaultProperty()
        {
            if (unit == null) return;
            if (unit.property == null) unit.property = new AnimTransformProperty();
            unit.property.position = GetPosition(Space.Self);
            unit.property.euler_angles = GetRotation(Space.Self).eulerAngles;
            unit.property.scale = GetLocalScale();
        }

        /// <summary>
        /// Restores the stored pose, except for gadgets and for an input unit that is the
        /// template's start unit while stick_to_start_unit applies in runtime. An unparented object
        /// is offset by the storyboard's transform, for example storyboard at (10,0,0) and stored
        /// position (1,2,3) gives local (11,2,3). The endPos value holds the rotation offset.
        /// </summary>
        public virtual void SetProperty()
        {
            if (storyBoard == null || storyBoard.Context == null || unit == null || cachedTransform == null) return;
            AnimTemplate tpl = storyBoard.Context.Template;
            if (tpl != null && unit.property != null && unit.type != AnimUnitType.AnimUnitGadget && !(unit.input && unit.guid == tpl.start_unit_guid && tpl.stick_to_start_unit && storyBoard.IsInRuntime))
            {
                Vector3 startPos = cachedTransform.parent == null ? storyBoard.transform.position : Vector3.zero;
                Vector3 endPos = cachedTransform.parent == null ? storyBoard.transform.eulerAngles : Vector3.zero;
                SetPosition(startPos + unit.property.position, Space.Self);
                SetRotation(Quaternion.Euler(endPos + unit.property.euler_angles), Space.Self);
                SetLocalScale(unit.property.scale);
            }
        }

        /// <summary>
        /// Runs only for input units and for Hero, Monster and NPC units.
        /// </summary>
        private void CreateFinishStateProperties()
        {
            if (!unit.input && !(unit.type == AnimUnitType.AnimUnitHero || unit.type == AnimUnitType.AnimUnitMonster
                                || unit.type == AnimUnitType.AnimUnitNPC))
                return;

            Dictionary<string, AnimTransformProperty> allStates = new Dictionary<string, AnimTransformProperty>();

            TimelineEventMetadata[] messageEvents = GetAllMessageEvents();
            if (messageEvents != null && messageEvents.Length > 0)
            {
                // The first event that carries a given message sets its state. For events "a" at
                // 1s, "b" at 2s and "a" at 3s, the states are taken at 1s and 2s.
                for (int i = 0; i < messageEvents.Length; i++)
                {
                    MessageParam p = (messageEvents[i].param as MessageParam);
                    if (!allStates.ContainsKey(p.message))
                    {
                        AnimTransformProperty property = EvaluateFinishState(messageEvents[i].time);
                        allStates[p.message] = property;
                    }
                }
            }

            // The empty key always holds the pose at the end of the template's time span. Keys and
            // Values enumerate in the same order, so the two arrays stay parallel. Scale is not
            // stored.
            allStates[""] = EvaluateFinishState(storyBoard.Context.Template.time_span);
            unit.finish_state_keys = allStates.Keys.ToArray();
            unit.finish_state = allStates.Values.ToArray();
        }

        AnimTransformProperty EvaluateFinishState(float time)
        {
            AnimTransformProperty property = new AnimTransformProperty();
            property.position = EvaluatePosition(time);
            property.euler_angles = EvaluateRotation(time);
            return property;
        }

        /// <summary>
        /// Returns only events of the play-control unit whose param is a MessageParam with a
        /// non-empty message, or null when no such unit or event list exists.
        /// </summary>
        TimelineEventMetadata[] GetAllMessageEvents()
        {
            if (storyBoard != null && storyBoard.Context != null)
            {
                AnimUnit playControlUnit =
                    storyBoard.Context.FindUnitWithType(AnimUnitType.AnimUnitPlayControl, null);
                if (playControlUnit != null && playControlUnit.events != null)
                {
                    return playControlUnit.events.Where(e =>
                        e.param is MessageParam &&
                        !string.IsNullOrEmpty((e.param as MessageParam).message)).ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Space defaults to World. Space.Self writes the local value instead, and without a cached
        /// transform nothing changes.
        /// </summary>
        public void SetPosition(Vector3 pos, Space space = Space.World)
        {
            if (cachedTransform != null)
            {
                if (space == Space.World)
                    cachedTransform.position = pos;
                else
                    cachedTransform.localPosition = pos;
            }
        }

        public void SetRotation(Quaternion rot, Space space = Space.World)
        {
            if (cachedTransform != null)
            {
                if (space == Space.World)
                    cachedTransform.rotation = rot;
                else
                    cachedTransform.localRotation = rot;
            }
        }

        /// <summary>
        /// Falls back to zero without a transform, while rotation falls back to identity and scale
        /// to one.
        /// </summary>
        public virtual Vector3 GetPosition(Space space = Space.World)
        {
            if (cachedTransform != null)
            {
                return space == Space.World ? cachedTransform.position : cachedTransform.localPosition;
            }

            return Vector3.zero;
        }

        public virtual Quaternion GetRotation(Space space = Space.World)
        {
            if (cachedTransform != null)
            {
                return space == Space.World ? cachedTransform.rotation : cachedTransform.localRotation;
            }

            return Quaternion.identity;
        }

        public Vector3 GetLocalScale()
        {
            return cachedTransform != null ? cachedTransform.localScale : Vector3.one;
        }

        public void SetLocalScale(Vector3 scale)
        {
            if (cachedTransform != null)
                cachedTransform.localScale = scale;
        }

        /// <summary>
        /// Moves the object in world space and adds the same offset to the stored property position
        /// and to every keyframe of each position curve, so the whole animated path shifts along
        /// with it.
        /// </summary>
        public void MovePositionBy(Vector3 offset)
        {
            if (cachedTransform != null)
            {
                cachedTransform.position += offset;
            }

            unit.property.position += offset;

            if (unit.curves != null)
            {
                for (int i = 0; i < unit.curves.Length; i++)
                {
                    if (unit.curves[i].curveType != CurveType.CurvePosition) continue;
                    AnimVector3Curve posCurve = unit.curves[i] as AnimVector3Curve;
                    if (posCurve != null && posCurve.keyframes != null)
                    {
                        for (int j = 0; j < posCurve.keyframes.Length; j++)
                        {
                            posCurve.keyframes[j].value += offset;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the first position curve that is an AnimVector3Curve, with the current local
        /// position as the evaluator's default. With no such curve, the stored property position is
        /// returned.
        /// </summary>
        public Vector3 EvaluatePosition(float time)
        {
            if (unit.curves != null)
            {
                for (int i = 0; i < unit.curves.Length; i++)
                {
                    AnimCurveMetadata curveMetadata = unit.curves[i];
                    if (curveMetadata != null && curveMetadata.curveType == CurveType.CurvePosition &&
                        curveMetadata is AnimVector3Curve)
                    {
                        Vector3 defaultValue = cachedTransform.localPosition;
                        Vector3 evaluatePosition = Vector3BezierEvaluator.Evaluator.Evaluate(this,
                            curveMetadata as AnimVector3Curve, time, false, defaultValue);
                        return evaluatePosition;
                    }
                }
            }

            return unit.property.position;
        }

        /// <summary>
        /// Mirrors EvaluatePosition for rotation, using local Euler angles as the default and
        /// property.euler_angles as the fallback.
        /// </summary>
        public Vector3 EvaluateRotation(float time)
        {
            if (unit.curves != null)
            {
                for (int i = 0; i < unit.curves.Length; i++)
                {
                    AnimCurveMetadata curveMetadata = unit.curves[i];
                    if (curveMetadata != null && curveMetadata.curveType == CurveType.CurveRotation &&
                        curveMetadata is AnimVector3Curve)
                    {
                        Vector3 defaultValue = cachedTransform.localEulerAngles;
                        Vector3 evaluateRotation = Vector3BezierEvaluator.Evaluator.Evaluate(this,
                            curveMetadata as AnimVector3Curve, time, false, defaultValue);
                        return evaluateRotation;
                    }
                }
            }

            return unit.property.euler_angles;
        }

        /// <summary>
        /// Applies every curve that is not disabled, in array order, and returns when there are no
        /// curves or no game object.
        /// </summary>
        public virtual void ApplyCurve(Transform root, AnimUnit unit, float time)
        {
            if (unit == null || unit.curves == null || UnityGameObject == null) return;
            for (int i = 0; i < unit.curves.Length; i++)
            {
                if (!unit.curves[i].disabled)
                    ApplyCurve(root, unit.curves[i], time);
            }
        }

        /// <summary>
        /// Dispatches on curve type. Any type whose numeric value is 100 or more is handed to the
        /// subclass as a custom curve, and other types are ignored.
        /// </summary>
        protected virtual void ApplyCurve(Transform root, AnimCurveMetadata curve, float time)
        {
            if (curve.curveType == CurveType.CurvePosition)
            {
                ApplyPositionCurve(root, curve as AnimVector3Curve, time);
            }
            else if (curve.curveType == CurveType.CurveRotation)
            {
                ApplyRotationCurve(root, curve as AnimVector3Curve, time);
            }
            else if (curve.curveType == CurveType.CurveScale)
            {
                ApplyScaleCurve(root, curve as AnimVector3Curve, time);
            }
            else if ((int) curve.curveType >= 100)
            {
                ApplyCustomCurve(curve as AnimCustomCurve, time);
            }
        }

        protected abstract void ApplyCustomCurve(AnimCustomCurve curve, float time);

        /// <summary>
        /// Curve values are relative to the root unless the object is parented or is a Stage or
        /// Gadget. For example, with an unparented root at (5,0,0) turned 90° about Y, a curve
        /// value of (1,0,0) is rotated to (0,0,-1), giving a local position of (5,0,-1).
        /// </summary>
        protected void ApplyPositionCurve(Transform root, AnimVector3Curve curve, float time)
        {
            Vector3 position = root.position;
            Vector3 role = cachedTransform.localPosition;
            if (cachedTransform.parent != null || Type == AnimUnitType.AnimUnitStage ||
                Type == AnimUnitType.AnimUnitGadget)
                position = Vector3.zero;

            bool inTweenPos;
            Vector3 pos = Vector3BezierEvaluator.Evaluator.Evaluate(this, curve, time, false, role,
                out inTweenPos, IsFemalePositionEnabled);
            // For parented objects the base position is zero, so the curve value is used directly.
            if (cachedTransform.parent != null)
                cachedTransform.localPosition = position + pos;
            else cachedTransform.localPosition = position + root.rotation * pos;

            // Lets subclasses react to whether the evaluator reported a tween; the second argument
            // is true only when no curve was passed.
            UpdateMoveStatus(inTweenPos, curve == null);
        }

        /// <summary>
        /// Root-relative rotation adds root Euler angles to the curve result. The default value
        /// passed in has the base removed first, so it comes back unchanged. For example, a root
        /// yaw of 90 and a curve yaw of 30 give a local yaw of 120.
        /// </summary>
        protected void ApplyRotationCurve(Transform root, AnimVector3Curve curve, float time)
        {
            Vector3 base1 = Vector3.zero, role;
            if (cachedTransform.parent != null || Type == AnimUnitType.AnimUnitStage ||
                Type == AnimUnitType.AnimUnitGadget)
            {
                base1 = Vector3.zero;
                role = cachedTransform.localEulerAngles;
            }
            else
            {
                base1 = root.eulerAngles;
                role = cachedTransform.localEulerAngles - base1;
            }

            Vector3 rot = Vector3BezierEvaluator.Evaluator.Evaluate(this, curve, time, false, role);
            cachedTransform.localEulerAngles = base1 + rot;
        }

        /// <summary>
        /// Scale is never root-relative, and the curve result is written straight to localScale.
        /// </summary>
        protected void ApplyScaleCurve(Transform root, AnimVector3Curve curve, float time)
        {
            Vector3 role = cachedTransform.localScale;
            Vector3 scale = Vector3BezierEvaluator.Evaluator.Evaluate(this, curve, time, false, role);
            cachedTransform.localScale = scale;
        }

        /// <summary>
        /// In runtime, attaching happens only while the storyboard is Playing. Any current
        /// attachment is dropped before trying the new target, even if that target then refuses.
        /// </summary>
        protected void AttachToResource(AttachParam param)
        {
            if (storyBoard.IsInRuntime && storyBoard.CurrentState != StoryBoard.State.Playing) return;
            AnimResource target = storyBoard.Context.GetResource<AnimResource>(param.attachTarget);
            if (target != null)
            {
                if (attachResource != null)
                {
                    DetachFromResource();
                }

                if (target.AttachResource(UnityGameObject, param.attachBone))
                {
                    attachResource = target;
                }
            }
        }

        /// <summary>
        /// The base implementation refuses every attach. Only subclasses that override it can
        /// accept a child.
        /// </summary>
        protected virtual bool AttachResource(GameObject res, string bone)
        {
            return false;
        }

        /// <summary>
        /// Input objects return to the scene root and others return under the storyboard, with the
        /// world pose kept. The reference is cleared even when no reparenting happens.
        /// </summary>
        public void DetachFromResource()
        {
            if (attachResource != null && UnityGameObject != null)
                UnityGameObject.transform.SetParent(Input ? null : storyBoard.transform, true);
            attachResource = null;
        }

        /// <summary>
        /// Empty hooks for subclasses to handle storyboard pause and resume.
        /// </summary>
        public virtual void OnPause()
        {
        }

        public virtual void OnResume()
        {
        }
    }
}
