/*
 * Converts GroupMonsterStateDescriptor to binary and back as a presence flag, four bools (all_any,
 * completeWhenError, dead_alive, expectResult), then groupID and id as Int32.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class GroupMonsterStateDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (GroupMonsterStateDescriptor)o);
		}

		public static GroupMonsterStateDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new GroupMonsterStateDescriptor();
			// The four leading bools are bare bytes with no tags, so only the order of these reads
			// decides which byte fills which field. That order must mirror Write.
			d.all_any = o.ReadBoolean();
			d.completeWhenError = o.ReadBoolean();
			d.dead_alive = o.ReadBoolean();
			d.expectResult = o.ReadBoolean();
			d.groupID = o.ReadInt32();
			d.id = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, GroupMonsterStateDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.all_any);
			o.Write(d.completeWhenError);
			o.Write(d.dead_alive);
			o.Write(d.expectResult);
			o.Write(d.groupID);
			o.Write(d.id);
		}
	}
}
