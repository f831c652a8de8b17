/*
 * Reads and writes IsTaskFinishedDescriptor as a presence flag, completeWhenError and expectResult
 * as bytes, then id and taskID as Int32. A present record is 11 bytes.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class IsTaskFinishedDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (IsTaskFinishedDescriptor)o);
		}

		public static IsTaskFinishedDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new IsTaskFinishedDescriptor();
			d.completeWhenError = o.ReadBoolean();
			d.expectResult = o.ReadBoolean();
			// id is read before taskID. Both are Int32, so swapping them would still parse but
			// would exchange the two values.
			d.id = o.ReadInt32();
			d.taskID = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, IsTaskFinishedDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.completeWhenError);
			o.Write(d.expectResult);
			o.Write(d.id);
			o.Write(d.taskID);
		}
	}
}
