/*
 * Declares configuration records for items, gems, gifts, obtain ways, loading screens, messages,
 * mail and monster attributes. Most of them carry an XmlType element name and field attributes
 * such as ID, RefID, Locale, Sprite, Bundle and Optional. Most types are plain data. A few add
 * small helpers: equipment and treasure texts resolve locale keys through Locale.L, and equipment
 * names are wrapped in quality colors. Gem constants scan their arrays by qualification. Monster
 * attributes are flattened from the full config dictionary into one map keyed by monster and
 * level. The matching table maps a player level to the monster level of the closest entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace CALTAVIA
{
	/// <summary>
	/// Item type with one extra amount field; ConfItemWeddingRingExp derives from it and adds
	/// nothing, so both expose the same value field.
	/// </summary>
	[Serializable, XmlType("itemexpmedicine")]
	public class ConfItemEXPMedicine : ConfItem
	{
		public int value;
	}
	[Serializable, XmlType("itemequipment")]
	public class ConfItemEquipment : ConfItem
	{
		/// <summary>
		/// Members start at 1, so the field default new EquipPosition() is 0, which matches no
		/// named position.
		/// </summary>
		[Serializable]
		public enum EquipPosition
		{
			Weapon = 1,
			Belt = 2,
			Ring = 3,
			Necklace = 4,
		}

		/// <summary>
		/// Star-lifted name only, with no alchemy suffix; the locale key is resolved and colored by
		/// quality in one call.
		/// </summary>
		public string NameWithColorAfterStarLifting { get { return QualityColorTool.GetColoredStrFromLocaleAndQuality(star_up_name, quality); } }
		/// <summary>
		/// Uses star_up_name when starCount is above zero and name otherwise; only the sign of
		/// starCount matters, so negative counts act like zero. With an alchemy level the key is
		/// localized first and "+level" is appended, e.g. a name resolving to "Blade" with
		/// alchemyLevel 3 becomes "Blade+3", then colored. The string is built before coloring
		/// because the combined text is no longer a locale key, so it must go through
		/// GetColoredStrFromQuality rather than the locale-and-quality variant.
		/// </summary>
		public string GetRealNameWithColor(int starCount, int alchemyLevel)
		{
			if (starCount > 0)
			{
				if (alchemyLevel > 0)
					return QualityColorTool.GetColoredStrFromQuality(string.Format("{0}+{1}", Locale.L(star_up_name), alchemyLevel), quality);
				else
					return QualityColorTool.GetColoredStrFromLocaleAndQuality(star_up_name, quality);
			}
			else
			{
				if (alchemyLevel > 0)
					return QualityColorTool.GetColoredStrFromQuality(string.Format("{0}+{1}", Locale.L(name), alchemyLevel), quality);
				else
					return QualityColorTool.GetColoredStrFromLocaleAndQuality(name, quality);
			}
		}
		/// <summary>
		/// One entry of refine_attrs, holding the attribute sets added for a refine level.
		/// </summary>
		[Serializable, XmlType("refine_attr")]
		public class RefineAttrPack
		{
			public ConfCommonAttrSetPack[] attr_adds;
		}
		/// <summary>
		/// Extra refine bonus that becomes active once the refine level reaches
		/// unlock_refine_level; desc holds a locale key.
		/// </summary>
		[Serializable, XmlType("refine_attr_extra")]
		public class RefineExtraAttrPack
		{
			[Locale]
			public string desc;
			public int unlock_refine_level;
			public ConfCommonAttrSetPack[] attr_adds;
		}
		/// <summary>
		/// One entry of star_attribute_lifting_infoes, pairing an attribute lift ratio with a
		/// passive skill that references ConfSkill.
		/// </summary>
		[Serializable, XmlType("star_attribute_lifting_info")]
		public class StarAttributeLiftInfo
		{
			public float star_up_attribute_lifting_ratio = new float(); //星级提升属性比例
			[RefID(dict = typeof(ConfSkill))]
			public int star_up_passive_skill_id = new int(); //星级提升的技能
		}
		/// <summary>
		/// Stays 0 until configured, which is outside the named EquipPosition members.
		/// </summary>
		public EquipPosition equip_position = new EquipPosition(); //装备位置
		public int qualification = new int(); //资质
		public ConfCommonAttrSetPack basic_attr; //基础属性
		public int strengthen_attr_val = new int(); //强化属性数值
		public int refine_max_level = new int(); //最大精炼（关连到 config_equipment 表）
		public int suit_id = new int(); //套装id
		public RefineAttrPack[] refine_attrs; //精炼的属性（所有精炼等级）
		public RefineExtraAttrPack[] refine_attrs_extra; //精炼额外的属性（所有精炼等级）
		[Sprite]
		public string star_up_icon_path = default(string); //星级提升图标
		public string star_up_name = default(string); //星级提升名称
		public int star_up_max_star = new int(); //星级最大等级
		public StarAttributeLiftInfo[] star_attribute_lifting_infoes; //星级在第几级的时候属性提升多少
		[RefID(dict = typeof(ConfEquipmentAlchemy))]
		public int[] alchemys; //可包含的炼金技能(如果有炼金技能)
	}
	/// <summary>
	/// Links a fragment item to the equipment it composes and the number of fragments needed.
	/// </summary>
	[Serializable, XmlType("itemequipmentfragment")]
	public class ConfItemEquipmentFragment : ConfItem
	{
		public int target_equipment_id = new int(); //目标装备ID
		public int compose_need_count = new int(); //必须碎片数量
	}
	/// <summary>
	/// Refine stone experience is described by a base amount plus a range of variation.
	/// </summary>
	[Serializable, XmlType("itemequipmentrefinestone")]
	public class ConfItemEquipmentRefineStone : ConfItem
	{
		public int provided_exp_base = new int(); //提供经验基地
		public int provided_exp_range = new int(); //提供经验范围变动
	}
	[Serializable, XmlType("itemfeature")]
	public class ConfItemFeature : ConfItem
	{
		[RefID(dict = typeof(ConfFeature))]
		public int featureId = new int(); //特征ID
		public string background_sprite = default(string); //item背景框
	}
	[Serializable, XmlType("itemfriendgift")]
	public class ConfItemFriendGift : ConfItem
	{
		public int closeness = new int(); //增加好友亲密度
		public int confirm_count = new int(); //使用这个礼物时需要弹的次数
	}
	[Serializable, XmlType("itemgallery")]
	public class ConfItemGallery : ConfItem
	{
		[RefID(dict = typeof(ConfGallery))]
		public int[] gallery_ids; //画册ID
	}
	/// <summary>
	/// Gem attribute entry: a starting attribute set plus a per-level increase ratio.
	/// </summary>
	[Serializable, XmlType("gemattribute")]
	public class ConfGemAttribute
	{
		public ConfCommonAttrSetPack attr_set_pack; //初始属性
		public int every_level_add = new int(); //每级增加比例
	}
	/// <summary>
	/// Gem item definition; the Optional fields suit_id, compose_weight and gem_rune start at 0 or
	/// null in code, and suit_id refers into ConfItemGemSuit.
	/// </summary>
	[Serializable, XmlType("itemgem")]
	public class ConfItemGem : ConfItem
	{
		public int exp = new int(); //宝石经验
		public bool equipable = new bool(); //是否可以镶嵌
		public bool levelupable = new bool(); //是否可以升级
		public bool gradeupable = new bool(); //是否可以进阶
		public int max_level = new int(); //最大等级
		public int qualification = new int(); //资质
		public int gem_series_id = new int(); //宝石系列ID
		[Optional]
		public ConfGemAttribute[] attr_values; //属性加成
		[Optional, RefID(dict = typeof(ConfItemGemSuit))]
		public int suit_id = new int(); //属于哪个suit
		[Optional]
		public int compose_weight = new int(); //宝石合成权重
		[Optional, Sprite(ignorEmpty = true)]
		public string gem_rune = default(string); //宝石的Emoji图标
	}
	/// <summary>
	/// Inner row of ConfItemGemLevelUp: the experience needed at one gem qualification.
	/// </summary>
	[Serializable, XmlType("itemgemlevelupcost")]
	public class ConfItemGemLevelUpCost
	{
		[ID]
		public int gem_qualification; //宝石资质
		public int levelup_exp_cost; //升级经验花费
	}
	/// <summary>
	/// Level-up costs form a two-step lookup: a row keyed by gem_level, then its
	/// qualification_levels entry keyed by gem_qualification.
	/// </summary>
	[Serializable, XmlType("itemgemlevelup")]
	public class ConfItemGemLevelUp
	{
		[ID]
		public int gem_level; //宝石等级
		public ConfItemGemLevelUpCost[] qualification_levels; //按qualification索引的升级花费
	}
	/// <summary>
	/// Effect bundles for one qualification; GetComposeEffect picks the entry by matching
	/// qualification.
	/// </summary>
	[Serializable, XmlType("gemcomposeeffect")]
	public class ConfGemComposeEffect
	{
		public int qualification = new int(); //资质
		[Bundle]
		public string keep_shine_effect = default(string); //保持亮光特效
		[Bundle]
		public string flash_effect = default(string); //闪光特效
		[Bundle, Optional]
		public string equiped_effect = default(string); //穿戴特效
		[Bundle, Optional]
		public string critical_gem_effect = default(string); //关键槽位宝石特效
		[Bundle, Optional]
		public string exchange_effect_phase1 = default(string); //特效1
		[Bundle, Optional]
		public string exchange_effect_phase2 = default(string); //特效2
	}
	/// <summary>
	/// Hero level required before gems of a qualification can be composed; read by
	/// GemComposeLevelRestrict.
	/// </summary>
	[Serializable, XmlType("gemcomposelevelrestrict")]
	public class ConfGemComposeLevelRestrict
	{
		public int gem_qualification = default(int); //宝石资质
		public int main_herolevel = default(int); //主角等级
		[Locale]
		public string disp_content = default(string); //显示文字
	}
	/// <summary>
	/// Global gem settings; several fields carry non-zero defaults in code, so they keep those
	/// values unless the config sets them.
	/// </summary>
	[Serializable, XmlType("itemgemconst")]
	public class ConfItemGemConst
	{
		public int levelup_max_gems = new int(); //宝石升级时可以使用的最大素材宝石数
		public int strengthen_warning_quality = 4; //强化时，品质≥指定值的宝石会弹窗提示
		public int hero_max_slots = new int(); //武将最大宝石镶嵌数
		public int gem_synth_count = new int(); //合成宝石数
		public int[] gem_slot_main_hero_level; //槽位对应的主角等级
		public ConfCost strength_cost_per_exp; //每点宝石经验的消耗
		[Min(1)]
		public int min_strength_recommend = new int(); //升级推荐经验倍数
		public ConfGemComposeEffect[] compose_effects; //合成特效的配置
		public ConfGemComposeLevelRestrict[] gemcomposelevelrestricts; //宝石合成解锁条件
		[RefID(dict = typeof(ConfItem))]
		public int[] gem_dog_food_gift_packages; //宝石合成狗粮礼包
		public int gift_package_volume = default(int); //礼包体积
		/// <summary>
		/// Stored as a fraction, so the default 0.6 stands for 60 percent.
		/// </summary>
		public float indicator_compose_pack_percent = 0.6f; //合成背包提示的百分比
		public int recommend_compose_quality = 4; //宝石合成推荐最低品质
		public int gem_compose_min_qualification = 3; //合成宝石资质下限
		public int gem_compose_max_qualification = 8; //合成宝石资质上限
		public int gem_compose_confirm_qualification = 5; //弹窗确认宝石资质阈值
		public int[] gem_qualification; //宝石资质
		/// <summary>
		/// Linear scan of compose_effects; when several entries share a qualification the first
		/// wins, and when none matches it returns null, which callers must handle. A null
		/// compose_effects array throws NullReferenceException from the foreach.
		/// </summary>
		public ConfGemComposeEffect GetComposeEffect(int qualification)
		{
			foreach (var gemEffect in compose_effects)
			{
				if (gemEffect.qualification == qualification) return gemEffect;
			}
			return null;
		}

		/// <summary>
		/// Returns the main hero level needed to compose gems of the given qualification, or -1
		/// when no entry matches. For entries {5 → 30, 6 → 40}, quality 6 gives 40 and quality 7
		/// gives -1. The first matching entry wins, and the array must not be null.
		/// </summary>
		public int GemComposeLevelRestrict(int quality)
		{
			for (int i = 0; i < gemcomposelevelrestricts.Length; ++i)
			{
				if (quality == gemcomposelevelrestricts[i].gem_qualification) return gemcomposelevelrestricts[i].main_herolevel;
			}
			return -1;
		}
	}
	/// <summary>
	/// Gem set definition keyed by id; suit_conditions map how many gems of the set are needed to
	/// the bonus they grant.
	/// </summary>
	[Serializable, XmlType("itemgemsuit")]
	public class ConfItemGemSuit
	{
		/// <summary>
		/// One threshold of a gem set: when need_suit gems are present, suit_attrs and suit_skill
		/// apply; both are Optional, so a threshold may grant either one alone.
		/// </summary>
		[Serializable, XmlType("gemsuitcondition")]
		public class ConfGemSuitCondition
		{
			public int need_suit = new int(); //需要的宝石数量
			[Optional]
			public ConfCommonAttrSetPack[] suit_attrs; //宝石组属性
			[Optional, RefID(dict = typeof(ConfSkill))]
			public int suit_skill = new int(); //宝石套装技能
		}
		[ID]
		public int id = new int(); //gem_suit的ID
		[Locale]
		public string suit_name = default(string); //宝石组名
		public ConfGemSuitCondition[] suit_conditions; //宝石数量和组效的mapping
		public int[] suit_gems; //属于该组的宝石
		[Sprite(ignorEmpty = true), Optional]
		public string suit_icon = default(string); //套组ICON

		/// <summary>
		/// Resolves suit_name as a locale key rather than returning it raw.
		/// </summary>
		public string GetName()
		{
			return Locale.L(suit_name);
		}

		/// <summary>
		/// Counts the gems listed in suit_gems; throws if the array is null.
		/// </summary>
		public int GetSuitCount()
		{
			return suit_gems.Length;
		}
	}
	[Serializable, XmlType("itemgift")]
	public class ConfItemGift : ConfItem
	{
		/// <summary>
		/// One possible content of a gift; weight is relative to the other entries' weights, e.g.
		/// weights 1 and 3 give one in four and three in four.
		/// </summary>
		[Serializable, XmlType("gift_contained_item")]
		public class GiftContainedItem
		{
			public int id = new int(); //物品ID
			public ConfBonus bonus; //物品
			public int weight = new int(); //概率权重
		}
		/// <summary>
		/// Values are explicit because the config stores them as numbers.
		/// </summary>
		public enum GiftType
		{
			GIFT_TYPE_FIX = 0,
			GIFT_TYPE_RANDOM = 1,
			GIFT_TYPE_CHOOSE = 2,
			GIFT_TYPE_GUARENTEED = 3,
		}
		/// <summary>
		/// Quality is the only stop kind, so every BatchStopCondition is read as a quality rule.
		/// </summary>
		public enum BatchStopType
		{
			Quality = 0,
		}
		/// <summary>
		/// Condition checked while opening gifts in a batch; type chooses how key and value are
		/// interpreted.
		/// </summary>
		[Serializable, XmlType("batch_stop_condition")]
		public class BatchStopCondition
		{
			public BatchStopType type = default(BatchStopType);
			public int key = default(int);
			public int value = default(int);
		}
		public GiftType gift_type = new GiftType(); //礼包类型
		[Optional]
		public bool isRecommend = new bool(); //推荐礼包
		/// <summary>
		/// Default 0 unless configured.
		/// </summary>
		public int req_level = default(int); //需求等级
		[Optional]
		public int req_vip_level = default(int); //需求Vip等级
		/// <summary>
		/// 每次会送出多少个礼包
		/// </summary>       
		[Optional]
		public int recommend_batch_count = default(int);
		/// <summary>
		/// Optional; left null when no stop condition is given.
		/// </summary>
		[Optional]
		public BatchStopCondition batch_stop_condition = default(BatchStopCondition); //开启礼包时满足准则即停止
		public GiftContainedItem[] contained_items; //礼包内含物品
		[Optional]
		public bool isShowMaxNum = false;
		/// <summary>
		/// 时间礼包需要单独存储领取时间,且当右间隔时间=0时，服务器在开服期间只送一次
		/// </summary>
		public SerializableTimeSpan intervalTime; //新一次领取的时间基准
		/// <summary>
		/// 开服几天时才开放
		/// </summary>
		public int serviceOpenDay = 0; //开服时间
		/// <summary>
		/// 需要的玩家等级
		/// </summary>
		public int roleLevel = 0; //需要的玩家等级
		/// <summary>
		/// 需要通关的副本
		/// </summary>
		public int dungeonId = 0; //需要通关的副本
		/// <summary>
		/// 大于这个时间点的玩家才开放礼包
		/// </summary>
		public System.DateTime stationaryOpentime = new DateTime(); //大于这个时间点的玩家才开放礼包
		/// <summary>
		/// 是否显示该礼包
		/// </summary>
		public bool shieldPreview = false; //是否显示该礼包
	}
	/// <summary>
	/// Inherits every ConfItemGift field and adds the index of the guaranteed entry and the count
	/// after which it must appear.
	/// </summary>
	[Serializable, XmlType("itemgiftguaranteed")]
	public class ConfItemGiftGuaranteed : ConfItemGift
	{
		public int guarantee_item_index = new int(); //保底的礼物的index
		public int guarantee_count = new int(); //在规定次数后一定出一个
	}
	/// <summary>
	/// Standalone guarantee table keyed by id; each GuaranteedInfo lists the bonuses tied to a
	/// period measured in minutes.
	/// </summary>
	[Serializable, XmlType("giftguaranteedbonuses")]
	public class ConfGiftGuaranteedBonuses
	{
		[Serializable, XmlType("guaranteed_info")]
		public class GuaranteedInfo
		{
			public int period = new int(); //期限 单位是分
			public ConfBonus[] guaranteed_bonuses; //保底物品
		}
		[ID]
		public int id = new int(); //ID
		public GuaranteedInfo[] guaranteed_infoes; //保底物品
	}
	/// <summary>
	/// Hero fragment: req_fragment_count_to_convert fragments turn into hero_id, which refers into
	/// ConfHero, and decompose_to lists what the fragment breaks into.
	/// </summary>
	[Serializable, XmlType("itemherofragment")]
	public class ConfItemHeroFragment : ConfItem
	{
		[RefID(dict = typeof(ConfHero))]
		public int hero_id = new int(); //hero的id
		public int req_fragment_count_to_convert = new int(); //可以转换为hero的碎片数量
		public ConfBonus[] decompose_to; //分解成的物品
	}
	/// <summary>
	/// Seed item for the homeland farm: growth stages in plantstates, limits on theft, and random
	/// event chances.
	/// </summary>
	[Serializable, XmlType("itemhomelandseed")]
	public class ConfItemHomeLandSeed : ConfItem
	{
		[Serializable, XmlType("plantstate")]
		public class ConfPlantState
		{
			[Locale]
			public string name = default(string); //阶段名字
			public int duration_sec = default(int); //阶段时间（s）
			[Bundle]
			public string bundle = default(string); //bundle
		}
		/// <summary>
		/// Pairs an event id from ConfHomeLandFarmRandEvent with its chance per ten thousand, e.g.
		/// rate 2500 means 2500 in 10000, one in four.
		/// </summary>
		public class ConfRandEventRate
		{
			[RefID(dict = typeof(ConfHomeLandFarmRandEvent))]
			public int rand_event_id = default(int); //事件id
			public int rate = default(int); //事件概率（万分比）
		}
		public ConfBonus init_bonus; //初始时要赠送的物品
		public int rand_event_effect_min_count = 0; //随机事件生效的最小次数
		public int steal_max_count = new int(); //最大可被偷取次数
		public int steal_min_pertime = new int(); //每次最少偷取次数
		public int steal_max_pertime = new int(); //每次最多偷取次数
		public int rand_event_rate = new int(); //每次遭遇随机事件的概率
		public int rand_event_max_count = new int(); //最多发生随机事件的次数
		public ConfPlantState[] plantstates; //各阶段状态
		public ConfRandEventRate[] event_rates; //随机事件概率
	}
	/// <summary>
	/// Magic stone item; magic_attributes holds one attribute list per level up to max_level.
	/// </summary>
	[Serializable, XmlType("itemmagic")]
	public class ConfItemMagic : ConfItem
	{
		[Serializable, XmlType("attribute")]
		public class Attribute
		{
			[RefID(dict = typeof(ConfAttributeSet))]
			public int attribute_set_id = new int(); //属性组ID
			public int value = new int(); //属性的值
		}
		[Serializable, XmlType("magicattribute")]
		public class MagicAttribute
		{
			public int level = new int(); //等级
			public Attribute[] attributes; //附加属性
		}
		public int filter_type = new int(); //兼容公式
		public int base_level = new int(); //该魔法石显示等级
		public int max_level = new int(); //魔法石最大等级
		public MagicAttribute[] magic_attributes; //魔法石属性
	}
	/// <summary>
	/// Derives from ConfItemGift and adds a single optional GuaranteedInfo. It shares the XML name
	/// guaranteed_info with ConfGiftGuaranteedBonuses.GuaranteedInfo but is a separate class whose
	/// array field is spelled guaranteed_bounuses.
	/// </summary>
	[Serializable, XmlType("itemminguaranteedgift")]
	public class ConfItemMinGuaranteedGift : ConfItemGift
	{
		[Serializable, XmlType("guaranteed_info")]
		public class GuaranteedInfo
		{
			public int period = new int(); //期限 单位是分
			public ConfBonus[] guaranteed_bounuses; //保底礼包
		}
		[Optional]
		public GuaranteedInfo guaranteed_infoes; //保底奖励
	}
	/// <summary>
	/// Item type with no fields beyond ConfItem.
	/// </summary>
	[Serializable, XmlType("itemnormal")]
	public class ConfItemNormal : ConfItem
	{
	}
	/// <summary>
	/// Obtain path entry; type decides whether id names a dungeon or an item, and parameters are
	/// read per type.
	/// </summary>
	[Serializable, XmlType("itemobtainpath")]
	public class ConfItemObtainPaths
	{
		public int id = new int(); //DungeonId or ItemId
		public ConfItem.Type type; //类型
		public int[] parameters; //参数
	}
	[Serializable, XmlType("itemsuperweaponconst")]
	public class ConfItemSuperWeaponConst
	{
		public int[] recommen_ids = new int[] { 520001, 520002 }; //装备推荐ID
	}
	/// <summary>
	/// Recommendation entry tying a goods type to shop items and supplement items, with both id
	/// lists Optional.
	/// </summary>
	[Serializable, XmlType("itemsupplementrecommendation")]
	public class ConfItemSupplementRecommendation
	{
		public EGoodsType type = new EGoodsType(); //商品类型
		[RefID(dict = typeof(ConfShopItem)), Optional]
		public int[] shop_item_ids; //商品的索引
		[RefID(dict = typeof(ConfItem)), Optional]
		public int[] supplement_item_ids; //补充材料列表
	}
	/// <summary>
	/// Treasure item definition holding strengthen, refine and extra refine attribute tables.
	/// </summary>
	[Serializable, XmlType("itemtreasure")]
	public class ConfItemTreasure : ConfItem
	{
		/// <summary>
		/// Strengthen bonus grows by a percentage per level, unlike RefineAttrPack, which adds a
		/// fixed value per level.
		/// </summary>
		[Serializable, XmlType("strengthen_attr")]
		public class StrengthenAttrPack
		{
			public ConfCommonAttrSetPack attr_set_pack; //强化属性
			public int every_level_add = new int(); //每级强化的属性增加多少%
		}
		/// <summary>
		/// Separate from ConfItemEquipment.RefineAttrPack although both use the XML name
		/// refine_attr; this one carries a single set plus a per-level increase.
		/// </summary>
		[Serializable, XmlType("refine_attr")]
		public class RefineAttrPack
		{
			public ConfCommonAttrSetPack attr_set_pack; //强化属性
			public int every_level_add = new int(); //每级精炼的属性增加值
		}
		/// <summary>
		/// Treasure extra refine bonus, also named refine_attr_extra in XML, with fields that
		/// differ from the equipment version: req_refine_level, desc and attrs.
		/// </summary>
		[Serializable, XmlType("refine_attr_extra")]
		public class Attribute
		{
			public int req_refine_level = new int(); //该加成需求的精练等级
			public string desc = default(string); //显示
			public ConfCommonAttrSetPack[] attrs; //加成属性

			/// <summary>
			/// Builds "【desc】" from the localized desc, then for each attribute appends its name,
			/// its value and the unlock text formatted with req_refine_level, separated by ", ".
			/// With two attributes the result is "【D】N1V1&lt;unlock&gt;, N2V2&lt;unlock&gt;", so
			/// the unlock text repeats per attribute. An empty attrs array yields only the
			/// bracketed desc, and a null one throws.
			/// </summary>
			public string GetDesc()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat("【{0}】", Locale.L(desc));
				for (int i = 0; i < attrs.Length; ++i)
				{
					if (i != 0) sb.Append(", ");
					sb.Append(attrs[i].AttrSetName);
					sb.Append(attrs[i].AttrSetValue);
					sb.Append(string.Format(Locale.L("ui.treasure.refine.attr.extra.open"), req_refine_level));
				}
				return sb.ToString();
			}
		}
		/// <summary>
		/// None is 0, so a treasure left at the default has no slot.
		/// </summary>
		[Serializable]
		public enum TreasurePosition
		{
			None = 0,
			Left = 1,
			Right = 2,
		}
		public int level = new int(); //目前的等级
		public TreasurePosition treasure_position = new TreasurePosition(); //位置
		public bool can_equip = new bool(); //false是不可以穿戴的法宝（容错）
		public int qualification = new int(); //资质
		public int base_strengthen_exp = new int(); //强化基底经验
		public int strengthen_max_level = new int(); //强化最大等级
		public StrengthenAttrPack[] strengthen_attrs; //强化属性
		public int refine_max_level = new int(); //精化最大等级
		[RefID(dict = typeof(ConfItemTreasureFragment))]
		public int[] compose_fragments; //可以由哪些碎片合成
		public RefineAttrPack[] refine_attrs; //精炼属性
		public Attribute[] refine_attrs_extra; //额外属性
		/// <summary>
		/// Refers to a ConfItemGift entry by id.
		/// </summary>
		[RefID(dict = typeof(ConfItemGift))]
		public int treasure_package_id = default(int); //法宝属性袋ID
	}
	/// <summary>
	/// Item type with no fields beyond ConfItem.
	/// </summary>
	[Serializable, XmlType("itemtreasuremapfragment")]
	public class ConfItemTreasureMapFragment : ConfItem
	{
	}
	/// <summary>
	/// Virtual goods item: goods_type picks the kind, goods_id is Optional and stays 0 when absent,
	/// and goods_count gives the amount.
	/// </summary>
	[Serializable, XmlType("itemvirtual")]
	public class ConfItemVirtual : ConfItem
	{
		public EGoodsType goods_type = new EGoodsType(); //物品类型
		[Optional]
		public int goods_id = new int(); //物品ID
		public int goods_count = new int(); //物品数量
	}
	/// <summary>
	/// Inherits the single value field of ConfItemEXPMedicine without additions.
	/// </summary>
	[Serializable, XmlType("itemweddingringexp")]
	public class ConfItemWeddingRingExp : ConfItemEXPMedicine
	{
	}
	/// <summary>
	/// Describes one way to obtain something; type selects which screen or feature it leads to, and
	/// parameters are read according to that type.
	/// </summary>
	[Serializable, XmlType("obtainway")]
	public class ConfObtainWay
	{
		/// <summary>
		/// Values run from 0 to 72 without gaps and are stored as numbers, so reordering or
		/// renumbering members changes the meaning of existing data.
		/// </summary>
		public enum WayType
		{
			NONE = 0,
			DUNGEON = 1,
			DUNGEON_COMMON = 2,
			DUNGEON_ELITE = 3,
			DUNGEON_NIGHTMARE = 4,
			SHOP_MYSTERIOUS = 5,
			SHOP_TOWER = 6,
			SHOP_ARENA = 7,
			SHOP_ITEM = 8,
			SHOP_HERO_TRIAL = 9,
			SHOP_CROSS_SERVER_BATTLE = 10,
			SHOP_FACTION = 11,
			SHOP_SUPER_WEAPON = 12,
			SHOP_PET = 13,
			SHOP_WEDDING = 14,
			FACTION_DONATION = 15,
			CRYSTAL_TRANPORT_GROUP = 16,
			FACTION_WAR = 17,
			FACTION_BOSS = 18,
			FACTION_ROUTINE_DUNGEON = 19,
			HERO_TRIAL = 20,
			ENDLESS_CHALLENGE = 21,
			PLAYTOWER = 22,
			ARENA = 23,
			HERO_CALL_UP = 24,
			GEM_LOTTERY = 25,
			GEM_LEVELUP = 26,
			GEM_SYNTH = 27,
			EQUIPMENT_LOTTERY = 28,
			BOUNTY_MISSION = 29,
			FURNACE_DECOMPOSE = 30,
			FURNACE_REBORN = 31,
			SHOW_ALL_EQUIPMENT = 32,
			SHOW_ALL_TREASURE = 33,
			SHOW_HEROS = 34,
			ADD_SPIRIT = 35,
			ADD_STAMINA = 36,
			CAPTION = 37,
			EIDOLON = 38,
			AWAKEN = 39,
			TREASUREPLUNDER = 40,
			FARM = 41,
			DAILY_DUNGEON_A = 42,
			DAILY_DUNGEON_B = 43,
			DAILY_DUNGEON_C = 44,
			DAILY_DUNGEON_D = 45,
			DAILY_DUNGEON_E = 46,
			MAAGIC_STONE = 47,
			TROOP = 48,
			TROOP_MIN_LEVEL_UP = 49,
			ASSIST_MIN_LEVEL_UP = 50,
			TROOP_MIN_SKILL_LEVEL_UP = 51,
			TROOP_MIN_EVOLVE = 52,
			EQUIPMENT_FRAGMENT = 53,
			TROOP_MIN_EQUIPMENT_LEVEL_STRENGTHEN = 54,
			TROOP_MIN_EQUIPMENT_LEVEL_REFINE = 55,
			TROOP_MIN_TREASURE_LEVEL_STRENGTHEN = 56,
			TROOP_MIN_TREASURE_LEVEL_REFINE = 57,
			Daily_Schedule = 58,
			Achievement = 59,
			TeamDungeon = 60,
			Charge = 61,
			PureDescription = 62,
			TOP_ARENA = 63,
			Fortune = 64,
			XSERVER_FACTION_WAR = 65,
			TEAM_RANDOM_DUNGEON = 66,
			HERO_POTENTIAL = 67,
			Stock = 68,
			PetLottery = 69,
			PetPanning = 70,
			AugiteTrial = 71,
			FriendMain = 72,
		}
		public int id = new int(); //ID
		public WayType type = new WayType(); //类型
		[Sprite]
		public string icon_path = default(string); //UI框体
		[Locale]
		public string title = default(string); //标题
		[Locale]
		public string desc = default(string); //文本
		public int[] parameters; //参数
		/// <summary>
		/// Optional; stays at the default ActivityType when absent.
		/// </summary>
		[Optional]
		public ActivityType activityType = default(ActivityType); //活动分类
	}
	/// <summary>
	/// Commands listed in close_cmds are the ones to close when an obtain-way screen opens.
	/// </summary>
	[Serializable, XmlType("obtaionwayconst")]
	public class ConfObtainWayConst
	{
		public CmdID[] close_cmds; //打开界面时，需要关闭的cmd
	}
	/// <summary>
	/// Keyed by level; lists the modules tied to reaching that level.
	/// </summary>
	[Serializable, XmlType("levelup")]
	public class ConfLevelUp
	{
		[ID]
		public int level = new int(); //ID
		public ModuleName[] modules; //模块
	}
	/// <summary>
	/// Hero card shown during loading, keyed by id; name and descriptions are locale keys.
	/// </summary>
	[Serializable, XmlType("loadingherodisplay")]
	public class ConfLoadingHeroDisplay
	{
		[ID]
		public int id = default(int);
		public int heroIconIdx = default(int); //美工Icon表id
		public int heroStarCount = default(int);
		[Locale]
		public string heroName = default(string);
		[Locale]
		public string desc1 = default(string);
		[Locale]
		public string desc2 = default(string);
		public string[] skillSpriteNames; //hero技能
	}
	/// <summary>
	/// Loading backgrounds for specific moments. The optional bundle paths use ignorEmpty, so they
	/// may be empty strings, while common_loading is Required.
	/// </summary>
	[Serializable, XmlType("loadingtexture")]
	public class ConfLoadingTexture
	{
		[Bundle(ignorEmpty = true), Optional]
		public string before_create_role = default(string); //创角之前的loading背景
		[Locale, Optional]
		public string before_create_role_tips = default(string); //创角之前的loading背景下方Tips
		[Bundle(ignorEmpty = true), Optional]
		public string first_battle_loading = default(string); //新建角色后，第一次副本加载时背景资源
		[Locale, Optional]
		public string first_battle_tips = default(string); //新建角色后，第一次副本加载时背景资源下方Tips
		[Bundle(ignorEmpty = true), Optional]
		public string wanmodian_loading = default(string); //玩么店渠道进入游戏时的背景(第一次登录)
		[Locale, Optional]
		public string wanmodian_tips = default(string); //玩么店渠道进入游戏时下方Tips(第一次登录)
		[Required]
		public string[] common_loading; //最常用的Loading资源
	}
	/// <summary>
	/// Loading tips keyed by level.
	/// </summary>
	[Serializable, XmlType("loadingtip")]
	public class ConfLoadingTips
	{
		[ID]
		public int level = new int(); //ID
		public string[] tips; //提示语
	}
	/// <summary>
	/// Inclusive integer range.
	/// </summary>
	[Serializable, XmlType("range")]
	public class ConfRange
	{
		public int min = new int(); //范围最小值
		public int max = new int(); //范围最大值

		/// <summary>
		/// Both ends count: with min 10 and max 20, 10 and 20 are in range and 21 is not. If min is
		/// greater than max, no value is in range.
		/// </summary>
		public bool IsInRange(int v)
		{
			return v >= min && v <= max;
		}
	}
	/// <summary>
	/// Alert notification template keyed by id; type tells which game event produced it.
	/// </summary>
	[Serializable, XmlType("alertmessage")]
	public class ConfAlertMessage
	{
		/// <summary>
		/// Values are explicit and 9 is not used, so numbers stored in data cannot be assumed to be
		/// contiguous.
		/// </summary>
		public enum MessageType
		{
			ArenaDefendSuccess = 0, //竞技场防守成功通知
			ArenaDefendFailed = 1, //竞技场防守失败通知
			TreasureFragmentPlunder = 2, //掠夺对方法宝碎片提示
			FactionTransportDefendSuccess = 3, //帮派运送防守成功通知
			FactionTransportDefendFailed = 4, //帮派运送防守失败通知
			FactionWarDefendSuccess = 5, //帮派战防守成功通知
			FactionWarDefendFailed = 6, //帮派战防守失败通知
			FactionWarCheckIn = 7, //帮派战签到通知
			FactionWarGroupResult = 8, //帮派战小组通知
			FactionDismiss = 10, //帮派解散通知
			FactionJoinIn = 11, //加入帮派通知
			FactionKicked = 12, //被踢出帮派
			FactionAssignment = 13, //帮派任命被任命通知
			FactionDisassignment = 14, //帮派取消任命通知
			FactionRename = 15, //帮派重命名
			FactionAnnouncementChange = 16, //帮派公告变更
			FriendApproved = 17, //有好友审批
			ChargeUnlimitedOffPrice = 18, //永久半价
			ChargeLimitedOffPrice = 19, //限时半价
			FactionAppointMaster = 20, //帮派任命教官
			FactionChangePosition = 21, //帮派职位发生变化
			FactionWarEnd = 22, //跨服帮派战结束
			FactionRoutineDungeonDifficultyChange = 23, //帮派副本从一个难度转换为另一个难度
			TopArenaDefendFailed = 24, //巅峰演武防守失败
			InviteChargeChange = 25, //邀请人，被邀请人变化
			InviteBindChange = 26, //邀请人，被邀请人变化
			InviteChargeBindChange = 27, //邀请人，被邀请人变化
			CrossServerFactionWarCheckIn = 28, //跨服帮派战成功通知
			CrossServerFactionWarDefendSuccess = 29, //跨服帮派战防守成功
			CrossServerFactionWarDefendFailed = 30, //跨服帮派战防守失败
			TopArenaDefendSuccess = 31, //巅峰演武防守成功
		}
		[ID]
		public int id = new int(); //ID
		public MessageType type = new MessageType(); //消息类型
		[Locale]
		public string title = default(string); //消息标题
		[Locale]
		public string content = default(string); //消息正文
		/// <summary>
		/// Defaults to WayType.NONE when no jump target is configured.
		/// </summary>
		[Optional]
		public ConfObtainWay.WayType jump_path = default(ConfObtainWay.WayType); //跳转目标
		[Optional, Locale]
		public string jumpText = default(string); //跳转文本
	}
	/// <summary>
	/// Limits for the alert list and the id of the crystal-transport-robbed message.
	/// </summary>
	[Serializable, XmlType("alertmessageconst")]
	public class ConfAlertMessageConst
	{
		public int max_size = new int(); //最大通知数量(超出截断)
		public int crystal_transport_be_robbed_message_id = new int(); //运送被劫通知ID
	}
	/// <summary>
	/// One local scrolling message; chat_echo and rollmsg_echo independently choose whether it is
	/// copied to chat or to the marquee.
	/// </summary>
	[Serializable, XmlType("localrollmsgitem")]
	public class ConfLocalRollMsgItem
	{
		[Locale]
		public string locale = default(string); //tText
		public SerializableTimeSpan timeSpan = default(SerializableTimeSpan); //固定时间有效
		public int param = default(int); //需要参数
		public int priority = default(int); //当消息队列满时按抛弃优先级顺序抛弃
		public bool chat_echo = default(bool); //是否需要echo到聊天框
		public bool rollmsg_echo = default(bool); //是否需要echo到跑马灯
		public int lifetime = default(int); //持续时间， >lifetime后，消息消失。取值0~5000
	}
	/// <summary>
	/// Groups local scrolling message items under one LocalRollMsgType.
	/// </summary>
	[Serializable, XmlType("localrollmsg")]
	public class ConfLocalRollMsg
	{
		public LocalRollMsgType type = new LocalRollMsgType(); //类型
		public ConfLocalRollMsgItem[] items;
	}
	/// <summary>
	/// Mail template keyed by its type id; all texts are locale keys.
	/// </summary>
	[Serializable, XmlType("mail")]
	public class ConfMail
	{
		[ID]
		public int type = new int(); //邮件类型ID
		[Locale]
		public string source_role_name = default(string); //发件人
		[Locale]
		public string subject = default(string); //邮件主题
		[Locale]
		public string title = default(string); //邮件标题(列表时显示)
		[Locale]
		public string content = default(string); //邮件内容
	}
	[Serializable, XmlType("mailconst")]
	public class ConfMailConst
	{
		public int capacity = new int(); //邮件最大存在数量
		public int attachMaxCount = new int(); //支持的最大附加物品数量
	}
	[Serializable, XmlType("rollmessageconst")]
	public class ConfRollMessageConst
	{
		public int realTimeOut = default(int); //实时消息的超时时间
		public int delayTimeOut = default(int); //延时消息的超时时间
		public int urgentStayTime = default(int); //紧急停留时间
		public int specialStayTime = default(int); //特殊停留时间
	}
	[Serializable, XmlType("movie")]
	public class ConfMovie
	{
		public string noRoleCG = default(string); // 无角色资源进入大厅CG (仅一次)
		public string firstEnterCG = default(string); // 创角色进入大厅的CG
	}
	/// <summary>
	/// Per-dungeon money and experience adjustments; the two Plus fields default to 0 in code.
	/// </summary>
	[Serializable, XmlType("DungeonMoneyExpDropFactor")]
	public class ConfDungeonMoneyExpDropFactor
	{
		public int id = new int(); //副本ID
		public int moneyMultiply = new int(); //金币乘数
		public int moneyPlus = 0; //金币基础增量
		public int expMultiply = new int(); //经验乘数
		public int expPlus = 0; //经验基础增量
	}
	/// <summary>
	/// Monster attributes at one level.
	/// </summary>
	[Serializable, XmlType("datamonsterattoflevel")]
	public class ConfDataMonsterAttOfLevel
	{
		public int level = new int(); //等级
		public ConfAttribute[] attributes; //属性
	}
	/// <summary>
	/// Per-monster attribute table; level_attrs is Optional and may be null.
	/// </summary>
	[Serializable, XmlType("monsterattribute")]
	public class ConfMonsterAttribute
	{
		public int id = new int(); //怪物ID（与表config_monster中的id匹配）
		[Optional]
		public ConfDataMonsterAttOfLevel[] level_attrs; //每个等级的属性表

		/// <summary>
		/// Reads the full ConfMonsterAttribute dictionary through Config.ReadFullDict and copies
		/// every level entry into a new flat dictionary on each call. Monsters whose level_attrs is
		/// null add nothing.
		/// </summary>
		public static Dictionary<long, ConfDataMonsterAttOfLevel> BuildMonsterAttributeLevelToAttr()
		{
			Dictionary<long, ConfDataMonsterAttOfLevel> monsterLevelAttrs = new Dictionary<long, ConfDataMonsterAttOfLevel>();

			ObjectDictionary<int, ConfMonsterAttribute> monsterAttrDict = Config.ReadFullDict<ConfMonsterAttribute>();
			foreach (var monsterAttr in monsterAttrDict.Values)
			{
				if (monsterAttr.level_attrs != null)
				{
					for (int i = 0; i < monsterAttr.level_attrs.Length; ++i)
					{
						var lvAttr = monsterAttr.level_attrs[i];
						// The key packs monster id and level into one number as id * 1000000 +
						// level, e.g. id 12 at level 35 gives 12000035. Levels must stay below
						// 1000000, or two monsters' keys can collide. The product is computed in
						// long.
						long id = (long)monsterAttr.id * 1000000 + lvAttr.level;
						// When a key appears twice, the first entry met in dictionary iteration is
						// kept; the check also stops Add from throwing ArgumentException.
						if (!monsterLevelAttrs.ContainsKey(id))
						{
							monsterLevelAttrs.Add(id, lvAttr);
						}
					}
				}
			}

			return monsterLevelAttrs;
		}
	}
	/// <summary>
	/// Maps player levels to monster levels through the entry whose player_level is closest.
	/// </summary>
	[Serializable, XmlType("monsterattributematchingtable")]
	public class ConfMonsterAttributeMatchingTable
	{
		public ConfDataMonsterAttributeMatch[] table = default(ConfDataMonsterAttributeMatch[]); //玩家等级怪物等级映射表

		/// <summary>
		/// Returns playerLevel itself when the table is null or empty. Otherwise it takes the
		/// monster_level of the entry with the smallest distance to playerLevel; an exact match
		/// stays with the first such entry. For entries 10 → 12 and 20 → 22 with playerLevel 15,
		/// both distances are 5 and the result is 22 in either order.
		/// </summary>
		public int GetNearestLevel(int playerLevel)
		{
			if (table == null) return playerLevel;
			int minDiff = int.MaxValue;
			int nearest = playerLevel;
			for (int i = 0; i < table.Length; ++i)
			{
				int diff = Math.Abs(playerLevel - table[i].player_level);
				// On a tie, the entry whose player_level lies above playerLevel takes over, so
				// equal distances resolve toward the higher table entry.
				if (diff < minDiff || // 诡异逻辑为了确保与之前相同
					(diff == minDiff && playerLevel < table[i].player_level))
				{
					minDiff = diff;
					nearest = table[i].monster_level;
				}
			}
			return nearest;
		}
	}
	[Serializable, XmlType("datamonsterattributematch")]
	public class ConfDataMonsterAttributeMatch
	{
		public int player_level = new int(); //玩家等级
		public int monster_level = new int(); //怪物等级
	}
	/// <summary>
	/// Pairs an attribute type with a float ratio.
	/// </summary>
	[Serializable]
	public class AttributeRatio
	{
		public AttributeType attribute_type = new AttributeType(); //属性类型
		public float ratio = new float(); //属性加成
	}
}
