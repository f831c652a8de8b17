/*
 * Writes a ConfHomeLandDecorationCenterBuilding for Lua as a presence flag and a fixed field
 * sequence. That sequence matches the black shop building's writer field for field, so both
 * records share one layout.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandDecorationCenterBuildingSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandDecorationCenterBuilding d) {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.LuaWrite(o, d.desc);
      FFVector3Serializer.LuaWrite(o, d.euler_angles);
      ArrayStringSerializer.LuaWrite(o, d.hide_gadgets);
      o.Write(d.level);
      // Benefits, conditions and costs are written as three consecutive arrays, each by its own
      // serializer.
      ArrayConfHomeLandBuildingBase_ConfBuildingBenefitSerializer.LuaWrite(o, d.levelupbenefits);
      ArrayConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer.LuaWrite(o, d.levelupconditions);
      ArrayConfCostSerializer.LuaWrite(o, d.levelupcosts);
      StringSerializer.LuaWrite(o, d.main_building_bundle);
      o.Write(d.npc_id);
      FFVector3Serializer.LuaWrite(o, d.position);
      StringSerializer.LuaWrite(o, d.texture);
      o.Write((int)d.type);
      ConfRenderToUISetSerializer.LuaWrite(o, d.ui_bundle_set);
      ConfRenderToUISetSerializer.LuaWrite(o, d.ui_npc_set);
    }
  }
}
