/*
 * Serializes Metadata.PlayerBirthPointMetadata arrays as a presence bool, an Int32 count and each
 * element via PlayerBirthPointMetadataSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayPlayerBirthPointMetadataSerializer : IConfigSerializer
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
			Write(writer,(Metadata.PlayerBirthPointMetadata[]) o);
		}
		public static Metadata.PlayerBirthPointMetadata[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			Metadata.PlayerBirthPointMetadata[] result=null;
			var count=o.ReadInt32();
			result=new Metadata.PlayerBirthPointMetadata[count];
			for(int i=0;i<count;i++)
			{
				result[i]=PlayerBirthPointMetadataSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.PlayerBirthPointMetadata[] d)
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
				PlayerBirthPointMetadataSerializer.Write(o,d[i]);
			}
		}
	}
}
