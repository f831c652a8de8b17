/*
 * Reads and writes an affix skill table entry: a null flag, its integer id, then the skills array
 * through ArrayAffixSkillSerializer.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAffixSkillDBSerializer : IConfigSerializer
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
	   Write(writer, (ConfAffixSkillDB)o);
	}

	public static ConfAffixSkillDB Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfAffixSkillDB a = new ConfAffixSkillDB();
			a.id = o.ReadInt32();
			// The id is exactly four bytes, which puts the array serializer at the right starting
			// position.
			a.skills = ArrayAffixSkillSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAffixSkillDB d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.id);
		ArrayAffixSkillSerializer.Write(o, d.skills);
	}
}
}
