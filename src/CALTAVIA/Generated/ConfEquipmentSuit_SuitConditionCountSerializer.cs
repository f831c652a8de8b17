/*
 * Converts a SuitConditionCount entry nested in ConfEquipmentSuit: presence flag, need_count as
 * Int32, then an attribute-set array for suit_attrs.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentSuit_SuitConditionCountSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentSuit.SuitConditionCount)o);
		}
		
		public static ConfEquipmentSuit.SuitConditionCount Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentSuit.SuitConditionCount d = new ConfEquipmentSuit.SuitConditionCount();
			// need_count is a fixed four bytes right after the flag, so for a non-null entry the
			// array data starts 5 bytes after the start of the flag.
			d.need_count = o.ReadInt32();
			d.suit_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentSuit.SuitConditionCount d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.need_count);
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.suit_attrs);
		}
	}
}
