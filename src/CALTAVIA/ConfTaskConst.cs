/*
 * Serialized task constants. They give start and end id bounds for achievement, daily and
 * sub-cycle tasks, plus a single cycle task id. They also hold sprite names for main-town NPC head
 * icons in normal and special variants, an achievement box icon, a long NPC change duration with
 * the changed NPC ids, and a count of achievements to show.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("taskconst")]
    public class ConfTaskConst
    {
        #region Fields
        public int task_achievement_id_start;
        public int task_achievement_id_end;

        public int task_daily_id_start;
        public int task_daily_id_end;

        public int task_cycle_id;

        public int task_sub_cycle_id_start;
        public int task_sub_cycle_id_end;


        [Sprite]
        public string maintown_npc_head_task_can_finish_icon;
        [Sprite]
        public string maintown_npc_head_task_can_acceptable_mainline_icon;
        [Sprite]
        public string maintown_npc_head_task_can_acceptable_not_mainline_icon;
        [Sprite]
        public string maintown_npc_head_task_can_finish_icon_special;
        [Sprite]
        public string maintown_npc_head_task_can_acceptable_mainline_icon_special;
        [Sprite]
        public string maintown_npc_head_task_can_acceptable_not_mainline_icon_special;

        [Sprite]
        public string achievement_box_icon;

        public long npc_change_duration;
        public int[] npc_changed_ids;
        public int show_achievement_got_count;
        #endregion
    }
}
