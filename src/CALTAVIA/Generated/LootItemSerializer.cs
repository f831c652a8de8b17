/*
 * Converts a nullable LootItem to and from a binary stream. After a presence flag it writes twelve
 * fields in a fixed order: Int32s, Singles, a bool, an enum stored as Int32, and a string through
 * StringSerializer. Read fills a new LootItem in exactly the same order, so each field change must
 * be made in both methods.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class LootItemSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (Metadata.LootItem)o); }
        public static Metadata.LootItem Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.LootItem v = new Metadata.LootItem();


            v.bigPerCount = o.ReadInt32();

            v.bigScale = o.ReadSingle();

            v.damage = o.ReadSingle();

            v.goodsId = o.ReadInt32();

            // The enum comes from a raw Int32 with no check that the value is defined.
            v.goodsType = (EGoodsType)o.ReadInt32();

            v.isRage = o.ReadBoolean();

            // The name is read mid-record, and the fields after it begin wherever StringSerializer
            // stops reading.
            v.name = StringSerializer.Read(o);

            v.rate = o.ReadSingle();

            v.smallPerCount = o.ReadInt32();

            v.timeSpend = o.ReadSingle();

            v.total = o.ReadInt32();

            v.type = o.ReadInt32();



            return v;
        }

        public static void Write(BinaryWriter o, Metadata.LootItem d)
        {
            o.Write(d != null);

            if (d == null) return;

            o.Write(d.bigPerCount);

            o.Write(d.bigScale);

            o.Write(d.damage);

            o.Write(d.goodsId);

            // The enum is written as its underlying int, four bytes, matching the ReadInt32 cast
            // in Read.
            o.Write((int)d.goodsType);

            o.Write(d.isRage);

            StringSerializer.Write(o, d.name);

            // Each Single takes four bytes, as do the Int32 fields, while isRage takes one.
            o.Write(d.rate);

            o.Write(d.smallPerCount);

            o.Write(d.timeSpend);

            o.Write(d.total);

            o.Write(d.type);
        }
    }
}
