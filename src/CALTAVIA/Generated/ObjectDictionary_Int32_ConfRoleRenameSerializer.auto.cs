using System;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for a number-keyed table. The layout is a presence flag, an Int32 count, then
    /// each key followed by its value. Read and Write must stay in step.
    /// </summary>
    public class ObjectDictionary_Int32_ConfRoleRenameSerializer : CALTAVIA.IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object CALTAVIA.IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void CALTAVIA.IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, global::ConfRoleRename>)o); }


        public static ObjectDictionary<int, global::ConfRoleRename> Read(System.IO.BinaryReader o)
        {
            // A false flag means null was written, and no count follows.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, global::ConfRoleRename> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, global::ConfRoleRename>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                global::ConfRoleRename v;
                v = global::ConfRoleRenameSerializer.Read(o);
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, global::ConfRoleRename> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            // The count must equal the number of pairs written below, because the reader reads
            // exactly that many. An empty table writes 5 bytes.
            o.Write(count);
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                global::ConfRoleRenameSerializer.Write(o, v);
            }
        }
    }
}
