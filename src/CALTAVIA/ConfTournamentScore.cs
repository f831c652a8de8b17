/*
 * A row holding ra_min and ra_max bounds and two integers k and l; no logic here uses them.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("score")]
     public class ConfTournamentScore
     {
          public int ra_min; 
          public int ra_max; 
          public int k; 
          public int l; 
     }

}
