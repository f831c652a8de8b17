/*
 * Holds endless-challenge constants: challenge and free refresh counts, two refresh times, and
 * purchase entries referenced in ConfShopHideItems. It also holds a fight-power ratio and a level
 * for skipping, plus level sprites with and without buffs.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("endlesschallengeconst")]
	public class ConfEndlessChallengeConst
	{
		public int challenge_count;
		public int free_refresh_count;
		public float skip_fight_power_ratio;
		[RefID(dict = typeof(ConfShopHideItems))]
		public int buy_refresh_hideitem_id;
		[RefID(dict = typeof(ConfShopHideItems))]
		public int buy_challenge_hideitem_id;
		[Required]
		public SerializableTimeSpan challengecount_refresh_time;
		[Required]
		public SerializableTimeSpan levelreset_refresh_time;
		[Sprite]
		public string icon_path_locked;
		[Required]
		public int skip_require_leve;
		[Sprite]
		public string level_sprite;
		[Sprite]
		public string level_sprite_with_buffs;
		public int fake_buff_ratio;
	}
}
