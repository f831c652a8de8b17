/*
 * Same fields and XML type name rankrobot as ConfPeakTournamentRobot: a rank key and robot ids
 * referring to ConfRobotMain.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("rankrobot")]
     public class ConfTournamentRobot
     {
          [ID]
          public int rank; 
          [RefID(dict = typeof(ConfRobotMain))]
          public int[] robotIds; 
     }

}
