/*
 * For a quality constrained by Min(0) and a plunder type, lists Probability rows, each holding a
 * fight power min and max and a probability, all stored as integers carrying the multiply_100
 * suffix.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("plunderprobability")]
     public class ConfTreasurePlunderProbability
     {
          [Min(0)]
          public int quality; 
          public PlunderType type; 
          public ConfTreasurePlunderProbability.Probability[] probabilities; 
		  [Serializable, XmlType("probability")]
		  public class Probability
		  {
			  public int fight_power_min_multiply_100; 
			  public int fight_power_max_multiply_100; 
			  public int probability_multiply_100; 
		  }
     }

}
