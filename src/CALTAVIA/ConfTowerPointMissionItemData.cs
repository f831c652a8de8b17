/*
 * A single point mission: the points it requires and the bonuses it gives.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("towerpointmissionitemdata")]
     public class ConfTowerPointMissionItemData
     {
          public int requerePoint; 
          public ConfBonus[] reward; 
     }

}
