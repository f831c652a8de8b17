/*
 * Serializes one achievement description, the element type of the descriptions array in
 * ConfAchievementText, as a null flag, its text and its SubAchievementType.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAchievementText_AchievementDescriptionSerializer : IConfigSerializer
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
	   Write(writer, (Metadata.ConfAchievementText.AchievementDescription)o);
	}

	public static Metadata.ConfAchievementText.AchievementDescription Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			Metadata.ConfAchievementText.AchievementDescription a = new Metadata.ConfAchievementText.AchievementDescription();
			a.text = StringSerializer.Read(o);
			// The enum goes out as its Int32 value and is cast back unchecked, so renumbering
			// SubAchievementType members changes the meaning of stored data.
			a.type = (Metadata.SubAchievementType)o.ReadInt32();
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, Metadata.ConfAchievementText.AchievementDescription d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		StringSerializer.Write(o, d.text);
		o.Write((int)d.type);
	}
}
}
