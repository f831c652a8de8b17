namespace CALTAVIA.Generated {

/// <summary>
/// Stores a star award as a presence flag, the bonus array, then the star condition int.
/// </summary>
public class ConfDungeonStarAwardSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfDungeonStarAward)o); }
    public static ConfDungeonStarAward Read(System.IO.BinaryReader o) {
        // The array reader must consume exactly what its writer produced, or star_condition is
        // read from the wrong offset.
        if (!o.ReadBoolean()) return null; else return new ConfDungeonStarAward { award_list = ArrayConfBonusSerializer.Read(o), star_condition = o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfDungeonStarAward d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfBonusSerializer.Write(o, d.award_list);
        o.Write(d.star_condition);
    }
}}
