/*
 * Serializes a ConfItemGemSuit as a presence flag, the id integer, a nested array of suit
 * conditions, the suit_gems Int32 array and two strings for suit_icon and suit_name. The
 * conditions array is delegated to the serializer for ConfItemGemSuit.ConfGemSuitCondition
 * elements. Read and Write keep the same order.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemGemSuitSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemGemSuit)o); }
        public static ConfItemGemSuit Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfItemGemSuit d = new ConfItemGemSuit();
            d.id = (Int32)o.ReadInt32();
            // Each condition element is parsed by its own serializer, so any change to that layout
            // alters how everything after this point is read.
            d.suit_conditions = ArrayConfItemGemSuit_ConfGemSuitConditionSerializer.Read(o);
            d.suit_gems = ArrayInt32Serializer.Read(o);
            d.suit_icon = (String)StringSerializer.Read(o);
            d.suit_name = (String)StringSerializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemGemSuit d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write((Int32)d.id);
            ArrayConfItemGemSuit_ConfGemSuitConditionSerializer.Write(o, d.suit_conditions);
            ArrayInt32Serializer.Write(o, d.suit_gems);
            StringSerializer.Write(o, (String)d.suit_icon);
            StringSerializer.Write(o, (String)d.suit_name);
        }
    }
}
