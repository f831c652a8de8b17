/*
 * Registers the crystal transport room window and its three command types. Cmd opens the window,
 * CmdCommonCurrency opens the currency bar with the crystal transport layout, and CmdRoomFrame
 * opens the room framework through a CrystalTransportRoomAdapter. The lifecycle overrides only
 * forward to GUIWindow.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{   
    public class GUICrystalTransportRoom : GUIWindow
	{
	    public new class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdCrystalTransportRoom) { }
		}

		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCommonCurrency() : base(CmdID.CmdCrystalTransportRoomCurrency) 
			{
				info = GUICommonCurrency.LayoutCrystalTransport;
			}
		}

		public class CmdRoomFrame : GUIRoomFramework.Cmd
		{
			public CmdRoomFrame() : base(CmdID.CmdCrystalTransportRoomFrame) 
			{ 
				action = new GUIRoomFramework.CmdActionOpen()
				{
					adapter = new CrystalTransportRoomAdapter(RoomType.CrystalTransport)
				};	
			}
		}

	  	protected override void OnInit()
		{
            base.OnInit();
		}

		protected override void OnShow()
		{
			base.OnShow();
		}

		protected override void OnHide()
		{
            base.OnHide();
		}

		protected override void OnRefresh()
		{
		    base.OnRefresh();
		}

		/// <summary>
		/// No tutorial targets: GetButton returns null for every alias, and DoTutorialStep does
		/// nothing.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			return null;
		}

		public override void DoTutorialStep(string buttonAlias, int param)
		{
		}
	}
}
