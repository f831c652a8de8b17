/*
 * Carries an int-keyed ObjectDictionary of ConfRobotSkillLevel values across a binary stream.
 * Write lays down a present flag, the count, and each int32 key followed by its value from
 * ConfRobotSkillLevelSerializer; Read replays that sequence into a new dictionary built with the
 * shared Int32EqualityComparer. The interface members only forward to these two static methods,
 * casting on the write side.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRobotSkillLevelSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRobotSkillLevel>)o); }


        public static ObjectDictionary<int, ConfRobotSkillLevel> Read(System.IO.BinaryReader o)
        {
            // A leading false is the whole encoding of a null dictionary, so nothing more is read.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRobotSkillLevel> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRobotSkillLevel>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRobotSkillLevel v;
                v = ConfRobotSkillLevelSerializer.Read(o);
                // Pairs are added in stream order, which is the order Write enumerated the keys.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRobotSkillLevel> d)
        {
            // Writing the flag first lets Read tell null apart from an empty dictionary: null is
            // one false byte, empty is true followed by a 0 count.
            o.Write(d != null);
            if (d == null) return;

            // Read relies on this count to stop, so it must equal the number of pairs the loop
            // below writes.
            int count = d.Count;
            o.Write(count);
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRobotSkillLevelSerializer.Write(o, v);
            }
        }
    }
}
