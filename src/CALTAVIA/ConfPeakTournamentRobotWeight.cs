/*
 * Per-id weights for robot and for role, plus a minimum and maximum robot fight power, the same
 * fields as ConfTournamentRobotWeight.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("rank")]
     public class ConfPeakTournamentRobotWeight
     {
          [ID]
          public int id; 
          public int robot_weight; 
          public int role_weight; 
          public int robot_fightpower_min; 
          public int robot_fightpower_max; 
     }

}
