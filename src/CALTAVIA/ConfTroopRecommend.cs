/*
 * A recommended troop row: period id and localized period name key, hero ids referring to
 * ConfHero, and award bonuses.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("trooprecommend")]
     public class ConfTroopRecommend
     {
          [ID]
          public int id; 
          public int period_id; 
          [LocaleAttribute()]
          public string period_name; 
		  [RefID(dict=typeof(ConfHero))]
          public int[] hero_ids; 
          public ConfBonus[] awards; 
		  /// <summary>
		  /// Calls Locale.L with the stored key on every read; the result is not cached.
		  /// </summary>
		  public string PeriodName
          {
              get
              {
                  return Locale.L(period_name);
              }
          }
     }

}
