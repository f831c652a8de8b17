/*
 * Holds one set of arena settings as plain public fields with no behavior: opponent grouping
 * counts, sprite names for history entries, win and lose bonuses, award times, fight-power ratios,
 * the arena dungeon reference, eidolon and damage switches, attribute buffs and camera parameters.
 * Callers read every member directly, and the XmlType attribute gives the XML element name
 * arenaconst.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("arenaconst")]
     public class ConfArenaConst
     {
          public int enemy_count_pre_group; 
          public int enemy_group_count; 
          [Sprite]
          public string fight_history_sprite_win; 
          [Sprite]
          public string fight_history_sprite_lose; 
          [Sprite]
          public string fight_history_sprite_rank_up; 
          [Sprite]
          public string fight_history_sprite_rank_equal; 
          [Sprite]
          public string fight_history_sprite_rank_down; 
          public ConfBonus[] win_bonuses; 
          public ConfBonus[] lose_bonuses; 
          public string[] award_times; 
          public ConfCleanoutCondition[] cleanout_conditions; 
          public int rank_join_up_level; 
          public float strongest_upper_limit; 
          public float strongest_lower_limit; 
          public float weakest_upper_limit; 
          public float last_upper_limit; 
          public int fixable_ranking_limit; 
          public float forbid_fightpower_ratio; 
          public float warning_fightpower_ratio; 
          /// <summary>
          /// Only these two fields have initializers, so 1.3 and 3 remain whenever the loaded data
          /// does not overwrite them after construction.
          /// </summary>
          public float skipFightPowerRatio = 1.3f;
          public float skipWaitTime = 3;
          /// <summary>
          /// The RefID attribute names ConfDungeon as the table this integer refers to.
          /// </summary>
          [RefID(dict = typeof(ConfDungeon))]
          public int arena_dungeon_id; 
          public bool cast_eidolon_skill;           // 是否释放灵兽技能 

          public float eidolon_damage_factor;       // 灵兽技能伤害系数 

          public float beatBackFactor;              // 反击伤害系数 

          public bool enablePVPDamageFactor;        // 开放PVP 

          public ConfRealFightAttributeBuff[] attributeBuff;        // 属性调整参数 剩下数值类型 
          
          public Metadata.CameraMetadata[] cameraPoses;             // 摄像机相关参数 头部 

          public float cameraFollowSmoothTime;   //跟随平滑时间 
          public float fovChangeSpeed;  //fov变化速率 

          public float startPlaySelectionActionTime;            //planet开始播放战斗结果的时间（战斗结束后） 
          public float playSelectionActionIntervalTime;         //planet播放战斗结果动作的间隔时间 
     }

}
