/*
 * Reads and writes one ConfHeroTrialLevel record as a presence flag followed by fourteen fields.
 * Read and Write share a fixed order, and strings and the bonus array are handled by their own
 * serializers on the same stream.
 */
namespace CALTAVIA.Generated {
  public class ConfHeroTrialLevelSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHeroTrialLevel)o); }
    public static ConfHeroTrialLevel Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHeroTrialLevel a = new ConfHeroTrialLevel();
      a.chapter_id = o.ReadInt32();
      a.check_point_path = StringSerializer.Read(o);
      a.check_point_scale = o.ReadSingle();
      a.critical_ratio = o.ReadSingle();
      a.dialogue_id_after = o.ReadInt32();
      a.dialogue_id_before = o.ReadInt32();
      a.difficulty = o.ReadInt32();
      a.dungeon_id = o.ReadInt32();
      // The array serializer consumes its own bytes from the stream, so any change to its format
      // shifts every field read after it.
      a.level_bonuses = ArrayConfBonusSerializer.Read(o);
      a.level_description = StringSerializer.Read(o);
      a.level_id = o.ReadInt32();
      a.modelForDialogue_id = o.ReadInt32();
      a.model_scale = o.ReadSingle();
      a.recommond_finghtpower = o.ReadInt32();
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHeroTrialLevel d) {
      // The flag goes first even for null input, so Read can stop after a single byte.
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.chapter_id);
      StringSerializer.Write(o, d.check_point_path);
      o.Write(d.check_point_scale);
      o.Write(d.critical_ratio);
      o.Write(d.dialogue_id_after);
      o.Write(d.dialogue_id_before);
      o.Write(d.difficulty);
      o.Write(d.dungeon_id);
      ArrayConfBonusSerializer.Write(o, d.level_bonuses);
      StringSerializer.Write(o, d.level_description);
      o.Write(d.level_id);
      o.Write(d.modelForDialogue_id);
      o.Write(d.model_scale);
      o.Write(d.recommond_finghtpower);
    }
  }
}
