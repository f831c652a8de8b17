/*
 * Serializes one bag setting as a presence flag followed by three 32-bit ints: client_warn_count,
 * the pocket type enum as its int value, and server_count, 13 bytes in all when non-null.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//BagUI.bagConst.bag_setting的序列化
	
	public class ConfBagConst_BagSettingSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfBagConst.BagSetting)o);}
		public static ConfBagConst.BagSetting Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfBagConst.BagSetting a = new ConfBagConst.BagSetting();
			a.client_warn_count = o.ReadInt32();
			// The pocket type is cast from the raw int with no range check.
			a.pocket_type = (ConfBagConst.PocketType)o.ReadInt32();
			a.server_count = o.ReadInt32();
			return a;
		}

		public static void Write(BinaryWriter o, ConfBagConst.BagSetting d)
		{
			o.Write(d != null );
	if( d == null ) return;
			o.Write(d.client_warn_count);
			o.Write((int)d.pocket_type);
			o.Write(d.server_count);
		}
	}
	
}
