/*
 * Treasure constants: the treasure count per hero position, two recommended refine ids and the
 * hint level for batch casting.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("treasureconst")]
     public class ConfTreasureConst
     {
          public int treasure_count_per_hero_pos; 
          public int treasure_refine_recommond_id_1; 
          public int treasure_refine_recommond_id_2; 
          public int batch_casting_open_hint_level; 
     }

}
