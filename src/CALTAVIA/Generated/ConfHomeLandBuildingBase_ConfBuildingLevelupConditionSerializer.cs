/*
 * Handles ConfBuildingLevelupCondition records as a presence flag and three 32-bit values (key,
 * type and value), for 13 bytes per non-null record.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer : IConfigSerializer {
    /// <summary>
    /// LuaWrite produces the same bytes as Write, since every field is a plain integer or an enum
    /// written as int.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandBuildingBase.ConfBuildingLevelupCondition d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.key);
      o.Write((int)d.type);
      o.Write(d.value);
    }
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHomeLandBuildingBase.ConfBuildingLevelupCondition)o); }
    public static ConfHomeLandBuildingBase.ConfBuildingLevelupCondition Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHomeLandBuildingBase.ConfBuildingLevelupCondition a = new ConfHomeLandBuildingBase.ConfBuildingLevelupCondition();
      a.key = o.ReadInt32();
      // Any int read here becomes a BuildingConditionType without range checking.
      a.type = (BuildingConditionType)o.ReadInt32();
      a.value = o.ReadInt32();
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHomeLandBuildingBase.ConfBuildingLevelupCondition d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.key);
      o.Write((int)d.type);
      o.Write(d.value);
    }
  }
}
