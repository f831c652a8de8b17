/*
 * One attribute adjustment: the attribute type, a value, and a flag saying whether that value is
 * relative.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("realfightattributebuff")]
     public class ConfRealFightAttributeBuff
     {
          public RealAttributeType type; 
          public bool isRelative; 
          public float value; 
     }

}
