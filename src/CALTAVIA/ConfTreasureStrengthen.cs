/*
 * For each strengthen level, lists the experience cost for each qualification through nested
 * StrengthenCost rows.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("treasurestrengthen")]
     public class ConfTreasureStrengthen
     {
          public int id; 
          public int strengthen_level; 
          public ConfTreasureStrengthen.StrengthenCost[] strengthen_costs; 
		  [Serializable, XmlType("strengthen_cost")]
		  public class StrengthenCost
		  {
			  public int qualification; 
			  public int exp_cost; 
		  }
     }

}
