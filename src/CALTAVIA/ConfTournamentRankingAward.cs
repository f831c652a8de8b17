/*
 * Ties a minimum rank, which carries the ID attribute, to its reward bonuses.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("rankingreward")]
     public class ConfTournamentRankingAward
     {
          [ID]
          public int min_rank; 
          public ConfBonus[] rewards; 
     }

}
