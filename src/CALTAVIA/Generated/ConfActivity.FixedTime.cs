/*
 * Encodes a fixed activity time window as a presence flag and two timestamps, converting each date
 * with TimeUtil on the way out and back.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfActivity_FixedTimeSerializer : IConfigSerializer
{
	/// <summary>
	/// Writes the same bytes as Write.
	/// </summary>
	public static void LuaWrite(System.IO.BinaryWriter o, ConfActivity.FixedTime d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(TimeUtil.DateToCTime(d.begin_time));
		o.Write(TimeUtil.DateToCTime(d.end_time));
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
	   Write(writer, (ConfActivity.FixedTime)o);
	}

	public static ConfActivity.FixedTime Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfActivity.FixedTime a = new ConfActivity.FixedTime();
			// Each timestamp is an Int64 that TimeUtil.CTimeToDate turns back into a date. That
			// conversion must stay the inverse of DateToCTime, which both writers use, for begin
			// and end to round-trip.
			a.begin_time = TimeUtil.CTimeToDate(o.ReadInt64());
			a.end_time = TimeUtil.CTimeToDate(o.ReadInt64());
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfActivity.FixedTime d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(TimeUtil.DateToCTime(d.begin_time));
		o.Write(TimeUtil.DateToCTime(d.end_time));
	}
}
}
