/*
 * Stores FightPowerSuppressData arrays as a one-byte presence flag, an Int32 element count, then
 * each element through FightPowerSuppressDataSerializer, so the static Read must consume exactly
 * what the static Write produced.
 */
namespace CALTAVIA.Generated
{
	public class ArrayFightPowerSuppressDataSerializer : IConfigSerializer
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
			Write(writer,(FightPowerSuppressData[]) o);
		}
		public static FightPowerSuppressData[] Read(System.IO.BinaryReader o)
		{
			// A false flag means a null array was written, so nothing else follows and null is
			// returned.
			if(!o.ReadBoolean())
				return null;
			FightPowerSuppressData[] result=null;
			var count=o.ReadInt32();
			result=new FightPowerSuppressData[count];
			for(int i=0;i<count;i++)
			{
				result[i]=FightPowerSuppressDataSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, FightPowerSuppressData[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				FightPowerSuppressDataSerializer.Write(o,d[i]);
			}
		}
	}
}
