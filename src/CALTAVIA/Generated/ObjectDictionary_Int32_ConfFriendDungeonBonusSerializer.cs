/*
 * Reads and writes an int-keyed ObjectDictionary on a binary stream for IConfigSerializer callers,
 * delegating each value to the element serializer. The layout is a presence flag, an Int32 count,
 * then key and value pairs, and Read follows Write's order exactly.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFriendDungeonBonusSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                // This collection type exposes no field metadata.
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFriendDungeonBonus>)o);
        }

        // ObjectDictionary`2
        public static ObjectDictionary<int, ConfFriendDungeonBonus> Read(BinaryReader o)
        {
            // A false flag stands for a null dictionary, and nothing further is read for it.
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfFriendDungeonBonus> d = null;
            int count = o.ReadInt32();
            // The stored count sizes the dictionary up front; keys compare with the shared Int32
            // comparer.
            d = new ObjectDictionary<int, ConfFriendDungeonBonus>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key = o.ReadInt32();
                ConfFriendDungeonBonus value = ConfFriendDungeonBonusSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFriendDungeonBonus> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                // The key precedes its value, as Read expects.
                o.Write(i);
                ConfFriendDungeonBonusSerializer.Write(o, d[i]);
            }
        }
    }
}
