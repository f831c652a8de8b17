/*
 * Reads and writes HPRangeConfig as a presence flag and five four-byte values in name order:
 * dialogID, lower, showDialogCoolTime, showDialogCount and upper. A present record is 21 bytes.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class HPRangeConfigSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (HPRangeConfig)o);
		}

		public static HPRangeConfig Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new HPRangeConfig();
			d.dialogID = o.ReadInt32();
			// lower and upper are read independently, with upper last. Nothing here checks that
			// lower does not exceed upper.
			d.lower = o.ReadSingle();
			d.showDialogCoolTime = o.ReadSingle();
			d.showDialogCount = o.ReadInt32();
			d.upper = o.ReadSingle();
			return d;
		}

		public static void Write(BinaryWriter o, HPRangeConfig d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.dialogID);
			o.Write(d.lower);
			o.Write(d.showDialogCoolTime);
			o.Write(d.showDialogCount);
			o.Write(d.upper);
		}
	}
}
