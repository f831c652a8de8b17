/*
 * Pooled objective-condition message for the global dungeon-star-number condition. It follows the
 * same flow as the dungeon-star message: New returns a reused or new instance with this Target.
 * RefreshTaskStatus then updates the matching conditions of going, unresolved tasks from
 * DungeonMan star totals and reports changed tasks through changeList. The difference is that no
 * per-dungeon branch exists, so only aggregate keys are recomputed.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	/// <summary>任务目标条件战斗消息</summary>
	public class ObjectiveConditionDungeonStarNumMessage : ObjectiveConditionMessage
	{
		private ObjectiveConditionDungeonStarNumMessage() 
		{
		}
		
		public static ObjectiveConditionDungeonStarNumMessage New()
		{
			ObjectiveConditionDungeonStarNumMessage inst = ReUse<ObjectiveConditionDungeonStarNumMessage> ();
			if (inst != null) {
				// A reused instance gets its Target set again, exactly as a new one does.
				inst.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR_NUM ;
				return inst;
			}
			
			inst = new ObjectiveConditionDungeonStarNumMessage();
			inst.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR_NUM ;
			
			return inst;
		}

		public override void RefreshData ()
		{
			// 当前数据来源于外部消息，所以该接口没用了
		}
		
		public override void RefreshTaskStatus (IList<int> changeList)
		{
			// Nothing happens unless TaskMan has going uncompleted tasks for this Target.
			if(TaskMan.Instance.HasGoingUncompleted(Target))
			{
				var mitr = TaskMan.Instance.GetGoingUncompleted(Target);
				if(mitr != null && mitr.Count > 0)
				{
					for(int i = 0; i < mitr.Count; i++)
					{
						var itrTaskItem = TaskMan.Instance.GetAcceptedTaskItem(mitr[i]); 
						// Only tasks whose award is still TASK_AWARD_INVILID are updated.
						if(itrTaskItem != null && itrTaskItem.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
						{
							for(int j = 0; j < itrTaskItem.FinishSituations.Count; j++)
							{
								if(itrTaskItem.FinishSituations[j].condition_type == this.Target)
								{
									var cKey = itrTaskItem.FinishSituations[j].key;

									// Only aggregate keys are handled: -1, -2 and -4 give the
									// normal, hard and nightmare star totals, 0 gives their sum
									// and -3 gives daily-dungeon stars. With 20, 6 and 2 stars,
									// key 0 yields 28. A positive key, or any other value, leaves
									// now_value unchanged.
									if(cKey == -1)
									{
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
                                        
									}
									else if(cKey == -2)
                                        
									{
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
                                        
									}
									else if(cKey == -4)
									{
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
                                        
									}
									else if(cKey == 0)
									{
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL) +
											CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD) +
											CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
                                        
									}
									else if(cKey == -3)
									{
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetAccumulativeDailyDungeonsStar ();
                                        
									}
								}
							}
							
							// Award status is re-evaluated once per task after its conditions are
							// updated, and only changed task ids are added to changeList.
							if(itrTaskItem.RefreshTaskAwardType())
							{
								// 显示可返回奖品了
								TaskMan.Instance.AwardStatusChanged = true;
								changeList.Add(mitr[i]);
							}
						}
					}
				}
				
				// The id list is disposed after the loop, including when it held no ids.
				mitr.Dispose();
			}
		}
		
		protected override void StripOffReferences ()
		{
			// 当前没有任何需要向下转型的数据
		}
	}
}
