/*
 * Serializes a stock account reward: a presence flag, the bonus array, then int id and int
 * total_fund. The bonus array comes first, so its variable size decides where id and total_fund
 * start. Read and Write keep this order, and the IConfigSerializer members forward to them.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStockAccountRewardSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfStockAccountReward)o); }
        public static ConfStockAccountReward Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfStockAccountReward a = new ConfStockAccountReward();
                a.bonuses = ArrayConfBonusSerializer.Read(o);
                a.id = o.ReadInt32();
                a.total_fund = o.ReadInt32();
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfStockAccountReward d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.total_fund);
        }
    }
}
