/*
 * Fight power settings from a minimum difficulty: a clamp range whose maximum is a long while its
 * minimum is an int, and per-chapter integer factors.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("towerrobotfightpower")]
     public class ConfTowerRobotFightpower
     {
    	   public int min_difficulty;  // 最小层数
    	   public int fight_power_clamp_min; 
    	   public long fight_power_clamp_max; 
    	   public int[] fight_power_chapter_factor_multiply_100; 
     }

}
