/*
 * Serializes a ReceiveDamageDescriptor as a presence byte and five fields in a fixed order, with
 * subject handed to ObjectDataSerializer. The explicit IConfigSerializer members forward to the
 * static Read and Write, so untyped callers get the same layout.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ReceiveDamageDescriptorSerializer : IConfigSerializer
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
			Write(writer, (ReceiveDamageDescriptor)o);
		}

		public static ReceiveDamageDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			ReceiveDamageDescriptor d = new ReceiveDamageDescriptor();

			d.completeWhenError = o.ReadBoolean(); // bool
			d.count = o.ReadInt32(); // int
			d.expectResult = o.ReadBoolean(); // bool
			d.id = o.ReadInt32(); // int
			// Read and Write must both call ObjectDataSerializer at this same point. The
			// primitives before it take 1+4+1+4 = 10 bytes after the flag.
			d.subject = ObjectDataSerializer.Read(o); // ObjectData

			return d;
		}

		public static void Write(BinaryWriter o, ReceiveDamageDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.completeWhenError); // bool
			o.Write(d.count); // int
			o.Write(d.expectResult); // bool
			o.Write(d.id); // int
			ObjectDataSerializer.Write(o, d.subject); // ObjectData
		}
	}
}
