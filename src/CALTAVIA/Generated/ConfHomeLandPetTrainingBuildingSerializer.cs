/*
 * Writes a pet-training building config via LuaWrite. A bool presence flag comes first, then the
 * same fourteen fields, in the same order, as the other building serializers. Nested values go to
 * their helpers' LuaWrite methods, and the type enum is stored as an int.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandPetTrainingBuildingSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandPetTrainingBuilding d)
        {
            // For a null record only this false flag is written; the field writes below are
            // skipped.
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
