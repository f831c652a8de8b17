/*
 * Converts an ObjectDictionary from Int32 keys to ConfShareLuHanAnim values to and from a binary
 * stream, and passes each value to ConfShareLuHanAnimSerializer. Each writer emits a one-byte
 * presence flag, a four-byte entry count, then each key followed by its value. Read expects
 * exactly that sequence, so a change to one side needs the same change on the other. LuaWrite
 * keeps the framing but calls the element serializer's LuaWrite. The explicit interface members
 * forward to the static Read and Write.
 */
using System;
using CALTAVIA;

namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfShareLuHanAnimSerializer: IConfigSerializer
	{
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, CALTAVIA.ConfShareLuHanAnim> d)
        {
            // For a null dictionary only the false flag is written, which Read maps back to null.
            o.Write(d != null);
            if (d == null)
                return;
            var count = d.Count;
            o.Write(count);
            foreach (var k in d.Keys)
            {
                o.Write(k);
                ConfShareLuHanAnimSerializer.LuaWrite(o, d[k]);
            }
        }

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<System.Int32, CALTAVIA.ConfShareLuHanAnim>)o);
        }

        public static ObjectDictionary<System.Int32, CALTAVIA.ConfShareLuHanAnim> Read(System.IO.BinaryReader o)
        {
            var notNull = o.ReadBoolean();
            if (!notNull)
                return null;
            ObjectDictionary<System.Int32, CALTAVIA.ConfShareLuHanAnim> d = null;
            var count = o.ReadInt32();
            // Example: a stream holding true, 2, key 5, value, key 9, value yields a dictionary
            // with the two keys 5 and 9.
            d = new ObjectDictionary<System.Int32, CALTAVIA.ConfShareLuHanAnim>((int)count, Singleton<Int32EqualityComparer>.Instance);
            for (var i = 0; i < count; i++)
            {
                var k = o.ReadInt32();
                var v = ConfShareLuHanAnimSerializer.Read(o);
                d.Add(k, v);
            }
            return d;

        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, CALTAVIA.ConfShareLuHanAnim> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var count = d.Count;
            o.Write(count);
            foreach (var k in d.Keys)
            {
                o.Write(k);
                ConfShareLuHanAnimSerializer.Write(o, d[k]);
            }
        }
    }
}
