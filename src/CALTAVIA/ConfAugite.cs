/*
 * Configures one augite: its hero and fake-hero links, animation, star steps held as ids into
 * ConfAugiteStar, team attributes, a tryout dungeon, and a trial entry gated by an open condition.
 * The nested types give that condition a typed kind plus key and param integers.
 */
using Anim.Config;
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA {
	[Serializable]
	[XmlType("augite")]
	public class ConfAugite {
		public enum OpenTrialConditionType {
			NONE = 0,
			UPGRADE_CONDITION_HERO_STAR = 1
		}

		[XmlType("open_trail_condition")]
		[Serializable]
		public class OpenTrialCondition {
			/// <summary>
			/// Starts as NONE, so a condition without a type in the data stays NONE.
			/// </summary>
			public OpenTrialConditionType condition_type = OpenTrialConditionType.NONE;
			public int key;
			public int param;
		}

		[ID]
		public int id;
		[RefID(dict = typeof(ConfHero))]
		public int hero_id;
		[RefID(dict = typeof(ConfHero))]
		public int fake_hero_id;
		[RefID(dict = typeof(AnimTemplate))]
		public int anim_id;
		[NoMacroSwitch, RefID(dict = typeof(ConfAugiteStar))]
		public int[] stars;
		[NoMacroSwitch]
		public ConfCommonAttrSetPack[] team_attrs;
		[RefID(dict = typeof(ConfDungeon))]
		public int tryout_dungeon_id;
		[NoMacroSwitch]
		public OpenTrialCondition open_trail_condition;
		[NoMacroSwitch, RefID(dict = typeof(ConfAugiteTrial))]
		public int trail_id;
		[Locale]
		public string name;
		[Sprite]
		public string icon;

	}
}
