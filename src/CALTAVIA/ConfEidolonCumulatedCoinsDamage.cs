/*
 * Maps a cumulative coin spend, used as the row id, to a base damage value.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("eidoloncumulatedcoinsdamage")]
	public class ConfEidolonCumulatedCoinsDamage
	{
		[ID]
		public int	coins_spent; //累积GOODS_EIDOLON_ACTIVATION_COIN消耗数量
		public int	base_damage;
    }
}
