/*
 * Binary form of an activity point award: the required point count, a bonus array, description,
 * icon path, id and name. Read takes them back in the same sequence Write emits them.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfActivityPointAwardSerializer : IConfigSerializer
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
	   Write(writer, (ConfActivityPointAward)o);
	}

	public static ConfActivityPointAward Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfActivityPointAward a = new ConfActivityPointAward();
			a.activity_point = o.ReadInt32();
			// The bonus array sits between the point count and the remaining fields, so a change
			// in how bonuses are encoded shifts everything after it.
			a.bonuses = ArrayConfBonusSerializer.Read(o);
			a.desc = StringSerializer.Read(o);
			a.icon_path = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			a.name = StringSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfActivityPointAward d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.activity_point);
		ArrayConfBonusSerializer.Write(o, d.bonuses);
		StringSerializer.Write(o, d.desc);
		StringSerializer.Write(o, d.icon_path);
		o.Write(d.id);
		StringSerializer.Write(o, d.name);
	}
}
}
