/*
 * Serializes Metadata.HPRangeConfig arrays as a presence bool, an Int32 count and each element via
 * HPRangeConfigSerializer, reachable statically or through IConfigSerializer.
 */
namespace CALTAVIA.Generated
{
	public class ArrayHPRangeConfigSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields{
			get { return null; }
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// The cast throws if the object is not an HPRangeConfig array; a null object passes
			// through and is written as a false flag.
			Write(writer,(Metadata.HPRangeConfig[]) o);
		}
		public static Metadata.HPRangeConfig[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			Metadata.HPRangeConfig[] result=null;
			var count=o.ReadInt32();
			result=new Metadata.HPRangeConfig[count];
			for(int i=0;i<count;i++)
			{
				result[i]=HPRangeConfigSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.HPRangeConfig[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				HPRangeConfigSerializer.Write(o,d[i]);
			}
		}
	}
}
