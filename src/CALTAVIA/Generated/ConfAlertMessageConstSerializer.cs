/*
 * Serializes the alert message constants, a message id for the robbed crystal transport case and a
 * max_size value, as a flag and two Int32 values.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAlertMessageConstSerializer : IConfigSerializer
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
	   Write(writer, (ConfAlertMessageConst)o);
	}

	public static ConfAlertMessageConst Read(System.IO.BinaryReader o)
	{
		// With a true flag the record always spans exactly nine bytes: one for the flag and four
		// for each integer.
		if(!o.ReadBoolean())
			return null;
			ConfAlertMessageConst a = new ConfAlertMessageConst();
			a.crystal_transport_be_robbed_message_id = o.ReadInt32();
			a.max_size = o.ReadInt32();
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAlertMessageConst d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.crystal_transport_be_robbed_message_id);
		o.Write(d.max_size);
	}
}
}
