/*
 * Extends ConfItem with one field, the id of a ConfItemTreasure named by the RefID attribute.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("itemtreasurefragment")]
     public class ConfItemTreasureFragment : ConfItem
     {
          [RefID(dict = typeof(ConfItemTreasure))]
          public int target_treasure_id; 
     }

}
