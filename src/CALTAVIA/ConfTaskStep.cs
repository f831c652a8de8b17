/*
 * Serialized step of a task, reached through the ConfTaskStep ids in ConfTask finish conditions.
 * It has a TaskStepType and optional stage, position, NPC, dialog, animation, battle, state, text,
 * icon and NPC appearance settings. Battle details sit in the nested BattleParams, which carries
 * its own TaskBattleType and optional dungeon, stage, hero, monster, position and rotation values.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("taskstep")]
    public class ConfTaskStep
    {
        #region Fields

        [ID]
        public int id;

        public TaskStepType step_type;
        /// <summary>
        /// The step and its BattleParams each have their own stage_id, and nothing here keeps the
        /// two in step.
        /// </summary>
        [Optional]
        public int stage_id;
        [Optional]
        public FFVector3 pos;

        [Optional]
        public int npc_id;//NPC的ID和完成对话格式的后续步骤设置中的NPCID
        [Optional]
        public bool disable_npc_find;
        [Optional]
        public string disable_npc_find_desc;

        [Optional]
        public int dialog_id; //对话ID

        [Optional]
        public int animation_id; //动画ID

        /// <summary>
        /// The field is class-typed, so it is null when the data gives no battle block; check it
        /// before reading any battle value.
        /// </summary>
        [Optional]
        public BattleParams battle_params;

        [Optional]
        public int default_state;//默认状态ID
        [Optional]
        public int task_state;

        //通用的描述
        [Locale, Optional]
        public string step_desc;//介绍

        [Locale, Optional]
        public string progress_desc;//进度描述

        [Locale, Optional]
        public string finish_tip;

        //通用的其他配置
        [Sprite, Optional]
        public string item_icon;
        [Optional]
        public bool default_dark;//默认是暗的地图
        [Optional]
        public bool need_change;//是否需要改变npc形象
        [Optional, RefID(dict = typeof(Metadata.NPCPresentTemplate))]
        public int change_npc_id;//改变npc的形象
        [Optional]
        public long change_duration_time;//改变npc的形象持续时间
        [Optional]
        public bool need_dischange;

        [Optional]
        public bool needJoinFaction;

        #endregion

        #region internal structs

        #region battle
        [Serializable, System.Xml.Serialization.XmlType("battle_params")]
        public class BattleParams
        {
            
            /// <summary>
            /// This is the only BattleParams field without Optional; the fields after it may be
            /// left at their defaults.
            /// </summary>
            public TaskBattleType battle_type;
            [Optional]
            public int dungeon_id;
            [Optional]
            public int stage_id;
            [Optional]
            public int hero_id;
            [Optional]
            public int monster_id;
            [Optional]
            public FFVector3 postion;

            [Optional]
            public FFVector3 rotation;
        }
        #endregion


        #endregion
    }
}
