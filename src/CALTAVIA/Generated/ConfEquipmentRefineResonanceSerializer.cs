/*
 * Reads and writes a ConfEquipmentRefineResonance record: presence flag, then id and refine_lv as
 * Int32, an attribute-set array, and finally resonance_lv.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentRefineResonanceSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentRefineResonance)o);
		}
		
		public static ConfEquipmentRefineResonance Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentRefineResonance d = new ConfEquipmentRefineResonance();
			d.id = o.ReadInt32();
			d.refine_lv = o.ReadInt32();
			d.resonance_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			// resonance_lv follows the variable-length array, so its byte offset depends on how
			// much data the array serializer consumed. Both sides must keep this order.
			d.resonance_lv = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentRefineResonance d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			o.Write(d.refine_lv);
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.resonance_attrs);
			o.Write(d.resonance_lv);
		}
	}
}
