/*
 * Stores ConfGovConst, a record of five daily count limits, as a presence flag followed by five
 * 4-byte ints. A present record takes 21 bytes and a null one takes 1.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGovConstSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGovConst)o);
    }
    public static ConfGovConst Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfGovConst();
        // Fields are read in the exact order Write emits them. Inserting a field in one method but
        // not the other shifts every later count.
        d.bounty_mission_daily_max_count = o.ReadInt32();
        d.equip_lottery_daily_max_count = o.ReadInt32();
        d.gem_lottery_daily_max_count = o.ReadInt32();
        d.hero_cash_lottery_daily_max_count = o.ReadInt32();
        d.hero_money_lottery_daily_max_count = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfGovConst d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.bounty_mission_daily_max_count);
        o.Write(d.equip_lottery_daily_max_count);
        o.Write(d.gem_lottery_daily_max_count);
        o.Write(d.hero_cash_lottery_daily_max_count);
        o.Write(d.hero_money_lottery_daily_max_count);
    }
}

}
