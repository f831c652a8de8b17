/*
 * Serializes LotteryFaction arrays as a presence bool, an Int32 count and each element via
 * LotteryFactionSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayLotteryFactionSerializer : IConfigSerializer
	{
		/// <summary>
		/// Returns null, so no per-field description is offered for this array type.
		/// </summary>
		public ConfigFieldInfo[] Fields{
			get { return null; }
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer,(LotteryFaction[]) o);
		}
		public static LotteryFaction[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			LotteryFaction[] result=null;
			var count=o.ReadInt32();
			result=new LotteryFaction[count];
			for(int i=0;i<count;i++)
			{
				result[i]=LotteryFactionSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, LotteryFaction[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				LotteryFactionSerializer.Write(o,d[i]);
			}
		}
	}
}
