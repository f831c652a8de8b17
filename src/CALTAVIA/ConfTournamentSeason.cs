/*
 * One season row: id, localized name, begin and end dates, a season type, and an optional
 * next_season id that RefID ties back to this same table, so seasons can link into a chain.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("season")]
     public class ConfTournamentSeason
     {
          [ID]
          public int id; 
          [LocaleAttribute()]
          public string name; 
          public DateTime begin_date; 
          public DateTime end_date; 
          public SeasonType season_type; 
		  [RefID(dict=typeof(ConfTournamentSeason))]
          [Optional]
          public int next_season; 
     }

}
