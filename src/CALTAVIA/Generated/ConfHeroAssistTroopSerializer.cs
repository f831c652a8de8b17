/*
 * Reads and writes ConfHeroAssistTroop as a presence flag followed by three 4-byte ints, id,
 * open_lv and troop_open_lv. That gives 13 bytes when present and 1 when null.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroAssistTroopSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroAssistTroop)o);
    }
    public static ConfHeroAssistTroop Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroAssistTroop();
        d.id = o.ReadInt32();
        // open_lv and troop_open_lv are adjacent ints, so swapping them in only one method would
        // silently exchange their values.
        d.open_lv = o.ReadInt32();
        d.troop_open_lv = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroAssistTroop d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.id);
        o.Write(d.open_lv);
        o.Write(d.troop_open_lv);
    }
}

}
