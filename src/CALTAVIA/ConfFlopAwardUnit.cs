/*
 * One award entry: an id whose RefID attribute points at ConfRandomDropAward, plus integer weight
 * and miss_delta values.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("unit")]
     public class ConfFlopAwardUnit
     {
          [RefID(dict = typeof(ConfRandomDropAward))]
          public int award; 
          public int weight; 
          public int miss_delta; 
     }

}
