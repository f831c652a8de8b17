/*
 * Shows one detail map with its resource points and cities, drawn with pool items passed in from
 * the area view. Init stores the map index (starting at 1) and the pools, and it must run before
 * OnShow or Hide.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;
	using CALTAVIA.Unity;

	public class GUIFactionWarMapView : GUIView
	{
		private int mapIndex = 0;
		private CALTAVIA.Unity.GameObjectPool resrcPtPool;
		private CALTAVIA.Unity.GameObjectPool cityPool;

		public GUIFactionWarCityDetailsView cityView;
		public GUIFactionWarResrcPtsView resrcPtsView;

		public void Init(int mapIndex, CALTAVIA.Unity.GameObjectPool resrcPtPool, CALTAVIA.Unity.GameObjectPool cityPool)
		{
			this.mapIndex = mapIndex;
			this.resrcPtPool = resrcPtPool;
			this.cityPool = cityPool;
		}

		public void Hide()
		{
			this.SetActiveEx(false);
			// The pools are shared by all detail maps, so this returns every item drawn from them,
			// not only this map's.
			resrcPtPool.DeallocAll();
			cityPool.DeallocAll();
		}

		public void OnShow(FactionWarAreaType areaType)
		{
			this.SetActiveEx(true);
			
			resrcPtsView.OnShow(areaType, mapIndex, resrcPtPool);
			cityView.OnShow(areaType, mapIndex, cityPool);
		}

		public void Refresh(DataFactionWarMap map)
		{
			if(map == null) return;

			resrcPtsView.Resfresh(map);
			cityView.Refresh(map);

			// The attacking position is cleared once map data arrives, except while
			// TryConquerOccupiedButFull still needs it for the drop dialog.
			if(!Bean<FactionWarMan>.Instance.TryConquerOccupiedButFull)
			{
				Bean<FactionWarMan>.Instance.AttackingResrcPtPosition = null;
			}
		}

		public void SwitchDisplay()
		{
			resrcPtsView.SwitchDisplay();
		}
	}
}
