/*
 * Converts a shop wedding item record to and from a binary stream using the same flag-then-fields
 * scheme as the tower item serializer. The layout matches that one except for an extra 4-byte
 * discount between costs and grow_prices, so a stream written for one type cannot be read as the
 * other. Static Read and Write carry the work, and the explicit IConfigSerializer members forward
 * to them.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfShopWeddingItemsSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// Passing any object other than a ConfShopWeddingItems throws InvalidCastException here,
        /// while null is written as one false byte.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfShopWeddingItems)o); }
        public static ConfShopWeddingItems Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfShopWeddingItems a = new ConfShopWeddingItems();
                a.bonus = ConfBonusSerializer.Read(o);
                a.buy_limit = o.ReadInt32();
                a.buy_limit_conditions = ArrayConfShopItem_BuyLimitConditionSerializer.Read(o);
                a.condition_weight = o.ReadInt32();
                a.costs = ArrayConfCostSerializer.Read(o);
                // discount is written at the same point in Write, and dropping it from only one
                // side shifts every later field by four bytes.
                a.discount = o.ReadInt32();
                a.grow_prices = ArrayConfShopItem_GrowPriceSerializer.Read(o);
                a.id = o.ReadInt32();
                a.is_price_growth = o.ReadBoolean();
                a.item_name = StringSerializer.Read(o);
                a.mustAppear = o.ReadBoolean();
                a.need_reset_buy_count = o.ReadBoolean();
                a.orderLevel = o.ReadInt32();
                a.page = o.ReadInt32();
                a.reference_price = o.ReadInt32();
                a.show_condition = ConfShopItem_BuyLimitConditionSerializer.Read(o);
                a.task_id = o.ReadInt32();
                a.team_id = o.ReadInt32();
                // The int read back is cast without a check, so an unnamed value becomes an enum
                // value the code may not expect.
                a.type = (ConfShopConst.ShopType)o.ReadInt32();
                a.weight_condition_types = ArrayConfShopItem_WeightConditionTypeSerializer.Read(o);
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfShopWeddingItems d)
        {
            o.Write(d != null);
            if (d == null) return;
            ConfBonusSerializer.Write(o, d.bonus);
            o.Write(d.buy_limit);
            ArrayConfShopItem_BuyLimitConditionSerializer.Write(o, d.buy_limit_conditions);
            o.Write(d.condition_weight);
            ArrayConfCostSerializer.Write(o, d.costs);
            o.Write(d.discount);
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
            o.Write((int)d.type);
            ArrayConfShopItem_WeightConditionTypeSerializer.Write(o, d.weight_condition_types);
        }
    }
}
