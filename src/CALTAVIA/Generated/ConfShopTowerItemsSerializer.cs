/*
 * Converts a shop tower item record to and from a binary stream. Each record starts with a
 * one-byte presence flag from BinaryWriter.Write(bool), and false means a null record with nothing
 * after it. The static Read and Write methods then handle nineteen fields in one fixed order,
 * passing nested objects, arrays and strings to their own serializers. The explicit
 * IConfigSerializer members only forward to those static methods, so callers holding an untyped
 * object reach the same code.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfShopTowerItemsSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The cast throws InvalidCastException for an object of another type, while a null object
        /// passes the cast and is written as a single false flag byte.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfShopTowerItems)o); }
        public static ConfShopTowerItems Read(BinaryReader o)
        {
            // Read has to follow Write field for field, because one step out of order moves every
            // later read onto the wrong bytes.
            if (!o.ReadBoolean()) return null;
            else { 
                ConfShopTowerItems a = new ConfShopTowerItems();
                a.bonus = ConfBonusSerializer.Read(o);
                a.buy_limit = o.ReadInt32();
                a.buy_limit_conditions = ArrayConfShopItem_BuyLimitConditionSerializer.Read(o);
                a.condition_weight = o.ReadInt32();
                a.costs = ArrayConfCostSerializer.Read(o);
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
                // The enum is stored as a 4-byte int, and the cast back accepts any int, including
                // values the enum does not name.
                a.type = (ConfShopConst.ShopType)o.ReadInt32();
                a.weight_condition_types = ArrayConfShopItem_WeightConditionTypeSerializer.Read(o);
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfShopTowerItems d)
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
            o.Write((int)d.type);
            ArrayConfShopItem_WeightConditionTypeSerializer.Write(o, d.weight_condition_types);
        }
    }
}
