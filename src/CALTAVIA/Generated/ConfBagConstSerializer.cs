/*
 * Round-trips the bag constants record, which holds only an array of bag settings; after the
 * presence flag, the whole body is handed to ArrayConfBagConst_BagSettingSerializer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//BagUI.bagConst的序列化
		
	public class ConfBagConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfBagConst)o);}
		public static ConfBagConst Read(BinaryReader o)
		{
		// A false flag yields null, not an object with no settings.
		if(!o.ReadBoolean()) return null;
			ConfBagConst a = new ConfBagConst();
			a.bag_settings = ArrayConfBagConst_BagSettingSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfBagConst d)
		{
			o.Write(d != null );
	if( d == null ) return;
			ArrayConfBagConst_BagSettingSerializer.Write(o, d.bag_settings);
		}
	}
	
}
