/*
 * Serializes a robot growth data row as a presence flag, an int array written by
 * ArrayInt32Serializer, and the row id as a 32-bit int.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Arena.robot_grow_up_data的序列化
		
	public class ConfArenaRobotGrowUpDataSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfArenaRobotGrowUpData)o);}
		public static ConfArenaRobotGrowUpData Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfArenaRobotGrowUpData a = new ConfArenaRobotGrowUpData();
			a.growUpDatas = ArrayInt32Serializer.Read(o);
			// The id follows the array, so it can only be read after the array serializer has
			// consumed all of its own bytes.
			a.id = o.ReadInt32();
			return a;
		}

		public static void Write(BinaryWriter o, ConfArenaRobotGrowUpData d)
		{
			o.Write(d != null );
	if( d == null ) return;
			ArrayInt32Serializer.Write(o, d.growUpDatas);
			o.Write(d.id);
		}
	}
	
}
