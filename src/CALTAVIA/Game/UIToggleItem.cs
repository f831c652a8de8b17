/*
 * A toggle whose value is the active state of its transition object; it reads false when there is
 * none.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class UIToggleItem : GUIView
	{
		public UnityEngine.GameObject transition;

		public bool value
		{
			get
			{
				return this.transition && this.transition.activeSelf;
			}
			set
			{
				this.transition.SetActiveEx(value);
			}
		}
	}
}
