/*
 * For each restaurant level, keyed by that level: the spirit value and the bonus factor.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionrestauranteffect")]
	public class ConfRestaurantLevelEffect
	{
		[Required]
		[ID]
		[Min(1)]
		public int restaurant_level;
		[Required]
		[Min(0)]
		public int spirit;
		[Required]
		[Min(1)]
		public float bonus_factor;
	}
}
