/*
 * Wraps the stage for timeline animation, forwarding custom stage events and SwitchTo to the
 * implement object. Also defines AnimEmptyScene, a scene whose position comes from the API's
 * empty-scene switch rather than from an implementation.
 */
using System;
using Anim.Config;
using Vector3 = UnityEngine.Vector3;
using UnityEngine;

namespace Anim
{
    public class AnimStage : AnimResource<IAnimStage, TimelineStageEvent>
    {
        #region 公开接口

        public AnimStage(int id, string name) 
            : base(id,name)
        {
            // Only the id/name constructor sets key to "stage".
            key = "stage";
        }

        public AnimStage(IAnimStage impl)
            : base(impl)
        {
        }

        public override AnimUnitType Type
        {
            get { return AnimUnitType.AnimUnitStage; }
        }

        public Vector3 AnimationRootPosition { get; set; }

        public Vector3 AnimationRootRotation { get; set; }

        public void SwitchTo()
        {
            implement.SwitchTo();
        }

        #endregion

        #region 内部实现

        protected override void DoTriggerEvent(TimelineStageEvent e)
        {
            // Custom events are the only stage events acted on.
            if(e.evt == AnimStageEventType.StageEventCustom)
            {
                implement.TriggerCustomEvent(e.param);
            }
        }

        #endregion
    }

    public class AnimEmptyScene : AnimScene
    {
        public AnimEmptyScene(StoryBoard storyBoard) : base(0,"空场景")
        {
            this.storyBoard = storyBoard;
        }

        /// <summary>
        /// The space argument is ignored; the result is the position returned by the last SwitchTo,
        /// or zero before it.
        /// </summary>
        public override UnityEngine.Vector3 GetPosition(UnityEngine.Space space = UnityEngine.Space.World)
        {
            return position;
        }

        public override UnityEngine.Quaternion GetRotation(UnityEngine.Space space = UnityEngine.Space.World)
        {
            // The rotation is always identity, whatever space is asked for.
            return UnityEngine.Quaternion.identity;
        }

        public override void SwitchTo()
        {
            position = AnimManager.Instance.API.SwitchToEmptyScene(storyBoard);
        }

        private UnityEngine.Vector3 position;
    }
}
