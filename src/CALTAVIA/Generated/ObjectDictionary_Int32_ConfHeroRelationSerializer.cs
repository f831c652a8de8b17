/*
 * Serializes an int-keyed ObjectDictionary of ConfHeroRelation records as a presence flag, a
 * count, and key and record pairs. Read and Write go through ConfHeroRelationSerializer's Read and
 * Write for each record. LuaWrite shares the outer layout but encodes each record with that
 * serializer's LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroRelationSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroRelation>)o); }

        public static ObjectDictionary<int, ConfHeroRelation> Read(BinaryReader o)
        {
            // A false flag yields null before any count is read.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroRelation> temp = null;
            var len = o.ReadInt32();
            // An empty stored dictionary comes back as an empty instance.
            temp = new ObjectDictionary<int, ConfHeroRelation>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroRelationSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroRelation> d)
        {
            // Example: {3: m, 5: n} writes true, 2, 3, m, 5, n; null writes only false.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroRelationSerializer.Write(o, d[key]);
            }
        }

        /// <summary>
        /// The flag, count and keys are written exactly as in Write. Each record goes through the
        /// element serializer's LuaWrite, and Read here decodes records with Read, which pairs with
        /// Write.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfHeroRelation> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroRelationSerializer.LuaWrite(o, d[key]);
            }
        }
    }
}
