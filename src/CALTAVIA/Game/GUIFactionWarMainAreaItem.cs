/*
 * Shows one area entry on the faction war main panel. The entry has the area name, a countdown
 * until the area opens, a fighting marker and a marker for holding a resource point. Open decides
 * whether a click on the area goes through. OnShow subscribes to the countdown's TimeDue and
 * OnHide removes that handler, so the two calls must be paired.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;
	using CALTAVIA.Unity;

	public class GUIFactionWarMainAreaItem : GUIView
	{
		public UILabel areaName;
		public UISprite hasMyResourcePtLogo;
		public GUICountdownLabel countdown;
		public Transform fightingLogo;
		public Collider areaBtn;

		public bool Open { get; set; }

		public void OnShow(FactionWarMan.MainPanelAreaInfo content)
		{
			areaName.SetLocalTextEx(content.areaName);

			long countdownSecs = content.openDateTime - Bean<TimeMan>.Instance.Now;
			countdown.SetActiveEx(!content.isFighting && countdownSecs > 0);

			//open area button
			countdown.Begin(countdownSecs);
			// An open time already in the past makes the area open at once. Otherwise OnTimeDue
			// sets Open to true when the countdown ends.
			Open = countdownSecs < 0;

			//fighting logo
			fightingLogo.SetActiveEx(content.isFighting);

			SetOccupiedLogo(content.hasMyResourcePt);

			countdown.TimeDue += OnTimeDue;
		}

		public void SetOccupiedLogo(bool isActive)
		{
			hasMyResourcePtLogo.SetActiveEx(isActive);
		}

		public void OnHide()
		{
			countdown.TimeDue -= OnTimeDue;
		}

		private void OnTimeDue(object sender, System.EventArgs e)
		{
			countdown.SetActiveEx(false);
			Open = true;
		}
	}
}
