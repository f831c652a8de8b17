/*
 * Serializes an int-keyed ObjectDictionary of ConfRoleEventBroadcastMessage values. Read and Write
 * are a matching pair that store a presence flag, an int32 count and each int32 key followed by
 * its value via ConfRoleEventBroadcastMessageSerializer. LuaWrite shares that header and key
 * layout but writes each value with the element serializer's LuaWrite. The IConfigSerializer
 * members forward to Read and Write only.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRoleEventBroadcastMessageSerializer : IConfigSerializer
    {
		
        /// <summary>
        /// Null still writes one false byte here, so the outer layout stays the same as Write's.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleEventBroadcastMessage> d)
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
                // This is the only step that differs from Write: the value goes through the
                // element's LuaWrite.
                ConfRoleEventBroadcastMessageSerializer.LuaWrite(o, v);
            }
        }
		
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// Another dictionary type throws InvalidCastException on this cast; null passes through as
        /// absent.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRoleEventBroadcastMessage>)o); }


        public static ObjectDictionary<int, ConfRoleEventBroadcastMessage> Read(System.IO.BinaryReader o)
        {
            // For null Write stored only this false flag, so null is returned here.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRoleEventBroadcastMessage> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRoleEventBroadcastMessage>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRoleEventBroadcastMessage v;
                v = ConfRoleEventBroadcastMessageSerializer.Read(o);
                d.Add(k, v);
            }
            return d;
        }


        /// <summary>
        /// Entries follow Keys order, and Read adds them back in that order, trusting the count
        /// written first.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleEventBroadcastMessage> d)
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
                ConfRoleEventBroadcastMessageSerializer.Write(o, v);
            }
        }
    }
}
