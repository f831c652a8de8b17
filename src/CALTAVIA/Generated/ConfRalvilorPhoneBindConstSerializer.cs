/*
 * Serializes ConfRalvilorPhoneBindConst as a presence flag, the awards list through
 * ListConfBonusSerializer, and the url string through StringSerializer. Read and Write form the
 * matching pair, while LuaWrite keeps the same flag and field order but calls the LuaWrite methods
 * of the nested serializers.
 */
namespace CALTAVIA.Generated {
using LuaInterface;


public class ConfRalvilorPhoneBindConstSerializer : IConfigSerializer {
    /// <summary>
    /// Its output matches what Read expects only as far as the nested LuaWrite methods produce the
    /// same bytes as their Write counterparts.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfRalvilorPhoneBindConst d) {
        o.Write(d != null);
        if (d == null) return;
        ListConfBonusSerializer.LuaWrite(o, d.awards);
        StringSerializer.LuaWrite(o, d.url);
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfRalvilorPhoneBindConst)o); }
    public static ConfRalvilorPhoneBindConst Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null; else return new ConfRalvilorPhoneBindConst { awards = ListConfBonusSerializer.Read(o), url = StringSerializer.Read(o) };
    }
    public static void Write(System.IO.BinaryWriter o, ConfRalvilorPhoneBindConst d) {
        o.Write(d != null);
        if (d == null) return;
        ListConfBonusSerializer.Write(o, d.awards);
        StringSerializer.Write(o, d.url);
    }
}}
