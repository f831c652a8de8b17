/*
 * Shows a warning message in the fight HUD. Init hides it, Show sets the text through
 * SetLocalTextEx and activates it, and Hide deactivates it.
 */
using UnityEngine;
using Unity = CALTAVIA.Unity;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIFightMainWarningTips : MonoBehaviour
	{
		public UILabel lbWarningMsg;

		public void Init()
		{
			gameObject.SetActiveEx(false);
		}

		public void Show(string msg)
		{
			lbWarningMsg.SetLocalTextEx(msg);
			gameObject.SetActiveEx(true);
		}

		public void Hide()
		{
			gameObject.SetActiveEx(false);
		}
	}
}
