/*
 * Reads and writes gem config records as binary: attributes, compose effects and level limits,
 * lottery constants, probabilities and entries, qualification settings, and recommendations. Each
 * serializer's Write emits a bool presence flag and then the fields in a fixed order. Its static
 * Read mirrors that order and returns null when the flag is false. Costs, bonuses, attribute
 * packs, weight arrays and recommendation lists are delegated to their own serializers, whose
 * output sits inline in the same stream. Of these classes, only ConfGemAttributeSerializer also
 * has a LuaWrite path.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfGemAttributeSerializer: IConfigSerializer
	{
		/// <summary>
		/// Same order as Write, but the attribute pack goes through the Lua writer of
		/// ConfCommonAttrSetPackSerializer.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfGemAttribute d)
		{
			o.Write(d != null);
			if (d == null) return;
			ConfCommonAttrSetPackSerializer.LuaWrite(o, d.attr_set_pack);
			o.Write(d.every_level_add);
		}

		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfGemAttribute)o);
		}

		public static ConfGemAttribute Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGemAttribute d = new ConfGemAttribute();
			// The nested pack is read before every_level_add because Write emits it first; the
			// int's position depends on how many bytes the pack used.
			d.attr_set_pack = ConfCommonAttrSetPackSerializer.Read(o);
			d.every_level_add = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfGemAttribute d)
		{
			o.Write(d != null);
			if (d == null) return;
			ConfCommonAttrSetPackSerializer.Write(o, d.attr_set_pack);
			o.Write(d.every_level_add);
		}

	}

	public class ConfGemComposeEffectSerializer: IConfigSerializer
	{
		/// <summary>
		/// Returns null, so no field metadata is exposed.
		/// </summary>
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfGemComposeEffect)o);
		}

		public static ConfGemComposeEffect Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGemComposeEffect d = new ConfGemComposeEffect();
			// Six strings come before qualification. Each has a data-dependent length, so
			// qualification's offset varies per record and can only be found by reading the
			// strings in sequence.
			d.critical_gem_effect = StringSerializer.Read(o);
			d.equiped_effect = StringSerializer.Read(o);
			d.exchange_effect_phase1 = StringSerializer.Read(o);
			d.exchange_effect_phase2 = StringSerializer.Read(o);
			d.flash_effect = StringSerializer.Read(o);
			d.keep_shine_effect = StringSerializer.Read(o);
			d.qualification = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfGemComposeEffect d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.critical_gem_effect);
			StringSerializer.Write(o, d.equiped_effect);
			StringSerializer.Write(o, d.exchange_effect_phase1);
			StringSerializer.Write(o, d.exchange_effect_phase2);
			StringSerializer.Write(o, d.flash_effect);
			StringSerializer.Write(o, d.keep_shine_effect);
			o.Write(d.qualification);
		}

	}

	public class ConfGemComposeLevelRestrictSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfGemComposeLevelRestrict)o);
		}

		public static ConfGemComposeLevelRestrict Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGemComposeLevelRestrict d = new ConfGemComposeLevelRestrict();
			// A present record is the flag byte, the disp_content string block, then
			// gem_qualification and main_herolevel at 4 bytes each.
			d.disp_content = StringSerializer.Read(o);
			d.gem_qualification = o.ReadInt32();
			d.main_herolevel = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfGemComposeLevelRestrict d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.disp_content);
			o.Write(d.gem_qualification);
			o.Write(d.main_herolevel);
		}

	}

	public class ConfGemLotteryConstSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfGemLotteryConst)o);
		}

		public static ConfGemLotteryConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGemLotteryConst d = new ConfGemLotteryConst();
			// Bonuses, costs and ints alternate here: one bonus, four ints, a cost, a bonus, a
			// cost. Write keeps the same sequence, and moving any one field in either method
			// breaks every later value.
			d.anti_crab_bonus = ConfBonusSerializer.Read(o);
			d.free_lottery_count = o.ReadInt32();
			d.free_lottery_elapse = o.ReadInt32();
			d.init_lottery_count = o.ReadInt32();
			d.lottery_ticket_id = o.ReadInt32();
			d.once = ConfCostSerializer.Read(o);
			d.return_bonus = ConfBonusSerializer.Read(o);
			d.tenth = ConfCostSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfGemLotteryConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			ConfBonusSerializer.Write(o, d.anti_crab_bonus);
			o.Write(d.free_lottery_count);
			o.Write(d.free_lottery_elapse);
			o.Write(d.init_lottery_count);
			o.Write(d.lottery_ticket_id);
			ConfCostSerializer.Write(o, d.once);
			ConfBonusSerializer.Write(o, d.return_bonus);
			ConfCostSerializer.Write(o, d.tenth);
		}

	}

	public class ConfGemLotteryProbabilitySerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfGemLotteryProbability)o);
		}

		public static ConfGemLotteryProbability Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGemLotteryProbability d = new ConfGemLotteryProbability();
			d.base_weight = o.ReadInt32();
			d.id = o.ReadInt32();
			d.lottery_bag_id = o.ReadInt32();
			d.quality = o.ReadInt32();
			// Both special arrays use the same serializer and are read back to back. Swapping them
			// would still parse, but each list would land in the other field.
			d.special_intervals = ArraySpecialWeightSerializer.Read(o);
			d.special_times = ArraySpecialWeightSerializer.Read(o);
			d.weight_delta = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfGemLotteryProbability d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.base_weight);
			o.Write(d.id);
			o.Write(d.lottery_bag_id);
			o.Write(d.quality);
			ArraySpecialWeightSerializer.Write(o, d.special_intervals);
			ArraySpecialWeightSerializer.Write(o, d.special_times);
			o.Write(d.weight_delta);
		}

	}

	public class ConfGemLotterySerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfGemLottery)o);
		}

		public static ConfGemLottery Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGemLottery d = new ConfGemLottery();
			d.base_weight = o.ReadInt32();
			d.gem_id = o.ReadInt32();
			d.id = o.ReadInt32();
			d.lottery_bag_id = o.ReadInt32();
			// Each bool takes one byte, so together these two use 2 bytes before the weight
			// control array.
			d.show_in_lottery = o.ReadBoolean();
			d.vibrate_in_lottery = o.ReadBoolean();
			d.weightControls = ArrayLotteryWeightControlSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfGemLottery d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.base_weight);
			o.Write(d.gem_id);
			o.Write(d.id);
			o.Write(d.lottery_bag_id);
			o.Write(d.show_in_lottery);
			o.Write(d.vibrate_in_lottery);
			// The weight control array is last, so its length does not affect the other fields of
			// this record, only whatever follows in the stream.
			ArrayLotteryWeightControlSerializer.Write(o, d.weightControls);
		}

	}

	public class ConfGemQualificationCfgSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfGemQualificationCfg)o);
		}

		public static ConfGemQualificationCfg Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGemQualificationCfg d = new ConfGemQualificationCfg();
			// compose_critical_rate is a 4-byte float read with ReadSingle, which matches the
			// float overload Write uses for it.
			d.compose_critical_rate = o.ReadSingle();
			d.exchange_able = o.ReadBoolean();
			// The nested exchange cost comes between the bool and qualification, so
			// qualification's position depends on the cost block's size.
			d.exchange_cost = ConfCostSerializer.Read(o);
			d.qualification = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfGemQualificationCfg d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.compose_critical_rate);
			o.Write(d.exchange_able);
			ConfCostSerializer.Write(o, d.exchange_cost);
			o.Write(d.qualification);
		}

	}

	public class ConfGemRecommendSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfGemRecommend)o);
		}

		public static ConfGemRecommend Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfGemRecommend d = new ConfGemRecommend();
			// The two arrays have no scalar between them, so the first serializer must stop
			// exactly at its own end for strengthen_foods to start in the right place.
			d.recommends = ArrayConfGemRecommend_RecommendSerializer.Read(o);
			d.strengthen_foods = ArrayInt32Serializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfGemRecommend d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfGemRecommend_RecommendSerializer.Write(o, d.recommends);
			ArrayInt32Serializer.Write(o, d.strengthen_foods);
		}

	}

}
