/*
 * Maps a level to an array of bonus containers, so the nesting runs from level to container to
 * individual ConfBonus entries.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("bountymissionbonusoflevel")]
     public class ConfBountyMissionBonusOfLevel
     {
          public int level; 
          public ConfBountyMissionBonusContiner[] levelOfBonus; 
     }

}
