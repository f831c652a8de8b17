/*
 * Wraps a scene for timeline animation. It reacts to no timeline events, and SwitchTo hands the
 * switch to the implement object; AnimEmptyScene overrides it.
 */
using System;
using Anim.Config;

namespace Anim
{
    public class AnimScene : AnimResource<IAnimScene, TimelineEventMetadata>
    {
        public AnimScene(int id, string name)
            : base(id,name)
        {
            
        }

        public AnimScene(IAnimScene impl)
            : base(impl)
        {
        }

        public override AnimUnitType Type
        {
            get { return AnimUnitType.AnimUnitScene; }
        }

        protected override void DoTriggerEvent(TimelineEventMetadata evt)
        {
        }

        public virtual void SwitchTo()
        {
            implement.SwitchTo();
        }
    }
}
