/*
 * Serializes an int-keyed ObjectDictionary of ConfObtainWay, delegating values to
 * ConfObtainWaySerializer. LuaWrite and Write produce the same flag, count and key framing and
 * differ only in which element writer encodes the values. Read parses the Write layout.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfObtainWaySerializer : IConfigSerializer
    {
        /// <summary>
        /// Mirrors Write except that each value goes through ConfObtainWaySerializer.LuaWrite.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfObtainWay> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfObtainWaySerializer.LuaWrite(o, d[__tmp_k]);
            }
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        /// <summary>
        /// Any object that is not this dictionary type makes the cast throw InvalidCastException.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfObtainWay>)o);
        }

        /// <summary>
        /// Example: the bytes 01, then 01 00 00 00, then 09 00 00 00 and one value's bytes read
        /// back as a single entry under key 9; a leading 00 returns null.
        /// </summary>
        public static ObjectDictionary<int, ConfObtainWay> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfObtainWay> _d = null;
            int j = o.ReadInt32();
            _d = new ObjectDictionary<int, ConfObtainWay>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                int _ = o.ReadInt32();
                ConfObtainWay __ = ConfObtainWaySerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfObtainWay> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfObtainWaySerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
