/*
 * Converts HasRecommendPlayerDescriptor to and from binary: a presence flag, completeWhenError and
 * expectResult as one byte each, then id as Int32. A present record is seven bytes.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class HasRecommendPlayerDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (HasRecommendPlayerDescriptor)o);
		}

		public static HasRecommendPlayerDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new HasRecommendPlayerDescriptor();
			d.completeWhenError = o.ReadBoolean();
			d.expectResult = o.ReadBoolean();
			// id is read after both bools, so its four bytes start at offset 3 of the record.
			d.id = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, HasRecommendPlayerDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.completeWhenError);
			o.Write(d.expectResult);
			o.Write(d.id);
		}
	}
}
