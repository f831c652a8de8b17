/*
 * Wraps a gadget for timeline animation: events change its state, show or hide it, or pass custom
 * data to the implement object, while preview keys reset its state or visibility.
 */
using System;
using Anim.Config;

namespace Anim
{
    public class AnimGadget : AnimResource<IAnimGadget, TimelineGadgetEvent>
    {
        public const string StatusKeyChangeStatus = "ChangeStatus";
        public AnimGadget(int id, int templateId, int stageId, string name)
            : base(id, name)
        {
            input = true; // 机关自动放到input栏
            // Only this constructor stores the template id; the impl-based constructor leaves
            // TemplateId at 0.
            this.templateId = templateId;
        }

        public AnimGadget(IAnimGadget impl)
            : base(impl)
        {
        }

        public int TemplateId
        {
            get { return templateId; }
        }

        public override AnimUnitType Type
        {
            get { return AnimUnitType.AnimUnitGadget; }
        }

        public int State
        {
            // State is not cached here; reads and writes go straight to implement.
            get { return implement.State; }
            set { implement.State = value; }
        }

        protected override void DoTriggerEvent(TimelineGadgetEvent e)
        {
            switch (e.evt)
            {
                case AnimGadgetEventType.GadgetEventChangeStatus:
                    // The state changes only when the param is a ChangeStateParam; other params
                    // are ignored.
                    if (e.param is ChangeStateParam)
                        State = (e.param as ChangeStateParam).state;
                    break;

                case AnimGadgetEventType.GadgetEventShow:
                    Visible = true;
                    break;

                case AnimGadgetEventType.GadgetEventHide:
                    Visible = false;
                    break;

                case AnimGadgetEventType.GadgetEventCustom:
                    implement.TriggerCustomEvent(e.param);
                    break;
            }
        }

        public override void PreviewDefaultEvent(int statusKey)
        {
            switch (statusKey)
            {
                // Preview key 1794 resets State to 0 and key 1793 makes the gadget visible; any
                // other key does nothing.
                case 1794:
                    State = 0;
                    break;

                case 1793:
                    Visible = true;
                    break;
            }
        }

        private int templateId;
    }
}
