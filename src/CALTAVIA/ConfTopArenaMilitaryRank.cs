/*
 * One military rank row keyed by militrayRank: display rank and description, arrays of no-swap and
 * attackable display ranks, a rank threshold, a localized name, revenue values, hide flags, and
 * icon paths and color strings.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("toparenamilitaryrank")]
     public class ConfTopArenaMilitaryRank
     {
          [ID]
          public int militrayRank; 
          public int displayMltryRank; 
          public string displayMltryRankDesc; 
          public int[] noSwapMltryRanks; 
          public int[] canAtckDisMltryRanks; 
          public int rankThreshold; 
          [LocaleAttribute()]
          public string name; 
          public int[] revenues; 
          public bool[] hideTeam; 
          public string badageIconPath; 
          public string baseiconPath; 
          public string nameLiningColor; 
          public string nameAdornmentColor; 
     }

}
