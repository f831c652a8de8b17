/*
 * Converts an icon effect config to and from a binary stream. After a bool presence flag, the
 * conditions array is written first by its own serializer, then fixed-size values in a set order.
 * Read restores them in that order, and the interface members cast and forward.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated{
    public class ConfIconEffectSerializer:IConfigSerializer
    {
        /// <summary>
        /// Fields returns null, giving no metadata for this type.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // A null argument is written as one false byte; an object of another type throws
            // InvalidCastException.
            Write(writer, (ConfIconEffect)o);
        }
        public static ConfIconEffect Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfIconEffect d = new ConfIconEffect();
            d.condtions = ArrayIconEffectConditionNameSerializer.Read(o);
            // After the conditions array the record has a fixed size: 4-byte depth offset, 1-byte
            // bool, 4-byte name enum, 8-byte sprite enum and three 4-byte floats, 29 bytes in all.
            d.depth_offset = o.ReadInt32();
            d.is_abs_depth = o.ReadBoolean();
            d.name = (GfxEffectType)o.ReadInt32();
            // ref_sprite is stored as a long, unlike the int-stored name enum; reading it with
            // ReadInt32 would leave four bytes unread and shift every float after it.
            d.ref_sprite = (SpriteType)o.ReadInt64();
            d.rotation = o.ReadSingle();
            d.scale_x = o.ReadSingle();
            d.scale_y = o.ReadSingle();

            return d;
        }
        public static void Write(BinaryWriter o, ConfIconEffect d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            ArrayIconEffectConditionNameSerializer.Write(o, d.condtions);
            o.Write(d.depth_offset);
            o.Write(d.is_abs_depth);
            o.Write((int)d.name);
            // The cast to long must match the ReadInt64 in Read.
            o.Write((long)d.ref_sprite);
            o.Write(d.rotation);
            o.Write(d.scale_x);
            o.Write(d.scale_y);
        }
    }
}
