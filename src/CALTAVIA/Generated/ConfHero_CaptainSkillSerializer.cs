/*
 * Serializes ConfHero.CaptainSkill as a presence flag followed by two 32-bit integers, id then
 * unlockGrade. A non-null record therefore takes 9 bytes and a null one takes 1 byte.
 */
namespace CALTAVIA.Generated {
  public class ConfHero_CaptainSkillSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHero.CaptainSkill)o); }
    public static ConfHero.CaptainSkill Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHero.CaptainSkill a = new ConfHero.CaptainSkill();
      a.id = o.ReadInt32();
      a.unlockGrade = o.ReadInt32();
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHero.CaptainSkill d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.id);
      o.Write(d.unlockGrade);
    }
  }
}
