/*
 * Tutorial window opened under CmdTutorialShowDisplay whose show, refresh and hide steps only
 * defer to GUIWindow's defaults.
 */
using CALTAVIA.Unity;
using UnityEngine;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
	public class GUITutorialShowDisplay : GUIWindow
	{
		new public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdTutorialShowDisplay)
			{
			}
		}

		public Collider bgCollider;

		protected override void OnShow()
		{
			base.OnShow();
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
		}

		protected override void OnHide()
		{
			base.OnHide();
		}
	}
}
