/*
 * Pooled objective-condition message for the global chapter-star-count condition. New hands out a
 * reused or new instance with this fixed Target. RefreshTaskStatus sets each matching condition of
 * every going, unresolved task to the star total that DungeonMan reports for the chapter id held
 * in the condition key. Tasks whose award status changes are then reported through changeList.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class ObjectiveConditionDungeonChapterStarNumMessage : ObjectiveConditionMessage
	{
		private ObjectiveConditionDungeonChapterStarNumMessage() 
		{
		}
		
		public static ObjectiveConditionDungeonChapterStarNumMessage New()
		{
			ObjectiveConditionDungeonChapterStarNumMessage inst = ReUse<ObjectiveConditionDungeonChapterStarNumMessage> ();
			if (inst != null) {
				// A reused instance gets its Target set again, exactly as a new one does.
				inst.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_CHAPTER_STAR_NUM ;
				return inst;
			}
			
			inst = new ObjectiveConditionDungeonChapterStarNumMessage();
			inst.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_CHAPTER_STAR_NUM ;

			return inst;
		}
		
		public override void RefreshData ()
		{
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
						if(itrTaskItem != null && itrTaskItem.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
						{
							for(int j = 0; j < itrTaskItem.FinishSituations.Count; j++)
							{
								if(itrTaskItem.FinishSituations[j].condition_type == this.Target)
								{
									var cKey = itrTaskItem.FinishSituations[j].key;

									// Only positive keys are treated as chapter ids; a condition
									// whose key is 0 or below keeps its previous now_value.
									if(cKey > 0)
									{
										itrTaskItem.FinishSituations[j].now_value = CALTAVIA.Bean<CALTAVIA.DungeonMan>.Instance.GetDungeonChapterStar(cKey); 
									}
                                    
								}
							}
							
							// Award status is re-evaluated once per task after all its matching
							// conditions are updated, and only changed tasks reach changeList.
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
