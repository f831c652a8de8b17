/*
 * Converts ConfHeroElement to and from binary: a presence flag, seven strings through
 * StringSerializer, and one 4-byte int id placed between icon_path_type_feature_tank and name.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroElementSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroElement)o);
    }
    public static ConfHeroElement Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroElement();
        d.desc = StringSerializer.Read(o);
        d.icon_path = StringSerializer.Read(o);
        d.icon_path_type_feature_dps = StringSerializer.Read(o);
        d.icon_path_type_feature_heals = StringSerializer.Read(o);
        d.icon_path_type_feature_magic = StringSerializer.Read(o);
        d.icon_path_type_feature_tank = StringSerializer.Read(o);
        // id is the only field that is not a string, so a present record takes 1 flag byte, 4 id
        // bytes and the seven encoded strings.
        d.id = o.ReadInt32();
        d.name = StringSerializer.Read(o);
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroElement d) {
        o.Write(d != null);
        if (d == null) return;
        // A null record writes only the false flag. For a present record, every string call runs
        // even when that field is null, and that case is left to StringSerializer.
        StringSerializer.Write(o, d.desc);
        StringSerializer.Write(o, d.icon_path);
        StringSerializer.Write(o, d.icon_path_type_feature_dps);
        StringSerializer.Write(o, d.icon_path_type_feature_heals);
        StringSerializer.Write(o, d.icon_path_type_feature_magic);
        StringSerializer.Write(o, d.icon_path_type_feature_tank);
        o.Write(d.id);
        StringSerializer.Write(o, d.name);
    }
}

}
