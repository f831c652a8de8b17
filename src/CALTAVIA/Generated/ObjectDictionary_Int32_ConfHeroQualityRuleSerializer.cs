/*
 * Reads and writes an int-keyed ObjectDictionary of ConfHeroQualityRule records. The format is a
 * presence flag, a count, then each Int32 key followed by its record from
 * ConfHeroQualityRuleSerializer, and Read consumes the pairs in the order Write emitted them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroQualityRuleSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroQualityRule>)o); }

        public static ObjectDictionary<int, ConfHeroQualityRule> Read(BinaryReader o)
        {
            // False means the writer saw null, so null is returned.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroQualityRule> temp = null;
            var len = o.ReadInt32();
            // The count sets the capacity, and keys compare through the shared Int32 comparer.
            temp = new ObjectDictionary<int, ConfHeroQualityRule>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroQualityRuleSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroQualityRule> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Example: two rules write true, 2, key, record, key, record.
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroQualityRuleSerializer.Write(o, d[key]);
            }
        }
    }
}
