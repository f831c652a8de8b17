/*
 * Serializes Anim.Config.PlayActionParam arrays as a presence bool, an Int32 count and each
 * element via PlayActionParamSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayPlayActionParamSerializer : IConfigSerializer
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
			Write(writer,(Anim.Config.PlayActionParam[]) o);
		}
		public static Anim.Config.PlayActionParam[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			Anim.Config.PlayActionParam[] result=null;
			var count=o.ReadInt32();
			// The array is sized from the stored count before any element is read, and slots are
			// filled in stream order.
			result=new Anim.Config.PlayActionParam[count];
			for(int i=0;i<count;i++)
			{
				result[i]=PlayActionParamSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.PlayActionParam[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				PlayActionParamSerializer.Write(o,d[i]);
			}
		}
	}
}
