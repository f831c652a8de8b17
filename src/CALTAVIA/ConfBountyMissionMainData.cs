/*
 * One bounty mission row keyed by id: a name marked with LocaleAttribute, a weight, a dungeon id,
 * description and icon path, cleanout conditions, a start level and a bonus array.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("bountymission")]
     public class ConfBountyMissionMainData
     {
          [ID]
          public int id; 
          [LocaleAttribute()]
          public string bounty_mission_name; 
          public int weight; 
          public int dungeon_id; 
          public string descript; 
          public string icon_path; 
          public ConfCleanoutCondition[] cleanout_conditions; 
          public int startLevel; 
          public ConfBonus[] bonusArray; 
     }

}
