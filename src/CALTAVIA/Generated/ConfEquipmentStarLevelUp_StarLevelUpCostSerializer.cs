/*
 * Reads and writes a StarLevelUpCost entry: presence flag, equip_position stored as its underlying
 * Int32, a cost array, then qualification.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentStarLevelUp_StarLevelUpCostSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentStarLevelUp.StarLevelUpCost)o);
		}
		
		public static ConfEquipmentStarLevelUp.StarLevelUpCost Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentStarLevelUp.StarLevelUpCost d = new ConfEquipmentStarLevelUp.StarLevelUpCost();
			// The cast accepts any Int32, so a value outside the EquipPosition members still reads
			// back without error. Write converts back with (int), which keeps the round trip
			// exact.
			d.equip_position = (ConfItemEquipment.EquipPosition)o.ReadInt32();
			d.need_cost = ArrayConfCostSerializer.Read(o);
			d.qualification = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentStarLevelUp.StarLevelUpCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write((int)d.equip_position);
			ArrayConfCostSerializer.Write(o, d.need_cost);
			o.Write(d.qualification);
		}
	}
}
