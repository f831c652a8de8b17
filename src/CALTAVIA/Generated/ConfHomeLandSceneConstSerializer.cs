/*
 * Converts the home-land scene constants to and from a binary stream. The record holds camera
 * positions, level-up effects, bundle and effect name strings, path-finding entries and a stage
 * id. Read and Write walk the nineteen fields in one shared order after a bool presence flag, and
 * LuaWrite follows the same order through the helpers' LuaWrite methods. Arrays and single camera
 * positions are handed to their own serializers, which write their own data for each element or
 * value. The IConfigSerializer members cast between object and ConfHomeLandSceneConst and forward
 * to the static methods.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandSceneConstSerializer:IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandSceneConst d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // building_render_texture_param and decoration_cams use the array serializer for
            // camera positions, while the four board and farm-field fields below use the
            // single-value serializer; changing a field between the two changes what is on the
            // wire.
            ArrayConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.LuaWrite(o, d.building_render_texture_param);
            ArrayConfHomeLandSceneConst_BuildingLevelUpGFXSerializer.LuaWrite(o, d.buildinggfxs);
            StringSerializer.LuaWrite(o, d.bundle_decoration_level_board);
            StringSerializer.LuaWrite(o, d.bundle_pet_level_board);
            StringSerializer.LuaWrite(o, d.bundle_shop_level_board);
            StringSerializer.LuaWrite(o, d.bundle_unlocked_farmland);
            ArrayConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.LuaWrite(o, d.decoration_cams);
            ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.LuaWrite(o, d.decoration_level_board);
            ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.LuaWrite(o, d.farm_field_cam);
            StringSerializer.LuaWrite(o, d.gfx_decoration_place);
            StringSerializer.LuaWrite(o, d.gfx_harvest);
            StringSerializer.LuaWrite(o, d.gfx_plant);
            StringSerializer.LuaWrite(o, d.gfx_randevent_solve);
            StringSerializer.LuaWrite(o, d.harvest_sprite_others);
            StringSerializer.LuaWrite(o, d.harvest_sprite_self);
            ArrayConfHomeLandSceneConst_HomelandPathFindingSerializer.LuaWrite(o, d.pathfindings);
            ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.LuaWrite(o, d.pet_level_board);
            ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.LuaWrite(o, d.shop_level_board);
            // stageId is the last value in the stream; Read takes it with ReadInt32, so it must be
            // written as a 4-byte int.
            o.Write(d.stageId);
        }
        /// <summary>
        /// Returns null, so no per-field metadata is available for this type.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // A null argument casts to null, and Write then writes a single false flag. An object
            // of another type throws InvalidCastException.
            Write(writer, (ConfHomeLandSceneConst)o);
        }
        public static ConfHomeLandSceneConst Read(BinaryReader o)
        {
            // False means Write wrote only the flag, so nothing else belongs to this record.
            if(!o.ReadBoolean())
                return null;
            ConfHomeLandSceneConst d = new ConfHomeLandSceneConst();
            // Each Read call consumes exactly what the matching Write call produced. Reading the
            // fields in any other order would shift every later value, for example loading a
            // camera position's bytes into a string.
            d.building_render_texture_param = ArrayConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Read(o);
            d.buildinggfxs = ArrayConfHomeLandSceneConst_BuildingLevelUpGFXSerializer.Read(o);
            d.bundle_decoration_level_board = StringSerializer.Read(o);
            d.bundle_pet_level_board = StringSerializer.Read(o);
            d.bundle_shop_level_board = StringSerializer.Read(o);
            d.bundle_unlocked_farmland = StringSerializer.Read(o);
            d.decoration_cams = ArrayConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Read(o);
            d.decoration_level_board = ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Read(o);
            d.farm_field_cam = ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Read(o);
            d.gfx_decoration_place = StringSerializer.Read(o);
            d.gfx_harvest = StringSerializer.Read(o);
            d.gfx_plant = StringSerializer.Read(o);
            d.gfx_randevent_solve = StringSerializer.Read(o);
            d.harvest_sprite_others = StringSerializer.Read(o);
            d.harvest_sprite_self = StringSerializer.Read(o);
            d.pathfindings = ArrayConfHomeLandSceneConst_HomelandPathFindingSerializer.Read(o);
            d.pet_level_board = ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Read(o);
            d.shop_level_board = ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Read(o);
            // If the stream ends before these four bytes, ReadInt32 throws EndOfStreamException
            // and the half-built record is dropped.
            d.stageId = o.ReadInt32();

            return d;
        }
        public static void Write(BinaryWriter o, ConfHomeLandSceneConst d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // The order must match Read line for line; adding a field means adding it at the same
            // position in Read, Write and LuaWrite.
            ArrayConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Write(o, d.building_render_texture_param);
            ArrayConfHomeLandSceneConst_BuildingLevelUpGFXSerializer.Write(o, d.buildinggfxs);
            StringSerializer.Write(o, d.bundle_decoration_level_board);
            StringSerializer.Write(o, d.bundle_pet_level_board);
            StringSerializer.Write(o, d.bundle_shop_level_board);
            StringSerializer.Write(o, d.bundle_unlocked_farmland);
            ArrayConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Write(o, d.decoration_cams);
            ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Write(o, d.decoration_level_board);
            ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Write(o, d.farm_field_cam);
            StringSerializer.Write(o, d.gfx_decoration_place);
            StringSerializer.Write(o, d.gfx_harvest);
            StringSerializer.Write(o, d.gfx_plant);
            StringSerializer.Write(o, d.gfx_randevent_solve);
            StringSerializer.Write(o, d.harvest_sprite_others);
            StringSerializer.Write(o, d.harvest_sprite_self);
            ArrayConfHomeLandSceneConst_HomelandPathFindingSerializer.Write(o, d.pathfindings);
            ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Write(o, d.pet_level_board);
            ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Write(o, d.shop_level_board);
            o.Write(d.stageId);
        }
    }
}
