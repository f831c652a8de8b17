/*
 * Serializes announcement data behind one presence flag: a list of announcements, a login popup
 * flag and a list of multi-announcements, each list through its own list serializer.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAnnouncementDataSerializer : IConfigSerializer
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
	   Write(writer, (ConfAnnouncementData)o);
	}

	public static ConfAnnouncementData Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfAnnouncementData a = new ConfAnnouncementData();
			a.announcements = ListConfAnnouncementSerializer.Read(o);
			// The login popup boolean sits between the two lists, so it is read correctly only
			// after the first list serializer has consumed exactly its own bytes.
			a.loginPop = o.ReadBoolean();
			a.multiannouncements = ListConfMultiAnnouncementSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfAnnouncementData d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		ListConfAnnouncementSerializer.Write(o, d.announcements);
		o.Write(d.loginPop);
		ListConfMultiAnnouncementSerializer.Write(o, d.multiannouncements);
	}
}
}
