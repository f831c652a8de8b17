/*
 * Writes and reads ConfShopConst records, the shop-level settings, as a presence flag followed by
 * the fields in a fixed order. Nested cost and team records, and arrays of them, are handed to
 * their own serializers at their place in the sequence, so this layout contains theirs. The
 * interface members forward to the static methods, and Read must stay an exact mirror of Write, or
 * every value after the first mismatch is read from the wrong bytes.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfShopConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read (BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// A non-null object that is not a ConfShopConst makes this cast throw
			// InvalidCastException.
			Write(writer, (ConfShopConst) o);
		}

		public static ConfShopConst Read(BinaryReader o)
		{
			// A false flag means the record was null when written, and no further bytes belong to
			// it.
			if (!o.ReadBoolean()) return null;
			var ret = new ConfShopConst();
			ret.cash_cost_item_count_float = o.ReadInt32(); 
			ret.cash_cost_item_min_count = o.ReadInt32(); 
			ret.extra_costs = ArrayConfCostSerializer.Read(o); 
			ret.icon_bg_path = StringSerializer.Read(o); 
			ret.icon_hero = StringSerializer.Read(o); 
			ret.icon_path = StringSerializer.Read(o); 
			ret.id = o.ReadInt32(); 
			ret.infinite_refresh = o.ReadBoolean(); 
			ret.is_show_in_entrace = o.ReadBoolean(); 
			ret.max_count_once_buy = o.ReadInt32(); 
			ret.name = StringSerializer.Read(o); 
			ret.open_desc = StringSerializer.Read(o); 
			ret.open_level = o.ReadInt32(); 
			ret.per_page_item_count = o.ReadInt32(); 
			// The single prior cost and the cost array come from separate serializers, each
			// carrying its own null information in the stream, so either can be absent while the
			// other is present.
			ret.prior_refresh_cost = ConfShopConst_RefershCostSerializer.Read(o); 
			ret.refresh_costs = ArrayConfShopConst_RefershCostSerializer.Read(o); 
			ret.refresh_limit_count = o.ReadInt32(); 
			// The Int32 becomes a ShopType with no check that it names a defined member.
			ret.shop_type = (ConfShopConst.ShopType) o.ReadInt32(); 
			ret.show_level = o.ReadInt32(); 
			ret.tab_names = ArrayStringSerializer.Read(o); 
			ret.teams = ArrayConfShopConst_TeamSerializer.Read(o); 
			ret.total_item_count = o.ReadInt32(); 
			return ret;
		}

		public static void Write(BinaryWriter o, ConfShopConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.cash_cost_item_count_float); 
			o.Write(d.cash_cost_item_min_count); 
			ArrayConfCostSerializer.Write(o, d.extra_costs); 
			StringSerializer.Write(o, d.icon_bg_path); 
			StringSerializer.Write(o, d.icon_hero); 
			StringSerializer.Write(o, d.icon_path); 
			o.Write(d.id); 
			o.Write(d.infinite_refresh); 
			o.Write(d.is_show_in_entrace); 
			o.Write(d.max_count_once_buy); 
			StringSerializer.Write(o, d.name); 
			StringSerializer.Write(o, d.open_desc); 
			o.Write(d.open_level); 
			o.Write(d.per_page_item_count); 
			ConfShopConst_RefershCostSerializer.Write(o, d.prior_refresh_cost); 
			ArrayConfShopConst_RefershCostSerializer.Write(o, d.refresh_costs); 
			o.Write(d.refresh_limit_count); 
			// Stored as its underlying Int32, which is the value Read casts back to ShopType.
			o.Write((int) d.shop_type); 
			o.Write(d.show_level); 
			ArrayStringSerializer.Write(o, d.tab_names); 
			ArrayConfShopConst_TeamSerializer.Write(o, d.teams); 
			o.Write(d.total_item_count); 
		}
	}
}
