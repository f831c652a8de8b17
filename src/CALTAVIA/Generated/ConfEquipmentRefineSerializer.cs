/*
 * Serializes a ConfEquipmentRefine record as a presence flag, its id, the array of refine costs,
 * then refine_lv. The static Read and Write share this order, and the interface members only
 * forward to them.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentRefineSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentRefine)o);
		}
		
		public static ConfEquipmentRefine Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentRefine d = new ConfEquipmentRefine();
			d.id = o.ReadInt32();
			// This array sits between two integers in the stream, so its encoded size decides
			// where refine_lv is read from.
			d.refine_costs = ArrayConfEquipmentRefine_RefineCostSerializer.Read(o);
			d.refine_lv = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentRefine d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayConfEquipmentRefine_RefineCostSerializer.Write(o, d.refine_costs);
			o.Write(d.refine_lv);
		}
	}
}
