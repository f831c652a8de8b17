/*
 * Serializes an int-keyed ObjectDictionary of ConfRoleWeapon values to binary and back. Write
 * emits a presence flag, the entry count and each int32 key followed by its value via
 * ConfRoleWeaponSerializer, while Read consumes that same sequence into a dictionary built with
 * the shared Int32EqualityComparer. The IConfigSerializer members forward to these methods,
 * casting the object on write.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRoleWeaponSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRoleWeapon>)o); }


        public static ObjectDictionary<int, ConfRoleWeapon> Read(System.IO.BinaryReader o)
        {
            // For null Write emitted only this false byte, so null is returned here.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRoleWeapon> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRoleWeapon>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRoleWeapon v;
                v = ConfRoleWeaponSerializer.Read(o);
                // The loop trusts the stored count; a count of 0 returns an empty dictionary.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleWeapon> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            // Keys are enumerated once and each value is fetched by key, so every pair stays
            // adjacent in the stream.
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRoleWeaponSerializer.Write(o, v);
            }
        }
    }
}
