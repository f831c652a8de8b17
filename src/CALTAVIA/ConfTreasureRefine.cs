/*
 * Refine costs keyed by refine_level: one RefineCost for each qualification, each listing
 * RefineOnceCost items as goods type, id and count, plus a separate self_cost_count integer.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("treasurerefine")]
     public class ConfTreasureRefine
     {
          [ID]
          public int refine_level; 
          public ConfTreasureRefine.RefineCost[] refine_costs; 
		  [Serializable, XmlType("refine_cost")]
		  public class RefineCost
		  {
			  public int qualification; 
			  public ConfTreasureRefine.RefineOnceCost[] refine_once_costs; 
			  public int self_cost_count; 
		  }
		  [Serializable, XmlType("refine_once_cost")]
		  public class RefineOnceCost
		  {
			  public EGoodsType cost_type; 
			  public int cost_id; 
			  public int cost_count; 
		  }
     }

}
