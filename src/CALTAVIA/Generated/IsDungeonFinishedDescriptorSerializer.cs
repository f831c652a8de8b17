/*
 * Serializes IsDungeonFinishedDescriptor as a presence flag, then completeWhenError, dungeonID,
 * expectResult and id. One-byte bools and four-byte ints alternate, for 11 bytes in all.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class IsDungeonFinishedDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (IsDungeonFinishedDescriptor)o);
		}

		public static IsDungeonFinishedDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new IsDungeonFinishedDescriptor();
			d.completeWhenError = o.ReadBoolean();
			// Because bools and ints alternate, dungeonID starts at offset 2 and id at offset 7 of
			// the record.
			d.dungeonID = o.ReadInt32();
			d.expectResult = o.ReadBoolean();
			d.id = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, IsDungeonFinishedDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.completeWhenError);
			o.Write(d.dungeonID);
			o.Write(d.expectResult);
			o.Write(d.id);
		}
	}
}
