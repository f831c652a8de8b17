/*
 * Serialized task definition, element type task. It covers identity and display text, type and
 * refresh settings, show and form settings, trigger conditions, accept and finish NPC settings,
 * finish conditions, follow-up tasks, scene or body changes on finish, vanish rules and bonuses.
 * Two nested classes hold the repeated parts: Trigger_Requirement rows hold trigger data, and
 * Finish_Requirement rows hold each completion condition with optional ConfTaskStep ids. Most
 * fields are tagged Optional. The Name property is the only member with a body, and it reads name
 * through Locale.L.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("task")]
    public class ConfTask
    {
        #region Fields

        //------------------------------------------------------
        [ID]
        public int id;
        [Locale]
        public string name; //任务名
        [Locale]
        public string desc; //任务介绍
        [Sprite]
        public string icon_path;
        [Optional]
        public string item_icon_path; //是任务物品时候用这个icon
        public TaskType task_type; //主线|支线|循环|每日目标任务
        [Optional]
        public bool server_backup_when_complete;   //提示存档点
        [Optional]
        public bool hide_in_taskui_when_acceptable;    //在未接取状态时隐藏在任务UI中（走正常的接取流程）
        [Optional]
        public bool hide_in_taskui;    //完全隐藏在任务UI中


        //任务需求的特殊类型，如某些需要的对话是否进入过场动画之类的
        [Optional]
        public int task_special_type_id;

        //------------------------------------------------------
        public TaskRefreshType task_refresh_type;//刷新类型
        public TaskShowType task_show_type;//显示类型
        public TaskFormType task_form_type;//单一|带子任务
        public TaskSubTaskAcceptType sub_task_refresh_type;
        [Optional]
        public int[] sub_tasks;   //如果task_show_type == with_subtask则必须有且only有这个字段

        //------------------------------------------------------
        [Optional]
        public TaskHeadIconTypeForNPC npc_head_icon_type;   //头上icon
        [Optional]
        public bool hide_head_icon;

        //------------------------------------------------------
        [Optional]
        public int task_repeat_num; //可重复接取的次数
        [Optional]
        public int[] mutex_tasks;   //禁止同时出现的任务
        /// <summary>
        /// Unlike bonuses, this array has no initializer, so it is null unless loaded data sets it.
        /// </summary>
        public Trigger_Requirement[] triggers;   //变为可接取状态的触发条件

        //------------------------------------------------------
        public TaskAcceptType accept_type;  //接取的方式：以菜单接取|与NPC交互接取

        [Optional]
        public int task_accept_npc;   //触发区域（接取任务的NPC id，触发区域的话为0）
        [Optional]
        public int task_accept_npc_stage_id;
        [Optional]
        public int task_accept_npc_talkid;    //接取时对话：npc交互启动对话框则需要第一句对话
        [Optional]
        public int task_accept_npc_animid;
        /// <summary>
        /// As a bool field with no initializer, it stays false unless data sets it. It sits next to
        /// accept_config_desc below.
        /// </summary>
        [Optional]
        public bool use_accept_config_desc;
        [Locale, Optional]
        public string accept_config_desc; //表格描述，为空则自动生成

        //------------------------------------------------------
        public Finish_Requirement[] finish_conditions;  //任务完成条件
        [Optional]
        public int task_going_npc_talkid; //过程对话：与NPC对话以外的条件满足后点击出的对话

        [Optional]
        public ConfPathFind path_find;  //寻路参数

        public TaskFinishType finish_type;  //完成方式：与NPC完成 ｜ 快速完成跳转
        [Optional]
        public int task_finish_npc;   //触发区域（任务完成的NPC id，快速跳转完成的话为0）
        [Optional]
        public int task_finish_npc_stage_id;
        [Optional]
        public int task_finish_npc_talkid;    //完成NPC交互时对话
        [Optional]
        public int task_finish_npc_animid;
        [Optional]
        public bool use_finish_config_desc;
        [Locale, Optional]
        public string finish_config_desc;    //表格描述，为空则自动生成

        [Optional]
        public int[] obtain_tasks;  //接取或者完成此任务后出现的任务
        [Optional, Locale]
        public string finish_tip;    //完成此任务后出现的提示
        /// <summary>
        /// Sits next to finish_change_stage_id below, whose RefID names Metadata.StageTemplate.
        /// </summary>
        [Optional]
        public bool finish_need_change_scene;
        [Optional, RefID(dict = typeof(Metadata.StageTemplate))]
        public int finish_change_stage_id;
        /// <summary>
        /// Sits next to finish_change_card_id below, whose RefID names ConfItemChangeCard.
        /// </summary>
        [Optional]
        public bool finish_need_change_body;
        [Optional, RefID(dict = typeof(ConfItemChangeCard))]
        public int finish_change_card_id; //完成任务后变身
        [Optional]
        public bool hide_complete_tip;

        [Optional]
        public bool task_abolished; //废弃的任务
        //------------------------------------------------------
        public TaskVanishType vanish_type;  //消失方式
        [Optional]
        public int vanish_param; //消失参数：消失等级
        /// <summary>
        /// A DateTime field left unset keeps default(DateTime), which is DateTime.MinValue.
        /// </summary>
        [Optional]
        public DateTime vanish_date;
        //------------------------------------------------------
        [Optional]
        public int npc_priority;
        /// <summary>
        /// The array starts empty rather than null, and loaded data may replace it.
        /// </summary>
        public ConfBonus[] bonuses = new ConfBonus[0];
        /// <summary>
        /// Calls Locale.L(name) on every read and caches nothing, so the result follows whatever
        /// Locale.L returns at that moment.
        /// </summary>
        public string Name
        {
            get { return Locale.L(name); }
        }

        #endregion

        #region internal structs

        /// <summary>
        /// One completion condition: a condition_type with an optional integer key and value, an
        /// optional flag for using the configured text, the text itself and optional step ids.
        /// </summary>
        [Serializable, System.Xml.Serialization.XmlType("finish_condition")]
        public class Finish_Requirement
        {
            public ObjectiveConditionType condition_type;
            [Optional]
            public int key;
            [Optional]
            public int value;
            [Optional]
            public bool use_config_desc;
            [Locale, Optional]
            public string finish_desc;//表格描述，为空则自动生成
            /// <summary>
            /// The RefID names ConfTaskStep, so each entry here is matched against ConfTaskStep
            /// ids.
            /// </summary>
            [Optional, RefID(dict = typeof(ConfTaskStep))]
            public int[] steps;
        }


        /// <summary>
        /// One trigger condition: a TaskTriggerType plus optional parameters in several forms,
        /// namely an integer set, a single integer, an ActivityType, integer min and max, DateTime
        /// min and max, and min and max time strings. Unset DateTime values stay DateTime.MinValue
        /// and unset strings stay null.
        /// </summary>
        [Serializable, System.Xml.Serialization.XmlType("trigger")]
        public class Trigger_Requirement
        {
            public TaskTriggerType trigger_type;
            [Optional]
            public int[] param_set;
            [Optional]
            public int param;
            [Optional]
            public ActivityType activity_param;
            [Optional]
            public int min_value;
            [Optional]
            public int max_value;
            [Optional]
            public DateTime min_date;
            [Optional]
            public DateTime max_date;
            /// <summary>
            /// min_time and max_time are plain strings, unlike the DateTime pair above, and no
            /// format is enforced in this class.
            /// </summary>
            [Optional]
            public string min_time;
            [Optional]
            public string max_time;
        }
        #endregion
    }
}
