/// <summary>
/// Config serializer 'ConfTreasurePlunderConst'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// Converts a ConfTreasurePlunderConst entry to and from a binary stream: Write emits a
    /// presence flag and then every field, and Read consumes them back into a new object. Neither
    /// method writes field names, tags or a length prefix. The static Read and Write must therefore
    /// touch the fields in exactly the same order, which here is alphabetical by field name.
    /// Strings, arrays and the nested permission object are handed to their own serializers, which
    /// write their own bytes inline. The interface members only forward to the static pair, and
    /// Fields returns null.
    /// </summary>
    public class ConfTreasurePlunderConstSerializer : IConfigSerializer
    {
        /// <summary>
        /// Get the fields information of the configuration.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }

        /// <summary>
        /// Lets code that holds only an IConfigSerializer read this type; the typed result comes
        /// back as object.
        /// </summary>
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        /// <summary>
        /// A null argument passes the cast and is written as a false flag; an object of any other
        /// type throws InvalidCastException.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTreasurePlunderConst)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasurePlunderConst object.
        /// </summary>
        public static ConfTreasurePlunderConst Read(BinaryReader o) {
            // A false flag means the entry was null when written, and no more bytes belong to it.
            if (!o.ReadBoolean()) return null;
            
            ConfTreasurePlunderConst d =new ConfTreasurePlunderConst();
            // Each read must match the Write call at the same position. Swapping two Int32 or
            // Single fields gives no error, only swapped values.
            d.attributeBuff = ArrayConfRealFightAttributeBuffSerializer.Read(o);
            d.beatBackFactor = o.ReadSingle();
            d.blue_quality_guard_time = StringSerializer.Read(o);
            d.cameraFollowSmoothTime = o.ReadSingle();
            d.cameraPoses = ArrayCameraMetadataSerializer.Read(o);
            d.cast_eidolon_skill = o.ReadBoolean();
            d.cleanout_player_fight_power_ratio_multiply_100 = o.ReadInt32();
            d.cleanout_times = o.ReadInt32();
            d.default_treasures = ArrayInt32Serializer.Read(o);
            d.dungeon_id = o.ReadInt32();
            d.eidolon_damage_factor = o.ReadSingle();
            d.enablePVPDamageFactor = o.ReadBoolean();
            d.fovChangeSpeed = o.ReadSingle();
            d.level_protect = o.ReadInt32();
            d.level_ranges = ArrayConfTreasurePlunderLevelRangeSerializer.Read(o);
            d.locales = ArrayConfTreasurePlunderLocaleSerializer.Read(o);
            d.orange_quality_guard_time = StringSerializer.Read(o);
            // This is a single nested object, not an array; its Read checks its own presence flag.
            d.plunder_player_cleanout = ConfTreasurePlunderPermissionSerializer.Read(o);
            d.purple_quality_guard_time = StringSerializer.Read(o);
            d.recommentUseItems = ArrayInt32Serializer.Read(o);
            d.red_quality_guard_time = StringSerializer.Read(o);
            d.robot_fight_power_ratio_multiply_100 = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasurePlunderConst object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasurePlunderConst d)
        {
            // A null entry takes up only this one boolean in the stream.
            o.Write(d!=null);
            if(d==null) return;
            
            ArrayConfRealFightAttributeBuffSerializer.Write(o, d.attributeBuff);
            o.Write(d.beatBackFactor);
            StringSerializer.Write(o, d.blue_quality_guard_time);
            o.Write(d.cameraFollowSmoothTime);
            ArrayCameraMetadataSerializer.Write(o, d.cameraPoses);
            o.Write(d.cast_eidolon_skill);
            o.Write(d.cleanout_player_fight_power_ratio_multiply_100);
            o.Write(d.cleanout_times);
            ArrayInt32Serializer.Write(o, d.default_treasures);
            o.Write(d.dungeon_id);
            o.Write(d.eidolon_damage_factor);
            o.Write(d.enablePVPDamageFactor);
            o.Write(d.fovChangeSpeed);
            o.Write(d.level_protect);
            ArrayConfTreasurePlunderLevelRangeSerializer.Write(o, d.level_ranges);
            ArrayConfTreasurePlunderLocaleSerializer.Write(o, d.locales);
            StringSerializer.Write(o, d.orange_quality_guard_time);
            ConfTreasurePlunderPermissionSerializer.Write(o, d.plunder_player_cleanout);
            StringSerializer.Write(o, d.purple_quality_guard_time);
            ArrayInt32Serializer.Write(o, d.recommentUseItems);
            StringSerializer.Write(o, d.red_quality_guard_time);
            o.Write(d.robot_fight_power_ratio_multiply_100);
        }
    }
}
