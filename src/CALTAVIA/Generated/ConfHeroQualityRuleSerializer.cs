/*
 * Converts ConfHeroQualityRule records to and from binary: a presence flag, the quality integer,
 * then the req_exps int array through ArrayInt32Serializer. Write and Read keep that order, and
 * the interface members forward to them. Fields returns null, so this serializer offers no field
 * metadata.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroQualityRuleSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHeroQualityRule)o);
        }

        public static ConfHeroQualityRule Read(BinaryReader o)
        {
            // A false presence byte ends the read after one byte and returns null.
            if (!o.ReadBoolean()) return null;
            ConfHeroQualityRule t = new ConfHeroQualityRule();
            t.quality = o.ReadInt32();
            t.req_exps = ArrayInt32Serializer.Read(o);

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroQualityRule d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.quality);
            ArrayInt32Serializer.Write(o, d.req_exps);
        }
    }
}
