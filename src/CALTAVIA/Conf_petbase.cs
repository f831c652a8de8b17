/*
 * Pet configuration records: the pet definition with attribute packs, skill and star ids, art,
 * actions and placement values; shared pet constants; gallery pairs; per-quality level rules,
 * value ranges and maxima; weighted panning slot attributes and transition tables; and star
 * upgrades. Only ConfPet has logic, in two properties that turn its name key into display text.
 * Links between records are marked with RefID; for example, stars holds ConfPetStar ids.
 */
using System;	
using System.Xml.Serialization;




namespace CALTAVIA {
	[XmlType("pet")]
	[Serializable]
	public class ConfPet {

		[ID] public int id;
		
		public ConfCommonAttrSetPack[] basic_attrs;
		
		public ConfCommonAttrSetPack[] add_attrs;
		
		[RefID(dict = typeof(ConfSkill))] public int default_skill_id;
		
		[RefID(dict = typeof(ConfPetStar))] public int[] stars;
		
		[Sprite] public string icon;		
		[Sprite] public string icon_frame;		
		[Sprite] public string icon_bias_light;		
		[Sprite] public string icon_bias_frame;		

		[Locale] public string default_name;		
		[Locale] public string desc;		
		
		public int quality;		
		
		public float moveSpeed = 8f;		
		
		public float nameHeight = 1f;		
		
		[RefID(dict = typeof(ConfObtainWay))] public int[] obtain_ways;		
		
		[RefID(dict = typeof(Anim.Config.AnimTemplate))] public int anim_id;		
		
		[Bundle] public string model;		
		
		public float scale;		
		
		public string stand_action;		
		
		public string run_action;		
		
		public string[] idle_actions;		
		
		public string[] feed_actions;		
		
		public string[] bath_actions;		
		
		public string[] play_actions;	
		
		public string[] click_actions;	
		
		public string upstar_action;		

		public float stand_min_time;		
		
		public float stand_max_time;		

		public float offset_y;		
		
		public float offset_radius;		

		public string Name	
		{
			get { return Locale.L(default_name); }
		}	

		/// <summary>
		/// Unlike Name, this passes the raw default_name key, not Locale.L output, to
		/// QualityColorTool together with quality.
		/// </summary>
		public string NameWithColor 
		{
			get { return QualityColorTool.GetColoredStrFromLocaleAndQuality(default_name, quality); }
		}
	}

	[XmlType("petconst")]
	[Serializable]
	public class ConfPetConst {
		/// <summary>
		/// One exp-and-cost pair, reused by the feed, play and bath fields below.
		/// </summary>
		public class ConfPetFeed
		{
			public int feed_exp;
			public ConfCost feed_cost;
		}
		
		public ConfCost rename_cost;
		
		public int feed_exp;
		
		public int feed_basic_count;
		
		public int init_panning_slot_count;
		
		public float panning_stiffness_length;
		
		public int standard_hero_id;
		
		public float score_coef;		
		
		public ConfPetFeed feed;
		public ConfPetFeed play;
		public ConfPetFeed bath;
		
		/// <summary>
		/// The range attribute declares 0 to 1 for sub_coef, and the initial value sits at the top
		/// of that range.
		/// </summary>
		[RangeAttribute(0,1f)]		
		public float sub_coef = 1f;		
		
		/// <summary>
		/// The length attribute declares at least one entry, with no practical upper bound.
		/// </summary>
		[Length(1, int.MaxValue)]
		public ModuleName[] slot_modules;		
		public float troop_window_scale_multiplier = 1f;		
	}

	[XmlType("petgallery")]
	[Serializable]
	public class ConfPetGallery {
		[ID] public int id;
		[Locale] public string name;
		[RefID(dict = typeof(ConfPet))] public int pet_id_1;
		[RefID(dict = typeof(ConfPet))] public int pet_id_2;
		public ConfCommonAttrSetPack[] attr_packs;
	}

	[XmlType("petlevelrule")]
	[Serializable]
	public class ConfPetLevelRule {
		/// <summary>
		/// Keyed by quality rather than by a separate id.
		/// </summary>
		[ID] public int quality;
		public int[] req_exps;
		
		public ConfCost panning_cost;
		
		public ConfCost panning_cost_fallback;
	}

	[XmlType("petpanningattr")]
	[Serializable]
	public class ConfPetPanningAttrs 
	{
		[XmlType("attrmaxvalue")]
		[Serializable]
		public class MaxValue
		{
			public int quality;
			public float value;
		}
		[ID] public int id;
		
		public int slot;
		
		[RefID(dict = typeof(ConfAttributeSet))]
		public int attr_set_id;
		
		public int lot_weight;
		
		public MaxValue[] max_values;
	}

	/// <summary>
	/// Base class with no XML type name that holds only weighted transitions. The two subclasses
	/// below each add their own key: current_count or quality.
	/// </summary>
	[Serializable]
	public class ConfPetPanningTransition {
		[XmlType("transition")]
		[Serializable]
		public class Transition
		{
			public int quality;
			public int lot_weight;
		}
		
		public Transition[] transitions;
	}

	[XmlType("petpanningcount")]
	[Serializable]
	public class ConfPetPanningCount : ConfPetPanningTransition {
		[ID] public int current_count;
	}

    [XmlType("petpanningquality")]
	[Serializable]
	public class ConfPetPanningQuality : ConfPetPanningTransition {
		[ID] public int quality;
	}

	[XmlType("petpanningvaluerange")]
	[Serializable]
	public class ConfPetPanningValueRange {
		/// <summary>
		/// Keyed by quality, and holds the min and max for that quality.
		/// </summary>
		[ID] public int quality;	
		public float min;	
		public float max;	
	}

	[XmlType("petstar")]
	[Serializable]
	public class ConfPetStar {
		[XmlType("extragfx")]
		[Serializable]
		public class ExtraGfx
		{
			[Bundle] public string bundle;
			public string bone;
		}
		
		[ID] public int id;
		
		public ConfCost cost;
		
		[Optional] public int skill_id; 
		
		public float growth_rate;
		
		public int add_panning_slots;
		
		[Optional] public ExtraGfx[] extra_gfxes;
		
		[Locale] public string desc;
	}
}
