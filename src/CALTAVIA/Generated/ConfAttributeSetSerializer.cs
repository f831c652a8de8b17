/*
 * Reads and writes an attribute set. After the presence flag come the attribute array, which
 * ArrayConfAttributeSerializer handles, then desc, id, point_shift, postfix and prefix. Read and
 * Write share this order, and the order alone locates each field in the stream.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//AttributeSet.AttributeSet的序列化
	
	public class ConfAttributeSetSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAttributeSet)o);}
		public static ConfAttributeSet Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAttributeSet a = new ConfAttributeSet();
			a.attributes = ArrayConfAttributeSerializer.Read(o);
			a.desc = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			// point_shift is a plain 32-bit int, read between id and the two trailing strings.
			a.point_shift = o.ReadInt32();
			a.postfix = StringSerializer.Read(o);
			a.prefix = StringSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfAttributeSet d)
		{
			o.Write(d != null );
	if( d == null ) return;
			ArrayConfAttributeSerializer.Write(o, d.attributes);
			StringSerializer.Write(o, d.desc);
			o.Write(d.id);
			o.Write(d.point_shift);
			StringSerializer.Write(o, d.postfix);
			StringSerializer.Write(o, d.prefix);
		}
	}
	
}
