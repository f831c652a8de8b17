/*
 * Reads and writes arena UI local positions: a presence flag, an array of nested Position records
 * for enemies, the row id, then a float array for self, with the same order in both directions.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Arena.uiItemLocalPosition的序列化
	
	public class ConfArenaUIItemLocalPositionSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfArenaUIItemLocalPosition)o);}
		public static ConfArenaUIItemLocalPosition Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfArenaUIItemLocalPosition a = new ConfArenaUIItemLocalPosition();
			a.enemies = ArrayConfArenaUIItemLocalPosition_PositionSerializer.Read(o);
			a.id = o.ReadInt32();
			// Here self is a bare float array, while each enemy entry wraps its float array in a
			// Position object.
			a.self = ArraySingleSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfArenaUIItemLocalPosition d)
		{
			o.Write(d != null );
	if( d == null ) return;
			ArrayConfArenaUIItemLocalPosition_PositionSerializer.Write(o, d.enemies);
			o.Write(d.id);
			ArraySingleSerializer.Write(o, d.self);
		}
	}
	
}
