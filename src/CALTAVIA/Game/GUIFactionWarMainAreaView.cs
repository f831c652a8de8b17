/*
 * Fills the main panel's area entries from the configured faction war areas and handles clicks on
 * them. Entry position i stands for area type i + 1. Refresh uses that mapping to mark occupied
 * resource points, and OnAreaClick uses it to select the area.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;
	using CALTAVIA.Unity;

	public class GUIFactionWarMainAreaView : GUIFactionWarContainerView
	{
		public UILabel title;

		private const string notOpen = "ui.faction.war.main.area.not.open";

		protected override void OnInit()
		{
			for(int i = 0; i < items.Count; i ++)
			{
				// The loop counter is copied so each click closure keeps its own entry index
				// instead of the final value of i.
				int index = i;
				items[i].OnClick(() => OnAreaClick(index));
			}
		}

		public void OnShow()
		{
			//init message content
			int i = 0;
			foreach(var area in Config.factionwarareas.Values)
			{
				// An area opens at the war launch time plus its configured delay. Entries are
				// filled in the config's order and start with no fighting or occupied marker.
				long openDateTime = Bean<FactionWarMan>.Instance.CurWarLaunchedDateTime + area.openTimeAfterWarLaunched.Seconds;
				FactionWarMan.MainPanelAreaInfo areaInfo = new FactionWarMan.MainPanelAreaInfo(area.areaName, openDateTime, false, false);
				items[i].SetActiveEx(true);
				(items[i] as GUIFactionWarMainAreaItem).OnShow(areaInfo);

				i ++;
			}
		}

		public void OnHide()
		{
			for(int i = 0; i < items.Count; i ++)
			{
				(items[i] as GUIFactionWarMainAreaItem).OnHide();
			}
		}

		public void Refresh(DataFactionWarSelfInfo selfInfo)
		{
			if(selfInfo == null) return;

			for(int i = 0; i < items.Count; i ++)
			{
				// Area indices in occupied resource points start at 1, so entry 0 matches area 1.
				int index = i + 1;
				DataFactionWarResrcPtPosition resrcPos = selfInfo.occupiedResrcPts.Find(pt => pt.areaIndex == index);
				(items[i] as GUIFactionWarMainAreaItem).SetOccupiedLogo(resrcPos != null);
			}
		}

		private void OnAreaClick(int index)
		{
			if((items[index] as GUIFactionWarMainAreaItem).Open)
			{
				Bean<FactionWarMan>.Instance.CurAreaType = (FactionWarAreaType)(index + 1);
				Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarArea.Cmd(), null);
			}
			else
			{
				VirtualUIMan.Instance.ShowErrorMessage(Locale.L(notOpen));
			}
		}
	}
}
