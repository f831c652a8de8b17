/*
 * Reads and writes Metadata.ConfLootItem records as a presence boolean, the Int32 id, and a models
 * array encoded by ArrayLootItemSerializer. The type is named with its Metadata namespace
 * throughout, and the interface Write casts to that same type.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLootItemSerializer : IConfigSerializer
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
			Write(writer, (Metadata.ConfLootItem)o);
		}

		public static Metadata.ConfLootItem Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			Metadata.ConfLootItem c = new Metadata.ConfLootItem();
			c.id =  o.ReadInt32();
			// The models array follows id immediately, and its layout belongs to
			// ArrayLootItemSerializer.
			c.models =  ArrayLootItemSerializer.Read(o);
			return c;
		}

		public static void Write(BinaryWriter o, Metadata.ConfLootItem d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayLootItemSerializer.Write(o, d.models);
		}
	}
}
