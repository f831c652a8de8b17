/*
 * Serializes an int-keyed ObjectDictionary of ConfRoleCareer values in two ways: Write and Read
 * form a matching pair that stores each value through ConfRoleCareerSerializer, and LuaWrite
 * stores the same presence flag, count and int32 keys but hands each value to
 * ConfRoleCareerSerializer.LuaWrite. The IConfigSerializer members forward only to Read and Write,
 * so the interface never takes the Lua path.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRoleCareerSerializer : IConfigSerializer
    {
		
        /// <summary>
        /// Header and key layout match Write; only the per-value encoding differs, taken from the
        /// element's LuaWrite.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleCareer> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRoleCareerSerializer.LuaWrite(o, v);
            }
        }
		
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRoleCareer>)o); }


        public static ObjectDictionary<int, ConfRoleCareer> Read(System.IO.BinaryReader o)
        {
            // A false flag is how Write marks null, so null is returned without touching the
            // count.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRoleCareer> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRoleCareer>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRoleCareer v;
                v = ConfRoleCareerSerializer.Read(o);
                // Pairs are added in the order they appear, which is the Keys order Write used.
                d.Add(k, v);
            }
            return d;
        }


        /// <summary>
        /// With one entry this writes true, the count 1, the 4-byte key and then that value's
        /// bytes.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleCareer> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRoleCareerSerializer.Write(o, v);
            }
        }
    }
}
