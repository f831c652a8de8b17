/*
 * Like ConfFlopAward, including its XML type name flopaward, but with a second array of rare units
 * beside the regular ones.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("flopaward")]
     public class ConfTeamDungeonFlopAwards
     {
          public int level; 
          public ConfFlopAwardUnit[] units; 
          public ConfFlopAwardUnit[] rareunits; 
     }

}
