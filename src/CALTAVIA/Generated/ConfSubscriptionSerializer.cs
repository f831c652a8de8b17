/*
 * Serializes a subscription record in three ways: Read and Write, which round-trip through
 * IConfigSerializer, and a separate LuaWrite. All three use the same order of a presence flag, the
 * bonus array, four ints and the type enum as an int. Read pairs only with Write.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfSubscriptionSerializer : IConfigSerializer {
        public static void LuaWrite(BinaryWriter o, ConfSubscription d)
        {
            o.Write(d != null);
            if (d == null) return;
            // Here the bonuses go through ArrayConfBonusSerializer.LuaWrite, while Write uses its
            // Write. The two outputs are the same only to the extent that those two methods are.
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.fake_activity_id);
            o.Write(d.id);
            o.Write(d.mail_id);
            o.Write(d.price);
            o.Write((int)d.type);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSubscription)o); }
        public static ConfSubscription Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfSubscription a = new ConfSubscription();
                a.bonuses = ArrayConfBonusSerializer.Read(o);
                a.fake_activity_id = o.ReadInt32();
                a.id = o.ReadInt32();
                a.mail_id = o.ReadInt32();
                a.price = o.ReadInt32();
                // SubscriptionType is read as an int and cast, so an unnamed value is accepted as
                // it is.
                a.type = (SubscriptionType)o.ReadInt32();
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfSubscription d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.fake_activity_id);
            o.Write(d.id);
            o.Write(d.mail_id);
            o.Write(d.price);
            o.Write((int)d.type);
        }
    }
}
