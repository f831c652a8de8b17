/*
 * Holds Recommend entries, each pairing a level with an array of treasure ids.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("treasurerecommends")]
     public class ConfTreasureRecommend
     {
          public ConfTreasureRecommend.Recommend[] recommends; 
		  [Serializable, XmlType("recommend")]
		  public class Recommend
		  {
			  public int level; 
			  public int[] treasures; 
		  }
     }

}
