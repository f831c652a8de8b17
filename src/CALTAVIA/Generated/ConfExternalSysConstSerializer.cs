/*
 * Converts ConfExternalSysConst to and from bytes: a presence flag and one Int32. That is five
 * bytes in total for a non-null record and one byte for null.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfExternalSysConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// A null o passes the cast and is written as just the false flag, while any other type
			// throws InvalidCastException.
			Write(writer, (ConfExternalSysConst)o);
		}
		
		public static ConfExternalSysConst Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfExternalSysConst d = new ConfExternalSysConst();
			d.incident_display_count = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfExternalSysConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.incident_display_count);
		}
	}
}
