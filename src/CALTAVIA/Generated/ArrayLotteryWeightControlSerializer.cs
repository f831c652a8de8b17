/*
 * Serializes LotteryWeightControl arrays as a presence bool, an Int32 count and each element via
 * LotteryWeightControlSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayLotteryWeightControlSerializer : IConfigSerializer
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
			// The cast throws if the object is not a LotteryWeightControl array; a null object is
			// written as a lone false flag.
			Write(writer,(LotteryWeightControl[]) o);
		}
		public static LotteryWeightControl[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			LotteryWeightControl[] result=null;
			var count=o.ReadInt32();
			result=new LotteryWeightControl[count];
			for(int i=0;i<count;i++)
			{
				result[i]=LotteryWeightControlSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, LotteryWeightControl[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				LotteryWeightControlSerializer.Write(o,d[i]);
			}
		}
	}
}
