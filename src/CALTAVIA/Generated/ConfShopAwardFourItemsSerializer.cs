/*
 * Round-trips a ConfShopAwardFourItems shop entry: Write records whether the object exists and
 * then each of its nineteen fields in order, and Read builds a new instance by consuming the same
 * values. A missing object costs one byte. Nested members such as bonus and show_condition are
 * handed to their own serializers, which write or read their bytes in between.
 */
using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfShopAwardFourItemsSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			 // Passing the object through the interface casts it to ConfShopAwardFourItems, so
			 // callers must pass that type or null.
			 Write (writer, (ConfShopAwardFourItems)o);
		}
		
		public static ConfShopAwardFourItems Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new ConfShopAwardFourItems();
			d.bonus = ConfBonusSerializer.Read(o);
			d.buy_limit = o.ReadInt32();
			d.buy_limit_conditions = ArrayConfShopItem_BuyLimitConditionSerializer.Read(o);
			d.condition_weight = o.ReadInt32();
			d.costs = ArrayConfCostSerializer.Read(o);
			d.grow_prices = ArrayConfShopItem_GrowPriceSerializer.Read(o);
			d.id = o.ReadInt32();
			d.is_price_growth = o.ReadBoolean();
			d.item_name = StringSerializer.Read(o);
			d.mustAppear = o.ReadBoolean();
			d.need_reset_buy_count = o.ReadBoolean();
			d.orderLevel = o.ReadInt32();
			d.page = o.ReadInt32();
			d.reference_price = o.ReadInt32();
			d.show_condition = ConfShopItem_BuyLimitConditionSerializer.Read(o);
			d.task_id = o.ReadInt32();
			d.team_id = o.ReadInt32();
			d.type = (ConfShopConst.ShopType)o.ReadInt32();
			d.weight_condition_types = ArrayConfShopItem_WeightConditionTypeSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfShopAwardFourItems d)
		{
			o.Write (d != null);
			// Returning after the false flag keeps Write symmetric with Read, which stops after
			// reading that flag.
			if (d == null) return;
			ConfBonusSerializer.Write(o, d.bonus);
			o.Write (d.buy_limit);
			ArrayConfShopItem_BuyLimitConditionSerializer.Write(o, d.buy_limit_conditions);
			o.Write (d.condition_weight);
			ArrayConfCostSerializer.Write(o, d.costs);
			ArrayConfShopItem_GrowPriceSerializer.Write(o, d.grow_prices);
			o.Write (d.id);
			o.Write (d.is_price_growth);
			StringSerializer.Write(o, d.item_name);
			o.Write (d.mustAppear);
			o.Write (d.need_reset_buy_count);
			o.Write (d.orderLevel);
			o.Write (d.page);
			o.Write (d.reference_price);
			ConfShopItem_BuyLimitConditionSerializer.Write(o, d.show_condition);
			o.Write (d.task_id);
			o.Write (d.team_id);
			// The enum is written as its int value so that Read can cast it back after ReadInt32.
			o.Write ((int)d.type);
			ArrayConfShopItem_WeightConditionTypeSerializer.Write(o, d.weight_condition_types);
		}
	}
}
