/*
 * Reads and writes furnace-related config records as binary, with one serializer class per record
 * type. Each Write first emits a bool presence flag and stops there when the record is null. The
 * matching Read consumes that flag and returns null on false; otherwise it builds a new record and
 * fills its fields in exactly the order Write emitted them. Nested costs, bonuses and arrays are
 * handed to their own serializers, so one stream interleaves all of them, and a single field out
 * of order shifts every later read. Some classes also, or only, offer LuaWrite, a parallel writer
 * that calls the Lua variants of nested serializers.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Layout of one record: the presence flag, then the bonus array block from
	/// ArrayConfBonusSerializer, then quality as a 4-byte little-endian int.
	/// </summary>
	public class ConfFurnaceBaseEquipDecSerializer: IConfigSerializer
	{
		/// <summary>
		/// Returns null instead of field metadata, so any caller reading Fields on these
		/// serializers must cope with a null array.
		/// </summary>
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Explicit interface entry point that forwards to the static Read, so the record can be
		/// loaded through an IConfigSerializer reference without naming its type.
		/// </summary>
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		/// <summary>
		/// The cast throws InvalidCastException if o is some other type. A null o passes the cast,
		/// and Write then emits only a false flag.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfFurnaceBaseEquipDec)o);
		}

		public static ConfFurnaceBaseEquipDec Read(BinaryReader o)
		{
			// A false flag means Write was given null and wrote nothing else for this record, so
			// returning here leaves the stream positioned at the next value.
			if (!o.ReadBoolean()) return null;
			ConfFurnaceBaseEquipDec d = new ConfFurnaceBaseEquipDec();
			// The array must be read before quality because Write puts it first; swapping the two
			// would read array bytes as the int.
			d.arrbonus = ArrayConfBonusSerializer.Read(o);
			d.quality = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfFurnaceBaseEquipDec d)
		{
			// The flag is written even for null so that Read always has one byte to test; a null
			// record's entire output is that single false byte.
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.Write(o, d.arrbonus);
			o.Write(d.quality);
		}

	}

	public class ConfFurnaceCapabilitySerializer: IConfigSerializer
	{
		/// <summary>
		/// Writes the same fields in the same order as Write, but strings go through
		/// StringSerializer.LuaWrite instead of StringSerializer.Write.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfFurnaceCapability d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.autoSelectable);
			// Enums are stored as their underlying int, and Read casts the int back, so a value
			// with no named member still round-trips unchanged.
			o.Write((int)d.capability);
			o.Write((int)d.currencyType);
			o.Write(d.id);
			o.Write(d.indicator_count);
			o.Write(d.indicator_quality);
			o.Write(d.invisible_quality);
			o.Write(d.isReborn);
			StringSerializer.LuaWrite(o, d.labelResolve);
			StringSerializer.LuaWrite(o, d.labelwarninginfo);
			o.Write(d.luaItemIndex);
			StringSerializer.LuaWrite(o, d.name);
			StringSerializer.LuaWrite(o, d.shopBg);
			StringSerializer.LuaWrite(o, d.shopName);
			o.Write(d.substituteCurrencyId);
			StringSerializer.LuaWrite(o, d.warning_info);
			o.Write(d.warning_quality);
			StringSerializer.LuaWrite(o, d.warning_title);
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
			Write(writer, (ConfFurnaceCapability)o);
		}

		/// <summary>
		/// Reads eighteen fields after the flag. Ints and bools have fixed sizes (4 bytes and 1
		/// byte), while the length of each string block is decided by StringSerializer, so every
		/// field after the first string sits at a position that depends on the data.
		/// </summary>
		public static ConfFurnaceCapability Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFurnaceCapability d = new ConfFurnaceCapability();
			d.autoSelectable = o.ReadBoolean();
			d.capability = (FurnaceCapability)o.ReadInt32();
			d.currencyType = (EGoodsType)o.ReadInt32();
			d.id = o.ReadInt32();
			d.indicator_count = o.ReadInt32();
			d.indicator_quality = o.ReadInt32();
			d.invisible_quality = o.ReadInt32();
			d.isReborn = o.ReadBoolean();
			d.labelResolve = StringSerializer.Read(o);
			d.labelwarninginfo = StringSerializer.Read(o);
			d.luaItemIndex = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.shopBg = StringSerializer.Read(o);
			d.shopName = StringSerializer.Read(o);
			d.substituteCurrencyId = o.ReadInt32();
			d.warning_info = StringSerializer.Read(o);
			d.warning_quality = o.ReadInt32();
			d.warning_title = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfFurnaceCapability d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.autoSelectable);
			o.Write((int)d.capability);
			o.Write((int)d.currencyType);
			o.Write(d.id);
			o.Write(d.indicator_count);
			o.Write(d.indicator_quality);
			o.Write(d.invisible_quality);
			o.Write(d.isReborn);
			StringSerializer.Write(o, d.labelResolve);
			StringSerializer.Write(o, d.labelwarninginfo);
			o.Write(d.luaItemIndex);
			StringSerializer.Write(o, d.name);
			StringSerializer.Write(o, d.shopBg);
			StringSerializer.Write(o, d.shopName);
			o.Write(d.substituteCurrencyId);
			StringSerializer.Write(o, d.warning_info);
			o.Write(d.warning_quality);
			StringSerializer.Write(o, d.warning_title);
		}

	}

	public class ConfFurnaceConstSerializer: IConfigSerializer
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
			Write(writer, (ConfFurnaceConst)o);
		}

		public static ConfFurnaceConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFurnaceConst d = new ConfFurnaceConst();
			// The two sprite strings come first, then the nested cost, then two ints; this
			// sequence must match Write exactly.
			d.HeroTrialShopSprite = StringSerializer.Read(o);
			d.MysteriousShopSprite = StringSerializer.Read(o);
			// ConfCostSerializer must consume exactly the bytes its Write produced, or both reborn
			// quality ints that follow are read from the wrong position.
			d.equipmentRebornCost = ConfCostSerializer.Read(o);
			d.equipmentRebornForbiddenQuality = o.ReadInt32();
			d.equipmentRebornVisibleQualityThreshold = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfFurnaceConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.HeroTrialShopSprite);
			StringSerializer.Write(o, d.MysteriousShopSprite);
			ConfCostSerializer.Write(o, d.equipmentRebornCost);
			o.Write(d.equipmentRebornForbiddenQuality);
			o.Write(d.equipmentRebornVisibleQualityThreshold);
		}

	}

	public class ConfFurnaceGemRebornCostSerializer: IConfigSerializer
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
			Write(writer, (ConfFurnaceGemRebornCost)o);
		}

		public static ConfFurnaceGemRebornCost Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFurnaceGemRebornCost d = new ConfFurnaceGemRebornCost();
			// Example: with quality 3, the record ends in the bytes 03 00 00 00, which follow the
			// flag byte and the cost block.
			d.cost = ConfCostSerializer.Read(o);
			d.quality = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfFurnaceGemRebornCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			ConfCostSerializer.Write(o, d.cost);
			o.Write(d.quality);
		}

	}

	public class ConfFurnaceHeroRebornCostSerializer: IConfigSerializer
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
			Write(writer, (ConfFurnaceHeroRebornCost)o);
		}

		public static ConfFurnaceHeroRebornCost Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFurnaceHeroRebornCost d = new ConfFurnaceHeroRebornCost();
			// costs is an array block handled entirely by ArrayConfCostSerializer, and hero_grade
			// follows it directly.
			d.costs = ArrayConfCostSerializer.Read(o);
			d.hero_grade = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfFurnaceHeroRebornCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCostSerializer.Write(o, d.costs);
			o.Write(d.hero_grade);
		}

	}

	/// <summary>
	/// Has only LuaWrite and does not implement IConfigSerializer, so this record type cannot be
	/// reached through the interface-based Read and Write path.
	/// </summary>
	public class ConfFurnaceLuaItemSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfFurnaceLuaItem d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.autoSelectThreshold);
			o.Write(d.id);
			// The shop path is nested through ConfPathFindSerializer's Lua writer, between id and
			// the type enum stored as an int.
			ConfPathFindSerializer.LuaWrite(o, d.shopPath);
			o.Write((int)d.type);
		}

	}

	public class ConfFurnaceSuperweaponRebornCostSerializer
	{
		/// <summary>
		/// Flag, then the cost through ConfCostSerializer.LuaWrite, then quality as an int.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfFurnaceSuperweaponRebornCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			ConfCostSerializer.LuaWrite(o, d.cost);
			o.Write(d.quality);
		}

	}

	public class ConfFurnaceTreasureRebornCostSerializer: IConfigSerializer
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
			Write(writer, (ConfFurnaceTreasureRebornCost)o);
		}

		/// <summary>
		/// Same layout as the hero reborn cost record, except that the trailing int is refine_level
		/// instead of hero_grade.
		/// </summary>
		public static ConfFurnaceTreasureRebornCost Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFurnaceTreasureRebornCost d = new ConfFurnaceTreasureRebornCost();
			d.costs = ArrayConfCostSerializer.Read(o);
			d.refine_level = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfFurnaceTreasureRebornCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCostSerializer.Write(o, d.costs);
			o.Write(d.refine_level);
		}

	}

}
