/*
 * Reads and writes a ConfShopMysteryItems record as a presence flag and a fixed sequence of
 * fields, delegating bonus, costs, conditions and grow prices to their serializers. The layout
 * follows the lucky-board one but has no buy_limit Int32, so buy_limit_conditions comes straight
 * after bonus. Any change to the order must be made in Read and Write together.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfShopMysteryItemsSerializer : IConfigSerializer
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
			Write(writer, (ConfShopMysteryItems)o);
		}
		public static ConfShopMysteryItems Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ConfShopMysteryItems d = new ConfShopMysteryItems ();
			d.base_addition = o.ReadInt32 ();
			d.bonus = ConfBonusSerializer.Read(o);
			// Nothing sits between bonus and this array here; reading a buy_limit Int32 at this
			// point would shift every later field by four bytes.
			d.buy_limit_conditions = ArrayConfShopItem_BuyLimitConditionSerializer.Read(o);
			d.condition_weight = o.ReadInt32 ();
			d.costs = ArrayConfCostSerializer.Read(o);
			d.discount = o.ReadInt32 ();
			d.grow_prices = ArrayConfShopItem_GrowPriceSerializer.Read(o);
			d.id = o.ReadInt32 ();
			d.is_price_growth = o.ReadBoolean ();
			d.item_name = StringSerializer.Read(o);
			d.mustAppear = o.ReadBoolean ();
			d.orderLevel = o.ReadInt32 ();
			d.page = o.ReadInt32 ();
			d.reference_price = o.ReadInt32 ();
			d.show_condition = ConfShopItem_BuyLimitConditionSerializer.Read(o);
			d.task_id = o.ReadInt32 ();
			d.team_id = o.ReadInt32 ();
			// The ShopType is cast from the raw Int32 with no validation.
			d.type = (ConfShopConst.ShopType)o.ReadInt32 ();
			d.weight_condition_types = ArrayConfShopItem_WeightConditionTypeSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopMysteryItems d)
		{
			// A null record writes only the false flag.
			o.Write(d != null);
			if (d == null)
				return;
			o.Write(d.base_addition);
			ConfBonusSerializer.Write(o, d.bonus);
			ArrayConfShopItem_BuyLimitConditionSerializer.Write(o, d.buy_limit_conditions);
			o.Write(d.condition_weight);
			ArrayConfCostSerializer.Write(o, d.costs);
			o.Write(d.discount);
			ArrayConfShopItem_GrowPriceSerializer.Write(o, d.grow_prices);
			o.Write(d.id);
			o.Write(d.is_price_growth);
			StringSerializer.Write(o, d.item_name);
			o.Write(d.mustAppear);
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
