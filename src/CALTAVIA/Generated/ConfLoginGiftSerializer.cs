/*
 * Serializes ConfLoginGift records as a presence boolean followed by Int32 fields, two strings and
 * a bonus list, in alphabetical order of the field names. The items field uses
 * ListConfBonusSerializer, a list helper, where other records use array helpers, so Read and Write
 * must both use the list variant.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLoginGiftSerializer : IConfigSerializer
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
			Write(writer, (ConfLoginGift)o);
		}

		public static ConfLoginGift Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLoginGift d = new ConfLoginGift();
			d.activity_id =  o.ReadInt32();
			d.buyIndex =  o.ReadInt32();
			d.desc =  StringSerializer.Read(o);
			d.id =  o.ReadInt32();
			// items is read in the middle of the record, so every field after it depends on
			// ListConfBonusSerializer consuming exactly what it wrote.
			d.items =  ListConfBonusSerializer.Read(o);
			d.price =  o.ReadInt32();
			d.title =  StringSerializer.Read(o);
			d.transformStatusID =  o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfLoginGift d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.activity_id);
			o.Write(d.buyIndex);
			StringSerializer.Write(o, d.desc);
			o.Write(d.id);
			ListConfBonusSerializer.Write(o, d.items);
			o.Write(d.price);
			StringSerializer.Write(o, d.title);
			o.Write(d.transformStatusID);
		}
	}
}
