/*
 * Stores an achievement task tab as a presence flag, its integer id and its name, and rebuilds it
 * from the same layout.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAchievementTaskTabSerializer : IConfigSerializer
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
	   Write(writer, (ConfAchievementTaskTab)o);
	}

	public static ConfAchievementTaskTab Read(System.IO.BinaryReader o)
	{
		// If the flag is false the method returns null before reading id or name, matching Write,
		// which stops after the flag for a null tab.
		if(!o.ReadBoolean())
			return null;
			ConfAchievementTaskTab a = new ConfAchievementTaskTab();
			a.id = o.ReadInt32();
			a.name = StringSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAchievementTaskTab d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.id);
		StringSerializer.Write(o, d.name);
	}
}
}
