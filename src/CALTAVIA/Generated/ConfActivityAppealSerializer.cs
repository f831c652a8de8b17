/*
 * Reads and writes one activity appeal (a priority, sprite path, target activity and text) behind
 * a leading null flag and in a fixed shared order.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfActivityAppealSerializer : IConfigSerializer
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
	   Write(writer, (ConfActivityAppeal)o);
	}

	public static ConfActivityAppeal Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfActivityAppeal a = new ConfActivityAppeal();
			a.priority = o.ReadInt32();
			a.sprite_path = StringSerializer.Read(o);
			// RegularActivity travels as an Int32, and the cast accepts any stored number, even
			// one that matches no defined member.
			a.target_activity = (RegularActivity)o.ReadInt32();
			a.text = StringSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfActivityAppeal d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.priority);
		StringSerializer.Write(o, d.sprite_path);
		o.Write((int)d.target_activity);
		StringSerializer.Write(o, d.text);
	}
}
}
