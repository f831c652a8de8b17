/*
 * Fills one NPC dialog row's label from its DataShowNPCDialogItem: function entries show the
 * localised UI description, going tasks show the formatted task name, and acceptable tasks show
 * the localised task name.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUINPCDialogItem : CALTAVIA.Unity.UIListItem 
    {
		public UILabel nameLabel;

		public override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);

			var currentData = d as DataShowNPCDialogItem;
			if (currentData != null)
			{
				if (currentData.ItemStatus == NPCDialogItemStatus.NPC_DIALOG_ITEM_FUNCTION)
				{
					nameLabel.SetTextEx(Locale.L(currentData.relatedUIDesc));
				}
				else if (currentData.ItemStatus == NPCDialogItemStatus.NPC_DIALOG_ITEM_TASK_GOING)
				{
					if (currentData.taskData != null)
					{
						nameLabel.SetTextEx(TaskTool.FormatTaskName(currentData.taskData));
					}
					else
					{
						// Placeholder texts mark rows whose data or config is missing. An
						// unrecognised status leaves the label unchanged.
						nameLabel.SetTextEx("???--Going No Data");
					}
				}
				else if (currentData.ItemStatus == NPCDialogItemStatus.NPC_DIALOG_ITEM_TASK_ACCEPTABLE)
				{
					if (currentData.taskConf != null)
					{
						nameLabel.SetTextEx(Locale.L(currentData.taskConf.name));
					}
					else
					{
						nameLabel.SetTextEx("???---Accept No Conf");
					}
				}
			}
			else
			{
				nameLabel.SetTextEx("???--No Data");
			}
		}

    }

}
