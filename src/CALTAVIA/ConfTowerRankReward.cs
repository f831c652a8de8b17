/*
 * A minimum level paired with its reward bonus array.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("towerrankreward")]
     public class ConfTowerRankReward
     {
          public int min_level; 
          public ConfBonus[] reward; 
     }

}
