/*
 * Groups fight power suppression rows by player level: each PVPFightPowerSuppressData pairs a
 * level with its own FightPowerSuppressData array.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("pvpfightpowersuppress")]
     public class ConfPVPFightPowerSuppress
     {
          public PVPFightPowerSuppressData[] data; 
     }

     public class PVPFightPowerSuppressData
     {
          public int player_level; 
          public FightPowerSuppressData[] data; 
     }

}
