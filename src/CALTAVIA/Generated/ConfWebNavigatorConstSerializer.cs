/*
 * Converts a ConfWebNavigatorConst to and from binary behind a presence flag. Two one-byte
 * booleans come first, then two strings through StringSerializer, read back in the same order.
 */
namespace CALTAVIA.Generated {
using CALTAVIA;

public class ConfWebNavigatorConstSerializer : IConfigSerializer {
	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfWebNavigatorConst)o);
	}

	/// <summary>
	/// For a non-null value the first three bytes are the presence flag and the two booleans, so
	/// the strings begin at offset 3.
	/// </summary>
	public static ConfWebNavigatorConst Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfWebNavigatorConst d = new ConfWebNavigatorConst();
			d.android_open_internal = o.ReadBoolean();
			d.ios_open_internal = o.ReadBoolean();
			d.min_client_version = StringSerializer.Read(o);
			d.start_url = StringSerializer.Read(o);
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfWebNavigatorConst d) {
		o.Write(d != null);
		if(d == null) return;
		
		o.Write(d.android_open_internal);
		o.Write(d.ios_open_internal);
		StringSerializer.Write(o, d.min_client_version);
		StringSerializer.Write(o, d.start_url);
	}
}

}
