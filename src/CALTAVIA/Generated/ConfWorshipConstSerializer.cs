/*
 * Serializes ConfWorshipConst, a record that mixes 4-byte ints, one float, a nested
 * SilhouettePlayer, a DataSource array and a string array. Read, Write and LuaWrite share one
 * order, which follows the field names alphabetically. Nested parts go through their own
 * serializers, and the explicit IConfigSerializer members let generic loaders use the static pair.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWorshipConstSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWorshipConst d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayDataSourceSerializer.LuaWrite(o, d.data_sources);
            o.Write(d.dwarf_fashion_id);
            o.Write(d.dwarf_y);
            SilhouettePlayerSerializer.LuaWrite(o, d.empty_player);
            o.Write(d.greating_vanish_time);
            o.Write(d.origin_y);
            ArrayStringSerializer.LuaWrite(o, d.random_greetings);
            o.Write(d.sculpture_scale);
            o.Write(d.worship_count);
            o.Write(d.worship_topN);
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfWorshipConst)o);
        }

        public static ConfWorshipConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfWorshipConst ret = new ConfWorshipConst();
            ret.data_sources = ArrayDataSourceSerializer.Read(o);
            ret.dwarf_fashion_id = o.ReadInt32();
            ret.dwarf_y = o.ReadInt32();
            // empty_player is delegated to SilhouettePlayerSerializer, so any change in that
            // serializer's layout also shifts greating_vanish_time and every field after it.
            ret.empty_player = SilhouettePlayerSerializer.Read(o);
            ret.greating_vanish_time = o.ReadInt32();
            ret.origin_y = o.ReadInt32();
            ret.random_greetings = ArrayStringSerializer.Read(o);
            // sculpture_scale is the single ReadSingle in this record, so the value Write emits
            // for it has to be four bytes to keep worship_count and worship_topN aligned.
            ret.sculpture_scale = o.ReadSingle();
            ret.worship_count = o.ReadInt32();
            ret.worship_topN = o.ReadInt32();
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWorshipConst d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayDataSourceSerializer.Write(o, d.data_sources);
            o.Write(d.dwarf_fashion_id);
            o.Write(d.dwarf_y);
            SilhouettePlayerSerializer.Write(o, d.empty_player);
            o.Write(d.greating_vanish_time);
            o.Write(d.origin_y);
            ArrayStringSerializer.Write(o, d.random_greetings);
            o.Write(d.sculpture_scale);
            o.Write(d.worship_count);
            o.Write(d.worship_topN);
        }
    }
}
