/*
 * One tower entry: id, normal and hard dungeon ids that both refer to ConfDungeon, an icon sprite,
 * robot and drop buffer id arrays, and a panel x position.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("towermain")]
     public class ConfTowerMain
     {
          public int id; 
          [RefID(dict = typeof(ConfDungeon))]
          public int dungeonId; 
          [RefID(dict = typeof(ConfDungeon))]
          public int hard_dungeonId; 
          [Sprite]
          public string icon; 
          public int[] towerRobotIds; 
          public int[] dropTowerBuffers; 
          public int showPanelPosX; 
     }

}
