/*
 * A level paired with its array of ConfFlopAwardUnit entries.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("flopaward")]
     public class ConfFlopAward
     {
          public int level; 
          public ConfFlopAwardUnit[] units; 
     }

}
