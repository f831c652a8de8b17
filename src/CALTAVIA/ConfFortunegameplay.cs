/*
 * Faction diamond gambling data. The constants name a quality, a duration, a per-draw bonus and a
 * tip. Quality rows set packet icons, starting cash, a VIP range, a duration and a cash increment.
 * Sector rows give weighted awards of bonuses or gambling percentages.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factiondiamondgamblingconst")]
	public class ConfFactionDiamondGamblingConst
	{
		public int qualityId;
		public int duration_time;
		[Comment("当公会成员抽奖的时候，获得的奖励（比如，每有一个人抽，奖励50钻）")]
		public ConfBonus bunus_every_got;
		public ConfFortuneTipsConst.Tips tip;
	}

	[System.Serializable]
	[XmlType("factiongamblingawardquality")]
	public class ConfFactionGamblingAwardQuality
	{
		/// <summary>
		/// Quality rows are keyed by quality number, which starts at 1.
		/// </summary>
		[ID]
		[Min(1)]
		public int quality;
		[LocaleAttribute()]
		public string quality_name;
		[Sprite]
		public string packet_icon_path;
		[Sprite]
		public string packet_gained_icon_path;
		[Sprite]
		public string packet_timeout_icon_path;
		[Min(0)]
		public int init_cash_number;
		public int vip_limit_min;
		public int vip_limit_max;
		public SerializableTimeSpan duration_time;
		[Min(0)]
		public int gambling_cash_increment;
	}

	/// <summary>
	/// A sector with its award type, optional plain and gambling bonuses, an award weighting of at
	/// least 1, and flags for sending the record to others and echoing it in chat.
	/// </summary>
	[System.Serializable]
	[XmlType("factiongambingawardweighting")]
	public class ConfFactionGamblingAwardWeighting
	{
		[ID]
		[Min(1)]
		public int sector_id;
		public FactionGamblingAwardType award_type;
		[Optional]
		public ConfBonus[] award_bonus;
		[Optional]
		public ConfFactionGamblingBonus[] award_gambling_bonus;
		[Min(1)]
		public int award_weighting;
		public bool send_record_to_other;
		public bool echo_in_chat;
	}

	/// <summary>
	/// A gambling award given as a percentage of at least 1, with its icon.
	/// </summary>
	[System.Serializable]
	[XmlType("factiongamblingbonus")]
	public class ConfFactionGamblingBonus
	{
		[Min(1)]
		public int awardPercent;
		[Sprite]
		public string awardIcon;
	}
}
