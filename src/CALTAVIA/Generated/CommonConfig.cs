/*
 * Converts configuration tables between objects and a binary stream. Most classes here handle a
 * dictionary keyed by an Int32, or by an enum stored as an Int32. Each of those writes a presence
 * flag, an entry count and then key/value pairs, handing every value to that value type's own
 * serializer. ObjectMetaSerializer and ObjectiveConditionSerializer instead write one record field
 * by field. In every class the static Read and Write mirror each other byte for byte, and the
 * explicit IConfigSerializer members cast object arguments and forward to them, because the stream
 * carries no field names or type tags.
 */
using System;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializes an Int32-keyed table of StageAchievementTemplate. The layout is a bool presence
    /// flag, an Int32 count, then count pairs of an Int32 key and a template record written by
    /// StageAchievementTemplateSerializer. For example, a table {7: A, 9: B} becomes one byte for
    /// true, then 2, 7, A's bytes, 9, B's bytes. A null table is a single false byte.
    /// </summary>
    public class ObjectDictionary_Int32_StageAchievementTemplateSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null instead of a field list, so code that walks Fields to describe columns gets
        /// nothing for this class and must accept null.
        /// </summary>
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        /// <summary>
        /// Explicit interface form so callers holding only an IConfigSerializer can read without
        /// knowing the concrete type; the typed dictionary is returned as object.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            // The cast throws InvalidCastException if given anything other than this exact
            // dictionary type; a null object passes the cast and is written as the single false
            // flag.
            Write(writer, (ObjectDictionary<Int32, Metadata.StageAchievementTemplate>) o);
        }
        public static ObjectDictionary<Int32, Metadata.StageAchievementTemplate> Read(System.IO.BinaryReader o)
        {
            // A false flag means Write saw null, so null is returned and no count or entries
            // follow in the stream.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<Int32, Metadata.StageAchievementTemplate> d_100 = null;
            int d_101 = o.ReadInt32();
            // The count read just before is used as the initial capacity, so the dictionary does
            // not grow while the loop fills it; a count of zero yields an empty table, not null.
            d_100 = new ObjectDictionary<Int32, Metadata.StageAchievementTemplate>(d_101, Singleton<Int32EqualityComparer>.Instance);
            // Each pass consumes exactly one key and one full template record, so the stream
            // position after the loop sits right after the last entry, where the next field of the
            // enclosing record begins.
            for (int i = 0; i < d_101; ++i)
            {
                Int32 d_102 = o.ReadInt32();
                // The element serializer reads its own presence flag, so a stored null template
                // comes back as a null value under its key rather than a missing key.
                Metadata.StageAchievementTemplate d_103 = StageAchievementTemplateSerializer.Read(o);
                d_100.Add(d_102, d_103);
            }
            return d_100;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<Int32, Metadata.StageAchievementTemplate> d)
        {
            // The flag is written before the null check so that Read always finds a bool first,
            // whether or not any table data follows.
            o.Write(d != null);
            if (null == d) return;
            // The count must equal the number of pairs the loop below writes, since Read trusts it
            // to know how many key/value pairs to consume.
            int d_105 = d.Count;
            o.Write(d_105);
            // Entries go out in the order the Keys collection yields them, and Read re-inserts
            // them in that same order.
            foreach (var e in d.Keys)
            {
                o.Write((Int32)e);
                // Looks the value up again by key instead of enumerating pairs; the bytes produced
                // are the same, with one extra lookup per entry.
                StageAchievementTemplateSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Same layout as the achievement table serializer, with StageTemplate records as values: flag,
    /// count, then Int32 key and StageTemplateSerializer output per entry.
    /// </summary>
    public class ObjectDictionary_Int32_StageTemplateSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<Int32, Metadata.StageTemplate>) o);
        }
        public static ObjectDictionary<Int32, Metadata.StageTemplate> Read(System.IO.BinaryReader o)
        {
            // No count or entries are read when the flag is false, which keeps the reader aligned
            // with a writer that stopped after the flag.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<Int32, Metadata.StageTemplate> d_110 = null;
            int d_111 = o.ReadInt32();
            // The shared Int32EqualityComparer instance from Singleton is passed to every
            // Int32-keyed table in this file, so key matching does not depend on a per-table
            // comparer object.
            d_110 = new ObjectDictionary<Int32, Metadata.StageTemplate>(d_111, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < d_111; ++i)
            {
                Int32 d_112 = o.ReadInt32();
                // StageTemplateSerializer.Read must consume exactly what
                // StageTemplateSerializer.Write produced, otherwise the next key is read from the
                // middle of a record.
                Metadata.StageTemplate d_113 = StageTemplateSerializer.Read(o);
                d_110.Add(d_112, d_113);
            }
            return d_110;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<Int32, Metadata.StageTemplate> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_114 = d.Count;
            o.Write(d_114);
            // Write and Read agree only on position, not on names, so changing the per-entry order
            // of key then value in one of them breaks reading of every existing stream.
            foreach (var e in d.Keys)
            {
                o.Write((Int32)e);
                StageTemplateSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes an Int32-keyed table of StageUnitStatusTemplate records in the flag, count,
    /// key/value layout used throughout this file.
    /// </summary>
    public class ObjectDictionary_Int32_StageUnitStatusTemplateSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<Int32, Metadata.StageUnitStatusTemplate>) o);
        }
        public static ObjectDictionary<Int32, Metadata.StageUnitStatusTemplate> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<Int32, Metadata.StageUnitStatusTemplate> d_42 = null;
            int d_43 = o.ReadInt32();
            // With the count read above as 3, the dictionary is created with room for 3 entries,
            // and the loop below runs three times, each reading a 4-byte key and one status
            // record.
            d_42 = new ObjectDictionary<Int32, Metadata.StageUnitStatusTemplate>(d_43, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < d_43; ++i)
            {
                Int32 d_44 = o.ReadInt32();
                // The value is decoded before Add, so the stream is fully read for this entry even
                // if Add itself rejects the key.
                Metadata.StageUnitStatusTemplate d_45 = StageUnitStatusTemplateSerializer.Read(o);
                d_42.Add(d_44, d_45);
            }
            return d_42;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<Int32, Metadata.StageUnitStatusTemplate> d)
        {
            o.Write(d != null);
            if (null == d) return;
            // Count is taken once before the loop, so the table must not be changed while it is
            // written or the count and the written pairs disagree.
            int d_46 = d.Count;
            o.Write(d_46);
            foreach (var e in d.Keys)
            {
                o.Write((Int32)e);
                StageUnitStatusTemplateSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes an Int32-keyed table of TalkingNPCPresentTemplate records with the same framing;
    /// only the value serializer differs from its neighbours.
    /// </summary>
    public class ObjectDictionary_Int32_TalkingNPCPresentTemplateSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<Int32, Metadata.TalkingNPCPresentTemplate>) o);
        }
        public static ObjectDictionary<Int32, Metadata.TalkingNPCPresentTemplate> Read(System.IO.BinaryReader o)
        {
            // A false presence flag returns null rather than an empty table, so callers can tell a
            // missing table from one with zero entries.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<Int32, Metadata.TalkingNPCPresentTemplate> d_120 = null;
            int d_121 = o.ReadInt32();
            d_120 = new ObjectDictionary<Int32, Metadata.TalkingNPCPresentTemplate>(d_121, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < d_121; ++i)
            {
                Int32 d_122 = o.ReadInt32();
                // Delegates each value to TalkingNPCPresentTemplateSerializer, which owns that
                // record's own field order.
                Metadata.TalkingNPCPresentTemplate d_123 = TalkingNPCPresentTemplateSerializer.Read(o);
                d_120.Add(d_122, d_123);
            }
            return d_120;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<Int32, Metadata.TalkingNPCPresentTemplate> d)
        {
            // Writes true for an empty but non-null table, followed by a count of 0 and no
            // entries.
            o.Write(d != null);
            if (null == d) return;
            int d_124 = d.Count;
            o.Write(d_124);
            foreach (var e in d.Keys)
            {
                o.Write((Int32)e);
                TalkingNPCPresentTemplateSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes an Int32-keyed table of TalkingNPCTemplate records, using flag, count and
    /// key/value pairs.
    /// </summary>
    public class ObjectDictionary_Int32_TalkingNPCTemplateSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<Int32, Metadata.TalkingNPCTemplate>) o);
        }
        public static ObjectDictionary<Int32, Metadata.TalkingNPCTemplate> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<Int32, Metadata.TalkingNPCTemplate> d_130 = null;
            int d_131 = o.ReadInt32();
            // As in the other Int32-keyed tables, capacity equals the stored count, and a count of
            // zero or less makes the loop below run no times.
            d_130 = new ObjectDictionary<Int32, Metadata.TalkingNPCTemplate>(d_131, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < d_131; ++i)
            {
                Int32 d_132 = o.ReadInt32();
                Metadata.TalkingNPCTemplate d_133 = TalkingNPCTemplateSerializer.Read(o);
                d_130.Add(d_132, d_133);
            }
            return d_130;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<Int32, Metadata.TalkingNPCTemplate> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_134 = d.Count;
            o.Write(d_134);
            foreach (var e in d.Keys)
            {
                o.Write((Int32)e);
                // The key is written with o.Write((Int32)e) just before this value, giving four
                // little-endian bytes that Read takes back with ReadInt32.
                TalkingNPCTemplateSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes an Int32-keyed table of VehicleTemplate records; the stream layout matches the
    /// other Int32-keyed serializers here.
    /// </summary>
    public class ObjectDictionary_Int32_VehicleTemplateSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<Int32, Metadata.VehicleTemplate>) o);
        }
        public static ObjectDictionary<Int32, Metadata.VehicleTemplate> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<Int32, Metadata.VehicleTemplate> d_140 = null;
            int d_141 = o.ReadInt32();
            d_140 = new ObjectDictionary<Int32, Metadata.VehicleTemplate>(d_141, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < d_141; ++i)
            {
                Int32 d_142 = o.ReadInt32();
                // The key read just above and this value form one entry, and Read assumes nothing
                // sits between them in the stream.
                Metadata.VehicleTemplate d_143 = VehicleTemplateSerializer.Read(o);
                d_140.Add(d_142, d_143);
            }
            return d_140;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<Int32, Metadata.VehicleTemplate> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_144 = d.Count;
            o.Write(d_144);
            // With two vehicles under keys 10 and 20, the output after the flag and count is 10,
            // vehicle record, 20, vehicle record, in key enumeration order.
            foreach (var e in d.Keys)
            {
                o.Write((Int32)e);
                VehicleTemplateSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes an Int32-keyed table of WormholeUnitTemplate records with the same flag, count
    /// and pair layout.
    /// </summary>
    public class ObjectDictionary_Int32_WormholeUnitTemplateSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<Int32, Metadata.WormholeUnitTemplate>) o);
        }
        public static ObjectDictionary<Int32, Metadata.WormholeUnitTemplate> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<Int32, Metadata.WormholeUnitTemplate> d_150 = null;
            int d_151 = o.ReadInt32();
            // The count bounds both the capacity and the loop, so an entry count that does not
            // match the data that follows leaves the reader misaligned for everything after this
            // table.
            d_150 = new ObjectDictionary<Int32, Metadata.WormholeUnitTemplate>(d_151, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < d_151; ++i)
            {
                Int32 d_152 = o.ReadInt32();
                Metadata.WormholeUnitTemplate d_153 = WormholeUnitTemplateSerializer.Read(o);
                d_150.Add(d_152, d_153);
            }
            return d_150;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<Int32, Metadata.WormholeUnitTemplate> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_154 = d.Count;
            o.Write(d_154);
            foreach (var e in d.Keys)
            {
                o.Write((Int32)e);
                // Each value is written by WormholeUnitTemplateSerializer, which writes its own
                // presence flag first.
                WormholeUnitTemplateSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// First of the enum-keyed tables: LocalRollMsgType keys are stored as their Int32 value, and
    /// values are ConfLocalRollMsg records.
    /// </summary>
    public class ObjectDictionary_LocalRollMsgType_ConfLocalRollMsgSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<LocalRollMsgType, ConfLocalRollMsg>) o);
        }
        public static ObjectDictionary<LocalRollMsgType, ConfLocalRollMsg> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<LocalRollMsgType, ConfLocalRollMsg> d_160 = null;
            int d_161 = o.ReadInt32();
            // Uses a comparer specific to LocalRollMsgType from Singleton instead of the Int32
            // comparer, because the dictionary is keyed by the enum type itself.
            d_160 = new ObjectDictionary<LocalRollMsgType, ConfLocalRollMsg>(d_161, Singleton<LocalRollMsgTypeEqualityComparer>.Instance);
            for (int i = 0; i < d_161; ++i)
            {
                // Any Int32 read here is cast to the enum without a range check, so a number with
                // no named member still becomes a key.
                LocalRollMsgType d_162 = (LocalRollMsgType) o.ReadInt32();
                ConfLocalRollMsg d_163 = ConfLocalRollMsgSerializer.Read(o);
                d_160.Add(d_162, d_163);
            }
            return d_160;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<LocalRollMsgType, ConfLocalRollMsg> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_164 = d.Count;
            o.Write(d_164);
            foreach (var e in d.Keys)
            {
                // The enum is written as its Int32 value, so renumbering the enum's members
                // changes which key an existing stream maps to.
                o.Write((Int32) e);
                ConfLocalRollMsgSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes ModuleName-keyed ConfAccess tables. Besides the usual Read and Write it has
    /// LuaWrite, which keeps the same flag, count and key framing but writes each value with
    /// ConfAccessSerializer.LuaWrite.
    /// </summary>
    public class ObjectDictionary_ModuleName_ConfAccessSerializer : IConfigSerializer
    {
        /// <summary>
        /// Produces the same outer layout as Write, so only the value bytes differ; any reader of
        /// this output must expect the LuaWrite form of each ConfAccess record.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<ModuleName, ConfAccess> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_274 = d.Count;
            o.Write(d_274);
            foreach (var e in d.Keys)
            {
                o.Write((Int32) e);
                // Calls the element's LuaWrite rather than Write, so the Lua path stays in its own
                // format down through nested records.
                ConfAccessSerializer.LuaWrite(o, d[e]);
            }
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<ModuleName, ConfAccess>) o);
        }
        public static ObjectDictionary<ModuleName, ConfAccess> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<ModuleName, ConfAccess> d_170 = null;
            int d_171 = o.ReadInt32();
            // ModuleName keys use a comparer from Singleton that is specific to ModuleName,
            // matching the dictionary's key type.
            d_170 = new ObjectDictionary<ModuleName, ConfAccess>(d_171, Singleton<ModuleNameEqualityComparer>.Instance);
            for (int i = 0; i < d_171; ++i)
            {
                // The key is read as an Int32 and cast back to ModuleName, mirroring the (Int32)
                // cast in both Write and LuaWrite.
                ModuleName d_172 = (ModuleName) o.ReadInt32();
                ConfAccess d_173 = ConfAccessSerializer.Read(o);
                d_170.Add(d_172, d_173);
            }
            return d_170;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<ModuleName, ConfAccess> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_174 = d.Count;
            o.Write(d_174);
            foreach (var e in d.Keys)
            {
                o.Write((Int32) e);
                // Write uses ConfAccessSerializer.Write, which is the form Read expects; output
                // from LuaWrite is not paired with a reader in this class.
                ConfAccessSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes OpenAnimModule-keyed ConfModuleOpenAnim tables, storing each enum key as an Int32
    /// before its value record.
    /// </summary>
    public class ObjectDictionary_OpenAnimModule_ConfModuleOpenAnimSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<OpenAnimModule, ConfModuleOpenAnim>) o);
        }
        public static ObjectDictionary<OpenAnimModule, ConfModuleOpenAnim> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<OpenAnimModule, ConfModuleOpenAnim> d_180 = null;
            int d_181 = o.ReadInt32();
            d_180 = new ObjectDictionary<OpenAnimModule, ConfModuleOpenAnim>(d_181, Singleton<OpenAnimModuleEqualityComparer>.Instance);
            for (int i = 0; i < d_181; ++i)
            {
                // An undefined Int32 still yields an OpenAnimModule value here, since enum casts
                // do not check membership.
                OpenAnimModule d_182 = (OpenAnimModule) o.ReadInt32();
                ConfModuleOpenAnim d_183 = ConfModuleOpenAnimSerializer.Read(o);
                d_180.Add(d_182, d_183);
            }
            return d_180;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<OpenAnimModule, ConfModuleOpenAnim> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_184 = d.Count;
            o.Write(d_184);
            foreach (var e in d.Keys)
            {
                // Values come from the indexer per key, so the value written is always the one
                // stored under that key at write time.
                o.Write((Int32) e);
                ConfModuleOpenAnimSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes RaffleType-keyed ConfRaffle tables with the flag, count and enum-as-Int32 key
    /// layout.
    /// </summary>
    public class ObjectDictionary_RaffleType_ConfRaffleSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<RaffleType, ConfRaffle>) o);
        }
        public static ObjectDictionary<RaffleType, ConfRaffle> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<RaffleType, ConfRaffle> d_190 = null;
            int d_191 = o.ReadInt32();
            // The count from the stream becomes the initial capacity; the RaffleType comparer
            // comes from Singleton.
            d_190 = new ObjectDictionary<RaffleType, ConfRaffle>(d_191, Singleton<RaffleTypeEqualityComparer>.Instance);
            for (int i = 0; i < d_191; ++i)
            {
                RaffleType d_192 = (RaffleType) o.ReadInt32();
                ConfRaffle d_193 = ConfRaffleSerializer.Read(o);
                d_190.Add(d_192, d_193);
            }
            return d_190;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<RaffleType, ConfRaffle> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_194 = d.Count;
            o.Write(d_194);
            foreach (var e in d.Keys)
            {
                // The enum key is written as four bytes, matching the ReadInt32 and cast in Read.
                o.Write((Int32) e);
                ConfRaffleSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes RankingType-keyed ConfRankingListSubItem tables in the shared dictionary layout.
    /// </summary>
    public class ObjectDictionary_RankingType_ConfRankingListSubItemSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<RankingType, ConfRankingListSubItem>) o);
        }
        public static ObjectDictionary<RankingType, ConfRankingListSubItem> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<RankingType, ConfRankingListSubItem> d_200 = null;
            int d_201 = o.ReadInt32();
            d_200 = new ObjectDictionary<RankingType, ConfRankingListSubItem>(d_201, Singleton<RankingTypeEqualityComparer>.Instance);
            for (int i = 0; i < d_201; ++i)
            {
                // Each iteration reads the 4-byte key, then a whole ConfRankingListSubItem, before
                // adding the pair.
                RankingType d_202 = (RankingType) o.ReadInt32();
                ConfRankingListSubItem d_203 = ConfRankingListSubItemSerializer.Read(o);
                d_200.Add(d_202, d_203);
            }
            return d_200;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<RankingType, ConfRankingListSubItem> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_204 = d.Count;
            // The count written here tells Read how many key/value pairs to consume.
            o.Write(d_204);
            foreach (var e in d.Keys)
            {
                o.Write((Int32) e);
                ConfRankingListSubItemSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes RoomType-keyed ConfRoom tables using the same flag, count and key/value framing.
    /// </summary>
    public class ObjectDictionary_RoomType_ConfRoomSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<RoomType, ConfRoom>) o);
        }
        public static ObjectDictionary<RoomType, ConfRoom> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<RoomType, ConfRoom> d_210 = null;
            int d_211 = o.ReadInt32();
            d_210 = new ObjectDictionary<RoomType, ConfRoom>(d_211, Singleton<RoomTypeEqualityComparer>.Instance);
            for (int i = 0; i < d_211; ++i)
            {
                // RoomType keys round-trip through Int32, so any number written by Write reads
                // back as the same enum value.
                RoomType d_212 = (RoomType) o.ReadInt32();
                ConfRoom d_213 = ConfRoomSerializer.Read(o);
                d_210.Add(d_212, d_213);
            }
            return d_210;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<RoomType, ConfRoom> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_214 = d.Count;
            o.Write(d_214);
            foreach (var e in d.Keys)
            {
                o.Write((Int32) e);
                ConfRoomSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes SocialButtonName-keyed ConfSocialInfoButton tables with enum keys stored as
    /// Int32.
    /// </summary>
    public class ObjectDictionary_SocialButtonName_ConfSocialInfoButtonSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<SocialButtonName, ConfSocialInfoButton>) o);
        }
        public static ObjectDictionary<SocialButtonName, ConfSocialInfoButton> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<SocialButtonName, ConfSocialInfoButton> d_220 = null;
            int d_221 = o.ReadInt32();
            // The dictionary uses a comparer specific to SocialButtonName from Singleton, and its
            // capacity is the count just read.
            d_220 = new ObjectDictionary<SocialButtonName, ConfSocialInfoButton>(d_221, Singleton<SocialButtonNameEqualityComparer>.Instance);
            for (int i = 0; i < d_221; ++i)
            {
                SocialButtonName d_222 = (SocialButtonName) o.ReadInt32();
                ConfSocialInfoButton d_223 = ConfSocialInfoButtonSerializer.Read(o);
                d_220.Add(d_222, d_223);
            }
            return d_220;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<SocialButtonName, ConfSocialInfoButton> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_224 = d.Count;
            o.Write(d_224);
            foreach (var e in d.Keys)
            {
                o.Write((Int32) e);
                ConfSocialInfoButtonSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes UISceneModelSituation-keyed ConfUiSceneModel tables in the shared dictionary
    /// layout.
    /// </summary>
    public class ObjectDictionary_UISceneModelSituation_ConfUiSceneModelSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<UISceneModelSituation, ConfUiSceneModel>) o);
        }
        public static ObjectDictionary<UISceneModelSituation, ConfUiSceneModel> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<UISceneModelSituation, ConfUiSceneModel> d_230 = null;
            int d_231 = o.ReadInt32();
            d_230 = new ObjectDictionary<UISceneModelSituation, ConfUiSceneModel>(d_231, Singleton<UISceneModelSituationEqualityComparer>.Instance);
            for (int i = 0; i < d_231; ++i)
            {
                UISceneModelSituation d_232 = (UISceneModelSituation) o.ReadInt32();
                ConfUiSceneModel d_233 = ConfUiSceneModelSerializer.Read(o);
                d_230.Add(d_232, d_233);
            }
            return d_230;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<UISceneModelSituation, ConfUiSceneModel> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_234 = d.Count;
            o.Write(d_234);
            foreach (var e in d.Keys)
            {
                // The cast to Int32 makes the key four bytes, regardless of how many values the
                // enum defines.
                o.Write((Int32) e);
                ConfUiSceneModelSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes WindowID-keyed ConfWindow tables. Like the ModuleName serializer it offers a
    /// LuaWrite with the same framing that writes values through ConfWindowSerializer.LuaWrite.
    /// </summary>
    public class ObjectDictionary_WindowID_ConfWindowSerializer : IConfigSerializer
    {
        /// <summary>
        /// Flag, count and Int32 keys are the same as in Write; only the per-window bytes come from
        /// the Lua-specific element writer.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<WindowID, ConfWindow> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_294 = d.Count;
            o.Write(d_294);
            foreach (var e in d.Keys)
            {
                o.Write((Int32) e);
                ConfWindowSerializer.LuaWrite(o, d[e]);
            }
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<WindowID, ConfWindow>) o);
        }
        public static ObjectDictionary<WindowID, ConfWindow> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<WindowID, ConfWindow> d_240 = null;
            int d_241 = o.ReadInt32();
            d_240 = new ObjectDictionary<WindowID, ConfWindow>(d_241, Singleton<WindowIDEqualityComparer>.Instance);
            for (int i = 0; i < d_241; ++i)
            {
                // The window id is read as an Int32 and cast back to WindowID, mirroring both
                // write paths.
                WindowID d_242 = (WindowID) o.ReadInt32();
                ConfWindow d_243 = ConfWindowSerializer.Read(o);
                d_240.Add(d_242, d_243);
            }
            return d_240;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<WindowID, ConfWindow> d)
        {
            o.Write(d != null);
            if (null == d) return;
            int d_244 = d.Count;
            o.Write(d_244);
            foreach (var e in d.Keys)
            {
                o.Write((Int32) e);
                ConfWindowSerializer.Write(o, d[e]);
            }
        }
    }

    /// <summary>
    /// Serializes one ObjectMeta record as a presence flag, then its Int32 id, then its metaType
    /// enum as an Int32, for nine bytes when non-null and one byte when null.
    /// </summary>
    public class ObjectMetaSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ObjectMeta) o);
        }
        public static Metadata.ObjectMeta Read(System.IO.BinaryReader o)
        {
            // A false flag returns null and leaves the stream just past the flag, matching Write's
            // early return.
            if (!o.ReadBoolean()) return null;
            Metadata.ObjectMeta d_250 = new Metadata.ObjectMeta();
            d_250.id = o.ReadInt32();
            // metaType is stored as the Int32 of a StageUnitMetadataType and cast back without
            // checking that it names a defined member.
            d_250.metaType = (Metadata.StageUnitMetadataType) o.ReadInt32();
            return d_250;
        }

        public static void Write(System.IO.BinaryWriter o, Metadata.ObjectMeta d)
        {
            o.Write(d != null);
            if (null == d) return;
            // id must come before metaType, because Read assigns the first Int32 to id and the
            // second to metaType.
            o.Write(d.id);
            o.Write((Int32) (d.metaType));
        }
    }

    /// <summary>
    /// Serializes an ObjectiveCondition as flag, condition type as an Int32, then desc, key and
    /// value strings. On both write paths the value string is passed through
    /// Generators.ToLocalCurrency when the condition type is OBJECTIVE_CONDITION_LOCAL_CHARGE.
    /// </summary>
    public class ObjectiveConditionSerializer : IConfigSerializer
    {
        /// <summary>
        /// Same field order as Write, but each string goes through StringSerializer.LuaWrite, so
        /// its string encoding is whatever that method produces.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectiveCondition d)
        {
            o.Write(d != null);
            if (null == d) return;
            o.Write((Int32) (d.condition_type));
            StringSerializer.LuaWrite(o, d.desc);
            StringSerializer.LuaWrite(o, d.key);
            // Only for OBJECTIVE_CONDITION_LOCAL_CHARGE is the value converted before writing;
            // every other condition type writes d.value unchanged.
            var d_258 = ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CHARGE == d.condition_type ? Generators.ToLocalCurrency(d.value) : d.value;
            StringSerializer.LuaWrite(o, d_258);
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectiveCondition) o);
        }
        public static ObjectiveCondition Read(System.IO.BinaryReader o)
        {
            // A false flag means a null condition, so no type or strings follow in the stream.
            if (!o.ReadBoolean()) return null;
            ObjectiveCondition d_260 = new ObjectiveCondition();
            // The first Int32 after the flag is the condition type, matching the first field Write
            // emits.
            d_260.condition_type = (ObjectiveConditionType) o.ReadInt32();
            d_260.desc = StringSerializer.Read(o);
            d_260.key = StringSerializer.Read(o);
            // The value string is stored on the object exactly as read, with no step that undoes
            // the ToLocalCurrency conversion applied by Write.
            d_260.value = StringSerializer.Read(o);
            return d_260;
        }

        public static void Write(System.IO.BinaryWriter o, ObjectiveCondition d)
        {
            o.Write(d != null);
            if (null == d) return;
            // The condition type is written first and the three strings follow in the fixed order
            // desc, key, value, which Read depends on.
            o.Write((Int32) (d.condition_type));
            StringSerializer.Write(o, d.desc);
            StringSerializer.Write(o, d.key);
            // The conversion is decided on the condition type already written above, so a reader
            // can use that type to know whether the value went through ToLocalCurrency.
            var d_261 = ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CHARGE == d.condition_type ? Generators.ToLocalCurrency(d.value) : d.value;
            StringSerializer.Write(o, d_261);
        }
    }
}
