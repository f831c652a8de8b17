/*
 * Serializes a full activity definition: enums, level and day limits, display strings, a fixed
 * time window, server-open dates, a nested regulation, two relative time spans and a week list.
 * Read and Write share one field order and delegate nested values to
 * ConfActivity_FixedTimeSerializer, ConfRegulationSerializer, StringSerializer and
 * ArrayInt32Serializer. Dates pass through TimeUtil, and spans are scaled by 10,000,000. A change
 * to any field's type, position or scaling has to be made in Read, Write and LuaWrite together.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfActivitySerializer : IConfigSerializer
{
	/// <summary>
	/// Follows Write's sequence and conversions but sends the fixed time, strings and regulation
	/// through their LuaWrite methods.
	/// </summary>
	public static void LuaWrite(System.IO.BinaryWriter o, ConfActivity d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write((int)d.activity_type);
		o.Write(d.close_role_level);
		o.Write(d.dungeonId);
		o.Write(d.first_new_id);
		ConfActivity_FixedTimeSerializer.LuaWrite(o, d.fixedTime);
		StringSerializer.LuaWrite(o, d.icon);
		o.Write(d.id);
		StringSerializer.LuaWrite(o, d.main_description);
		o.Write((int)d.module);
		StringSerializer.LuaWrite(o, d.name);
		o.Write(d.open_activity_latter_begin_time);
		o.Write(d.open_server_day);
		o.Write(TimeUtil.DateToCTime(d.open_server_earliest_time));
		o.Write(TimeUtil.DateToCTime(d.open_server_latest_time));
		o.Write(d.open_vip_level);
		o.Write(d.open_week_days);
		o.Write(d.priority);
		o.Write((int)d.refresh_type);
		ConfRegulationSerializer.LuaWrite(o, d.regulation);
		// Divides the tick count by 10,000,000 with integer division and drops the remainder. For
		// example, 54,000,000,123 ticks go out as 5400.
		o.Write(d.relative_end_time.Ticks / 10000000L);
		o.Write(d.relative_from_today_zero_hour);
		o.Write(d.relative_start_time.Ticks / 10000000L);
		o.Write(d.role_level);
		o.Write(d.scrollId);
		o.Write(d.show_in_main_town);
		StringSerializer.LuaWrite(o, d.sub_description);
		StringSerializer.LuaWrite(o, d.tabBg);
		StringSerializer.LuaWrite(o, d.tabSelectBg);
		ArrayInt32Serializer.LuaWrite(o, d.weeks);
	}

	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}

	object IConfigSerializer.Read (BinaryReader reader)
	{
	    return Read (reader);
	}

	void IConfigSerializer.Write (BinaryWriter writer, object o)
	{
	   Write(writer, (ConfActivity)o);
	}

	public static ConfActivity Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfActivity a = new ConfActivity();
			// activity_type, module and refresh_type are stored as Int32 values and cast back
			// without range checks.
			a.activity_type = (ActivityType)o.ReadInt32();
			a.close_role_level = o.ReadInt32();
			a.dungeonId = o.ReadInt32();
			a.first_new_id = o.ReadInt32();
			// The fixed time window begins with its own one-byte flag, so a null window takes a
			// single byte and later fields stay aligned.
			a.fixedTime = ConfActivity_FixedTimeSerializer.Read(o);
			a.icon = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			a.main_description = StringSerializer.Read(o);
			a.module = (ModuleName)o.ReadInt32();
			a.name = StringSerializer.Read(o);
			a.open_activity_latter_begin_time = o.ReadBoolean();
			a.open_server_day = o.ReadInt32();
			// Server-open bounds are Int64 values produced by TimeUtil.DateToCTime and converted
			// back with CTimeToDate.
			a.open_server_earliest_time = TimeUtil.CTimeToDate(o.ReadInt64());
			a.open_server_latest_time = TimeUtil.CTimeToDate(o.ReadInt64());
			a.open_vip_level = o.ReadInt32();
			a.open_week_days = o.ReadInt32();
			a.priority = o.ReadInt32();
			a.refresh_type = (ActivityRefreshType)o.ReadInt32();
			a.regulation = ConfRegulationSerializer.Read(o);
			// Multiplies the stored count back by 10,000,000, so the 5400 above returns as
			// 54,000,000,000 ticks, and any part dropped when writing stays lost.
			a.relative_end_time = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			a.relative_from_today_zero_hour = o.ReadBoolean();
			a.relative_start_time = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			a.role_level = o.ReadInt32();
			a.scrollId = o.ReadInt32();
			a.show_in_main_town = o.ReadBoolean();
			a.sub_description = StringSerializer.Read(o);
			a.tabBg = StringSerializer.Read(o);
			a.tabSelectBg = StringSerializer.Read(o);
			a.weeks = ArrayInt32Serializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfActivity d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write((int)d.activity_type);
		o.Write(d.close_role_level);
		o.Write(d.dungeonId);
		o.Write(d.first_new_id);
		ConfActivity_FixedTimeSerializer.Write(o, d.fixedTime);
		StringSerializer.Write(o, d.icon);
		o.Write(d.id);
		StringSerializer.Write(o, d.main_description);
		o.Write((int)d.module);
		StringSerializer.Write(o, d.name);
		o.Write(d.open_activity_latter_begin_time);
		o.Write(d.open_server_day);
		o.Write(TimeUtil.DateToCTime(d.open_server_earliest_time));
		o.Write(TimeUtil.DateToCTime(d.open_server_latest_time));
		o.Write(d.open_vip_level);
		o.Write(d.open_week_days);
		o.Write(d.priority);
		o.Write((int)d.refresh_type);
		ConfRegulationSerializer.Write(o, d.regulation);
		o.Write(d.relative_end_time.Ticks / 10000000L);
		o.Write(d.relative_from_today_zero_hour);
		o.Write(d.relative_start_time.Ticks / 10000000L);
		o.Write(d.role_level);
		o.Write(d.scrollId);
		o.Write(d.show_in_main_town);
		StringSerializer.Write(o, d.sub_description);
		StringSerializer.Write(o, d.tabBg);
		StringSerializer.Write(o, d.tabSelectBg);
		ArrayInt32Serializer.Write(o, d.weeks);
	}
}
}
