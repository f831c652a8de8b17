/*
 * Converts an int-keyed ObjectDictionary of ConfHeroGrade records to bytes and back. The layout is
 * a presence flag, a count, and key and record pairs, with ConfHeroGradeSerializer reading and
 * writing each record.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroGradeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// A null reference passes this cast and is written as an absent dictionary; any other type
        /// throws InvalidCastException.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroGrade>)o); }

        public static ObjectDictionary<int, ConfHeroGrade> Read(BinaryReader o)
        {
            // A false flag is decoded as null.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroGrade> temp = null;
            var len = o.ReadInt32();
            temp = new ObjectDictionary<int, ConfHeroGrade>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroGradeSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroGrade> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            // Example: two grades write true, 2, key, record, key, record.
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroGradeSerializer.Write(o, d[key]);
            }
        }
    }
}
