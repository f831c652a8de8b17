/*
 * Serializes Metadata.PlayerBirthAreaMetadata arrays as a presence bool, an Int32 count and each
 * element via PlayerBirthAreaMetadataSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayPlayerBirthAreaMetadataSerializer : IConfigSerializer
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
			Write(writer,(Metadata.PlayerBirthAreaMetadata[]) o);
		}
		public static Metadata.PlayerBirthAreaMetadata[] Read(System.IO.BinaryReader o)
		{
			// A false flag stands for a null array, so null is returned and nothing more is
			// consumed from the stream.
			if(!o.ReadBoolean())
				return null;
			Metadata.PlayerBirthAreaMetadata[] result=null;
			var count=o.ReadInt32();
			result=new Metadata.PlayerBirthAreaMetadata[count];
			for(int i=0;i<count;i++)
			{
				result[i]=PlayerBirthAreaMetadataSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.PlayerBirthAreaMetadata[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				PlayerBirthAreaMetadataSerializer.Write(o,d[i]);
			}
		}
	}
}
