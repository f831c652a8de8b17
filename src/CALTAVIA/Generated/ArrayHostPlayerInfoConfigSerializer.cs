/*
 * Serializes Metadata.HostPlayerInfoConfig arrays as a presence bool, an Int32 count and each
 * element via HostPlayerInfoConfigSerializer, usable statically or through IConfigSerializer.
 */
namespace CALTAVIA.Generated
{
	public class ArrayHostPlayerInfoConfigSerializer : IConfigSerializer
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
			Write(writer,(Metadata.HostPlayerInfoConfig[]) o);
		}
		public static Metadata.HostPlayerInfoConfig[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			Metadata.HostPlayerInfoConfig[] result=null;
			var count=o.ReadInt32();
			result=new Metadata.HostPlayerInfoConfig[count];
			for(int i=0;i<count;i++)
			{
				result[i]=HostPlayerInfoConfigSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.HostPlayerInfoConfig[] d)
		{
			// The count follows only for a non-null array, so an empty array is written as true
			// plus count 0 and reads back as empty, not null.
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				HostPlayerInfoConfigSerializer.Write(o,d[i]);
			}
		}
	}
}
