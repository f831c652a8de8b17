/*
 * Serializes one random event chance as a presence flag followed by rand_event_id and rate, each a
 * four-byte integer. Read returns null on a false flag and otherwise reads the two values in
 * Write's order. LuaWrite writes exactly the same bytes as Write.
 */
namespace CALTAVIA.Generated
{
	using System.IO;

	public class ConfItemHomeLandSeed_ConfRandEventRateSerializer : IConfigSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ConfItemHomeLandSeed.ConfRandEventRate d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.rand_event_id);
			o.Write(d.rate);
		}
		
		public ConfigFieldInfo[] Fields
		{
			get {return null;}
		}
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemHomeLandSeed.ConfRandEventRate)o);
		}
		
		public static ConfItemHomeLandSeed.ConfRandEventRate Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfItemHomeLandSeed.ConfRandEventRate d =new ConfItemHomeLandSeed.ConfRandEventRate();
			d.rand_event_id = o.ReadInt32();
			// The rate is stored as an integer exactly as configured; no scaling or range check is
			// applied here.
			d.rate = o.ReadInt32();
			return d;
		}
		
		public static void Write(System.IO.BinaryWriter o, ConfItemHomeLandSeed.ConfRandEventRate d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.rand_event_id);
			o.Write(d.rate);
		}
	}
}
