/*
 * Reads and writes one ConfItemGemSuit.ConfGemSuitCondition: a presence flag, need_suit as a
 * four-byte integer, the suit_attrs array through ArrayConfCommonAttrSetPackSerializer, and
 * suit_skill as a four-byte integer. The static pair does the work, and the interface members only
 * box, cast and forward.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemGemSuit_ConfGemSuitConditionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemGemSuit.ConfGemSuitCondition)o); }
        public static ConfItemGemSuit.ConfGemSuitCondition Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfItemGemSuit.ConfGemSuitCondition d = new ConfItemGemSuit.ConfGemSuitCondition();
            d.need_suit = (Int32)o.ReadInt32();
            // The attribute array sits between the two integers, so suit_skill can only be read
            // after that serializer finishes.
            d.suit_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            d.suit_skill = (Int32)o.ReadInt32();
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemGemSuit.ConfGemSuitCondition d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write((Int32)d.need_suit);
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.suit_attrs);
            o.Write((Int32)d.suit_skill);
        }
    }
}
