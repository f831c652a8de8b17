/*
 * Handles ConfHomeLandBuildingBase.ConfBuildingBenefit records: desc, key, type and value behind a
 * presence flag. Write and Read form the matching pair. LuaWrite emits the same field order but
 * sends desc through StringSerializer.LuaWrite instead of StringSerializer.Write.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandBuildingBase_ConfBuildingBenefitSerializer : IConfigSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandBuildingBase.ConfBuildingBenefit d) {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.LuaWrite(o, d.desc);
      o.Write(d.key);
      o.Write((int)d.type);
      o.Write(d.value);
    }
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    /// <summary>
    /// The cast throws InvalidCastException for any other record type.
    /// </summary>
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHomeLandBuildingBase.ConfBuildingBenefit)o); }
    public static ConfHomeLandBuildingBase.ConfBuildingBenefit Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHomeLandBuildingBase.ConfBuildingBenefit a = new ConfHomeLandBuildingBase.ConfBuildingBenefit();
      a.desc = StringSerializer.Read(o);
      a.key = o.ReadInt32();
      // The cast accepts any int, so a value with no named BuildingBenefitType member still loads
      // without error.
      a.type = (BuildingBenefitType)o.ReadInt32();
      a.value = o.ReadInt32();
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHomeLandBuildingBase.ConfBuildingBenefit d) {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.Write(o, d.desc);
      o.Write(d.key);
      o.Write((int)d.type);
      o.Write(d.value);
    }
  }
}
