/*
 * Binary round trip for an achievement level after a leading null flag: two point counts, a bonus
 * array, an icon path, the level number and two names. Write produces them and Read consumes them
 * in that exact sequence.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAchievementLevelSerializer : IConfigSerializer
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
	   Write(writer, (ConfAchievementLevel)o);
	}

	public static ConfAchievementLevel Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfAchievementLevel a = new ConfAchievementLevel();
			a.achievement_point = o.ReadInt32();
			a.achievement_point_start = o.ReadInt32();
			// ArrayConfBonusSerializer reads the bonus array, and the string fields continue from
			// wherever that call leaves the stream.
			a.bonuses = ArrayConfBonusSerializer.Read(o);
			a.icon_path = StringSerializer.Read(o);
			a.level = o.ReadInt32();
			a.level_name = StringSerializer.Read(o);
			a.name = StringSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAchievementLevel d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.achievement_point);
		o.Write(d.achievement_point_start);
		ArrayConfBonusSerializer.Write(o, d.bonuses);
		StringSerializer.Write(o, d.icon_path);
		o.Write(d.level);
		StringSerializer.Write(o, d.level_name);
		StringSerializer.Write(o, d.name);
	}
}
}
