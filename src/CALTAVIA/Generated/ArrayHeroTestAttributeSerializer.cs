/*
 * Serializes HeroTestAttribute arrays as a presence bool, an Int32 count and each element via
 * HeroTestAttributeSerializer, for both static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayHeroTestAttributeSerializer : IConfigSerializer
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
			Write(writer,(HeroTestAttribute[]) o);
		}
		public static HeroTestAttribute[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			HeroTestAttribute[] result=null;
			// The stored count is trusted: a negative value makes the allocation throw, and a
			// count larger than the data makes the element reads hit the stream end.
			var count=o.ReadInt32();
			result=new HeroTestAttribute[count];
			for(int i=0;i<count;i++)
			{
				result[i]=HeroTestAttributeSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, HeroTestAttribute[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				HeroTestAttributeSerializer.Write(o,d[i]);
			}
		}
	}
}
