/*
 * Global tower settings kept as fields: chapter and point mission counts, reset times and
 * description string arrays, eidolon and damage switches, reset interval, cost and daily reset
 * limit, fixed hero HP and MP values with their recovery amounts and caps, and the cleanup unlock
 * level and fight power figure.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("towerconst")]
     public class ConfTowerConst
     {
          public int tower_chapter_count; 
          public int tower_point_mission_count; 
          public string[] tower_reset_times; 
          public string[] rule_des_array; 
          public string[] point_des_array; 
          public string[] tower_money_des_array; 
          /// <summary>
          /// These four fields repeat the names and types found in ConfArenaConst and
          /// ConfTreasurePlunderConst.
          /// </summary>
          public bool cast_eidolon_skill;           // 是否释放灵兽技能 

          public float eidolon_damage_factor;       // 灵兽技能伤害系数 

          public float beatBackFactor;              // 反击伤害系数 

          public bool enablePVPDamageFactor;        // 开放PVP 

          public int towerResetIntervalSeconds; 
          public int resetTowerCostCashCount; 
          public int[] towerHideMainHeroChapterIds; 
          public int towerHeroBaseHPFixValue; 
          public int towerHeroBaseMPFixValue; 
          public int towerEidolonAPValue;
          public int towerFightWinHeroHPFixRecoverValue; 
          public int towerFightWinHeroMPFixRecoverValue; 
          public int towerHeroHPFixValueMax;
          public int towerHeroMPFixValueMax;
          public int towerHeroFixDataScaleRate;
          public string tower_reset_count_refresh_time; 
          public int tower_max_reset_count_pre_day; 

          public int tower_cleanup_openlevel; 
          public float tower_cleanup_fightpower_spec; 
     }

}
