/*
 * Serializes PVPFightPowerSuppressData arrays as a presence bool, an Int32 count and each element
 * via PVPFightPowerSuppressDataSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayPVPFightPowerSuppressDataSerializer : IConfigSerializer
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
			// The cast throws if the object is not a PVPFightPowerSuppressData array; a null
			// object is written as a lone false flag.
			Write(writer,(PVPFightPowerSuppressData[]) o);
		}
		public static PVPFightPowerSuppressData[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			PVPFightPowerSuppressData[] result=null;
			var count=o.ReadInt32();
			result=new PVPFightPowerSuppressData[count];
			for(int i=0;i<count;i++)
			{
				result[i]=PVPFightPowerSuppressDataSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, PVPFightPowerSuppressData[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				PVPFightPowerSuppressDataSerializer.Write(o,d[i]);
			}
		}
	}
}
