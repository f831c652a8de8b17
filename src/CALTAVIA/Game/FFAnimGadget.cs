/*
 * Exposes a stage gadget to the animation system by forwarding ID, visibility, root object and
 * state id to the Gadget, with empty lifecycle calls. Every member tolerates a null gadget,
 * returning 0, false or null or doing nothing.
 */
using Anim;
using Client;
using Client.StageUnits;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class FFAnimGadget : IAnimGadget
	{
		private Gadget gadget;

		public int ID
		{
			get { return this.gadget != null ? this.gadget.UnitId : 0; }
		}

		public bool Visible
		{
			get { return this.gadget != null && this.gadget.Visible; }
			set
			{
				if (this.gadget != null)
					this.gadget.Visible = value;
			}
		}

		public GameObject UnityGameObject
		{
			get
			{
				if (this.gadget != null)
				{
					// Null when the gadget's view is not a GadgetView.
					var view = this.gadget.GetView() as CALTAVIA.Fight.GadgetView;
					return view != null ? view.Root : null;
				}

				return null;
			}
		}

		public FFAnimGadget(Gadget gadget)
		{
			this.gadget = gadget;
		}

		public void Init(StoryBoard storyBoard, Anim.Config.AnimUnit unit)
		{
			// do nothing
		}

		public void Tick(float deltaTime)
		{
			// do nothing
		}

		public void Destroy()
		{
			// do nothing
		}

		public void Finish()
		{
			// do nothing
		}

		public int State
		{
			get { return this.gadget != null ? this.gadget.CurrentStateId : 0; }
			// Setting the state calls ChangeState on the gadget.
			set
			{
				if (this.gadget != null)
					this.gadget.ChangeState(value);
			}
		}

        public void TriggerCustomEvent(Anim.Config.TimelineEventParam param)
        {
        }

        public void ApplyCustomKeyValue(Anim.Config.CustomCurveKey key)
        {
        }
	}
}
