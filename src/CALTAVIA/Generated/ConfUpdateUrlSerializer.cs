/*
 * Reads and writes a ConfUpdateUrl as a presence flag followed by fifteen string arrays, each
 * handled by ArrayStringSerializer, and wires both directions into IConfigSerializer. Every field
 * has the same type, so swapping two lines in Read or in Write would still run without error. It
 * would, however, load each list into the wrong field, so the two sequences must be kept in step
 * by hand.
 */
namespace CALTAVIA.Generated {
using CALTAVIA;

public class ConfUpdateUrlSerializer : IConfigSerializer {
	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfUpdateUrl)o);
	}

	/// <summary>
	/// A false leading flag yields null. Otherwise the arrays are read in the order Write emits
	/// them. A stream that ends early makes BinaryReader throw before any partial object is
	/// returned.
	/// </summary>
	public static ConfUpdateUrl Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfUpdateUrl d = new ConfUpdateUrl();
			d.block_urls = ArrayStringSerializer.Read(o);
			d.dist_block_urls = ArrayStringSerializer.Read(o);
			d.dist_last_login_server_list_urls = ArrayStringSerializer.Read(o);
			d.dist_server_list_urls = ArrayStringSerializer.Read(o);
			d.dist_server_zone_list_urls = ArrayStringSerializer.Read(o);
			d.dist_urls = ArrayStringSerializer.Read(o);
			d.home_block_urls = ArrayStringSerializer.Read(o);
			d.home_last_login_server_list_urls = ArrayStringSerializer.Read(o);
			d.home_server_list_urls = ArrayStringSerializer.Read(o);
			d.home_server_zone_list_urls = ArrayStringSerializer.Read(o);
			d.home_urls = ArrayStringSerializer.Read(o);
			d.last_login_server_list_urls = ArrayStringSerializer.Read(o);
			d.server_list_urls = ArrayStringSerializer.Read(o);
			d.server_zone_list_urls = ArrayStringSerializer.Read(o);
			d.urls = ArrayStringSerializer.Read(o);
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfUpdateUrl d) {
		// A null instance is stored as one false byte and nothing else.
		o.Write(d != null);
		if(d == null) return;
		
		ArrayStringSerializer.Write(o, d.block_urls);
		ArrayStringSerializer.Write(o, d.dist_block_urls);
		ArrayStringSerializer.Write(o, d.dist_last_login_server_list_urls);
		ArrayStringSerializer.Write(o, d.dist_server_list_urls);
		ArrayStringSerializer.Write(o, d.dist_server_zone_list_urls);
		ArrayStringSerializer.Write(o, d.dist_urls);
		ArrayStringSerializer.Write(o, d.home_block_urls);
		ArrayStringSerializer.Write(o, d.home_last_login_server_list_urls);
		ArrayStringSerializer.Write(o, d.home_server_list_urls);
		ArrayStringSerializer.Write(o, d.home_server_zone_list_urls);
		ArrayStringSerializer.Write(o, d.home_urls);
		ArrayStringSerializer.Write(o, d.last_login_server_list_urls);
		ArrayStringSerializer.Write(o, d.server_list_urls);
		ArrayStringSerializer.Write(o, d.server_zone_list_urls);
		ArrayStringSerializer.Write(o, d.urls);
	}
}

}
