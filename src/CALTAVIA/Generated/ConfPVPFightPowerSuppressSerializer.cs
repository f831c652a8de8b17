/*
 * Reads and writes ConfPVPFightPowerSuppress as a one-byte presence flag followed by its data
 * array. The array is handled by ArrayPVPFightPowerSuppressDataSerializer, not by the serializer
 * the PVE and peak variants use.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPVPFightPowerSuppressSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPVPFightPowerSuppress)o);
		}
		public static ConfPVPFightPowerSuppress Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPVPFightPowerSuppress d = new ConfPVPFightPowerSuppress();
			d.data = ArrayPVPFightPowerSuppressDataSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfPVPFightPowerSuppress d)
		{
			// Null is stored as a single false byte, so Read can return null without consuming any
			// more of the stream.
			o.Write(d != null);
			if(d == null)return;
			ArrayPVPFightPowerSuppressDataSerializer.Write(o, d.data);
		}
	}
}
