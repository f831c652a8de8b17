/*
 * Converts GiftBagCondition to and from binary as a presence flag followed by roleLevel and
 * vipLevel as Int32 values.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class GiftBagConditionSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (GiftBagCondition)o);
		}

		public static GiftBagCondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new GiftBagCondition();
			d.roleLevel = o.ReadInt32();
			d.vipLevel = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, GiftBagCondition d)
		{
			// A non-null condition takes 9 bytes: 1 for the flag and 4 for each of the two levels.
			// A null condition takes 1.
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.roleLevel);
			o.Write(d.vipLevel);
		}
	}
}
