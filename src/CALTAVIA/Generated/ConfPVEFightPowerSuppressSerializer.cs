/*
 * Converts a ConfPVEFightPowerSuppress to and from a binary stream. A one-byte presence flag comes
 * first, then the data array, whose encoding belongs to ArrayFightPowerSuppressDataSerializer.
 * Read and Write must stay mirror images of each other.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPVEFightPowerSuppressSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPVEFightPowerSuppress)o);
		}
		public static ConfPVEFightPowerSuppress Read(BinaryReader o)
		{
			// A false flag means Write received null, and no further bytes follow for this record.
			if(!o.ReadBoolean())return null;
			ConfPVEFightPowerSuppress d = new ConfPVEFightPowerSuppress();
			d.data = ArrayFightPowerSuppressDataSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfPVEFightPowerSuppress d)
		{
			o.Write(d != null);
			if(d == null)return;
			ArrayFightPowerSuppressDataSerializer.Write(o, d.data);
		}
	}
}
