/*
 * Serializes ConfShopFestivalItems records: Read and Write mirror each other over a presence flag
 * and a fixed field order that starts with an Int32 activity_id before bonus, so this layout is
 * four bytes longer than one holding the same fields without it. LuaWrite emits the same flag and
 * the same primitive fields in the same order, but hands each nested value to the nested
 * serializer's LuaWrite instead of its Write. The interface members use only Read and Write, never
 * LuaWrite. A field moved or added here has to be moved or added in all three methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfShopFestivalItemsSerializer : IConfigSerializer
	{
		/// <summary>
		/// Keeps the same field order as Write, including activity_id first, and writes only the
		/// false flag for a null record.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfShopFestivalItems d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.activity_id);
			// Nested values use the LuaWrite members of their serializers, so the bytes match
			// Write only as far as those members match the nested Write methods.
			ConfBonusSerializer.LuaWrite(o, d.bonus); 
			o.Write(d.buy_limit); 
			ArrayConfShopItem_BuyLimitConditionSerializer.LuaWrite(o, d.buy_limit_conditions); 
			o.Write(d.condition_weight); 
			ArrayConfCostSerializer.LuaWrite(o, d.costs); 
			ArrayConfShopItem_GrowPriceSerializer.LuaWrite(o, d.grow_prices); 
			o.Write(d.id); 
			o.Write(d.is_price_growth); 
			StringSerializer.LuaWrite(o, d.item_name); 
			o.Write(d.mustAppear); 
			o.Write(d.need_reset_buy_count); 
			o.Write(d.orderLevel); 
			o.Write(d.page); 
			o.Write(d.reference_price); 
			ConfShopItem_BuyLimitConditionSerializer.LuaWrite(o, d.show_condition); 
			o.Write(d.task_id); 
			o.Write(d.team_id); 
			o.Write((int) d.type); 
			ArrayConfShopItem_WeightConditionTypeSerializer.LuaWrite(o, d.weight_condition_types); 
		}

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read (BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// Throws InvalidCastException for a non-null object of another type.
			Write(writer, (ConfShopFestivalItems) o);
		}

		public static ConfShopFestivalItems Read(BinaryReader o)
		{
			// A false flag stands for a null record, with no field bytes after it.
			if (!o.ReadBoolean()) return null;
			var ret = new ConfShopFestivalItems();
			// Read first here because Write puts activity_id ahead of every other field.
			ret.activity_id = o.ReadInt32(); 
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
			// The Int32 is cast to ShopType with no range check.
			ret.type = (ConfShopConst.ShopType) o.ReadInt32(); 
			ret.weight_condition_types = ArrayConfShopItem_WeightConditionTypeSerializer.Read(o); 
			return ret;
		}

		public static void Write(BinaryWriter o, ConfShopFestivalItems d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.activity_id); 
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
