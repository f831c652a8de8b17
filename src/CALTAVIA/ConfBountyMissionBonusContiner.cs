/*
 * Wraps one bonus array; ConfBountyMissionBonusOfLevel holds an array of these for each level.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("bountymissionbonuscontiner")]
     public class ConfBountyMissionBonusContiner
     {
          public ConfBonus[] missionbonus; 
     }

}
