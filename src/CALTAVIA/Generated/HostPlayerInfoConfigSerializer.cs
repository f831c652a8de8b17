/*
 * Reads and writes HostPlayerInfoConfig as a presence flag, six Int32 fields, MoneyDiamond and
 * MoneyGold as Int64, then heroID as Int32. A present record is 45 bytes.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class HostPlayerInfoConfigSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (HostPlayerInfoConfig)o);
		}

		public static HostPlayerInfoConfig Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new HostPlayerInfoConfig();
			// The order matches ordinal sorting of the field names, with the capitalized names
			// before heroID, and Write uses the same order.
			d.ActionPoint = o.ReadInt32();
			d.Career = o.ReadInt32();
			d.ClothStyle = o.ReadInt32();
			d.FaceStyle = o.ReadInt32();
			d.Gender = o.ReadInt32();
			d.HairStyle = o.ReadInt32();
			// The two money fields are eight bytes each, so reading them with ReadInt32 would
			// shift every later field.
			d.MoneyDiamond = o.ReadInt64();
			d.MoneyGold = o.ReadInt64();
			d.heroID = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, HostPlayerInfoConfig d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.ActionPoint);
			o.Write(d.Career);
			o.Write(d.ClothStyle);
			o.Write(d.FaceStyle);
			o.Write(d.Gender);
			o.Write(d.HairStyle);
			o.Write(d.MoneyDiamond);
			o.Write(d.MoneyGold);
			o.Write(d.heroID);
		}
	}
}
