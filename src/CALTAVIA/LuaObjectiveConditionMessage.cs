/*
 * Objective-condition message whose progress values come from a Lua function rather than from game
 * managers. Instances are pooled: NewInst reuses one from ReUse when it can, then sets its Target
 * and references. RefreshTaskStatus then writes Lua-computed values into every going,
 * not-yet-resolved task that tracks that Target.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	/// <summary>任务目标条件Lua消息</summary>
	public class LuaObjectiveConditionMessage : ObjectiveConditionMessage
	{
		private LuaObjectiveConditionMessage ()
		{
		}

		/// <summary>
		/// Set by every NewInst call, so a reused instance never keeps an earlier caller's
		/// references; NewInst(target) stores null.
		/// </summary>
		public object References { get; set; }
		
		/// <summary>
		/// Calls the Lua function GetNewValueFunc on this message with the condition key and target
		/// value, and casts the returned number to int.
		/// </summary>
		public int GetNewValue(int cKey, int cValue)
		{
			return (int)LuaExtension.CallLuaReturnNumber(this, "GetNewValueFunc", cKey, cValue);
		}

		public static LuaObjectiveConditionMessage NewInst(int target)
		{
			return NewInst (target, null);
		}
		
		public static LuaObjectiveConditionMessage NewInst(int target, object references)
		{
			// The int is cast directly to ObjectiveConditionType.
			return NewInst((ObjectiveConditionType)target, references);
		}

		private static LuaObjectiveConditionMessage NewInst(ObjectiveConditionType target, object references)
		{
			LuaObjectiveConditionMessage inst = ReUse<LuaObjectiveConditionMessage> ();
			if (inst != null) 
			{
				inst.Target = target;
			}
			else
			{
				inst = new LuaObjectiveConditionMessage();
				inst.Target = target;
			}
			inst.References = references;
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
						// Only tasks whose award status is still TASK_AWARD_INVILID are updated,
						// and each matching condition gets the Lua result for its own key and
						// value.
						if(itrTaskItem != null && itrTaskItem.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
						{
							for(int j = 0; j < itrTaskItem.FinishSituations.Count; j++)
							{
								if(itrTaskItem.FinishSituations[j].condition_type == this.Target)
								{
									itrTaskItem.FinishSituations[j].now_value = GetNewValue(itrTaskItem.FinishSituations[j].key, itrTaskItem.FinishSituations[j].value); 
								}
							}
							
							// When RefreshTaskAwardType reports a change, TaskMan is flagged and
							// the task id goes into changeList for the caller.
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
			// Lua消息目前不涉及向下类型转换
		}
	}
}
