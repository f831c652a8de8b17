/*
 * A pooled task-condition message for the hero trial chapter condition. New reuses a pooled
 * instance or builds a new one, and sets its Target either way. RefreshTaskStatus walks the
 * ongoing uncompleted tasks for that target and sets each matching finish condition to 1 when the
 * chapter it names is done, and to 0 otherwise. Tasks whose award state changes are reported in
 * changeList. RefreshData and StripOffReferences do nothing here.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ObjectiveConditionHeroTrialChapterMessage : ObjectiveConditionMessage
    {
        /// <summary>
        /// The constructor is private, so instances come only from New.
        /// </summary>
        ObjectiveConditionHeroTrialChapterMessage()
        {

        }

        public static ObjectiveConditionHeroTrialChapterMessage New()
        {
            var msg = ReUse<ObjectiveConditionHeroTrialChapterMessage>();
            if (msg != null)
            {
                // Target is set on both paths, so a reused instance never keeps an earlier target.
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_HERO_TRIRL_CHAPTER;
            }
            else
            {
                msg = new ObjectiveConditionHeroTrialChapterMessage();
                msg.Target = ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_HERO_TRIRL_CHAPTER;
            }
            return msg;
        }
        public override void RefreshData()
        {
        }
        public override void RefreshTaskStatus(IList<int> changeList)
        {
            if (Bean<TaskMan>.Instance.HasGoingUncompleted(Target))
            {
                var objs = Bean<TaskMan>.Instance.GetGoingUncompleted(Target);
                if (null != objs && objs.Count > 0)
                {
                    var objCount = objs.Count;
                    for (var i = 0; i < objCount; i++)
                    {
                        var item = Bean<TaskMan>.Instance.GetAcceptedTaskItem(objs[i]);
                        // Tasks whose AwardType has moved away from TASK_AWARD_INVILID are left
                        // alone.
                        if (null != item && item.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)//can get awards or has got
                        {
                            for (var j = 0; j < item.FinishSituations.Count; j++)
                            {
                                if (item.FinishSituations[j].condition_type == Target)
                                {
                                    // key holds a chapter id. A finished chapter gives 1 and an
                                    // unfinished one gives 0.
                                    item.FinishSituations[j].now_value = Bean<HeroTrialMan>.Instance.IsChapterDone(item.FinishSituations[j].key) ? 1 : 0;
                                }
                            }
                            // The task id is added to changeList, and the global
                            // AwardStatusChanged flag is set, only when the award type changes.
                            if (item.RefreshTaskAwardType())
                            {
                                Bean<TaskMan>.Instance.AwardStatusChanged = true;
                                changeList.Add(objs[i]);
                            }
                        }
                    }
                }
                objs.Dispose();
            }
        }
        protected override void StripOffReferences()
        {
        }
    }
}
