/*
 * Reads and writes a ConfShopConst.Team as a presence flag and then two Int32 fields, count before
 * team_id, with Read mirroring Write. A non-null team occupies 1 + 4 + 4 = 9 bytes in the stream,
 * and a null one occupies 1 byte.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfShopConst_TeamSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read (BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfShopConst.Team) o);
		}

		public static ConfShopConst.Team Read(BinaryReader o)
		{
			// A false flag returns null, and no field bytes follow it.
			if (!o.ReadBoolean()) return null;
			var ret = new ConfShopConst.Team();
			ret.count = o.ReadInt32(); 
			ret.team_id = o.ReadInt32(); 
			return ret;
		}

		public static void Write(BinaryWriter o, ConfShopConst.Team d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.count); 
			o.Write(d.team_id); 
		}
	}
}
