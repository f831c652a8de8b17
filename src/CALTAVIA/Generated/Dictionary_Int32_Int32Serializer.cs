/*
 * Converts an int-to-int dictionary to bytes as a presence flag, a 32-bit entry count, then each
 * key and value as consecutive 32-bit integers. Read rebuilds the dictionary with a singleton
 * comparer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class Dictionary_Int32_Int32Serializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Dictionary_Int32_Int32Serializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Dictionary_Int32_Int32Serializer.Write(writer, (System.Collections.Generic.Dictionary<int, int>)o);
        }
        public static System.Collections.Generic.Dictionary<int, int> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            System.Collections.Generic.Dictionary<int, int> m = null;
            {
                // The count also serves as the initial capacity. A negative count makes the
                // Dictionary constructor throw, and a repeated key makes Add throw, so a corrupt
                // stream raises an exception instead of returning a dictionary.
                int count = o.ReadInt32();
                m = new System.Collections.Generic.Dictionary<int, int>(count, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < count; ++i)
                {
                    int _k = o.ReadInt32();
                    int _v = o.ReadInt32();
                    m.Add(_k, _v);
                }
            }
            return m;
        }
        public static void Write(BinaryWriter o, System.Collections.Generic.Dictionary<int, int> d)
        {
            o.Write(d != null);
            if (d == null) return;
            {
                // Example: {3: 7} writes true, 1, 3, 7, for 1 + 4 + 4 + 4 = 13 bytes. Entries are
                // written in the dictionary's enumeration order.
                int count = d.Count;
                o.Write(count);
                foreach (var kv in d)
                {
                    o.Write(kv.Key);
                    o.Write(kv.Value);
                }
            }
        }
    }
}
