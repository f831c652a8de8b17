/*
 * Writes a wishing-bottle building config via LuaWrite. It writes a presence flag, then the same
 * fourteen-field sequence as the other building serializers. Nested strings, vectors, arrays and
 * UI sets go to their helpers' LuaWrite methods, and the type enum is written as an int.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandWishingBottleBuildingSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandWishingBottleBuilding d)
        {
            // A null record produces only this false flag and no field data.
            o.Write(d != null);
            if (d == null)
                return;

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
            o.Write((int)d.type);
            ConfRenderToUISetSerializer.LuaWrite(o, d.ui_bundle_set);
            ConfRenderToUISetSerializer.LuaWrite(o, d.ui_npc_set);
        }
    }
}
