/*
 * Converts keyed config tables between ObjectDictionary instances and a binary stream, with one
 * class for each key and value type pairing. Each class's static Write emits a presence flag, then
 * the entry count, then each key as a 32-bit integer followed by the value in the format of that
 * value type's own serializer. Static Read consumes the same sequence in the same order and
 * rebuilds the dictionary with the comparer instance taken from Singleton. The explicit
 * IConfigSerializer members route object-typed callers to the same static pair. Read and Write of
 * each class must stay in lockstep, because the stream carries no tags or lengths other than the
 * count.
 */
using CALTAVIA.Generated;
using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Keys are FactionWarGroupType enum values stored in integer form. Values are handed to
    /// ConfFactionWarFactionRewardSerializer, so this class only handles the dictionary framing
    /// around them.
    /// </summary>
    public class ObjectDictionary_FactionWarGroupType_ConfFactionWarFactionRewardSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null rather than a field list, because a dictionary container has no named
        /// fields of its own to describe.
        /// </summary>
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
        /// <summary>
        /// The cast accepts null, which then reaches Write and is stored as the single false flag
        /// byte. An object of any other type throws InvalidCastException here, before anything is
        /// written.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<FactionWarGroupType, ConfFactionWarFactionReward>)o);
        }
        /// <summary>
        /// Consumes the flag, the count, and then count key-value pairs. For example, the bytes for
        /// true, 2, key 1, a reward, key 4 and a reward give a two-entry dictionary. A false flag
        /// returns null without reading a count, and a count of 0 returns an empty dictionary that
        /// is not null.
        /// </summary>
        public static ObjectDictionary<FactionWarGroupType, ConfFactionWarFactionReward> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<FactionWarGroupType, ConfFactionWarFactionReward> d0 = null;
            var d1 = o.ReadInt32();
            // The count from the stream doubles as the initial capacity. The comparer is the
            // shared Singleton instance, so every table of this key type compares keys the same
            // way.
            d0 = new ObjectDictionary<FactionWarGroupType, ConfFactionWarFactionReward>(d1, Singleton<FactionWarGroupTypeEqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                // Keys arrive as plain Int32 and are cast back to the enum. Casting an integer to
                // an enum always succeeds, so a number with no named member still becomes a key.
                var d2 = (FactionWarGroupType)o.ReadInt32();
                // The value's bytes follow its key directly. The nested Read must consume exactly
                // what the nested Write produced, or every later pair is misread. If the stream
                // ends early, BinaryReader throws EndOfStreamException and no partial dictionary
                // is returned.
                var d3 = ConfFactionWarFactionRewardSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        /// <summary>
        /// Null writes one false byte and stops. Otherwise it writes true, Count, and then each key
        /// and value. For a one-entry table {2: r}, the output is a true byte, Int32 1, Int32 2,
        /// and then r's bytes.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<FactionWarGroupType, ConfFactionWarFactionReward> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            // Count is written before the loop because Read needs it first to know how many pairs
            // to consume. It must equal the number of keys the loop then emits.
            var f0 = d.Count;
            o.Write(f0);
            // Entries go out in the dictionary's key enumeration order. Each value is fetched by a
            // second lookup, d[g1], instead of by enumerating pairs.
            foreach (var g1 in d.Keys)
            {
                o.Write((int)g1);
                ConfFactionWarFactionRewardSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Same framing as the faction reward table above, except that values are
    /// ConfFactionWarPersonalReward and are written and read by their own serializer.
    /// </summary>
    public class ObjectDictionary_FactionWarGroupType_ConfFactionWarPersonalRewardSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<FactionWarGroupType, ConfFactionWarPersonalReward>)o);
        }
        /// <summary>
        /// A false first byte means the table was null when written, so this returns null.
        /// Otherwise the next Int32 is the number of key-value pairs that follow.
        /// </summary>
        public static ObjectDictionary<FactionWarGroupType, ConfFactionWarPersonalReward> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<FactionWarGroupType, ConfFactionWarPersonalReward> d0 = null;
            var d1 = o.ReadInt32();
            // The stored count sizes the dictionary before any entry is added. For a count of 0 or
            // less, the loop below runs zero times.
            d0 = new ObjectDictionary<FactionWarGroupType, ConfFactionWarPersonalReward>(d1, Singleton<FactionWarGroupTypeEqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                // The Int32 is turned back into FactionWarGroupType by an explicit cast, mirroring
                // the (int) cast used in Write.
                var d2 = (FactionWarGroupType)o.ReadInt32();
                var d3 = ConfFactionWarPersonalRewardSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<FactionWarGroupType, ConfFactionWarPersonalReward> d)
        {
            // The flag is written before the null check so that null and empty stay distinct. A
            // null table costs one byte, while an empty one costs five: the flag plus a zero Int32
            // count.
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            // Keys are written in whatever order the dictionary enumerates them. Read adds them
            // back in that same stream order.
            foreach (var g1 in d.Keys)
            {
                o.Write((int)g1);
                ConfFactionWarPersonalRewardSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Enum-keyed table of icon effect configs. The GfxEffectType key is cast to Int32 on write and
    /// cast back on read, and ConfIconEffectSerializer handles each value.
    /// </summary>
    public class ObjectDictionary_GfxEffectType_ConfIconEffectSerializer : IConfigSerializer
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
            // Object-typed entry point. Passing a dictionary with different type arguments fails
            // at this cast rather than producing mismatched bytes.
            Write(writer, (ObjectDictionary<GfxEffectType, ConfIconEffect>)o);
        }
        public static ObjectDictionary<GfxEffectType, ConfIconEffect> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<GfxEffectType, ConfIconEffect> d0 = null;
            var d1 = o.ReadInt32();
            // Capacity comes straight from the stored count, and key comparison uses the
            // GfxEffectType comparer instance from Singleton.
            d0 = new ObjectDictionary<GfxEffectType, ConfIconEffect>(d1, Singleton<GfxEffectTypeEqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                // Any Int32 in this position becomes a GfxEffectType key, whether or not it names
                // a defined member.
                var d2 = (GfxEffectType)o.ReadInt32();
                var d3 = ConfIconEffectSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<GfxEffectType, ConfIconEffect> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                // The explicit cast to int selects BinaryWriter's Int32 overload, which matches
                // the ReadInt32 call on the read side.
                o.Write((int)g1);
                ConfIconEffectSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// First of the Int32-keyed tables. Keys are written and read as raw integers with no
    /// conversion, and values are Metadata.AITemplate, handled by AITemplateSerializer.
    /// </summary>
    public class ObjectDictionary_Int32_AITemplateSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, Metadata.AITemplate>)o);
        }
        /// <summary>
        /// Mirrors Write step by step: flag, then count, then key and template pairs. A stream
        /// holding true, 1, 10 and a template yields one entry under key 10.
        /// </summary>
        public static ObjectDictionary<int, Metadata.AITemplate> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, Metadata.AITemplate> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, Metadata.AITemplate>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                // The key needs no conversion here; the integer read is used as the key as is.
                var d2 = o.ReadInt32();
                var d3 = AITemplateSerializer.Read(o);
                // Entries are added in stream order, so the dictionary receives keys in the order
                // Write enumerated them.
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, Metadata.AITemplate> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                // Write(int) emits four bytes, the same width ReadInt32 consumes in Read.
                o.Write(g1);
                AITemplateSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of Metadata.AffixMonsterTemplate entries. The dictionary framing matches
    /// the other integer-keyed classes, and AffixMonsterTemplateSerializer encodes each value.
    /// </summary>
    public class ObjectDictionary_Int32_AffixMonsterTemplateSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, Metadata.AffixMonsterTemplate>)o);
        }
        /// <summary>
        /// Returns null for a false flag. Otherwise it returns a dictionary with exactly as many
        /// Add calls as the stored count, each taking one Int32 key and one template from the
        /// stream.
        /// </summary>
        public static ObjectDictionary<int, Metadata.AffixMonsterTemplate> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, Metadata.AffixMonsterTemplate> d0 = null;
            var d1 = o.ReadInt32();
            // The stored count presizes the table, and the Int32 comparer instance from Singleton
            // is shared by every integer-keyed table in this file.
            d0 = new ObjectDictionary<int, Metadata.AffixMonsterTemplate>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                var d3 = AffixMonsterTemplateSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, Metadata.AffixMonsterTemplate> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                // Each template is written immediately after its key, with no length prefix, so
                // Read relies on the nested serializer to know where the value ends.
                AffixMonsterTemplateSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Besides the usual Read and Write, this class offers LuaWrite. It frames the dictionary
    /// exactly like Write but asks AnimOverrideConfigSerializer.LuaWrite to encode each value.
    /// </summary>
    public class ObjectDictionary_Int32_AnimOverrideConfigSerializer : IConfigSerializer
    {
        /// <summary>
        /// The header bytes match Write: flag, count, then Int32 keys. Only the value encoding
        /// comes from the element's LuaWrite, so any difference between the two outputs lies in
        /// that element method.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, Anim.Config.AnimOverrideConfig> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                // Calls the element's LuaWrite rather than its Write. Mixing the two inside one
                // table would leave values in different encodings under the same framing.
                AnimOverrideConfigSerializer.LuaWrite(o, d[g1]);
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
            Write(writer, (ObjectDictionary<int, Anim.Config.AnimOverrideConfig>)o);
        }
        /// <summary>
        /// Reads the layout produced by Write, with values from AnimOverrideConfigSerializer.Read.
        /// An absent table comes back as null, and a zero count gives an empty one.
        /// </summary>
        public static ObjectDictionary<int, Anim.Config.AnimOverrideConfig> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, Anim.Config.AnimOverrideConfig> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, Anim.Config.AnimOverrideConfig>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                // The value read here must use the same element encoding that Write used, or the
                // next key is read from the middle of a value.
                var d3 = AnimOverrideConfigSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, Anim.Config.AnimOverrideConfig> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                // Uses the element's plain Write, which is what Read on this class expects to
                // find.
                AnimOverrideConfigSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of Anim.Config.AnimTemplate values. Only the dictionary shell lives here;
    /// AnimTemplateSerializer does the per-template work.
    /// </summary>
    public class ObjectDictionary_Int32_AnimTemplateSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, Anim.Config.AnimTemplate>)o);
        }
        /// <summary>
        /// Example: true, 0 reads as an empty dictionary, and a lone false byte reads as null.
        /// Those two results correspond to an empty table and a null table at write time.
        /// </summary>
        public static ObjectDictionary<int, Anim.Config.AnimTemplate> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, Anim.Config.AnimTemplate> d0 = null;
            var d1 = o.ReadInt32();
            // The count read just before this line is both the capacity and the loop bound.
            d0 = new ObjectDictionary<int, Anim.Config.AnimTemplate>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                var d3 = AnimTemplateSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, Anim.Config.AnimTemplate> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                // Each key is followed at once by its AnimTemplate bytes. Changing this order
                // without changing Read would desynchronize the stream.
                AnimTemplateSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of Metadata.AreaUnitTemplate entries, using the same flag, count and pair
    /// layout as its neighbours.
    /// </summary>
    public class ObjectDictionary_Int32_AreaUnitTemplateSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, Metadata.AreaUnitTemplate>)o);
        }
        /// <summary>
        /// Reads a presence flag, an Int32 count, and that many key-template pairs. An exception
        /// from the nested Read propagates, and nothing is returned.
        /// </summary>
        public static ObjectDictionary<int, Metadata.AreaUnitTemplate> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, Metadata.AreaUnitTemplate> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, Metadata.AreaUnitTemplate>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                // AreaUnitTemplateSerializer.Read advances the reader past one template, leaving
                // it positioned on the next key.
                var d3 = AreaUnitTemplateSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, Metadata.AreaUnitTemplate> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                // The value comes from indexing by the current key, one lookup per entry.
                AreaUnitTemplateSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of Metadata.CameraAreaUnitTemplate values, delegated to
    /// CameraAreaUnitTemplateSerializer.
    /// </summary>
    public class ObjectDictionary_Int32_CameraAreaUnitTemplateSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, Metadata.CameraAreaUnitTemplate>)o);
        }
        /// <summary>
        /// A false flag short-circuits to null before the count is touched, so a null table
        /// occupies only its flag byte in the stream.
        /// </summary>
        public static ObjectDictionary<int, Metadata.CameraAreaUnitTemplate> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, Metadata.CameraAreaUnitTemplate> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, Metadata.CameraAreaUnitTemplate>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                var d3 = CameraAreaUnitTemplateSerializer.Read(o);
                // Pairs are added in the order they appear, one key and one template per
                // iteration.
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, Metadata.CameraAreaUnitTemplate> d)
        {
            // The flag is always written first, and it alone decides whether Read expects a count
            // to follow.
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                CameraAreaUnitTemplateSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of ConShopAwardItems, with each value encoded by
    /// ConShopAwardItemsSerializer.
    /// </summary>
    public class ObjectDictionary_Int32_ConShopAwardItemsSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConShopAwardItems>)o);
        }
        /// <summary>
        /// Rebuilds the dictionary from flag, count and pairs. For example, the count 3 leads to
        /// three ReadInt32 keys, each followed by one ConShopAwardItems value.
        /// </summary>
        public static ObjectDictionary<int, ConShopAwardItems> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConShopAwardItems> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, ConShopAwardItems>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                var d3 = ConShopAwardItemsSerializer.Read(o);
                // The key read just above and this value form one pair; both are consumed before
                // the next iteration begins.
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConShopAwardItems> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            // Count precedes the entries so the reader can size the table and bound its loop.
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                ConShopAwardItemsSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of ConfAccessRecommend entries, using the shared integer-key framing.
    /// </summary>
    public class ObjectDictionary_Int32_ConfAccessRecommendSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConfAccessRecommend>)o);
        }
        /// <summary>
        /// The layout is identical to the other integer-keyed tables, so only the value serializer
        /// distinguishes this stream from theirs.
        /// </summary>
        public static ObjectDictionary<int, ConfAccessRecommend> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfAccessRecommend> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, ConfAccessRecommend>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                // ConfAccessRecommendSerializer.Read is expected to consume exactly the bytes its
                // Write produced for this entry.
                var d3 = ConfAccessRecommendSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAccessRecommend> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            // Keys are emitted as raw Int32 in enumeration order, with each value following its
            // key.
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                ConfAccessRecommendSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of ConfAchievementForOutside values, serialized by
    /// ConfAchievementForOutsideSerializer.
    /// </summary>
    public class ObjectDictionary_Int32_ConfAchievementForOutsideSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConfAchievementForOutside>)o);
        }
        /// <summary>
        /// Returns null when the flag is false. Otherwise it returns a dictionary filled from count
        /// pairs, presized to that count.
        /// </summary>
        public static ObjectDictionary<int, ConfAchievementForOutside> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfAchievementForOutside> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, ConfAchievementForOutside>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                var d3 = ConfAchievementForOutsideSerializer.Read(o);
                // Each value is decoded right after its key, with no separator between the two.
                d0.Add(d2, d3);
            }
            return d0;
        }
        /// <summary>
        /// Writes a presence flag, then the count and the pairs. A null dictionary produces a
        /// single false byte and nothing else.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAchievementForOutside> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                ConfAchievementForOutsideSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of ConfAchievementLevel values, handled by ConfAchievementLevelSerializer.
    /// </summary>
    public class ObjectDictionary_Int32_ConfAchievementLevelSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConfAchievementLevel>)o);
        }
        /// <summary>
        /// Consumes flag, count and pairs in the same order Write produced them. A stream that ends
        /// partway raises EndOfStreamException from BinaryReader.
        /// </summary>
        public static ObjectDictionary<int, ConfAchievementLevel> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfAchievementLevel> d0 = null;
            var d1 = o.ReadInt32();
            // Capacity equals the stored count, and key equality comes from the shared Int32
            // comparer instance.
            d0 = new ObjectDictionary<int, ConfAchievementLevel>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                var d3 = ConfAchievementLevelSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAchievementLevel> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            // Each key's level is looked up by index and written right after the key.
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                ConfAchievementLevelSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of ConfAchievementTaskTab values, delegated to
    /// ConfAchievementTaskTabSerializer.
    /// </summary>
    public class ObjectDictionary_Int32_ConfAchievementTaskTabSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConfAchievementTaskTab>)o);
        }
        /// <summary>
        /// An absent table reads as null and an empty one as a zero-entry dictionary. Any other
        /// count yields that many key-tab pairs.
        /// </summary>
        public static ObjectDictionary<int, ConfAchievementTaskTab> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfAchievementTaskTab> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, ConfAchievementTaskTab>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                // The integer read here is the key directly; the tab's bytes follow immediately.
                var d2 = o.ReadInt32();
                var d3 = ConfAchievementTaskTabSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAchievementTaskTab> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            // Writes the key as four bytes, which ReadInt32 consumes on the read side.
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                ConfAchievementTaskTabSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of ConfActivityPointAward values, encoded per entry by
    /// ConfActivityPointAwardSerializer.
    /// </summary>
    public class ObjectDictionary_Int32_ConfActivityPointAwardSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConfActivityPointAward>)o);
        }
        /// <summary>
        /// Follows the shared layout: flag, then Int32 count, then each Int32 key and its award in
        /// stream order.
        /// </summary>
        public static ObjectDictionary<int, ConfActivityPointAward> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfActivityPointAward> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, ConfActivityPointAward>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                // The award serializer must leave the reader at the next key, or the following
                // pairs are misread.
                var d3 = ConfActivityPointAwardSerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfActivityPointAward> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            // The count is captured and written once, before iteration, so the reader knows up
            // front how many pairs follow.
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                ConfActivityPointAwardSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of ConfActivity values. Like the animation override table, it has a
    /// LuaWrite that keeps the same framing but uses the element's LuaWrite encoding.
    /// </summary>
    public class ObjectDictionary_Int32_ConfActivitySerializer : IConfigSerializer
    {
        /// <summary>
        /// Writes the flag, count and Int32 keys exactly as Write does, so the two methods differ
        /// only in how each ConfActivity is encoded.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfActivity> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                // Values use ConfActivitySerializer.LuaWrite here, while Write below uses the
                // element's plain Write, which is what Read expects.
                ConfActivitySerializer.LuaWrite(o, d[g1]);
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
            Write(writer, (ObjectDictionary<int, ConfActivity>)o);
        }
        /// <summary>
        /// Rebuilds from the plain Write layout; a false flag gives null and a zero count gives an
        /// empty dictionary.
        /// </summary>
        public static ObjectDictionary<int, ConfActivity> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfActivity> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, ConfActivity>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                var d3 = ConfActivitySerializer.Read(o);
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfActivity> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                // Each activity follows its key, encoded by the element's plain Write so that Read
                // on this class can decode it.
                ConfActivitySerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of ConfAddtionalSubShop values, using ConfAddtionalSubShopSerializer for
    /// each entry.
    /// </summary>
    public class ObjectDictionary_Int32_ConfAddtionalSubShopSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConfAddtionalSubShop>)o);
        }
        /// <summary>
        /// Reads a flag, a count and count pairs. For example, true, 1, 5 and a sub-shop yield a
        /// single entry under key 5.
        /// </summary>
        public static ObjectDictionary<int, ConfAddtionalSubShop> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfAddtionalSubShop> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, ConfAddtionalSubShop>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                var d3 = ConfAddtionalSubShopSerializer.Read(o);
                // The pair is added only after both key and value have been read, so a failure
                // inside the value read leaves this entry out and stops the whole Read.
                d0.Add(d2, d3);
            }
            return d0;
        }
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAddtionalSubShop> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            // Iterates the keys and fetches each value by index, writing key then value.
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                ConfAddtionalSubShopSerializer.Write(o, d[g1]);
            }
        }
    }
    /// <summary>
    /// Int32-keyed table of ConfAffixSkillDB values, the last of these container serializers, with
    /// ConfAffixSkillDBSerializer doing the per-value work.
    /// </summary>
    public class ObjectDictionary_Int32_ConfAffixSkillDBSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConfAffixSkillDB>)o);
        }
        /// <summary>
        /// Same flag, count and pairs layout as every table above; only the value decoder differs.
        /// </summary>
        public static ObjectDictionary<int, ConfAffixSkillDB> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfAffixSkillDB> d0 = null;
            var d1 = o.ReadInt32();
            d0 = new ObjectDictionary<int, ConfAffixSkillDB>(d1, Singleton<Int32EqualityComparer>.Instance);
            for (var i1 = 0; i1 < d1; ++i1)
            {
                var d2 = o.ReadInt32();
                var d3 = ConfAffixSkillDBSerializer.Read(o);
                // ConfAffixSkillDBSerializer.Read consumes one value and leaves the reader on the
                // next key or at the end of this table.
                d0.Add(d2, d3);
            }
            return d0;
        }
        /// <summary>
        /// Writes the flag first, then for a non-null table its count and each key-value pair,
        /// matching Read above byte for byte.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAffixSkillDB> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var f0 = d.Count;
            o.Write(f0);
            foreach (var g1 in d.Keys)
            {
                o.Write(g1);
                // Values are written in the same key order as their keys, one lookup per key, with
                // nothing written between entries.
                ConfAffixSkillDBSerializer.Write(o, d[g1]);
            }
        }
    }
}
