/*
 * Serializes ConfHomeLandDecorationPaper as a presence flag and nine fields, with no costs,
 * attributes or UI set. Write and Read mirror each other. LuaWrite keeps the same order but uses
 * the LuaWrite form of each nested serializer.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandDecorationPaperSerializer : IConfigSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandDecorationPaper d) {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.LuaWrite(o, d.desc1);
      StringSerializer.LuaWrite(o, d.icon_frame_path);
      StringSerializer.LuaWrite(o, d.icon_path);
      o.Write(d.id);
      o.Write(d.itemdecoration_id);
      StringSerializer.LuaWrite(o, d.name);
      // The unlock conditions go out as one array; its length and null handling belong to
      // ArrayObjectiveConditionSerializer.
      ArrayObjectiveConditionSerializer.LuaWrite(o, d.paper_unlock_condition);
      o.Write(d.quality);
      o.Write((int)d.type);
    }
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHomeLandDecorationPaper)o); }
    public static ConfHomeLandDecorationPaper Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHomeLandDecorationPaper a = new ConfHomeLandDecorationPaper();
      a.desc1 = StringSerializer.Read(o);
      a.icon_frame_path = StringSerializer.Read(o);
      a.icon_path = StringSerializer.Read(o);
      a.id = o.ReadInt32();
      a.itemdecoration_id = o.ReadInt32();
      a.name = StringSerializer.Read(o);
      // The condition array sits between name and quality, so its serializer must consume exactly
      // the bytes Write produced, or quality and type come out wrong.
      a.paper_unlock_condition = ArrayObjectiveConditionSerializer.Read(o);
      a.quality = o.ReadInt32();
      // type is the last value Write emits, so after this read the stream is at the start of
      // whatever follows the record.
      a.type = (ConfHomeLandDecorationBase.DecorationType)o.ReadInt32();
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHomeLandDecorationPaper d) {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.Write(o, d.desc1);
      StringSerializer.Write(o, d.icon_frame_path);
      StringSerializer.Write(o, d.icon_path);
      o.Write(d.id);
      o.Write(d.itemdecoration_id);
      StringSerializer.Write(o, d.name);
      ArrayObjectiveConditionSerializer.Write(o, d.paper_unlock_condition);
      o.Write(d.quality);
      o.Write((int)d.type);
    }
  }
}
