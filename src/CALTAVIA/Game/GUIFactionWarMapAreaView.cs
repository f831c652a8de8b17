/*
 * Holds the detail maps of one area type and keeps one of them visible at a time. CurMapIndex
 * starts at 1, so detail map slot i serves map i + 1. Refresh and SwitchDisplay both go to the map
 * currently shown.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;
	using CALTAVIA.Unity;

	public class GUIFactionWarMapAreaView : GUIView
	{
		private int CurMapIndex = 1;
		private FactionWarAreaType areaType;

		public CALTAVIA.Unity.UITransformStatus status;
		public GUIFactionWarMapView[] mapDetailViews;
		public void Init(FactionWarAreaType areaType, GameObjectPool resrcPtPool, GameObjectPool cityPool)
		{
			this.areaType = areaType;
			for(int i = 0; i < mapDetailViews.Length; i ++)
			{
				mapDetailViews[i].Init(i+1, resrcPtPool, cityPool);
			}
		}

		public void OnShow(int mapIndex)
		{
			this.SetActiveEx(true);
			CurMapIndex = mapIndex;
			for(int i = 0; i < mapDetailViews.Length; i ++)
			{
				mapDetailViews[i].SetActiveEx(false);
			}
			mapDetailViews[CurMapIndex-1].OnShow(areaType);
			// The transform status is keyed by the map index as a string, which switches the
			// area's look to that map.
			status.SetStatus(mapIndex.ToString(), true);
		}

		public void ChangeDetailMap(int mapIndex)
		{
			// Hiding the old map also returns all items in the shared pools before the new map
			// draws its own.
			mapDetailViews[CurMapIndex-1].Hide();
			CurMapIndex = mapIndex;
			mapDetailViews[CurMapIndex-1].OnShow(areaType);
			status.SetStatus(mapIndex.ToString(), true);
		}

		public void Refresh(DataFactionWarMap mapInfo)
		{
			mapDetailViews[CurMapIndex-1].Refresh(mapInfo);
		}

		public void SwitchDisplay()
		{
			mapDetailViews[CurMapIndex-1].SwitchDisplay();
		}
	}
}
