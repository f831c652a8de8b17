/*
 * Writes a hero-training building config to a binary stream via LuaWrite. It writes a presence
 * flag and then fourteen fields in a fixed order. Strings, vectors, arrays, costs and UI render
 * sets are passed to their own serializers' LuaWrite methods.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandHeroTrainingBuildingSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandHeroTrainingBuilding d)
        {
            // The leading bool tells a reader whether a record follows; for a null record this
            // single flag byte is all that is written.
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
