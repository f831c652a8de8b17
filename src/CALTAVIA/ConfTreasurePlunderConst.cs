/*
 * Plunder settings in one row: dungeon id, default treasures, guard time strings per quality,
 * fight power ratio integers, cleanout count and permission, level protection, level ranges,
 * locale entries and recommended items, plus the same eidolon, damage, buff and camera fields as
 * ConfArenaConst. The three small classes after it are the element types for its level_ranges,
 * locales and plunder_player_cleanout fields.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("treasureplunderconst")]
     public class ConfTreasurePlunderConst
     {
          [RefID(dict = typeof(ConfDungeon))]
          public int dungeon_id; 
          [RefID(dict = typeof(ConfItemTreasure))]
          public int[] default_treasures; 
          public string blue_quality_guard_time; 
          public string purple_quality_guard_time; 
          public string orange_quality_guard_time; 
          public string red_quality_guard_time; 
          public int cleanout_player_fight_power_ratio_multiply_100; 
          public int robot_fight_power_ratio_multiply_100; 
          public int cleanout_times; 
          public ConfTreasurePlunderPermission plunder_player_cleanout; 
          public int level_protect; 
          public ConfTreasurePlunderLevelRange[] level_ranges; 
          public ConfTreasurePlunderLocale[] locales; 

          [RefID(dict = typeof(ConfItemGift))]
          public int[] recommentUseItems;

          public bool cast_eidolon_skill; // 是否释放灵兽技能 
          public float eidolon_damage_factor; // 灵兽技能伤害系数 
          public float beatBackFactor; // 反击伤害系数 
          public bool enablePVPDamageFactor; // 开放PVP 

          public ConfRealFightAttributeBuff[] attributeBuff;        // 属性调整参数 剩下数值类型
          
          public Metadata.CameraMetadata[] cameraPoses;             // 摄像机相关参数 头部 
          public float cameraFollowSmoothTime;   //跟随平滑时间 
          public float fovChangeSpeed;  //fov变化速率 
     }

     /// <summary>
     /// Each row gives integer min and max bounds for a level; nothing here checks min against max.
     /// </summary>
     [Serializable, XmlType("levelrange")]
     public class ConfTreasurePlunderLevelRange
     {
          public int level; 
          public int min; 
          public int max; 
     }

     /// <summary>
     /// Holds a probability cap integer and a locale key marked with LocaleAttribute.
     /// </summary>
     [Serializable, XmlType("plunderlocale")]
     public class ConfTreasurePlunderLocale
     {
          public int max_probability_multiply_100; 
          [LocaleAttribute()]
          public string locale_key; 
     }

     /// <summary>
     /// The level and VIP level pair that fills plunder_player_cleanout.
     /// </summary>
     [Serializable, XmlType("permission")]
     public class ConfTreasurePlunderPermission
     {
          public int level; 
          public int vip_level; 
     }

}
