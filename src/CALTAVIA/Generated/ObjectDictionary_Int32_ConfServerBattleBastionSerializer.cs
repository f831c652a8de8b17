/*
 * Converts an ObjectDictionary from Int32 keys to ConfServerBattleBastion values to and from a
 * binary stream, and hands each value to ConfServerBattleBastionSerializer. Each writer emits a
 * presence flag, then an entry count, then each key followed by its value. Read expects exactly
 * that order, so the writing and reading sides must change together. LuaWrite uses the same
 * framing but calls the element serializer's LuaWrite. The explicit interface Read and Write
 * forward to the static ones, and Fields returns null.
 */
using System;
using CALTAVIA;

namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfServerBattleBastionSerializer: IConfigSerializer
	{
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, CALTAVIA.ConfServerBattleBastion> d)
        {
            // A null dictionary becomes a single false byte with nothing after it, and Read turns
            // that back into null.
            o.Write(d != null);
            if (d == null)
                return;
            var count = d.Count;
            o.Write(count);
            foreach (var k in d.Keys)
            {
                o.Write(k);
                ConfServerBattleBastionSerializer.LuaWrite(o, d[k]);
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
            // A null object casts to a null dictionary and is written as a false flag. An object
            // of any other type throws InvalidCastException before any bytes are written.
            Write(writer, (ObjectDictionary<System.Int32, CALTAVIA.ConfServerBattleBastion>)o);
        }

        public static ObjectDictionary<System.Int32, CALTAVIA.ConfServerBattleBastion> Read(System.IO.BinaryReader o)
        {
            var notNull = o.ReadBoolean();
            if (!notNull)
                return null;
            ObjectDictionary<System.Int32, CALTAVIA.ConfServerBattleBastion> d = null;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, CALTAVIA.ConfServerBattleBastion>((int)count, Singleton<Int32EqualityComparer>.Instance);
            for (var i = 0; i < count; i++)
            {
                var k = o.ReadInt32();
                var v = ConfServerBattleBastionSerializer.Read(o);
                d.Add(k, v);
            }
            return d;

        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, CALTAVIA.ConfServerBattleBastion> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var count = d.Count;
            o.Write(count);
            foreach (var k in d.Keys)
            {
                o.Write(k);
                ConfServerBattleBastionSerializer.Write(o, d[k]);
            }
        }
    }
}
