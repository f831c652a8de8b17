/*
 * Serializes a ConfShopConst.RefershCost as a presence flag followed by three Int32 values in a
 * fixed order, matching the nested records ConfShopConst reads and writes. For example, a non-null
 * record takes 1 + 4 + 4 + 4 = 13 bytes and a null one takes 1 byte.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfShopConst_RefershCostSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read (BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfShopConst.RefershCost) o);
		}

		public static ConfShopConst.RefershCost Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var ret = new ConfShopConst.RefershCost();
			ret.cost_count = o.ReadInt32(); 
			ret.cost_id = o.ReadInt32(); 
			// The Int32 is cast to EGoodsType without a range check.
			ret.cost_type = (EGoodsType) o.ReadInt32(); 
			return ret;
		}

		public static void Write(BinaryWriter o, ConfShopConst.RefershCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.cost_count); 
			o.Write(d.cost_id); 
			o.Write((int) d.cost_type); 
		}
	}
}
