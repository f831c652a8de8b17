/*
 * Serializes Overlie arrays as a presence bool, an Int32 count and each element via
 * OverlieSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayOverlieSerializer : IConfigSerializer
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
			Write(writer,(Overlie[]) o);
		}
		public static Overlie[] Read(System.IO.BinaryReader o)
		{
			// A false flag stands for a null array and ends the read with nothing more consumed.
			if(!o.ReadBoolean())
				return null;
			Overlie[] result=null;
			var count=o.ReadInt32();
			result=new Overlie[count];
			for(int i=0;i<count;i++)
			{
				result[i]=OverlieSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Overlie[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				OverlieSerializer.Write(o,d[i]);
			}
		}
	}
}
