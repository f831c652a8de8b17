/*
 * Draws one entry of the left tab list, which holds either a daily tab config or an achievement
 * tab item. The selected flag compares the entry's id with TaskMan.BackAchievementUITabId, so the
 * window stores a new id before redrawing. The finished flag applies only to achievement tabs, and
 * the indicator shows that tab's new-item count.
 */
using UnityEngine;

using CALTAVIA.Unity;

#pragma warning disable 0649

namespace CALTAVIA.Game {
public class GUIAchievementTabItem : UIListItem {

	public UILabel tabNameLabel;
	public UINewIndicator indicator;
	public GameObject selectedFlag;
	public GameObject finishFlag;

	public override bool IsRightItemForData(object d) {
        return d is ConfDailyTaskTab || d is DataAchievementTabItem;
	}

	public override void OnItemDataUpdated(int index, object d) {
		base.OnItemDataUpdated(index, d);
		bool isSelected = false;
        bool isFinished = false;
		int num = 0;
        if (d is ConfDailyTaskTab)
        {
            var item = d as ConfDailyTaskTab;
            if (item != null)
            {
                tabNameLabel.SetLocalTextEx(item.name);
                isSelected = item.id == Bean<TaskMan>.Instance.BackAchievementUITabId;
                num = Bean<TaskMan>.Instance.NumOfDailyTabNewIndicator(item.id);
            }
        } else if (d is DataAchievementTabItem) {
			var item = d as DataAchievementTabItem;
			if (item != null) {
				tabNameLabel.SetLocalTextEx (item.tabConf.name);
                isSelected = item.tabConf.id == Bean<TaskMan>.Instance.BackAchievementUITabId;
				isFinished = Bean<TaskMan>.Instance.IsAchievementTabAllFinished(item.tabConf.id);
                num = Bean<TaskMan>.Instance.NumOfAchieventTabNewIndicator(item.tabConf.id);
			}
		}

		// For data of neither type the flags stay off and the count stays 0.
		selectedFlag.SetActiveEx(isSelected);
		finishFlag.SetActiveEx(isFinished);
		indicator.SetNumEx(num);
	}

}

}
