/*
 * Converts a main-building config to and from a binary stream. Write and Read walk the same
 * fourteen fields in the same order, after a leading bool presence flag, so a record passed to
 * Write is rebuilt by Read. LuaWrite emits that same field order but routes nested strings,
 * vectors, arrays and UI sets through their helpers' LuaWrite methods. The explicit
 * IConfigSerializer members let code that holds only an object reach the static Read and Write.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandMainBuildingSerializer:IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandMainBuilding d)
        {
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
        /// <summary>
        /// Always returns null, so this serializer supplies no per-field metadata.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // The cast throws InvalidCastException for an object of another type; a null object
            // casts to null and is written as a single false flag.
            Write(writer, (ConfHomeLandMainBuilding)o);
        }
        public static ConfHomeLandMainBuilding Read(BinaryReader o)
        {
            // A false flag means Write was given null. Returning here reads nothing more, which
            // matches the one byte Write emitted.
            if(!o.ReadBoolean())
                return null;
            ConfHomeLandMainBuilding d = new ConfHomeLandMainBuilding();
            d.desc = StringSerializer.Read(o);
            d.euler_angles = FFVector3Serializer.Read(o);
            d.hide_gadgets = ArrayStringSerializer.Read(o);
            // level and npc_id are read as 4-byte ints. A stream that ends early makes the reader
            // throw EndOfStreamException, so no partly filled record is returned.
            d.level = o.ReadInt32();
            d.levelupbenefits = ArrayConfHomeLandBuildingBase_ConfBuildingBenefitSerializer.Read(o);
            d.levelupconditions = ArrayConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer.Read(o);
            d.levelupcosts = ArrayConfCostSerializer.Read(o);
            d.main_building_bundle = StringSerializer.Read(o);
            d.npc_id = o.ReadInt32();
            d.position = FFVector3Serializer.Read(o);
            d.texture = StringSerializer.Read(o);
            // The enum is rebuilt from the int that Write stored. Any int converts without error,
            // even one that matches no named HomeLandBuildingType member.
            d.type = (HomeLandBuildingType)o.ReadInt32();
            d.ui_bundle_set = ConfRenderToUISetSerializer.Read(o);
            d.ui_npc_set = ConfRenderToUISetSerializer.Read(o);

            return d;
        }
        public static void Write(BinaryWriter o, ConfHomeLandMainBuilding d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Each step must stay in the same position as its counterpart in Read. For example,
            // swapping desc and texture here would make Read load each string into the other field
            // without any error.
            StringSerializer.Write(o, d.desc);
            FFVector3Serializer.Write(o, d.euler_angles);
            ArrayStringSerializer.Write(o, d.hide_gadgets);
            o.Write(d.level);
            ArrayConfHomeLandBuildingBase_ConfBuildingBenefitSerializer.Write(o, d.levelupbenefits);
            ArrayConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer.Write(o, d.levelupconditions);
            ArrayConfCostSerializer.Write(o, d.levelupcosts);
            StringSerializer.Write(o, d.main_building_bundle);
            o.Write(d.npc_id);
            FFVector3Serializer.Write(o, d.position);
            StringSerializer.Write(o, d.texture);
            o.Write((int)d.type);
            ConfRenderToUISetSerializer.Write(o, d.ui_bundle_set);
            ConfRenderToUISetSerializer.Write(o, d.ui_npc_set);
        }
    }
}
