/*
 * Converts ConfShopCrossServerBattleItems records to and from a binary stream as a presence flag
 * followed by each field in a fixed order. Nested bonus, condition, cost and price values go
 * through their own serializers at their slot in that order. The explicit IConfigSerializer
 * members forward to the static Read and Write, and the two must list the fields in the same
 * sequence, or every value after the first difference is read from the wrong position.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfShopCrossServerBattleItemsSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read (BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// Throws InvalidCastException for a non-null object of another type; null is written
			// as a single false flag.
			Write(writer, (ConfShopCrossServerBattleItems) o);
		}

		public static ConfShopCrossServerBattleItems Read(BinaryReader o)
		{
			// A false flag is the whole encoding of a null record, so no field reads follow.
			if (!o.ReadBoolean()) return null;
			var ret = new ConfShopCrossServerBattleItems();
			ret.bonus = ConfBonusSerializer.Read(o); 
			ret.buy_limit = o.ReadInt32(); 
			ret.buy_limit_conditions = ArrayConfShopItem_BuyLimitConditionSerializer.Read(o); 
			ret.condition_weight = o.ReadInt32(); 
			ret.costs = ArrayConfCostSerializer.Read(o); 
			ret.grow_prices = ArrayConfShopItem_GrowPriceSerializer.Read(o); 
			ret.id = o.ReadInt32(); 
			ret.is_price_growth = o.ReadBoolean(); 
			ret.item_name = StringSerializer.Read(o); 
			ret.mustAppear = o.ReadBoolean(); 
			ret.need_reset_buy_count = o.ReadBoolean(); 
			ret.orderLevel = o.ReadInt32(); 
			ret.page = o.ReadInt32(); 
			ret.reference_price = o.ReadInt32(); 
			ret.show_condition = ConfShopItem_BuyLimitConditionSerializer.Read(o); 
			ret.task_id = o.ReadInt32(); 
			ret.team_id = o.ReadInt32(); 
			// Any Int32 is accepted and cast to ShopType, including numbers that name no member.
			ret.type = (ConfShopConst.ShopType) o.ReadInt32(); 
			ret.weight_condition_types = ArrayConfShopItem_WeightConditionTypeSerializer.Read(o); 
			return ret;
		}

		public static void Write(BinaryWriter o, ConfShopCrossServerBattleItems d)
		{
			o.Write(d != null);
			if (d == null) return;
			ConfBonusSerializer.Write(o, d.bonus); 
			o.Write(d.buy_limit); 
			ArrayConfShopItem_BuyLimitConditionSerializer.Write(o, d.buy_limit_conditions); 
			o.Write(d.condition_weight); 
			ArrayConfCostSerializer.Write(o, d.costs); 
			ArrayConfShopItem_GrowPriceSerializer.Write(o, d.grow_prices); 
			o.Write(d.id); 
			o.Write(d.is_price_growth); 
			StringSerializer.Write(o, d.item_name); 
			o.Write(d.mustAppear); 
			o.Write(d.need_reset_buy_count); 
			o.Write(d.orderLevel); 
			o.Write(d.page); 
			o.Write(d.reference_price); 
			ConfShopItem_BuyLimitConditionSerializer.Write(o, d.show_condition); 
			o.Write(d.task_id); 
			o.Write(d.team_id); 
			o.Write((int) d.type); 
			ArrayConfShopItem_WeightConditionTypeSerializer.Write(o, d.weight_condition_types); 
		}
	}
}
