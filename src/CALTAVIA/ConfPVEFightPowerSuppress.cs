/*
 * Wraps an array of FightPowerSuppressData rows for PVE. The same row type also backs the PVP and
 * peak PVP tables, which differ only in how the rows are grouped.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("pvefightpowersuppress")]
     public class ConfPVEFightPowerSuppress
     {
          public FightPowerSuppressData[] data; 
     }

     public class FightPowerSuppressData
     {
          public float fight_power_dif;  //战力差值 
          public float positive_damage_add_rate;  //施法者造成伤害增幅系数 
          public float positive_damage_reduce_rate;  //施法者所受伤害减伤系数 
          public float negative_damage_add_rate;  //承受者造成伤害增幅系数 
          public float negative_damage_reduce_rate;  //承受者所受伤害减伤系数 
          public float shield_damage_add_rate;  //施法者造成护盾伤害增幅系数  
          public float shield_damage_reduce_rate;  //施法者所受护盾伤害抵消系数  
     }

}
