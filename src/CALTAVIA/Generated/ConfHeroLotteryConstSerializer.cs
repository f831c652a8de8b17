/*
 * Stores the ConfHeroLotteryConst settings record in binary form: a presence byte, seven scalar
 * fields and one int array. Read and Write share a fixed field order, and the interface members
 * delegate to them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroLotteryConstSerializer : IConfigSerializer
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
            Write(writer, (ConfHeroLotteryConst)o);
        }

        public static ConfHeroLotteryConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroLotteryConst t = new ConfHeroLotteryConst();
            t.auto_skip_quality = o.ReadInt32();
            // auto_summon_interval is the only non-integer field here. It is a 4-byte IEEE single
            // read with ReadSingle, matching the float overload of Write. Reading it with
            // ReadInt32 would keep the byte count right but turn the value into an unrelated
            // integer.
            t.auto_summon_interval = o.ReadSingle();
            t.init_cash_lottery_count = o.ReadInt32();
            t.init_money_lottery_count = o.ReadInt32();
            t.rare_qualification = o.ReadInt32();
            t.show_hint_cash_lottery_count = o.ReadInt32();
            t.show_hint_cash_lottery_count_list = ArrayInt32Serializer.Read(o);
            t.storage_free_lottery_count = o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroLotteryConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.auto_skip_quality);
            o.Write(d.auto_summon_interval);
            o.Write(d.init_cash_lottery_count);
            o.Write(d.init_money_lottery_count);
            o.Write(d.rare_qualification);
            o.Write(d.show_hint_cash_lottery_count);
            ArrayInt32Serializer.Write(o, d.show_hint_cash_lottery_count_list);
            o.Write(d.storage_free_lottery_count);
        }
    }
}
