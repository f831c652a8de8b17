/*
 * Wraps achievement text, whose only serialized field is its descriptions array, in the usual
 * presence flag. ArrayConfAchievementText_AchievementDescriptionSerializer encodes the array
 * itself.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAchievementTextSerializer : IConfigSerializer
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
	   Write(writer, (Metadata.ConfAchievementText)o);
	}

	public static Metadata.ConfAchievementText Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			Metadata.ConfAchievementText a = new Metadata.ConfAchievementText();
			// The flag above only tells whether the record exists, not whether descriptions holds
			// anything, because the record and its array are separate levels.
			a.descriptions = ArrayConfAchievementText_AchievementDescriptionSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, Metadata.ConfAchievementText d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		ArrayConfAchievementText_AchievementDescriptionSerializer.Write(o, d.descriptions);
	}
}
}
