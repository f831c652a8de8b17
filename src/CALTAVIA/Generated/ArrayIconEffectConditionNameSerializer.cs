/*
 * Stores IconEffectConditionName enum arrays as a presence bool, an Int32 count and one Int32 per
 * value, read back by casting each int to the enum.
 */
namespace CALTAVIA.Generated
{
	public class ArrayIconEffectConditionNameSerializer : IConfigSerializer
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
			Write(writer,(IconEffectConditionName[]) o);
		}
		public static IconEffectConditionName[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			IconEffectConditionName[] result=null;
			var count=o.ReadInt32();
			result=new IconEffectConditionName[count];
			for(int i=0;i<count;i++)
			{
				result[i]=(IconEffectConditionName)o.ReadInt32();
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, IconEffectConditionName[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				// Each value goes out as its int cast, the exact form Read turns back with
				// ReadInt32 and a cast, so no value is checked on either side.
				o.Write((int)d[i]);
			}
		}
	}
}
