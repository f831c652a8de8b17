/*
 * Reads and writes ConfPeakPVPFightPowerSuppress with the same layout as the PVE variant. A
 * presence flag comes first, then a data array encoded by ArrayFightPowerSuppressDataSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPeakPVPFightPowerSuppressSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPeakPVPFightPowerSuppress)o);
		}
		public static ConfPeakPVPFightPowerSuppress Read(BinaryReader o)
		{
			// On a false flag nothing else is read, and the result is null.
			if(!o.ReadBoolean())return null;
			ConfPeakPVPFightPowerSuppress d = new ConfPeakPVPFightPowerSuppress();
			d.data = ArrayFightPowerSuppressDataSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfPeakPVPFightPowerSuppress d)
		{
			o.Write(d != null);
			if(d == null)return;
			ArrayFightPowerSuppressDataSerializer.Write(o, d.data);
		}
	}
}
