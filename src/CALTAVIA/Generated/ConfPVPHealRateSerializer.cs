/*
 * Serializes ConfPVPHealRate as a presence flag, an Int32 id, and two Singles, rate then time. A
 * present record takes 1 + 4 + 4 + 4 = 13 bytes, and a null one takes 1.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ConfPVPHealRateSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPVPHealRate)o);
		}
		public static ConfPVPHealRate Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPVPHealRate d = new ConfPVPHealRate();
			// The read order must match the write order exactly, because the stream carries no
			// field names.
			d.id = o.ReadInt32();
			d.rate = o.ReadSingle();
			d.time = o.ReadSingle();
			return d;
		}
		public static void Write(BinaryWriter o, ConfPVPHealRate d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.id);
			o.Write(d.rate);
			o.Write(d.time);
		}
	}
}
