/*
 * Converts a ConfEquipmentStrengthen record to bytes and back: presence flag, id, the
 * strengthen_costs array, then strengthen_lv. The explicit interface members let generic config
 * loading work through object values.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentStrengthenSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentStrengthen)o);
		}
		
		public static ConfEquipmentStrengthen Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentStrengthen d = new ConfEquipmentStrengthen();
			d.id = o.ReadInt32();
			d.strengthen_costs = ArrayConfEquipmentStrengthen_StrengthenCostSerializer.Read(o);
			d.strengthen_lv = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentStrengthen d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			// Writing the array before strengthen_lv matches the order Read uses, and changing
			// either side alone breaks every later field.
			ArrayConfEquipmentStrengthen_StrengthenCostSerializer.Write(o, d.strengthen_costs);
			o.Write(d.strengthen_lv);
		}
	}
}
