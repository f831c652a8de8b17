/*
 * Global bounty mission settings held as fields: recovery interval, cash cost, play count limit
 * and its refresh time string, star level cap, refresh cost, two mission id lists and colors for
 * rank and tag backgrounds.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("bountymissionconst")]
     public class ConfBountyMissionConst
     {
          public int bounty_mission_recover_interval_seconds; 
          public int cost_cash_count; 
          public ConfBountyMissionConst.Color[] rank_bg_sprite_color; 
          public ConfBountyMissionConst.Color[] tag_bg_sprite_color; 
          public int bounty_mission_play_count_max; 
          public string bounty_mission_play_count_refresh_time; 
          public int bount_mission_star_level_max; 
		  /// <summary>
		  /// Colors are three integer channels in a value type, so each array element is copied on
		  /// assignment rather than shared.
		  /// </summary>
		  [Serializable]
		  public struct Color
		  {
     		   public int r;
     		   public int g;
     		   public int b;
		  }
          public ConfCost refresh_cost; 
          public int[] first_random_missions; 
          public int[] first_refresh_missions; 
     }

}
