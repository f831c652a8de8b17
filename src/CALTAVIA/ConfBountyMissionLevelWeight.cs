/*
 * star_level carries the ID attribute, and weight is the value paired with it.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("bountymissionlevelweight")]
     public class ConfBountyMissionLevelWeight
     {
          [ID]
          public int star_level; 
          public int weight; 
     }

}
