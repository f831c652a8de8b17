/*
 * Reads and writes a ConfItemEquipment.StarAttributeLiftInfo as a presence flag, a four-byte float
 * ratio and a four-byte skill id. A present value takes nine bytes and null takes one. The
 * object-typed interface members only cast and forward to the static pair.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemEquipment_StarAttributeLiftInfoSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// An argument that is not a StarAttributeLiftInfo throws InvalidCastException here, while
        /// null passes the cast and is written as a lone false flag.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemEquipment.StarAttributeLiftInfo)o); }
        public static ConfItemEquipment.StarAttributeLiftInfo Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfItemEquipment.StarAttributeLiftInfo d = new ConfItemEquipment.StarAttributeLiftInfo();
            d.star_up_attribute_lifting_ratio = (Single)o.ReadSingle();
            d.star_up_passive_skill_id = (Int32)o.ReadInt32();
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemEquipment.StarAttributeLiftInfo d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write((Single)d.star_up_attribute_lifting_ratio);
            o.Write((Int32)d.star_up_passive_skill_id);
        }
    }
}
