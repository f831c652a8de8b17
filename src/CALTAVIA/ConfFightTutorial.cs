/*
 * Adds no members to ConfTutorial and differs only by its XML type name fighttutorial.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("fighttutorial")]
     public class ConfFightTutorial : ConfTutorial
     {
     }

}
