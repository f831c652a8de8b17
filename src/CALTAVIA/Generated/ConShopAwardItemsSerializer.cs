/*
 * Round-trips ConShopAwardItems as a presence flag followed by nineteen fields in alphabetical
 * order of field name. Raw integers and booleans are mixed with nested serializers for bonus,
 * costs, price growth, conditions and strings.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ConShopAwardItemsSerializer:IConfigSerializer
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
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConShopAwardItems)o);
		}

		public static ConShopAwardItems Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConShopAwardItems obj = new ConShopAwardItems();
			obj.bonus =  ConfBonusSerializer.Read(o);
			obj.buy_limit =  o.ReadInt32();
			// buy_limit_conditions is an array with its own serializer, while show_condition below
			// uses the single-item serializer for the same element type.
			obj.buy_limit_conditions =  ArrayConfShopItem_BuyLimitConditionSerializer.Read(o);
			obj.condition_weight =  o.ReadInt32();
			obj.costs =  ArrayConfCostSerializer.Read(o);
			obj.grow_prices =  ArrayConfShopItem_GrowPriceSerializer.Read(o);
			obj.id =  o.ReadInt32();
			obj.is_price_growth =  o.ReadBoolean();
			obj.item_name =  StringSerializer.Read(o);
			obj.mustAppear =  o.ReadBoolean();
			obj.need_reset_buy_count =  o.ReadBoolean();
			obj.orderLevel =  o.ReadInt32();
			obj.page =  o.ReadInt32();
			obj.reference_price =  o.ReadInt32();
			obj.show_condition =  ConfShopItem_BuyLimitConditionSerializer.Read(o);
			obj.task_id =  o.ReadInt32();
			obj.team_id =  o.ReadInt32();
			// The shop type is stored as a 32-bit integer, and the cast back does not validate it,
			// so a number with no named ShopType member is kept as it is.
			obj.type =  (ConfShopConst.ShopType)o.ReadInt32();
			obj.weight_condition_types =  ArrayConfShopItem_WeightConditionTypeSerializer.Read(o);
			return obj;
		}

		public static void Write(BinaryWriter o, ConShopAwardItems d)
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
			// The cast to int makes the enum take exactly the 4 bytes that ReadInt32 expects,
			// whatever the enum's underlying type is.
			o.Write((int)d.type);
			ArrayConfShopItem_WeightConditionTypeSerializer.Write(o, d.weight_condition_types);
		}
	}
}
