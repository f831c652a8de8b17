/*
 * Serializes ConfFactionDonationReward arrays as a presence flag, an Int32 count and the elements
 * in order, each handled by ConfFactionDonationRewardSerializer.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfFactionDonationRewardSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// The cast throws InvalidCastException for anything that is not a
			// ConfFactionDonationReward[]. A null object passes the cast and is written as a
			// single false byte.
			Write(writer, (ConfFactionDonationReward[])o);
		}

		public static ConfFactionDonationReward[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfFactionDonationReward[n];
			for (int i = 0; i < n; ++i) d[i] = ConfFactionDonationRewardSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfFactionDonationReward[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionDonationRewardSerializer.Write(o, d[i]);
		}
	}
}
