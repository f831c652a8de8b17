/*
 * One daily arena reward row: a minimum rank paired with its bonuses, with no logic of its own.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("arenaeverydayreward")]
     public class ConfArenaEveryDayReward
     {
          public int min_rank; 
          public ConfBonus[] every_day_bonuses; 
     }

}
