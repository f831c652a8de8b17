/*
 * Reads and writes a ConfItemGemLevelUp as a presence flag, the gem_level integer and then the
 * qualification_levels array, which is handed to ArrayConfItemGemLevelUpCostSerializer. Read and
 * Write keep that order, and the array sits last, so its encoding ends the record.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemGemLevelUpSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemGemLevelUp)o); }
        public static ConfItemGemLevelUp Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfItemGemLevelUp d = new ConfItemGemLevelUp();
            d.gem_level = (Int32)o.ReadInt32();
            // The nested array is decoded entirely by its own serializer, and nothing here checks
            // its length.
            d.qualification_levels = ArrayConfItemGemLevelUpCostSerializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemGemLevelUp d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write((Int32)d.gem_level);
            ArrayConfItemGemLevelUpCostSerializer.Write(o, d.qualification_levels);
        }
    }
}
