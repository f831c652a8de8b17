/*
 * Reads and writes a ConfShopPromotionItems record: a presence flag, then its fields in a fixed
 * order, with bonus, costs, conditions and grow prices passed to their serializers. Beyond the
 * lucky-board layout, it adds charge_value after buy_limit_conditions and original_price after
 * orderLevel. Read and Write must change together, since one field out of step shifts every value
 * read after it.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfShopPromotionItemsSerializer : IConfigSerializer
	{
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
			Write(writer, (ConfShopPromotionItems)o);
		}
		public static ConfShopPromotionItems Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfShopPromotionItems d = new ConfShopPromotionItems ();
			d.base_addition = o.ReadInt32 ();
			d.bonus = ConfBonusSerializer.Read(o);
			d.buy_limit = o.ReadInt32 ();
			d.buy_limit_conditions = ArrayConfShopItem_BuyLimitConditionSerializer.Read(o);
			// charge_value sits between the condition array and condition_weight; its four bytes
			// are read only after the array serializer has consumed the whole array.
			d.charge_value = o.ReadInt32 ();
			d.condition_weight = o.ReadInt32 ();
			d.costs = ArrayConfCostSerializer.Read(o);
			d.discount = o.ReadInt32 ();
			d.grow_prices = ArrayConfShopItem_GrowPriceSerializer.Read(o);
			d.id = o.ReadInt32 ();
			d.is_price_growth = o.ReadBoolean ();
			d.item_name = StringSerializer.Read(o);
			d.mustAppear = o.ReadBoolean ();
			d.orderLevel = o.ReadInt32 ();
			// original_price follows orderLevel and comes before page, the same order Write uses.
			d.original_price = o.ReadInt32 ();
			d.page = o.ReadInt32 ();
			d.reference_price = o.ReadInt32 ();
			d.show_condition = ConfShopItem_BuyLimitConditionSerializer.Read(o);
			d.task_id = o.ReadInt32 ();
			d.team_id = o.ReadInt32 ();
			d.type = (ConfShopConst.ShopType)o.ReadInt32 ();
			d.weight_condition_types = ArrayConfShopItem_WeightConditionTypeSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopPromotionItems d)
		{
			// Null becomes one false byte and nothing more.
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.base_addition);
			ConfBonusSerializer.Write(o, d.bonus);
			o.Write(d.buy_limit);
			ArrayConfShopItem_BuyLimitConditionSerializer.Write(o, d.buy_limit_conditions);
			o.Write(d.charge_value);
			o.Write(d.condition_weight);
			ArrayConfCostSerializer.Write(o, d.costs);
			o.Write(d.discount);
			ArrayConfShopItem_GrowPriceSerializer.Write(o, d.grow_prices);
			o.Write(d.id);
			o.Write(d.is_price_growth);
			StringSerializer.Write(o, d.item_name);
			o.Write(d.mustAppear);
			o.Write(d.orderLevel);
			o.Write(d.original_price);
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
