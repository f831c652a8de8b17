/*
 * Serializes a single attribute entry as a presence flag, the AttributeType enum as a 32-bit int,
 * and the value passed to sdoubleSerializer, which alone decides how that value is laid out in
 * bytes.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//AttributeSet.AttributeSet.attributes的序列化
	
	public class ConfAttributeSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAttribute)o);}
		public static ConfAttribute Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAttribute a = new ConfAttribute();
			a.attribute_type = (AttributeType)o.ReadInt32();
			a.value = sdoubleSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfAttribute d)
		{
			o.Write(d != null );
	if( d == null ) return;
			// The enum is written as its underlying int so that Read can cast it back.
			o.Write((int)d.attribute_type);
			sdoubleSerializer.Write(o, d.value);
		}
	}
	
}
