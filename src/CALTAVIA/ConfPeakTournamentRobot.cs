/*
 * Maps a rank, marked with the ID attribute, to an array of robot ids that RefID ties to
 * ConfRobotMain.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("rankrobot")]
     public class ConfPeakTournamentRobot
     {
          [ID]
          public int rank; 
          [RefID(dict = typeof(ConfRobotMain))]
          public int[] robotIds; 
     }

}
