/*
 * A reward threshold row: an id, the required points stored as a long, the bonuses, and an
 * optional background sprite name.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("towerhighpointreward")]
     public class ConfTowerHighPointReward
     {
          public int id; 
          public long requirePoints; 
          public ConfBonus[] rewards; 
          [Optional]
          public string bg_sprite_name; 
     }

}
