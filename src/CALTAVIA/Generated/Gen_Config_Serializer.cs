/*
 * Binary serializers for int-keyed config dictionaries, one class per value type, all using the
 * same byte layout. Write emits a one-byte presence flag. For a non-null dictionary it then emits
 * an Int32 entry count and that many pairs, each an Int32 key followed by the value as written by
 * the matching element serializer. Read consumes the same sequence in the same order and rebuilds
 * the dictionary. The IConfigSerializer members are untyped entry points that forward to the
 * static typed methods, and some classes add LuaWrite, which keeps the same framing but hands each
 * value to the element serializer's LuaWrite.
 */
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializes ObjectDictionary&lt;int, ConfItemMagic&gt;, leaving the per-value bytes entirely
    /// to ConfItemMagicSerializer.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemMagicSerializer : IConfigSerializer
    {
        /// <summary>
        /// Reports no field list. Callers get null rather than an empty array, so code that walks
        /// Fields has to check for null first.
        /// </summary>
        public ConfigFieldInfo[] Fields => null;
        /// <summary>
        /// Untyped read path. The result is the dictionary, or null when the stream's flag was
        /// false, returned as object for the caller to cast back.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        /// <summary>
        /// Any value that is not this dictionary type makes the cast throw InvalidCastException
        /// before a byte is written. A null value passes the cast and ends up as a single false
        /// flag.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemMagic>)o);
        }
        /// <summary>
        /// The flag is read first, and false means the writer had null, so nothing else belongs to
        /// this dictionary. Otherwise the Int32 count both sizes the new dictionary up front and
        /// bounds the loop, and each pass reads the key before the value, the same order Write
        /// used. Example: 01, then 02 00 00 00, then key 5 with its value and key 9 with its value,
        /// gives a two-entry dictionary. A count of 0 gives an empty dictionary, which stays
        /// distinct from null.
        /// </summary>
        public static ObjectDictionary<int, ConfItemMagic> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemMagic> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemMagic>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemMagicSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Count is written before the loop, so the loop must emit exactly that many pairs or Read
        /// will misalign on everything after. Each value is looked up through d[e1] while walking
        /// Keys, so pairs come out in key enumeration order. Example: null gives the single byte
        /// 00; an empty dictionary gives 01 followed by 00 00 00 00.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemMagic> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemMagicSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// Same int-keyed layout for ConfItemNormal values, plus a second output path through LuaWrite.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemNormalSerializer : IConfigSerializer
    {
        /// <summary>
        /// Writes the same flag, count and Int32 keys as Write, so the outer framing is identical.
        /// Only each value's bytes differ, coming from ConfItemNormalSerializer.LuaWrite instead of
        /// its Write. Read in this class calls the element serializer's Read, so it expects values
        /// in that format.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemNormal> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemNormalSerializer.LuaWrite(o, d[e1]); } }
        /// <summary>
        /// Null here as well, so this serializer exposes no field descriptions.
        /// </summary>
        public ConfigFieldInfo[] Fields => null;
        /// <summary>
        /// Forwards to the static Read, so both paths consume exactly the same bytes.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        /// <summary>
        /// The explicit cast ties this entry point to ObjectDictionary&lt;int, ConfItemNormal&gt;;
        /// any other runtime type throws.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemNormal>)o);
        }
        /// <summary>
        /// Keys are compared through the shared Int32EqualityComparer instance rather than one
        /// built per dictionary. Pairs are added in stream order as they are read.
        /// </summary>
        public static ObjectDictionary<int, ConfItemNormal> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemNormal> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemNormal>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemNormalSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// The Int32 key always precedes its value; swapping that order would need the same swap in
        /// Read.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemNormal> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemNormalSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// Dictionary serializer for ConfItemObtainPaths values, with the shared flag, count and
    /// key/value layout.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemObtainPathsSerializer : IConfigSerializer
    {
        /// <summary>
        /// No field metadata; returns null.
        /// </summary>
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        /// <summary>
        /// A null argument writes one false byte, and a non-dictionary argument throws at the cast.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemObtainPaths>)o);
        }
        /// <summary>
        /// A false flag returns null immediately without reading a count. Otherwise it reads count
        /// pairs of Int32 key and ConfItemObtainPaths value.
        /// </summary>
        public static ObjectDictionary<int, ConfItemObtainPaths> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemObtainPaths> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemObtainPaths>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemObtainPathsSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Emits flag, count, then each key followed by its value from
        /// ConfItemObtainPathsSerializer.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemObtainPaths> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemObtainPathsSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfItemPetExpMedicine dictionaries, with both the regular Write and a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemPetExpMedicineSerializer : IConfigSerializer
    {
        /// <summary>
        /// Identical framing to Write; each value goes through
        /// ConfItemPetExpMedicineSerializer.LuaWrite instead.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemPetExpMedicine> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemPetExpMedicineSerializer.LuaWrite(o, d[e1]); } }
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemPetExpMedicine>)o);
        }
        /// <summary>
        /// The count read here is the one Write put ahead of the pairs; each iteration consumes one
        /// Int32 key and then one value.
        /// </summary>
        public static ObjectDictionary<int, ConfItemPetExpMedicine> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemPetExpMedicine> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemPetExpMedicine>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemPetExpMedicineSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Example: a single entry with key 3 gives 01, 01 00 00 00, 03 00 00 00, then that value's
        /// bytes, because BinaryWriter stores Int32 as four little-endian bytes.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemPetExpMedicine> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemPetExpMedicineSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfItemPetFragment dictionaries, with a Lua output variant alongside the regular pair.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemPetFragmentSerializer : IConfigSerializer
    {
        /// <summary>
        /// Only the element call differs from Write: the flag, count and keys are produced the same
        /// way.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemPetFragment> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemPetFragmentSerializer.LuaWrite(o, d[e1]); } }
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemPetFragment>)o);
        }
        /// <summary>
        /// Returns null for a false flag and otherwise a dictionary pre-sized to the stored count.
        /// </summary>
        public static ObjectDictionary<int, ConfItemPetFragment> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemPetFragment> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemPetFragment>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemPetFragmentSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Emits the presence flag even for an empty dictionary, so an empty dictionary costs five
        /// bytes and null costs one.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemPetFragment> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemPetFragmentSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfItemSuperWeaponFragment dictionaries, also offering LuaWrite.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemSuperWeaponFragmentSerializer : IConfigSerializer
    {
        /// <summary>
        /// Same outer bytes as Write; values are encoded by
        /// ConfItemSuperWeaponFragmentSerializer.LuaWrite.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemSuperWeaponFragment> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemSuperWeaponFragmentSerializer.LuaWrite(o, d[e1]); } }
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemSuperWeaponFragment>)o);
        }
        /// <summary>
        /// Reads key and value alternately for the stored count, adding each pair as soon as both
        /// parts are read.
        /// </summary>
        public static ObjectDictionary<int, ConfItemSuperWeaponFragment> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemSuperWeaponFragment> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemSuperWeaponFragment>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemSuperWeaponFragmentSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Key then value for each entry, with values fetched through the indexer during key
        /// enumeration.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemSuperWeaponFragment> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemSuperWeaponFragmentSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfItemSuperWeapon dictionaries, with a Lua output variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemSuperWeaponSerializer : IConfigSerializer
    {
        /// <summary>
        /// Framing matches Write exactly; value bytes come from
        /// ConfItemSuperWeaponSerializer.LuaWrite.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemSuperWeapon> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemSuperWeaponSerializer.LuaWrite(o, d[e1]); } }
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemSuperWeapon>)o);
        }
        /// <summary>
        /// A false flag yields null; otherwise the count drives exactly that many key/value reads.
        /// </summary>
        public static ObjectDictionary<int, ConfItemSuperWeapon> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemSuperWeapon> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemSuperWeapon>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemSuperWeaponSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Write order is flag, count, then pairs, which Read depends on.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemSuperWeapon> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemSuperWeaponSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfItemTreasureFragment dictionaries, with no Lua variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemTreasureFragmentSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        /// <summary>
        /// Casts to the typed dictionary before delegating, so a mismatched object fails before
        /// output starts.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemTreasureFragment>)o);
        }
        /// <summary>
        /// Pre-sizes the dictionary with the stored count and reads each Int32 key before its
        /// value.
        /// </summary>
        public static ObjectDictionary<int, ConfItemTreasureFragment> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemTreasureFragment> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemTreasureFragment>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemTreasureFragmentSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Null collapses to one false byte; otherwise the count and all pairs follow.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemTreasureFragment> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemTreasureFragmentSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfItemTreasureMapFragment dictionaries, using the shared layout.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemTreasureMapFragmentSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            // Typed forwarding; InvalidCastException for any other runtime type.
            Write(writer, (ObjectDictionary<int, ConfItemTreasureMapFragment>)o);
        }
        /// <summary>
        /// Null for a false flag; otherwise count pairs decoded by
        /// ConfItemTreasureMapFragmentSerializer.
        /// </summary>
        public static ObjectDictionary<int, ConfItemTreasureMapFragment> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemTreasureMapFragment> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemTreasureMapFragment>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemTreasureMapFragmentSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Each value is looked up by the key just written, so key and value always sit next to
        /// each other in the stream.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemTreasureMapFragment> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemTreasureMapFragmentSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfItemTreasure dictionaries, using the same flag, count and pair format.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemTreasureSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            // A null argument still writes the false flag through the typed method.
            Write(writer, (ObjectDictionary<int, ConfItemTreasure>)o);
        }
        /// <summary>
        /// Both key and value of each pair are consumed before the next iteration begins.
        /// </summary>
        public static ObjectDictionary<int, ConfItemTreasure> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemTreasure> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemTreasure>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemTreasureSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// The count goes out before any pair, matching what Read reads first after the flag.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemTreasure> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemTreasureSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfItemVirtual dictionaries, with both Write and LuaWrite.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemVirtualSerializer : IConfigSerializer
    {
        /// <summary>
        /// Header and keys are the same as Write; each value goes through
        /// ConfItemVirtualSerializer.LuaWrite.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemVirtual> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemVirtualSerializer.LuaWrite(o, d[e1]); } }
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemVirtual>)o);
        }
        /// <summary>
        /// Returns null when the flag is false, and otherwise a dictionary built from the stored
        /// count of pairs.
        /// </summary>
        public static ObjectDictionary<int, ConfItemVirtual> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemVirtual> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemVirtual>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemVirtualSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Emits key then value per entry, values taken through d[e1] while iterating Keys.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemVirtual> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemVirtualSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfItemWeddingRingExp dictionaries, also providing a Lua output path.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemWeddingRingExpSerializer : IConfigSerializer
    {
        /// <summary>
        /// Differs from Write only in calling ConfItemWeddingRingExpSerializer.LuaWrite for each
        /// value.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemWeddingRingExp> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemWeddingRingExpSerializer.LuaWrite(o, d[e1]); } }
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfItemWeddingRingExp>)o);
        }
        /// <summary>
        /// The Int32 count sizes the dictionary and bounds the loop; a zero count returns an empty,
        /// non-null dictionary.
        /// </summary>
        public static ObjectDictionary<int, ConfItemWeddingRingExp> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfItemWeddingRingExp> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfItemWeddingRingExp>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfItemWeddingRingExpSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Flag, count, then each key followed by its value.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemWeddingRingExp> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfItemWeddingRingExpSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfLanguage dictionaries in the shared format.
    /// </summary>
    public class ObjectDictionary_Int32_ConfLanguageSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfLanguage>)o);
        }
        /// <summary>
        /// A false flag ends the read with null; otherwise count pairs decoded via
        /// ConfLanguageSerializer.
        /// </summary>
        public static ObjectDictionary<int, ConfLanguage> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfLanguage> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfLanguage>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfLanguageSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// A true flag is followed by the count and then the pairs, in that order.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfLanguage> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfLanguageSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfLevelUp dictionaries in the shared format.
    /// </summary>
    public class ObjectDictionary_Int32_ConfLevelUpSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfLevelUp>)o);
        }
        /// <summary>
        /// Reads the Int32 key first and the ConfLevelUp value second on each pass.
        /// </summary>
        public static ObjectDictionary<int, ConfLevelUp> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfLevelUp> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfLevelUp>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfLevelUpSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// The written count must equal the number of keys enumerated, or later data would be read
        /// at the wrong offset.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfLevelUp> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfLevelUpSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfLoadingTips dictionaries in the shared format.
    /// </summary>
    public class ObjectDictionary_Int32_ConfLoadingTipsSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfLoadingTips>)o);
        }
        /// <summary>
        /// Null for a false flag; otherwise a pre-sized dictionary filled in stream order.
        /// </summary>
        public static ObjectDictionary<int, ConfLoadingTips> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfLoadingTips> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfLoadingTips>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfLoadingTipsSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Writes the presence flag, count and pairs exactly as the static Read expects them.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfLoadingTips> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfLoadingTipsSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfLocaleTime dictionaries in the shared format.
    /// </summary>
    public class ObjectDictionary_Int32_ConfLocaleTimeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfLocaleTime>)o);
        }
        /// <summary>
        /// Each iteration reads one Int32 key and then one value from ConfLocaleTimeSerializer.
        /// </summary>
        public static ObjectDictionary<int, ConfLocaleTime> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfLocaleTime> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfLocaleTime>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfLocaleTimeSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Null becomes a single false byte; otherwise the flag is followed by count and pairs.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfLocaleTime> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfLocaleTimeSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// ConfLoginGift dictionaries in the shared format.
    /// </summary>
    public class ObjectDictionary_Int32_ConfLoginGiftSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfLoginGift>)o);
        }
        /// <summary>
        /// Uses the stored count both as capacity and as the number of pairs to read.
        /// </summary>
        public static ObjectDictionary<int, ConfLoginGift> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, ConfLoginGift> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, ConfLoginGift>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfLoginGiftSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Each key is written immediately before its own value.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfLoginGift> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfLoginGiftSerializer.Write(o, d[e1]); } }
    }


    /// <summary>
    /// Dictionaries whose values are Metadata.ConfLootItem, still encoded element by element by
    /// ConfLootItemSerializer.
    /// </summary>
    public class ObjectDictionary_Int32_ConfLootItemSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields => null;
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            // The cast names Metadata.ConfLootItem explicitly; any other value type throws.
            Write(writer, (ObjectDictionary<int, Metadata.ConfLootItem>)o);
        }
        /// <summary>
        /// Builds an int-keyed dictionary of Metadata.ConfLootItem, reading key then value for the
        /// stored count.
        /// </summary>
        public static ObjectDictionary<int, Metadata.ConfLootItem> Read(System.IO.BinaryReader o) { if (!o.ReadBoolean()) return null; ObjectDictionary<int, Metadata.ConfLootItem> v = null; var c1 = o.ReadInt32(); v = new ObjectDictionary<int, Metadata.ConfLootItem>(c1, Singleton<Int32EqualityComparer>.Instance); { for (int i1 =0; i1< c1; i1++){ var _k = o.ReadInt32(); var _v = ConfLootItemSerializer.Read(o); v.Add(_k, _v);}} return v;}
        /// <summary>
        /// Same flag, count and key/value sequence as every other class here, with values written
        /// by ConfLootItemSerializer.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, Metadata.ConfLootItem> d) { o.Write(d != null); if (null == d) { return; } var count = d.Count; o.Write(count); foreach (var e1 in d.Keys) { o.Write(e1); ConfLootItemSerializer.Write(o, d[e1]); } }
    }
}
