/*
 * Converts dictionaries keyed by 32-bit integers to a binary stream and back, with one class per
 * value type. Each class hands the encoding of every entry's value to that value type's own
 * serializer. Every Write emits a one-byte presence flag and, for a non-null dictionary, a
 * four-byte entry count followed by each key and its encoded value. Every Read consumes the same
 * fields in the same order and rebuilds the dictionary with Add. Classes implementing
 * IConfigSerializer expose these static methods through untyped interface members and report no
 * field metadata, and several classes offer LuaWrite, which keeps the same outer layout but
 * encodes each value with the element serializer's LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
     /// <summary>
     /// Reads and writes integer-keyed ConfFactionGamblingAwardWeighting tables. Read and Write
     /// must stay exact mirror images, because the stream carries no tags or lengths beyond the
     /// flag and count, so an added or reordered field in one shifts every later read.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionGamblingAwardWeightingSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null rather than a field list, so IConfigSerializer callers get no per-field
        /// metadata for this dictionary wrapper and must cope with a null array.
        /// </summary>
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        /// <summary>
        /// Untyped entry point for IConfigSerializer callers; it returns whatever the static Read
        /// builds, including null when the stream's presence flag is false.
        /// </summary>
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        /// <summary>
        /// The cast throws InvalidCastException if o is any other type. A null o passes the cast
        /// and reaches Write, which records only a false flag.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionGamblingAwardWeighting>)o);
        }
        /// <summary>
        /// For example, the bytes 01, then count 02 00 00 00, then key 05 00 00 00 with its value
        /// bytes, then key 09 00 00 00 with its value bytes, give a two-entry dictionary with keys
        /// 5 and 9. A lone 00 byte gives null, and running out of bytes throws from BinaryReader.
        /// </summary>
        public static ObjectDictionary<int, ConfFactionGamblingAwardWeighting> Read(BinaryReader o)
        {
            // The flag is always the first field; a zero byte means a null dictionary was written,
            // and nothing else follows for it.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionGamblingAwardWeighting> dict = null;
            // The count also serves as the initial capacity, so the dictionary is sized before any
            // entry is added. A count of zero gives an empty, non-null dictionary and skips the
            // loop.
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFactionGamblingAwardWeighting>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                // The key is read before the value because Write emits them in that order. The
                // value serializer then consumes only its own bytes and leaves the reader at the
                // next key.
                key = o.ReadInt32();
                ConfFactionGamblingAwardWeighting value;
                value = ConfFactionGamblingAwardWeightingSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        /// <summary>
        /// A null d writes a single false byte. An empty d writes true and a zero count, five bytes
        /// in all, which Read turns back into an empty dictionary rather than null.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionGamblingAwardWeighting> d)
        {
            o.Write(d != null);
            if (d == null) return;
            // The count goes out before any entry so that Read can size the dictionary and bound
            // its loop; it must equal the number of keys enumerated below.
            int count = d.Count;
            o.Write(count);
            // Entries are written in the order d.Keys enumerates them. Each value is fetched by a
            // second lookup on its key, not taken from a key-value pair.
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFactionGamblingAwardWeightingSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Handles integer-keyed ConfFactionLevel tables with the same flag, count, key and value
     /// layout. The bytes between keys are defined entirely by ConfFactionLevelSerializer, so a
     /// change there also changes this format.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionLevelSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionLevel>)o);
        }
        public static ObjectDictionary<int, ConfFactionLevel> Read(BinaryReader o)
        {
            // BinaryReader.ReadBoolean treats any nonzero byte as true, so only a zero byte yields
            // null here.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionLevel> dict = null;
            int count = o.ReadInt32();
            // The comparer comes from a shared Singleton, so every dictionary built here uses one
            // comparer object instead of creating its own.
            dict = new ObjectDictionary<int, ConfFactionLevel>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionLevel value;
                value = ConfFactionLevelSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        /// <summary>
        /// A one-entry dictionary with key 3 is written as 01, then 01 00 00 00, then 03 00 00 00,
        /// then the ConfFactionLevel bytes. BinaryWriter writes each int as four little-endian
        /// bytes.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionLevel> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFactionLevelSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Offers only LuaWrite and does not implement IConfigSerializer. It has no reader, so it
     /// cannot be used where an IConfigSerializer is required.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionReinforceSalarySerializer
    {
        /// <summary>
        /// Writes the same flag and count prefix as the Write methods in this file, then each key
        /// followed by its value, with each value encoded by
        /// ConfFactionReinforceSalarySerializer.LuaWrite.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFactionReinforceSalary> d)
        {
            o.Write(d != null);
            // As in the other writers, a null dictionary contributes only the false flag byte, and
            // no count follows.
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFactionReinforceSalarySerializer.LuaWrite(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFactionResearchTech tables. The interface members
     /// forward to the static pair, so typed callers can skip the object cast.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionResearchTechSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionResearchTech>)o);
        }
        /// <summary>
        /// Each call builds a new dictionary and caches nothing, so reading the same bytes twice
        /// gives two separate dictionaries.
        /// </summary>
        public static ObjectDictionary<int, ConfFactionResearchTech> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionResearchTech> dict = null;
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFactionResearchTech>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionResearchTech value;
                value = ConfFactionResearchTechSerializer.Read(o);
                // Duplicate keys in the stream go straight to Add with no check here, so how they
                // are handled rests with ObjectDictionary.
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionResearchTech> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                // The key must precede its value, because Read expects exactly that order within
                // each entry.
                o.Write(key);
                ConfFactionResearchTechSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Serializes integer-keyed ConfFactionRoutineDungeonChapter tables. Entry order in the stream
     /// follows the writer's key enumeration, and the reader adds entries in that same order.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionRoutineDungeonChapterSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionRoutineDungeonChapter>)o);
        }
        public static ObjectDictionary<int, ConfFactionRoutineDungeonChapter> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionRoutineDungeonChapter> dict = null;
            // If a damaged stream gives a negative count, the loop below runs zero times, but the
            // count is still handed to the constructor as the capacity first.
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFactionRoutineDungeonChapter>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionRoutineDungeonChapter value;
                value = ConfFactionRoutineDungeonChapterSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionRoutineDungeonChapter> d)
        {
            // Writing the flag unconditionally lets Read tell a null dictionary from an empty one.
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFactionRoutineDungeonChapterSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Serializes integer-keyed ConfFactionRoutineDungeonRewardCountDistribution tables with the
     /// shared flag, count and entry layout used throughout this file.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionRoutineDungeonRewardCountDistributionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionRoutineDungeonRewardCountDistribution>)o);
        }
        public static ObjectDictionary<int, ConfFactionRoutineDungeonRewardCountDistribution> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionRoutineDungeonRewardCountDistribution> dict = null;
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFactionRoutineDungeonRewardCountDistribution>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionRoutineDungeonRewardCountDistribution value;
                // Value decoding is delegated entirely. If this element Read consumes a different
                // number of bytes than the element Write produced, every later key in this loop is
                // misread.
                value = ConfFactionRoutineDungeonRewardCountDistributionSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionRoutineDungeonRewardCountDistribution> d)
        {
            o.Write(d != null);
            if (d == null) return;
            // The count is taken before enumeration starts, so it matches the entries written only
            // if d is not changed while this method runs.
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFactionRoutineDungeonRewardCountDistributionSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFactionWarAchievement tables.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionWarAchievementSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionWarAchievement>)o);
        }
        public static ObjectDictionary<int, ConfFactionWarAchievement> Read(BinaryReader o)
        {
            // An early return on a false flag leaves the count and entries unread, which matches
            // the writer emitting nothing after a false flag.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionWarAchievement> dict = null;
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFactionWarAchievement>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionWarAchievement value;
                // Each value starts right after its four key bytes and ends wherever
                // ConfFactionWarAchievementSerializer.Read stops.
                value = ConfFactionWarAchievementSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionWarAchievement> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFactionWarAchievementSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFactionWarAttackCountCost tables. The key and value
     /// reads in Read must mirror the order of the writes in Write.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionWarAttackCountCostSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionWarAttackCountCost>)o);
        }
        public static ObjectDictionary<int, ConfFactionWarAttackCountCost> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionWarAttackCountCost> dict = null;
            int count = o.ReadInt32();
            // Pre-sizing with the count lets Add run without growing storage as entries arrive,
            // assuming the count is honest.
            dict = new ObjectDictionary<int, ConfFactionWarAttackCountCost>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionWarAttackCountCost value;
                value = ConfFactionWarAttackCountCostSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionWarAttackCountCost> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                // The value is looked up by key at write time, so a dictionary with three keys
                // leads to three lookups and three element writes.
                ConfFactionWarAttackCountCostSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFactionWarAttackCountScore tables.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionWarAttackCountScoreSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // The explicit interface implementation keeps this untyped Write off the class's
            // public surface, leaving the typed static Write as the direct call.
            Write(writer, (ObjectDictionary<int, ConfFactionWarAttackCountScore>)o);
        }
        public static ObjectDictionary<int, ConfFactionWarAttackCountScore> Read(BinaryReader o)
        {
            // A stream holding just the byte 00 at this point returns null and consumes exactly
            // one byte.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionWarAttackCountScore> dict = null;
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFactionWarAttackCountScore>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionWarAttackCountScore value;
                value = ConfFactionWarAttackCountScoreSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionWarAttackCountScore> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFactionWarAttackCountScoreSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFactionWarCityBuff tables, delegating each value to
     /// ConfFactionWarCityBuffSerializer.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionWarCityBuffSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionWarCityBuff>)o);
        }
        public static ObjectDictionary<int, ConfFactionWarCityBuff> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionWarCityBuff> dict = null;
            // The four bytes after the flag give the count. For example, 0A 00 00 00 means ten
            // key-value pairs follow.
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFactionWarCityBuff>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionWarCityBuff value;
                value = ConfFactionWarCityBuffSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionWarCityBuff> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                // The value's encoding follows its key immediately, with no length prefix, so Read
                // relies on the element serializer to find the value's end.
                ConfFactionWarCityBuffSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFactionWarCity tables. Its element serializer,
     /// ConfFactionWarCitySerializer, is a different class from the CityBuff one above despite the
     /// similar name.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionWarCitySerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionWarCity>)o);
        }
        public static ObjectDictionary<int, ConfFactionWarCity> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionWarCity> dict = null;
            int count = o.ReadInt32();
            // The dictionary is created only after both the flag and the count have been read, so
            // a null result never allocates.
            dict = new ObjectDictionary<int, ConfFactionWarCity>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionWarCity value;
                value = ConfFactionWarCitySerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionWarCity> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                // For an entry with key 12, the bytes 0C 00 00 00 are written just before this
                // call appends the city's encoding.
                ConfFactionWarCitySerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFactionWarMap tables with the common layout.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFactionWarMapSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFactionWarMap>)o);
        }
        public static ObjectDictionary<int, ConfFactionWarMap> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFactionWarMap> dict = null;
            int count = o.ReadInt32();
            // Construction comes after the count is read because the count sets the capacity. It
            // is assigned to a variable that was initialised to null only so it is declared up
            // front.
            dict = new ObjectDictionary<int, ConfFactionWarMap>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFactionWarMap value;
                value = ConfFactionWarMapSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionWarMap> d)
        {
            // The true flag is written before the null check returns, so a non-null map always
            // produces at least five bytes.
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFactionWarMapSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Offers both LuaWrite and the IConfigSerializer pair for integer-keyed ConfFakeActivity
     /// tables. LuaWrite and Write share the flag, count and key layout and differ only in which
     /// element serializer method encodes each value.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFakeActivitySerializer : IConfigSerializer
    {
        /// <summary>
        /// Has no counterpart reader in this class; the matching Read decodes the output of Write,
        /// not of LuaWrite.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFakeActivity> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                // Each value goes through the element's LuaWrite, so the value bytes follow
                // whatever layout ConfFakeActivitySerializer.LuaWrite defines.
                ConfFakeActivitySerializer.LuaWrite(o, d[key]);
            }
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFakeActivity>)o);
        }
        public static ObjectDictionary<int, ConfFakeActivity> Read(BinaryReader o)
        {
            // Decodes the layout produced by the Write method below, with each value read by
            // ConfFakeActivitySerializer.Read.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFakeActivity> dict = null;
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFakeActivity>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFakeActivity value;
                value = ConfFakeActivitySerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFakeActivity> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                // Unlike LuaWrite above, this path uses the element's Write, which is the encoding
                // the Read method in this class expects.
                ConfFakeActivitySerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Offers only LuaWrite for integer-keyed dictionaries whose value type is named with the
     /// Anim.Config namespace qualifier. It does not implement IConfigSerializer.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFakeBarrageSerializer
    {
        /// <summary>
        /// Writes the presence flag, then the count, then each key followed by its value encoded by
        /// ConfFakeBarrageSerializer.LuaWrite.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, Anim.Config.ConfFakeBarrage> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFakeBarrageSerializer.LuaWrite(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFakeCharge tables.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFakeChargeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFakeCharge>)o);
        }
        public static ObjectDictionary<int, ConfFakeCharge> Read(BinaryReader o)
        {
            // Control returns here before the count is read, so a null dictionary's encoding is
            // one byte long.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFakeCharge> dict = null;
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFakeCharge>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFakeCharge value;
                value = ConfFakeChargeSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFakeCharge> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                // Each key is written just before its value, so key and value stay together in the
                // stream as Read expects.
                ConfFakeChargeSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFarmArea tables, handing each value to
     /// ConfFarmAreaSerializer.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFarmAreaSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFarmArea>)o);
        }
        public static ObjectDictionary<int, ConfFarmArea> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFarmArea> dict = null;
            int count = o.ReadInt32();
            // With a count of 1, the loop below reads one key and one value and stops, leaving the
            // reader just past this dictionary.
            dict = new ObjectDictionary<int, ConfFarmArea>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFarmArea value;
                value = ConfFarmAreaSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFarmArea> d)
        {
            o.Write(d != null);
            // Returning right after the false flag keeps the writer in step with Read, which stops
            // after the flag as well.
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFarmAreaSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFeature tables.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFeatureSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFeature>)o);
        }
        public static ObjectDictionary<int, ConfFeature> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFeature> dict = null;
            int count = o.ReadInt32();
            // Keys are compared by the shared integer comparer passed here, which lookups on the
            // returned dictionary use as well.
            dict = new ObjectDictionary<int, ConfFeature>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFeature value;
                value = ConfFeatureSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFeature> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                // The value for each key is fetched from d at the moment it is written; nothing is
                // copied beforehand.
                ConfFeatureSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Reads and writes integer-keyed ConfFightPowerEidolonLevelParam tables using the same
     /// flag-then-count framing.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFightPowerEidolonLevelParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFightPowerEidolonLevelParam>)o);
        }
        public static ObjectDictionary<int, ConfFightPowerEidolonLevelParam> Read(BinaryReader o)
        {
            // A nested call can start at this flag, because the reader is left right after the
            // previous field.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFightPowerEidolonLevelParam> dict = null;
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFightPowerEidolonLevelParam>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFightPowerEidolonLevelParam value;
                value = ConfFightPowerEidolonLevelParamSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFightPowerEidolonLevelParam> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            // For three entries this writes 03 00 00 00, and then exactly three key-value pairs
            // follow.
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFightPowerEidolonLevelParamSerializer.Write(o, d[key]);
            }
        }
    }
     /// <summary>
     /// Offers both LuaWrite and the IConfigSerializer pair for integer-keyed
     /// ConfFightPowerMonthlyRankingAward tables. Only the output of Write is read back by Read
     /// here.
     /// </summary>
     public class ObjectDictionary_Int32_ConfFightPowerMonthlyRankingAwardSerializer : IConfigSerializer
    {
        /// <summary>
        /// Shares the outer framing with Write. Only the element call differs, so output from
        /// LuaWrite should not be passed to this class's Read unless the element's two encodings
        /// match.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFightPowerMonthlyRankingAward> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                ConfFightPowerMonthlyRankingAwardSerializer.LuaWrite(o, d[key]);
            }
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }

        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFightPowerMonthlyRankingAward>)o);
        }
        /// <summary>
        /// Rebuilds the dictionary from the output of Write. Each value comes from the element
        /// serializer's Read, which must consume exactly the bytes its Write emitted.
        /// </summary>
        public static ObjectDictionary<int, ConfFightPowerMonthlyRankingAward> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfFightPowerMonthlyRankingAward> dict = null;
            int count = o.ReadInt32();
            dict = new ObjectDictionary<int, ConfFightPowerMonthlyRankingAward>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key;
                key = o.ReadInt32();
                ConfFightPowerMonthlyRankingAward value;
                value = ConfFightPowerMonthlyRankingAwardSerializer.Read(o);
                dict.Add(key, value);
            }
            return dict;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFightPowerMonthlyRankingAward> d)
        {
            o.Write(d != null);
            if (d == null) return;
            int count = d.Count;
            o.Write(count);
            foreach (int key in d.Keys)
            {
                o.Write(key);
                // This is the element Write, so the bytes here form the layout that the Read above
                // decodes.
                ConfFightPowerMonthlyRankingAwardSerializer.Write(o, d[key]);
            }
        }
    }
}
