/*
 * Serializes a continuous-recharge award in two layouts: LuaWrite for the Lua side and a binary
 * Read/Write pair used through IConfigSerializer. Both write a presence flag, then activity id,
 * bonus array, days, id, final-bonus flag and recharge amount, in that order.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneContinuousRechargeAwardSerializer : IConfigSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneContinuousRechargeAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.days);
            o.Write(d.id);
            o.Write(d.is_final_bonus);
            // The recharge amount is written as the result of Generators.ToLocalCurrency rather
            // than the stored integer; Write below does the same.
            o.Write(Generators.ToLocalCurrency(d.recharge_cash_count));
        }
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneContinuousRechargeAward)o);
        }
        public static ConfFortuneContinuousRechargeAward Read(System.IO.BinaryReader o) {
            // Reading stops at a false flag and returns null; otherwise a new record is filled
            // field by field in the written order.
            if (!o.ReadBoolean()) return null;
            ConfFortuneContinuousRechargeAward d = new ConfFortuneContinuousRechargeAward();
            d.activity_id = o.ReadInt32();
            d.bonuses = ArrayConfBonusSerializer.Read(o);
            d.days = o.ReadInt32();
            d.id = o.ReadInt32();
            d.is_final_bonus = o.ReadBoolean();
            d.recharge_cash_count = o.ReadInt32();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFortuneContinuousRechargeAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.days);
            o.Write(d.id);
            o.Write(d.is_final_bonus);
            o.Write(Generators.ToLocalCurrency(d.recharge_cash_count));
        }
    }
}
