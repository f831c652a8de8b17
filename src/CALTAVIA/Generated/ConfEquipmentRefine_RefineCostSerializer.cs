/*
 * Converts a RefineCost entry nested in ConfEquipmentRefine: presence flag, four Int32 fields,
 * then a nested cost written by ConfCostSerializer. For a non-null entry the fixed part is 1 + 16
 * = 17 bytes before the cost data.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentRefine_RefineCostSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentRefine.RefineCost)o);
		}
		
		public static ConfEquipmentRefine.RefineCost Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentRefine.RefineCost d = new ConfEquipmentRefine.RefineCost();
			d.direct_lv_up_arg1 = o.ReadInt32();
			d.direct_lv_up_arg2 = o.ReadInt32();
			d.qualification = o.ReadInt32();
			d.refine_need_exp = o.ReadInt32();
			// The cost comes last, so its reader can consume a variable number of bytes without
			// shifting any other field of this entry.
			d.refine_once_cost = ConfCostSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentRefine.RefineCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.direct_lv_up_arg1);
			o.Write(d.direct_lv_up_arg2);
			o.Write(d.qualification);
			o.Write(d.refine_need_exp);
			ConfCostSerializer.Write(o, d.refine_once_cost);
		}
	}
}
