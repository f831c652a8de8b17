/*
 * Pooled objective-condition message for the global finish-dungeon condition. RefreshTaskStatus
 * walks the going tasks that track this Target and whose award is still unresolved. For each
 * matching condition it recomputes the finish count from DungeonMan according to the condition
 * key. It flags TaskMan and lists in changeList the tasks whose award status changed.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	/// <summary>任务目标条件战斗消息</summary>
	public class ObjectiveConditionDungeonMessage : ObjectiveConditionMessage
	{
		private ObjectiveConditionDungeonMessage() 
		{
		}
		
		public static ObjectiveConditionDungeonMessage New()
		{
			ObjectiveConditionDungeonMessage inst = ReUse<ObjectiveConditionDungeonMessage> ();
			if (inst != null) {
				// A reused instance gets its Target set again, exactly as a new one does.
				inst.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON ;
				return inst;
			}
			
			inst = new ObjectiveConditionDungeonMessage();
			inst.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON ;
			
			return inst;
		}

		public override void RefreshData ()
		{
		}
		
		public override void RefreshTaskStatus (IList<int> changeList)
		{
			if(TaskMan.Instance.HasGoingUncompleted(Target))
			{
				var mitr = TaskMan.Instance.GetGoingUncompleted(Target);
				if(mitr != null && mitr.Count > 0)
				{
					for(int i = 0; i < mitr.Count; i++)
					{
						var itrTaskItem = TaskMan.Instance.GetAcceptedTaskItem(mitr[i]); 
						// Tasks whose award status is no longer TASK_AWARD_INVILID are skipped, so
						// their counts stay frozen.
						if(itrTaskItem != null && itrTaskItem.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
						{
							for(int j = 0; j < itrTaskItem.FinishSituations.Count; j++)
							{
								if(itrTaskItem.FinishSituations[j].condition_type == this.Target)
								{
									var cKey = itrTaskItem.FinishSituations[j].key;
									// The key selects the count: a positive key is a dungeon id;
									// -1, -2 and -4 are the accumulated counts of normal, hard and
									// nightmare chapters; 0 is their sum; -3 is the daily-dungeon
									// count. With 10 normal, 3 hard and 1 nightmare finishes, key
									// 0 gives 14. Any other negative key, such as -5, leaves
									// now_value unchanged.
									if(cKey > 0)
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetFinishedCount(cKey); 
									else if(cKey == -1)
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
									else if(cKey == -2)
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
									else if(cKey == -4)
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
									else if(cKey == 0)
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL) +
											CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD) +
											CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
									else if(cKey == -3)
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeDailyDungeonsFinishCount ();
								}
							}
							
							// Award status is re-evaluated once per task after its conditions are
							// updated; only changed task ids are added to changeList.
							if(itrTaskItem.RefreshTaskAwardType())
							{
								// 显示可返回奖品了
								TaskMan.Instance.AwardStatusChanged = true;
								changeList.Add(mitr[i]);
							}
						}
					}
				}
				
				mitr.Dispose();
			}
		}
		
		protected override void StripOffReferences ()
		{
			// 当前没有任何需要向下转型的数据
		}
	}
}
