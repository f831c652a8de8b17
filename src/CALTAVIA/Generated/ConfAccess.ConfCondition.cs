/*
 * Converts an access condition record of six integer thresholds to and from a binary stream. The
 * layout is a presence flag, then each level or id as a four-byte integer in a fixed order that
 * Read and both write methods share.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAccess_ConfConditionSerializer : IConfigSerializer
{
	/// <summary>
	/// Emits exactly the same bytes as Write, so Read can read its output back.
	/// </summary>
	public static void LuaWrite(System.IO.BinaryWriter o, ConfAccess.ConfCondition d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.faction_level);
		o.Write(d.finish_dungeon_id);
		o.Write(d.finish_task_id);
		o.Write(d.homeland_main_level);
		o.Write(d.role_level);
		o.Write(d.vip_level);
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
	   Write(writer, (ConfAccess.ConfCondition)o);
	}

	public static ConfAccess.ConfCondition Read(System.IO.BinaryReader o)
	{
		// A false flag means a null record was written, and none of the six integers follow it.
		if(!o.ReadBoolean())
			return null;
			ConfAccess.ConfCondition a = new ConfAccess.ConfCondition();
			a.faction_level = o.ReadInt32();
			a.finish_dungeon_id = o.ReadInt32();
			a.finish_task_id = o.ReadInt32();
			a.homeland_main_level = o.ReadInt32();
			a.role_level = o.ReadInt32();
			a.vip_level = o.ReadInt32();
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAccess.ConfCondition d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.faction_level);
		o.Write(d.finish_dungeon_id);
		o.Write(d.finish_task_id);
		o.Write(d.homeland_main_level);
		o.Write(d.role_level);
		o.Write(d.vip_level);
	}
}
}
