/*
 * Converts ConfItemHomeLandSeed records to and from a binary stream behind a one-byte presence
 * flag. Besides strings and Int32 counts, each record nests two arrays, random event rates and
 * plant states, and a single starting bonus, each delegated to its own serializer. Read consumes
 * the fields in exactly the order Write produces them, and LuaWrite keeps the same order but calls
 * the LuaWrite variants of the nested serializers. The IConfigSerializer members forward untyped
 * calls to the static methods.
 */
namespace CALTAVIA.Generated
{
	using System;
	using System.IO;

	public class ConfItemHomeLandSeedSerializer : IConfigSerializer
	{
		/// <summary>
		/// Same field order as Write; only the nested string, array and bonus serializers are
		/// switched to their LuaWrite variants.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ConfItemHomeLandSeed d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			StringSerializer.LuaWrite(o, d.desc1);
			StringSerializer.LuaWrite(o, d.desc2);
			StringSerializer.LuaWrite(o, d.desc3);
			StringSerializer.LuaWrite(o, d.desc4);
			// The event rate array is written fifth, between desc4 and icon_footnote_path, and
			// Read expects it at exactly that point.
			ArrayConfItemHomeLandSeed_ConfRandEventRateSerializer.LuaWrite(o, d.event_rates);
			StringSerializer.LuaWrite(o, d.icon_footnote_path);
			StringSerializer.LuaWrite(o, d.icon_frame_path);
			StringSerializer.LuaWrite(o, d.icon_path);
			o.Write(d.id);
			// A single bonus with its own serializer, so a null init_bonus is handled there and
			// its byte length varies.
			ConfBonusSerializer.LuaWrite(o, d.init_bonus);
			o.Write((Int32)d.jump_type);
			StringSerializer.LuaWrite(o, d.name);
			ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			// The plant state array sits between pile_limit and quality; Read must call the
			// matching array serializer at the same step.
			ArrayConfItemHomeLandSeed_ConfPlantStateSerializer.LuaWrite(o, d.plantstates);
			o.Write(d.quality);
			o.Write(d.rand_event_effect_min_count);
			o.Write(d.rand_event_max_count);
			// The three random event values and the three steal values are each one four-byte
			// integer, read back in this same order.
			o.Write(d.rand_event_rate);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write(d.steal_max_count);
			o.Write(d.steal_max_pertime);
			o.Write(d.steal_min_pertime);
			o.Write((Int32)d.type);
			StringSerializer.LuaWrite(o, d.use_btn_desc);
		}
		
		public ConfigFieldInfo[] Fields
		{
			get {return null;}
		}
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		/// <summary>
		/// The cast throws InvalidCastException for any other object type; null passes and is
		/// written as a lone false flag.
		/// </summary>
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemHomeLandSeed)o);
		}
		
		/// <summary>
		/// A false flag yields null with no further reads; otherwise the record is rebuilt in
		/// Write's order, and an early end of stream throws before a record is returned.
		/// </summary>
		public static ConfItemHomeLandSeed Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemHomeLandSeed d =new ConfItemHomeLandSeed();
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			d.event_rates = ArrayConfItemHomeLandSeed_ConfRandEventRateSerializer.Read(o);
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.init_bonus = ConfBonusSerializer.Read(o);
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.plantstates = ArrayConfItemHomeLandSeed_ConfPlantStateSerializer.Read(o);
			d.quality = o.ReadInt32();
			d.rand_event_effect_min_count = o.ReadInt32();
			d.rand_event_max_count = o.ReadInt32();
			d.rand_event_rate = o.ReadInt32();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			d.steal_max_count = o.ReadInt32();
			d.steal_max_pertime = o.ReadInt32();
			d.steal_min_pertime = o.ReadInt32();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			return d;
		}
		
		/// <summary>
		/// Writes true and then every field, or only false for null; this exact order is the format
		/// Read decodes.
		/// </summary>
		public static void Write(System.IO.BinaryWriter o, ConfItemHomeLandSeed d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			ArrayConfItemHomeLandSeed_ConfRandEventRateSerializer.Write(o, d.event_rates);
			StringSerializer.Write(o, d.icon_footnote_path);
			StringSerializer.Write(o, d.icon_frame_path);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			ConfBonusSerializer.Write(o, d.init_bonus);
			o.Write((Int32)d.jump_type);
			StringSerializer.Write(o, d.name);
			ArrayInt32Serializer.Write(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			ArrayConfItemHomeLandSeed_ConfPlantStateSerializer.Write(o, d.plantstates);
			o.Write(d.quality);
			o.Write(d.rand_event_effect_min_count);
			o.Write(d.rand_event_max_count);
			o.Write(d.rand_event_rate);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write(d.steal_max_count);
			o.Write(d.steal_max_pertime);
			o.Write(d.steal_min_pertime);
			o.Write((Int32)d.type);
			StringSerializer.Write(o, d.use_btn_desc);
		}
	}
}
