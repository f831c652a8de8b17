/*
 * Serializes the activity appeal list as a presence flag, then the appeal array through
 * ArrayConfActivityAppealSerializer, then the refresh interval.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfActivityAppealListSerializer : IConfigSerializer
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
	   Write(writer, (ConfActivityAppealList)o);
	}

	public static ConfActivityAppealList Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfActivityAppealList a = new ConfActivityAppealList();
			a.appeals = ArrayConfActivityAppealSerializer.Read(o);
			// The interval is a four-byte float read after the array, so it is reached correctly
			// only once the array serializer has consumed exactly what it wrote.
			a.refresh_interval_in_seconds = o.ReadSingle();
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfActivityAppealList d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		ArrayConfActivityAppealSerializer.Write(o, d.appeals);
		o.Write(d.refresh_interval_in_seconds);
	}
}
}
