/*
 * A bonus table for a level range: a weight for getting nothing, and weighted bonus groups with
 * each weight at least 1.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionrestaurantbonus")]
	public class ConfRestaurantBonus
	{
		[Required]
		[Min(1)]
		public int min_level;
		[Required]
		[Min(1)]
		public int max_level;
		[Min(0)]
		public int weight_nothing;
		public RestaurantBonusWeight[] bonus_weight;

		public class RestaurantBonusWeight
		{
			[Required]
			public ConfBonus[] bonuses;
			[Min(1)]
			public int weight;
		}
	}
}
