/*
 * Reads and writes an outside-achievement entry as a presence flag followed by its description,
 * integer id and name. Read expects exactly the order Write produces.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAchievementForOutsideSerializer : IConfigSerializer
{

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
	   Write(writer, (ConfAchievementForOutside)o);
	}

	public static ConfAchievementForOutside Read(System.IO.BinaryReader o)
	{
		// If the stream ends before the flag or a field, BinaryReader throws EndOfStreamException
		// instead of returning a partial record.
		if(!o.ReadBoolean())
			return null;
			ConfAchievementForOutside a = new ConfAchievementForOutside();
			a.desc = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			a.name = StringSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAchievementForOutside d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		StringSerializer.Write(o, d.desc);
		o.Write(d.id);
		StringSerializer.Write(o, d.name);
	}
}
}
