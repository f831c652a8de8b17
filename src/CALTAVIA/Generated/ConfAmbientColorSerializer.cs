/*
 * Encodes ambient lighting as three colors (equator, ground and sky), each handed to
 * FFColorSerializer after the record's presence flag.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAmbientColorSerializer : IConfigSerializer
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
	   Write(writer, (ConfAmbientColor)o);
	}

	public static ConfAmbientColor Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfAmbientColor a = new ConfAmbientColor();
			// Read takes the colors in the order equator, ground, sky, which is the order Write
			// uses, and changing one order without the other swaps the colors.
			a.equatorColor = FFColorSerializer.Read(o);
			a.groundColor = FFColorSerializer.Read(o);
			a.skyColor = FFColorSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAmbientColor d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		FFColorSerializer.Write(o, d.equatorColor);
		FFColorSerializer.Write(o, d.groundColor);
		FFColorSerializer.Write(o, d.skyColor);
	}
}
}
