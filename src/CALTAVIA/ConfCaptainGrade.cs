/*
 * One captain grade: the conditions and costs to upgrade, optional attribute title and packs, a
 * prestige bonus, and ids into the level-up experience and level-up attribute tables. Each
 * UpgradeCondition pairs a typed kind with a key, a param and a param_set array.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("captaingrade")]
	public class ConfCaptainGrade {
		public enum UpgradeConditionType {
			NONE = 0,
			UPGRADE_CONDITION_ROLE_LEVEL = 1,
			UPGRADE_CONDITION_PRESTIGE = 2,
			UPGRADE_CONDITION_HAS_HERO = 3,
			UPGRADE_CONDITION_HERO_STAR = 4,
			UPGRADE_CONDITION_CAPTAIN_GRADE = 5,
			UPGRADE_CONDITION_FASHION = 6,
			UPGRADE_CONDITION_DUNGEON = 7,
		}

		[System.Serializable]
		[XmlType("upgrade_condition")]
		public class UpgradeCondition {
			/// <summary>
			/// Starts as NONE (0), so an entry with no type in the data keeps NONE.
			/// </summary>
			public UpgradeConditionType condition_type = UpgradeConditionType.NONE;
			public int key;
			public int param;
			public int[] param_set;
		}

		[ID]
		public int id;
		public int base_show_level;
		public UpgradeCondition[] upgrade_conditions;
		public ConfCost[] upgrade_costs;
		[Optional, Locale]
		public string attr_title;
		[Optional]
		public ConfCommonAttrSetPack[] upgrade_attrs;
		public ConfBonus prestige_bonus;
		[Optional]
		public string huge_grade_evolve_desc;
		[RefID (dict = typeof (ConfCaptainGradeLevelUpExp))]
		public int levelup_exps_id;
		[RefID (dict = typeof (ConfCaptainGradeLevelUpAttribute))]
		public int levelup_attributes_id;
	}
}
