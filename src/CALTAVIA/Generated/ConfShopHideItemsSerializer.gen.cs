/*
 * Converts a ConfShopHideItems record to and from a binary stream: one presence flag, then every
 * field in a fixed order, with bonus, cost, condition and price data passed to their own
 * serializers. Read consumes exactly the sequence that Write and LuaWrite produce. A field added,
 * dropped or moved in one method must change the same way in the others, or every later value is
 * misread.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfShopHideItemsSerializer : IConfigSerializer
	{
		/// <summary>
		/// Writes the same layout as Write, but nested values go through the LuaWrite methods of
		/// their serializers.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfShopHideItems d)
		{
			// Null is encoded as a lone false byte and nothing else; Read sees that flag first and
			// returns null without touching any field data.
			o.Write(d != null);
			if (d == null)
				return;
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
			// The enum is stored as its Int32 value, four bytes, matching the cast in Read.
			o.Write((int)d.type);
			ArrayConfShopItem_WeightConditionTypeSerializer.LuaWrite(o, d.weight_condition_types);
		}
		public ConfigFieldInfo[] Fields
		{
			get { return null; }
		}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// A wrong runtime type throws InvalidCastException; null passes the cast and is
			// written as the single false flag.
			Write(writer, (ConfShopHideItems)o);
		}
		public static ConfShopHideItems Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfShopHideItems d = new ConfShopHideItems ();
			d.bonus = ConfBonusSerializer.Read(o);
			d.buy_limit = o.ReadInt32 ();
			d.buy_limit_conditions = ArrayConfShopItem_BuyLimitConditionSerializer.Read(o);
			d.condition_weight = o.ReadInt32 ();
			d.costs = ArrayConfCostSerializer.Read(o);
			d.grow_prices = ArrayConfShopItem_GrowPriceSerializer.Read(o);
			d.id = o.ReadInt32 ();
			d.is_price_growth = o.ReadBoolean ();
			d.item_name = StringSerializer.Read(o);
			d.mustAppear = o.ReadBoolean ();
			d.need_reset_buy_count = o.ReadBoolean ();
			d.orderLevel = o.ReadInt32 ();
			d.page = o.ReadInt32 ();
			d.reference_price = o.ReadInt32 ();
			d.show_condition = ConfShopItem_BuyLimitConditionSerializer.Read(o);
			d.task_id = o.ReadInt32 ();
			d.team_id = o.ReadInt32 ();
			// No range check here: any Int32 becomes a ShopType, even a value with no named
			// member.
			d.type = (ConfShopConst.ShopType)o.ReadInt32 ();
			d.weight_condition_types = ArrayConfShopItem_WeightConditionTypeSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopHideItems d)
		{
			o.Write(d != null);
			if (d == null)
				return;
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
			o.Write( (int)d.type);
			ArrayConfShopItem_WeightConditionTypeSerializer.Write(o, d.weight_condition_types);
		}
	}
}
