/*
 * Serializes ConfExploreConst: presence flag, a Single, then two Int64 values. A non-null record
 * takes 1 + 4 + 8 + 8 = 21 bytes, and a null one takes a single byte.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfExploreConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExploreConst)o);
		}
		
		public static ConfExploreConst Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfExploreConst d = new ConfExploreConst();
			d.gather_income_per_minute = o.ReadSingle();
			// These two fields are read as eight-byte Int64, unlike the Int32 fields used by the
			// other records here.
			d.match_cooldown_seconds = o.ReadInt64();
			d.matched_safe_time = o.ReadInt64();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfExploreConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.gather_income_per_minute);
			o.Write(d.match_cooldown_seconds);
			o.Write(d.matched_safe_time);
		}
	}
}
