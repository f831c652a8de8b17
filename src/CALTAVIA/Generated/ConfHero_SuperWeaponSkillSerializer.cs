/*
 * Serializes ConfHero.SuperWeaponSkill as a presence flag plus id and unlockGrade. It offers both
 * the IConfigSerializer Read/Write pair and a separate LuaWrite entry point.
 */
namespace CALTAVIA.Generated {
  public class ConfHero_SuperWeaponSkillSerializer : IConfigSerializer {
    /// <summary>
    /// Produces exactly the same bytes as Write below, since both fields are plain integers written
    /// the same way.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHero.SuperWeaponSkill d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.id);
      o.Write(d.unlockGrade);
    }
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHero.SuperWeaponSkill)o); }
    public static ConfHero.SuperWeaponSkill Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHero.SuperWeaponSkill a = new ConfHero.SuperWeaponSkill();
      a.id = o.ReadInt32();
      a.unlockGrade = o.ReadInt32();
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHero.SuperWeaponSkill d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.id);
      o.Write(d.unlockGrade);
    }
  }
}
