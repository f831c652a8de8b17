/*
 * Serializes Metadata.MaterialProperty arrays as a presence bool, an Int32 count and each element
 * via MaterialPropertySerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayMaterialPropertySerializer : IConfigSerializer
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
			Write(writer,(Metadata.MaterialProperty[]) o);
		}
		public static Metadata.MaterialProperty[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			Metadata.MaterialProperty[] result=null;
			// The stored count is trusted: a negative value makes the allocation throw, and too
			// large a value runs the element reads past the data.
			var count=o.ReadInt32();
			result=new Metadata.MaterialProperty[count];
			for(int i=0;i<count;i++)
			{
				result[i]=MaterialPropertySerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.MaterialProperty[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				MaterialPropertySerializer.Write(o,d[i]);
			}
		}
	}
}
