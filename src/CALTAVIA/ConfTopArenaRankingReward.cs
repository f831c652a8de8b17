/*
 * Same shape as ConfArenaHighRankingReward: an id, a minimum rank, extra bonuses and a background
 * sprite name.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("toparenarankingreward")]
     public class ConfTopArenaRankingReward
     {
          public int id; 
          public int min_rank; 
          public ConfBonus[] additional_reward; 
          public string bg_sprite_name; 
     }

}
