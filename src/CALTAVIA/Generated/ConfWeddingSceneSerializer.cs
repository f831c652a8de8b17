/*
 * Reads and writes ConfWeddingScene records field by field. Ints and a bool go in directly, nested
 * records and arrays go through their own serializers (ConfCostSerializer, the two bonus array
 * serializers, ConfWeddingViewSetSerializer), and name goes through StringSerializer. The stream
 * carries no field tags, so Read depends entirely on Write producing values in the same order and
 * widths. LuaWrite uses that same sequence with the Lua variants of the nested serializers, and
 * the fields appear in alphabetical name order.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWeddingSceneSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWeddingScene d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.android_smart_guest_count);
            o.Write(d.enter_wedding_stage);
            ConfCostSerializer.LuaWrite(o, d.extern_guest_cost);
            o.Write(d.extern_guest_count);
            o.Write(d.f_f_animId);
            o.Write(d.f_m_animId);
            ArrayConfWeddingDrawBonusSerializer.LuaWrite(o, d.guest_bonuses);
            o.Write(d.guest_count);
            ArrayConfWeddingHostBonusSerializer.LuaWrite(o, d.host_bonuses);
            o.Write(d.id);
            o.Write(d.ios_smart_guest_count);
            o.Write(d.m_m_animId);
            StringSerializer.LuaWrite(o, d.name);
            o.Write(d.stageId);
            o.Write(d.total_time);
            ConfWeddingViewSetSerializer.LuaWrite(o, d.views);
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
            Write(writer, (ConfWeddingScene)o);
        }

        /// <summary>
        /// ReadBoolean consumes one byte and each ReadInt32 four, so the flag,
        /// android_smart_guest_count and enter_wedding_stage take 1+4+1 bytes; ConfCostSerializer
        /// therefore starts reading at offset 6 of a non-null record.
        /// </summary>
        public static ConfWeddingScene Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfWeddingScene ret = new ConfWeddingScene();
            ret.android_smart_guest_count = o.ReadInt32();
            // enter_wedding_stage is the only one-byte value in this record apart from the
            // presence flag, so changing its type would shift every later field.
            ret.enter_wedding_stage = o.ReadBoolean();
            ret.extern_guest_cost = ConfCostSerializer.Read(o);
            ret.extern_guest_count = o.ReadInt32();
            ret.f_f_animId = o.ReadInt32();
            ret.f_m_animId = o.ReadInt32();
            ret.guest_bonuses = ArrayConfWeddingDrawBonusSerializer.Read(o);
            ret.guest_count = o.ReadInt32();
            ret.host_bonuses = ArrayConfWeddingHostBonusSerializer.Read(o);
            ret.id = o.ReadInt32();
            ret.ios_smart_guest_count = o.ReadInt32();
            ret.m_m_animId = o.ReadInt32();
            ret.name = StringSerializer.Read(o);
            ret.stageId = o.ReadInt32();
            ret.total_time = o.ReadInt32();
            ret.views = ConfWeddingViewSetSerializer.Read(o);
            return ret;
        }

        /// <summary>
        /// Adding, removing or reordering a field here needs the same change in Read, and in
        /// LuaWrite for the Lua stream; otherwise every later field is decoded from the wrong
        /// offset.
        /// </summary>
        public static void Write(BinaryWriter o, ConfWeddingScene d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.android_smart_guest_count);
            o.Write(d.enter_wedding_stage);
            ConfCostSerializer.Write(o, d.extern_guest_cost);
            o.Write(d.extern_guest_count);
            o.Write(d.f_f_animId);
            o.Write(d.f_m_animId);
            ArrayConfWeddingDrawBonusSerializer.Write(o, d.guest_bonuses);
            o.Write(d.guest_count);
            ArrayConfWeddingHostBonusSerializer.Write(o, d.host_bonuses);
            o.Write(d.id);
            o.Write(d.ios_smart_guest_count);
            o.Write(d.m_m_animId);
            StringSerializer.Write(o, d.name);
            o.Write(d.stageId);
            o.Write(d.total_time);
            ConfWeddingViewSetSerializer.Write(o, d.views);
        }
    }
}
