/*
 * Passes each animation play, finish and skip notification first to an optional C# delegate and
 * then to Lua under the same method name. The controller and template are forwarded unchanged.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
	public class FFAnimListener : Anim.IAnimListener
	{
		/// <summary>
		/// These are public fields, so any caller may assign or replace them. A null field is
		/// skipped.
		/// </summary>
		public System.Action<Anim.AnimController, Anim.Config.AnimTemplate> OnAnimPlay;
		public System.Action<Anim.AnimController, Anim.Config.AnimTemplate> OnAnimFinish;
		public System.Action<Anim.AnimController, Anim.Config.AnimTemplate> OnAnimSkip;
		
        public void OnPlay(Anim.AnimController controller, Anim.Config.AnimTemplate template)
        {
			if (OnAnimPlay != null)
			{
				OnAnimPlay(controller, template);
			}
            // Lua is notified even when no delegate is set.
            this.CallLua("OnPlay", controller, template);
        }

        public void OnFinish(Anim.AnimController controller, Anim.Config.AnimTemplate template)
        {
			if (OnAnimFinish != null)
			{
				OnAnimFinish(controller, template);
			}
            this.CallLua("OnFinish", controller, template);
        }

        public void OnSkip(Anim.AnimController controller, Anim.Config.AnimTemplate template)
        {
			if (OnAnimSkip != null)
			{
				OnAnimSkip(controller, template);
			}
            this.CallLua("OnSkip", controller, template);
        }
	}
}
