/*
 * Serializes a ReceiveDamageFromPlayerDescriptor as a presence byte, four bools, the int id,
 * subject through ObjectDataSerializer, and then watchNearbyPartner. Read mirrors Write field for
 * field. Adding or reordering a field must be done in both methods, or every later byte is
 * misread.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ReceiveDamageFromPlayerDescriptorSerializer : IConfigSerializer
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

		/// <summary>
		/// Casting a null object yields null, so only a false flag is written. An object of any
		/// other type throws InvalidCastException.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ReceiveDamageFromPlayerDescriptor)o);
		}

		public static ReceiveDamageFromPlayerDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			ReceiveDamageFromPlayerDescriptor d = new ReceiveDamageFromPlayerDescriptor();

			d.completeWhenError = o.ReadBoolean(); // bool
			d.expectResult = o.ReadBoolean(); // bool
			d.fromLeader = o.ReadBoolean(); // bool
			d.fromNonLeader = o.ReadBoolean(); // bool
			d.id = o.ReadInt32(); // int
			d.subject = ObjectDataSerializer.Read(o); // ObjectData
			d.watchNearbyPartner = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, ReceiveDamageFromPlayerDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.completeWhenError); // bool
			o.Write(d.expectResult); // bool
			o.Write(d.fromLeader); // bool
			o.Write(d.fromNonLeader); // bool
			o.Write(d.id); // int
			ObjectDataSerializer.Write(o, d.subject); // ObjectData
			o.Write(d.watchNearbyPartner); // bool
		}
	}
}
