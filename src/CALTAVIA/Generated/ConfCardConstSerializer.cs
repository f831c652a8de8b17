/*
 * Reads and writes ConfCardConst as a presence flag, three Int32 counts and a reset time span
 * stored in the stream as whole seconds.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCardConstSerializer  :  IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfCardConst)o);
		}		public static ConfCardConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfCardConst a = new ConfCardConst();
			a.shelve_card_count = o.ReadInt32();
			a.trade_count_daily = o.ReadInt32();
			a.trade_history_count = o.ReadInt32();
			// Seconds from the stream are scaled by 10,000,000, the TimeSpan tick count per
			// second, so 3600 becomes 36,000,000,000 ticks. Values above about 922 billion seconds
			// would overflow the long multiplication.
			a.trade_reset_time = new SerializableTimeSpan(o.ReadInt64() * 10000000);
			return a;
		}		public static void Write(BinaryWriter o, ConfCardConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.shelve_card_count);
			o.Write(d.trade_count_daily);
			o.Write(d.trade_history_count);
			// Integer division drops any fraction of a second. For example, 15,000,000 ticks (1.5
			// s) is written as 1 and read back as 10,000,000 ticks.
			o.Write(d.trade_reset_time.Ticks / 10000000);
		}
	}
}
