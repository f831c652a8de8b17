/*
 * Serializes ConfWeddingViewSet as a presence flag, the bride and bridegroom view ids as 4-byte
 * ints, then the female and male guest id arrays through ArrayInt32Serializer. Read, Write and
 * LuaWrite all use this one order, and the IConfigSerializer members only forward to the static
 * methods.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWeddingViewSetSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWeddingViewSet d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.bride_view_id);
            o.Write(d.bridegroom_view_id);
            ArrayInt32Serializer.LuaWrite(o, d.guest_female_view_ids);
            ArrayInt32Serializer.LuaWrite(o, d.guest_male_view_ids);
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
            Write(writer, (ConfWeddingViewSet)o);
        }

        public static ConfWeddingViewSet Read(BinaryReader o)
        {
            // A non-null view set with bride id 3 and bridegroom id 4 starts with byte 01, then 03
            // 00 00 00 and 04 00 00 00 in little-endian order, before the two arrays.
            if (!o.ReadBoolean()) { return null; }
            ConfWeddingViewSet ret = new ConfWeddingViewSet();
            ret.bride_view_id = o.ReadInt32();
            ret.bridegroom_view_id = o.ReadInt32();
            ret.guest_female_view_ids = ArrayInt32Serializer.Read(o);
            ret.guest_male_view_ids = ArrayInt32Serializer.Read(o);
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWeddingViewSet d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.bride_view_id);
            o.Write(d.bridegroom_view_id);
            ArrayInt32Serializer.Write(o, d.guest_female_view_ids);
            ArrayInt32Serializer.Write(o, d.guest_male_view_ids);
        }
    }
}
