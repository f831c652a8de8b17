/*
 * Serializes ConfEidolonAdventConst as a presence flag plus three Int32 fields, eidolon_id,
 * finish_at_stage and piece_count, for 13 bytes when present. LuaWrite and Write emit identical
 * bytes, so Read can decode the output of either.
 */
namespace CALTAVIA.Generated {
using LuaInterface;


public class ConfEidolonAdventConstSerializer : IConfigSerializer {
    /// <summary>
    /// Uses the same layout as Write below; adding a field means changing LuaWrite, Write and Read
    /// together, or one writer's output stops matching Read.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfEidolonAdventConst d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.eidolon_id);
        o.Write(d.finish_at_stage);
        o.Write(d.piece_count);
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfEidolonAdventConst)o); }
    public static ConfEidolonAdventConst Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null; else return new ConfEidolonAdventConst { eidolon_id = o.ReadInt32(), finish_at_stage = o.ReadInt32(), piece_count = o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfEidolonAdventConst d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.eidolon_id);
        o.Write(d.finish_at_stage);
        o.Write(d.piece_count);
    }
}}
