/*
 * Keyed by treasure_id, which carries both ID and a RefID to ConfItemTreasure; it names a second
 * ConfItemTreasure id in casting_treasure_id and holds an array of costs.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("treasurecasting")]
     public class ConfTreasureCasting
     {
          [ID]
          [RefID(dict = typeof(ConfItemTreasure))]
          public int treasure_id; 
          [RefID(dict = typeof(ConfItemTreasure))]
          public int casting_treasure_id; 
          public ConfCost[] costs; 
     }

}
