/*
 * Arena UI position data keyed by id: an optional float array named self, and an optional array of
 * nested Position entries, each wrapping its own float array.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("arenauiitemlocalposition")]
     public class ConfArenaUIItemLocalPosition
     {
          public int id; 
          [Optional]
          public float[] self; 
          [Optional]
          public ConfArenaUIItemLocalPosition.Position[] enemies; 
		  [Serializable, XmlType("localposition")]
		  public class Position
		  {
			  public float[] localpositions; 
		  }
     }

}
