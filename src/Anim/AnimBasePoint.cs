/*
 * An animation unit with no playback of its own that serves as an anchor point. Ticking,
 * finishing, destroying, events and custom curves all do nothing here. Position and rotation
 * queries return a fixed pose when one was given to the constructor and otherwise defer to the
 * base class. Position and rotation curves are applied to the storyboard's transform, offset by
 * the storyboard's current scene resource.
 */
using System;
using UnityEngine;

namespace Anim
{
    public class AnimBasePoint : AnimResource
    {
        /// <summary>
        /// Only the two-argument constructor sets this to true. From then on GetPosition and
        /// GetRotation return the stored pose and never consult the base class.
        /// </summary>
        private bool initWithPosition = false;
        private Vector3 initPosition;
        private Quaternion initRotation;

        public AnimBasePoint() : base(0, "")
        {
        }

        public AnimBasePoint(Vector3 position, Quaternion rotation) : this()
        {
            initWithPosition = true;
            initPosition = position;
            initRotation = rotation;
        }

        public override bool Visible { get; set; }
        public override Config.AnimUnitType Type { get { return Config.AnimUnitType.AnimUnitBasePoint; } }
        /// <summary>
        /// Yields the storyboard's GameObject, or null while no storyboard is attached.
        /// </summary>
        public override GameObject UnityGameObject { get { return storyBoard != null ? storyBoard.gameObject : null; } }

        /// <summary>
        /// With a fixed pose the space argument is ignored, so world and local queries return the
        /// same value.
        /// </summary>
        public override Vector3 GetPosition(Space space = Space.World)
        {
            if (initWithPosition)
                return initPosition;

            return  base.GetPosition(space);
        }

        public override Quaternion GetRotation(Space space = Space.World)
        {
            if (initWithPosition)
                return initRotation;

            return base.GetRotation(space);
        }
        
        public override void Tick(float deltaTime)
        {
        }

        public override void Finish()
        {
        }

        public override void Destroy()
        {
        }

        public override void TriggerEvent(Config.TimelineEventMetadata evt)
        {
        }

        public override void PreviewEvent(Config.TimelineEventMetadata evt, float delay, bool pause)
        {
        }

        protected override void ApplyCurve(Transform root, Config.AnimCurveMetadata curve, float time)
        {
            // Without a storyboard there is no transform to drive, so every curve type is skipped.
            if (storyBoard == null)
                return;

            Transform sbTransform = storyBoard.transform;
            if (curve.curveType == Config.CurveType.CurvePosition)
            {
                Vector3 pos = (Vector3)Vector3BezierEvaluator.Evaluator.Evaluate(this, curve, time, false, sbTransform.position);
                Vector3 base_pos = (storyBoard != null
                    && storyBoard.CurrentSceneResource != null)
                    ? storyBoard.CurrentSceneResource.GetPosition() : Vector3.zero;
                // The curve value is an offset from the scene resource's position. For example, a
                // curve value (1,0,2) with the scene resource at (10,0,0) puts the storyboard at
                // (11,0,2). With no scene resource the curve value is used as a world position.
                sbTransform.position = (pos + base_pos);
            }
            else if (curve.curveType == Config.CurveType.CurveRotation)
            {
                Vector3 rotation = (Vector3)Vector3BezierEvaluator.Evaluator.Evaluate(this, curve, time, false, sbTransform.eulerAngles);
                Vector3 base_rot = (storyBoard != null
                    && storyBoard.CurrentSceneResource != null)
                    ? storyBoard.CurrentSceneResource.GetRotation().eulerAngles : Vector3.zero;
                // Euler angles are added per axis rather than composed as rotations. For example,
                // a curve yaw of 30 plus a scene resource yaw of 90 gives 120.
                sbTransform.eulerAngles = (rotation + base_rot);
            }
        }

        protected override void ApplyCustomCurve(Config.AnimCustomCurve curve, float time)
        {
        }
    }
}
