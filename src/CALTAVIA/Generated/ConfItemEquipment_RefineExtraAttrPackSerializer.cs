/*
 * Converts a ConfItemEquipment.RefineExtraAttrPack to and from a binary stream. The stream holds a
 * one-byte presence flag, then attr_adds through the array serializer, desc through
 * StringSerializer and unlock_refine_level as a four-byte integer. The interface members forward
 * to the static Read and Write, which must list the fields in the same order.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemEquipment_RefineExtraAttrPackSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemEquipment.RefineExtraAttrPack)o); }
        public static ConfItemEquipment.RefineExtraAttrPack Read(BinaryReader o)
        {
            // A false flag means Write saw null, and no field bytes follow it, so null is returned
            // without reading further.
            if (!o.ReadBoolean()) return null;
            ConfItemEquipment.RefineExtraAttrPack d = new ConfItemEquipment.RefineExtraAttrPack();
            d.attr_adds = ArrayConfCommonAttrSetPackSerializer.Read(o);
            d.desc = (String)StringSerializer.Read(o);
            d.unlock_refine_level = (Int32)o.ReadInt32();
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemEquipment.RefineExtraAttrPack d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.attr_adds);
            StringSerializer.Write(o, (String)d.desc);
            o.Write((Int32)d.unlock_refine_level);
        }
    }
}
