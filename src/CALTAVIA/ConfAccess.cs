/*
 * Configuration record for one gated feature, read from XML. Visibility, unlock and use each get a
 * ConfCondition with the same six thresholds, while the preview, reward and custom prompt fields
 * are optional.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("access")]
	public class ConfAccess {
		[System.Serializable]
		[XmlType("condition")]
		public class ConfCondition {
			public int role_level;
			[RefID (dict = typeof (ConfDungeon))]
			public int finish_dungeon_id;
			public int finish_task_id;
			public int vip_level;
			public int faction_level;
			public int homeland_main_level;
		}

		public int id;
		public string name;
		[Sprite]
		public string icon;
		public int talkid;
		public bool will_show;
		public ConfCondition visibie_condition;
		public ConfCondition unlock_condition;
		public ConfCondition useable_condition;

		[Optional]
		public bool preview_enabled;
		[Optional]
		public int preview_priority;
		[Optional, Locale]
		public string preview_desc;
		[Optional]
		public ConfBonus[] unlock_rewards;
		[Optional]
		public int system_reward_identity;
		[Optional]
		public bool use_specfic_unlock_prompt;
		[Optional]
		public string specfic_unlock_prompt_locale;
		[Optional]
		public string specfic_unlock_prompt_short_locale; 

		/// <summary>
		/// Runs name through Locale.L on every read; nothing is cached.
		/// </summary>
		public string Name {
			get {
				return Locale.L (name);
			}
		}

		/// <summary>
		/// The ID attribute sits on module, not on the int id field.
		/// </summary>
		[ID]
		public ModuleName module = ModuleName.MODULE_NAME_NONE;
		public ModuleName related_main_town_module = ModuleName.MODULE_NAME_NONE;
	}
}
