/*
 * Serializes InvasionWeight arrays as a presence bool, an Int32 count and each element via
 * InvasionWeightSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayInvasionWeightSerializer : IConfigSerializer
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
			Write(writer,(InvasionWeight[]) o);
		}
		public static InvasionWeight[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			InvasionWeight[] result=null;
			var count=o.ReadInt32();
			// The array is sized from the stored count before any element is read, and slots are
			// filled in stream order.
			result=new InvasionWeight[count];
			for(int i=0;i<count;i++)
			{
				result[i]=InvasionWeightSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, InvasionWeight[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				InvasionWeightSerializer.Write(o,d[i]);
			}
		}
	}
}
