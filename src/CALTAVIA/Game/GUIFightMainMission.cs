/*
 * Displays the current stage mission and animates mission changes. A finish marker shows for two
 * seconds of stage time, then the new mission text appears with a new marker for two more seconds.
 * The panel listens for mission-changed events between Init and Destroy, and Tick drives the timed
 * switches.
 */
using UnityEngine;
using Client;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Metadata;

namespace CALTAVIA.Game
{
	public class GUIFightMainMission : MonoBehaviour
	{
		public UILabel		lbl_info;
		public GameObject	go_finish;
		public GameObject	go_new;

		bool showFinishAnim, showNewAnim;
		float finishAnimEndTime, newAnimEndTime;

		public void	Init()
		{
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.StageMissionChanged, _OnMissionChanged);
			gameObject.SetActive(false);
			// This call runs while the panel is hidden, so it takes the "new" path and shows the
			// current mission at once.
			_OnMissionChanged(null);
		}
		public void	Destroy()
		{
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.StageMissionChanged, _OnMissionChanged);
		}

		void	_OnMissionChanged(StageEvent e)
		{
			// A visible panel means an old mission just ended, so the finish marker shows first. A
			// hidden panel skips straight to the new mission.
			showFinishAnim = gameObject.activeSelf;
			showNewAnim = !gameObject.activeSelf;
			go_finish.SetActiveEx(showFinishAnim);
			go_new.SetActiveEx(showNewAnim);
			finishAnimEndTime = newAnimEndTime = StageManager.Instance.time + 2f;
			if (showNewAnim)
				_ShowCurrentMission();
		}
		void	_ShowCurrentMission()
		{
			var mission = StageManager.Instance.CurrentStageData.CurrentMission;
			gameObject.SetActive(mission != null);
			if (mission != null)
				lbl_info.SetTextEx(mission.GetDescription());
		}

		public void	Tick()
		{
			if (showFinishAnim && StageManager.Instance.time > finishAnimEndTime)
			{
				go_finish.SetActiveEx(false);
				go_new.SetActiveEx(true);
				_ShowCurrentMission();
				showFinishAnim = false;
				showNewAnim = true;
				newAnimEndTime = StageManager.Instance.time + 2f;
			}
			else if (showNewAnim && StageManager.Instance.time > newAnimEndTime)
			{
				showNewAnim = false;
				go_new.SetActiveEx(false);
			}
		}
	}
}
