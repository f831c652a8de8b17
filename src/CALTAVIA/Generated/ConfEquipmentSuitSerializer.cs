/*
 * Reads and writes a ConfEquipmentSuit record in this order: presence flag, an array of suit
 * condition counts, id, name through StringSerializer, qualification, quality, and an Int32 array
 * of suit_ids.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentSuitSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentSuit)o);
		}
		
		public static ConfEquipmentSuit Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentSuit d = new ConfEquipmentSuit();
			d.conditions = ArrayConfEquipmentSuit_SuitConditionCountSerializer.Read(o);
			d.id = o.ReadInt32();
			// The name goes through StringSerializer rather than BinaryReader.ReadString, so its
			// byte format is whatever that serializer defines, and Write must use the same one.
			d.name = StringSerializer.Read(o);
			d.qualification = o.ReadInt32();
			d.quality = o.ReadInt32();
			d.suit_ids = ArrayInt32Serializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentSuit d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfEquipmentSuit_SuitConditionCountSerializer.Write(o, d.conditions);
			o.Write(d.id);
			StringSerializer.Write(o, d.name);
			o.Write(d.qualification);
			o.Write(d.quality);
			ArrayInt32Serializer.Write(o, d.suit_ids);
		}
	}
}
