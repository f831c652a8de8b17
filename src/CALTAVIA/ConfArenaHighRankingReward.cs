/*
 * A data row pairing an id and a minimum rank with extra bonuses and a background sprite name,
 * with fields only and no behavior.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("arenahighrankingreward")]
     public class ConfArenaHighRankingReward
     {
          public int id; 
          public int min_rank; 
          public ConfBonus[] additional_reward; 
          public string bg_sprite_name; 
     }

}
