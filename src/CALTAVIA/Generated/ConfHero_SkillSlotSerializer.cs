/*
 * Serializes ConfHero.SkillSlot as a presence flag and three 32-bit integers in the order id,
 * slotIndex, unlockStar, giving 13 bytes per non-null record. Read must keep that order, or values
 * land in the wrong fields.
 */
namespace CALTAVIA.Generated {
  public class ConfHero_SkillSlotSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHero.SkillSlot)o); }
    public static ConfHero.SkillSlot Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHero.SkillSlot a = new ConfHero.SkillSlot();
      a.id = o.ReadInt32();
      a.slotIndex = o.ReadInt32();
      a.unlockStar = o.ReadInt32();
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHero.SkillSlot d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.id);
      o.Write(d.slotIndex);
      o.Write(d.unlockStar);
    }
  }
}
