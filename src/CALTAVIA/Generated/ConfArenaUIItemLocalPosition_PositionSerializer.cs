/*
 * Serializes one Position entry, a wrapper holding a single float array, as a presence flag
 * followed by that array.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Arena.uiItemLocalPosition.Position的序列化
	
	public class ConfArenaUIItemLocalPosition_PositionSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfArenaUIItemLocalPosition.Position)o);}
		public static ConfArenaUIItemLocalPosition.Position Read(BinaryReader o)
		{
		// A null entry costs one byte on the wire and reads back as null, not as a Position with
		// an empty array.
		if(!o.ReadBoolean()) return null;
			ConfArenaUIItemLocalPosition.Position a = new ConfArenaUIItemLocalPosition.Position();
			a.localpositions = ArraySingleSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfArenaUIItemLocalPosition.Position d)
		{
			o.Write(d != null );
	if( d == null ) return;
			ArraySingleSerializer.Write(o, d.localpositions);
		}
	}
	
}
