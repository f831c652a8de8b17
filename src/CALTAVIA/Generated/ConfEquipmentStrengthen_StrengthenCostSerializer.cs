/*
 * Serializes a StrengthenCost entry: presence flag, a nested cost through ConfCostSerializer, then
 * qualification and strengthen_critical as Int32.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentStrengthen_StrengthenCostSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentStrengthen.StrengthenCost)o);
		}
		
		public static ConfEquipmentStrengthen.StrengthenCost Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentStrengthen.StrengthenCost d = new ConfEquipmentStrengthen.StrengthenCost();
			// The nested cost is read first, so the two integers after it sit at an offset that
			// depends on its encoded size.
			d.need_cost = ConfCostSerializer.Read(o);
			d.qualification = o.ReadInt32();
			d.strengthen_critical = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentStrengthen.StrengthenCost d)
		{
			// A null entry occupies exactly one byte in the stream.
			o.Write(d != null);
			if (d == null) return;
			ConfCostSerializer.Write(o, d.need_cost);
			o.Write(d.qualification);
			o.Write(d.strengthen_critical);
		}
	}
}
