/*
 * Pooled objective-condition message for the global dungeon-star condition. New returns a reused
 * or new instance with this Target. RefreshTaskStatus walks the going tasks that track this Target
 * and whose award is unresolved. It sets each matching condition's now_value to a star count from
 * DungeonMan chosen by the condition key. It then flags TaskMan and records in changeList the
 * tasks whose award status changed.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class ObjectiveConditionDungeonStarMessage : ObjectiveConditionMessage
	{
		private ObjectiveConditionDungeonStarMessage() 
		{
		}
		
		public static ObjectiveConditionDungeonStarMessage New()
		{
			ObjectiveConditionDungeonStarMessage inst = ReUse<ObjectiveConditionDungeonStarMessage> ();
			if (inst != null) {
				// A reused instance gets its Target set again, exactly as a new one does.
				inst.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR ;
				return inst;
			}
			
			inst = new ObjectiveConditionDungeonStarMessage();
			inst.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR ;
			
			return inst;
		}
		
		public override void RefreshData ()
		{
			// 当前数据来源于外部消息，所以该接口没用了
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
						// Only tasks whose award is still TASK_AWARD_INVILID are updated.
						if(itrTaskItem != null && itrTaskItem.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
						{
							for(int j = 0; j < itrTaskItem.FinishSituations.Count; j++)
							{
								if(itrTaskItem.FinishSituations[j].condition_type == this.Target)
								{
									var cKey = itrTaskItem.FinishSituations[j].key;
									// A positive key is a single dungeon id whose own star count
									// is used; the branches below handle the aggregate keys.
									if(cKey > 0)
									{
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetStarCount(cKey); 
									}
									else if(cKey == -1)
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
										// Key 0 sums the normal, hard and nightmare totals; with
										// 30, 12 and 3 stars it gives 45. Key -3 uses
										// daily-dungeon stars, and any other negative key, such as
										// -5, leaves now_value unchanged.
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
