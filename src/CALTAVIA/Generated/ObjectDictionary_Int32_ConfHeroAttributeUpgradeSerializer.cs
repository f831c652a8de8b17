/*
 * Turns an int-keyed ObjectDictionary of ConfHeroAttributeUpgrade records into bytes and back. The
 * layout is a presence flag, then a count, then each key followed by its record as
 * ConfHeroAttributeUpgradeSerializer encodes it, so Read and Write must change together.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroAttributeUpgradeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroAttributeUpgrade>)o); }

        public static ObjectDictionary<int, ConfHeroAttributeUpgrade> Read(BinaryReader o)
        {
            // A false flag marks a null dictionary; no count or entries follow it.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroAttributeUpgrade> temp = null;
            var len = o.ReadInt32();
            // A zero count still yields an empty dictionary, not null.
            temp = new ObjectDictionary<int, ConfHeroAttributeUpgrade>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroAttributeUpgradeSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroAttributeUpgrade> d)
        {
            // Example: {5: a, 9: b} writes true, 2, 5, a, 9, b; null writes only the one-byte
            // false flag.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroAttributeUpgradeSerializer.Write(o, d[key]);
            }
        }
    }
}
