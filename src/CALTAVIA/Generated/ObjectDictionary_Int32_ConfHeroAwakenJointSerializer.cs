/*
 * Serializes an int-keyed ObjectDictionary of ConfHeroAwakenJoint records as a presence flag, a
 * count, and key and record pairs. Read and Write mirror each other, and each record's bytes come
 * from ConfHeroAwakenJointSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroAwakenJointSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// A null reference casts without error and is written as an absent dictionary; an object
        /// of another type throws InvalidCastException.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroAwakenJoint>)o); }

        public static ObjectDictionary<int, ConfHeroAwakenJoint> Read(BinaryReader o)
        {
            // A false flag means null, and nothing further is consumed.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroAwakenJoint> temp = null;
            var len = o.ReadInt32();
            temp = new ObjectDictionary<int, ConfHeroAwakenJoint>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroAwakenJointSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroAwakenJoint> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            // Example: two entries write true, 2, then key, record, key, record.
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroAwakenJointSerializer.Write(o, d[key]);
            }
        }
    }
}
