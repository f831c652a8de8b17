/*
 * Round-trips an alert message after a leading presence flag: content, id, jump button text, jump
 * target, title and message type.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAlertMessageSerializer : IConfigSerializer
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
	   Write(writer, (ConfAlertMessage)o);
	}

	public static ConfAlertMessage Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfAlertMessage a = new ConfAlertMessage();
			a.content = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			a.jumpText = StringSerializer.Read(o);
			// jump_path reuses ConfObtainWay.WayType and type uses ConfAlertMessage.MessageType.
			// Both go out as Int32 and are cast back unchecked.
			a.jump_path = (ConfObtainWay.WayType)o.ReadInt32();
			a.title = StringSerializer.Read(o);
			a.type = (ConfAlertMessage.MessageType)o.ReadInt32();
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAlertMessage d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		// Strings and enums alternate here, so Write must keep this exact sequence for Read to
		// assign each value to the right field.
		StringSerializer.Write(o, d.content);
		o.Write(d.id);
		StringSerializer.Write(o, d.jumpText);
		o.Write((int)d.jump_path);
		StringSerializer.Write(o, d.title);
		o.Write((int)d.type);
	}
}
}
