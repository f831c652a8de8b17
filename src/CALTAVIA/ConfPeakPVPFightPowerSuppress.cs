/*
 * Peak PVP variant that holds a flat FightPowerSuppressData array with no per-level grouping.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("peakpvpfightpowersuppress")]
     public class ConfPeakPVPFightPowerSuppress
     {
          public FightPowerSuppressData[] data; 
     }

}
