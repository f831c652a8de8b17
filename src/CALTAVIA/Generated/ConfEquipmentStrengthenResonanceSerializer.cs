/*
 * Serializes a ConfEquipmentStrengthenResonance record: presence flag, id, an attribute-set array,
 * then resonance_lv and strengthen_lv. The layout matches the refine resonance serializer, except
 * that the strengthen level follows resonance_lv instead of coming before the array.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentStrengthenResonanceSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentStrengthenResonance)o);
		}
		
		public static ConfEquipmentStrengthenResonance Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentStrengthenResonance d = new ConfEquipmentStrengthenResonance();
			d.id = o.ReadInt32();
			d.resonance_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			d.resonance_lv = o.ReadInt32();
			// Swapping these two Int32 reads would still parse, but it would silently exchange the
			// two levels, since both are four bytes.
			d.strengthen_lv = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentStrengthenResonance d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.resonance_attrs);
			o.Write(d.resonance_lv);
			o.Write(d.strengthen_lv);
		}
	}
}
