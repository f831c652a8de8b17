/*
 * Stores HeroFeatureType enum arrays as a presence bool, an Int32 count and one Int32 per value,
 * so each element takes four bytes.
 */
namespace CALTAVIA.Generated
{
	public class ArrayHeroFeatureTypeSerializer : IConfigSerializer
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
			Write(writer,(HeroFeatureType[]) o);
		}
		public static HeroFeatureType[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			HeroFeatureType[] result=null;
			var count=o.ReadInt32();
			result=new HeroFeatureType[count];
			for(int i=0;i<count;i++)
			{
				// The cast does not check the value, so an int with no matching HeroFeatureType
				// member is kept as is.
				result[i]=(HeroFeatureType)o.ReadInt32();
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, HeroFeatureType[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				o.Write((int)d[i]);
			}
		}
	}
}
