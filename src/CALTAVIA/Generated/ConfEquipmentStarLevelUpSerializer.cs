/*
 * Serializes a ConfEquipmentStarLevelUp record: a presence flag, the id, then the strengthen_costs
 * array through ArrayConfEquipmentStarLevelUp_StarLevelUpCostSerializer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentStarLevelUpSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentStarLevelUp)o);
		}
		
		public static ConfEquipmentStarLevelUp Read(BinaryReader o)
		{
			// Returning null here leaves the reader just past the flag byte, ready for whatever
			// the caller reads next.
			if(!o.ReadBoolean()) return null;
			ConfEquipmentStarLevelUp d = new ConfEquipmentStarLevelUp();
			d.id = o.ReadInt32();
			d.strengthen_costs = ArrayConfEquipmentStarLevelUp_StarLevelUpCostSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentStarLevelUp d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayConfEquipmentStarLevelUp_StarLevelUpCostSerializer.Write(o, d.strengthen_costs);
		}
	}
}
