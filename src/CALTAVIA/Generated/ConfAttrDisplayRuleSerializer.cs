/*
 * Round-trips an attribute display rule row: a presence flag, the id, three show-in integers and
 * the attribute type enum stored as an int. A non-null row is 1 + 5 × 4 = 21 bytes.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//AttrDisplayRule.AttrDisplayRule的序列化
	
	public class ConfAttrDisplayRuleSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAttrDisplayRule)o);}
		public static ConfAttrDisplayRule Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAttrDisplayRule a = new ConfAttrDisplayRule();
			a.id = o.ReadInt32();
			a.showInAttrIndicator = o.ReadInt32();
			a.showInHeroDetail = o.ReadInt32();
			a.showInHeroInfo = o.ReadInt32();
			// RealAttributeType is rebuilt by casting the int, so values outside the enum still
			// load as unnamed members.
			a.type = (RealAttributeType)o.ReadInt32();
			return a;
		}

		public static void Write(BinaryWriter o, ConfAttrDisplayRule d)
		{
			o.Write(d != null );
	if( d == null ) return;
			o.Write(d.id);
			o.Write(d.showInAttrIndicator);
			o.Write(d.showInHeroDetail);
			o.Write(d.showInHeroInfo);
			o.Write((int)d.type);
		}
	}
	
}
