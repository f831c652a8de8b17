/*
 * Shares the XML type name rank and all its fields with ConfPeakTournamentRobotWeight: two weights
 * and a fight power range.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("rank")]
     public class ConfTournamentRobotWeight
     {
          [ID]
          public int id; 
          public int robot_weight; 
          public int role_weight; 
          public int robot_fightpower_min; 
          public int robot_fightpower_max; 
     }

}
