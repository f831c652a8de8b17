/*
 * Draws one row of the current task list: the formatted task name, shown in yellow with the award
 * flag visible when an accepted task's award can be claimed, and in white otherwise.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUITaskCurrentListItem : UIListItem
	{
		public UILabel nameLabel;
		public GameObject awardFlag;
		public override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);
			if (d is DataShowTaskItem)
			{
				var data = d as DataShowTaskItem;
				bool canGotAward = data.ShowStatus == TaskShowStatus.TASK_SHOW_ACCEPTED && data.taskData.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT;
				nameLabel.SetTextEx(TaskTool.FormatShowTaskItemName(data), canGotAward ? Color.yellow : Color.white);
				awardFlag.SetActiveEx(canGotAward);
			}
			else
			{
				// Rows holding anything other than a task item get placeholder text and no flag.
				nameLabel.SetTextEx("???");
				awardFlag.SetActiveEx(false);
			}
		}

		public override long RetrieveToggleData(object d)
		{
			if (d is DataShowTaskItem)
			{
				// For task rows, the toggle data is the task config id; other data uses the base
				// implementation.
				return (d as DataShowTaskItem).taskConf.id;
			}
			return base.RetrieveToggleData(d);
		}

		
	}

}
