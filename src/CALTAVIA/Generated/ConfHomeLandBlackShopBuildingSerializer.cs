/*
 * Writes a ConfHomeLandBlackShopBuilding for the Lua side: a presence flag, then its fields in
 * fixed order. Nested vectors, arrays and UI sets are delegated to each helper's LuaWrite. The
 * class offers no reader.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandBlackShopBuildingSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandBlackShopBuilding d) {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.LuaWrite(o, d.desc);
      FFVector3Serializer.LuaWrite(o, d.euler_angles);
      ArrayStringSerializer.LuaWrite(o, d.hide_gadgets);
      o.Write(d.level);
      ArrayConfHomeLandBuildingBase_ConfBuildingBenefitSerializer.LuaWrite(o, d.levelupbenefits);
      ArrayConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer.LuaWrite(o, d.levelupconditions);
      ArrayConfCostSerializer.LuaWrite(o, d.levelupcosts);
      StringSerializer.LuaWrite(o, d.main_building_bundle);
      o.Write(d.npc_id);
      FFVector3Serializer.LuaWrite(o, d.position);
      StringSerializer.LuaWrite(o, d.texture);
      // The enum goes out as its underlying int value in four bytes, so renumbering the enum
      // changes the output.
      o.Write((int)d.type);
      ConfRenderToUISetSerializer.LuaWrite(o, d.ui_bundle_set);
      ConfRenderToUISetSerializer.LuaWrite(o, d.ui_npc_set);
    }
  }
}
