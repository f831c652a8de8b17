/*
 * Reads and writes a family of configuration records in a compact binary form over BinaryReader
 * and BinaryWriter. Each serializer class has a static Read and Write pair that mirror each other
 * field for field, and every record begins with a one-byte presence flag. Nested records, strings
 * and arrays are handed to other serializer classes, so one top-level call walks the whole object
 * graph in a fixed depth-first order. The IConfigSerializer members are thin object-typed wrappers
 * around these statics. Some classes also have LuaWrite, which keeps the same order but sends
 * nested values through the LuaWrite variants. No state is kept between calls.
 */
using System.IO;
// *************************************
// 代码由工具自动生成，不要自己手动去修改
// *************************************

#pragma warning disable 1591


namespace CALTAVIA.Generated {
// Serializer for ConfPetStar
public class ConfPetStarSerializer : IConfigSerializer {
    
    /// <summary>
    /// Writes the same presence flag and field order as Write below, but cost, desc and extra_gfxes
    /// go through the LuaWrite methods of their serializers. Any byte difference from Write can
    /// only come from those nested methods. This class has no reader for that output.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfPetStar d) {
        // BinaryWriter stores a bool as a single byte, so a null record costs exactly one zero
        // byte and the early return writes nothing more.
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.add_panning_slots);
        ConfCostSerializer.LuaWrite(o, d.cost);
        StringSerializer.LuaWrite(o, d.desc);
        ArrayConfPetStar_ExtraGfxSerializer.LuaWrite(o, d.extra_gfxes);
        // growth_rate is a 4-byte single, so Read must use ReadSingle at this same position to
        // stay aligned.
        o.Write(d.growth_rate);
        o.Write(d.id);
        o.Write(d.skill_id);
    }
    
    /// <summary>
    /// Returns no field metadata, so any caller that reads Fields through the interface must accept
    /// null. Every serializer in this document does the same.
    /// </summary>
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    /// <summary>
    /// The interface entry point returns the typed result as object. It is null when the stream's
    /// presence flag is false.
    /// </summary>
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    /// <summary>
    /// The cast throws InvalidCastException for an object of any other type. A null object passes
    /// the cast and is written as a single false byte.
    /// </summary>
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfPetStar)(o)));
    }
    
    /// <summary>
    /// Must consume bytes in exactly the order Write produced them, because nothing in the stream
    /// marks field boundaries. If a single read were out of place, every later field would decode
    /// from the wrong bytes.
    /// </summary>
    public static ConfPetStar Read(System.IO.BinaryReader o) {
        // BinaryReader.ReadBoolean treats any nonzero byte as true. A false flag consumes one byte
        // and yields null, and no field bytes follow it. A stream that ends early makes the reader
        // throw EndOfStreamException, leaving no partial record.
        if (!o.ReadBoolean()) return null;
        ConfPetStar ret = new ConfPetStar();
        // Fields are read in alphabetical order of their names, from add_panning_slots through
        // skill_id. A new field must take the same alphabetical slot here, in Write and in
        // LuaWrite.
        ret.add_panning_slots = o.ReadInt32();
        ret.cost = ConfCostSerializer.Read(o);
        ret.desc = StringSerializer.Read(o);
        ret.extra_gfxes = ArrayConfPetStar_ExtraGfxSerializer.Read(o);
        ret.growth_rate = o.ReadSingle();
        ret.id = o.ReadInt32();
        ret.skill_id = o.ReadInt32();
        return ret;
    }
    
    /// <summary>
    /// Produces the layout Read expects: the flag, an int32, the cost record, the string, the gfx
    /// array, a float and two int32 values. The fixed-size parts alone take 1 + 4 + 4 + 4 + 4 = 17
    /// bytes, plus whatever the nested serializers emit.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfPetStar d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.add_panning_slots);
        ConfCostSerializer.Write(o, d.cost);
        StringSerializer.Write(o, d.desc);
        ArrayConfPetStar_ExtraGfxSerializer.Write(o, d.extra_gfxes);
        o.Write(d.growth_rate);
        o.Write(d.id);
        o.Write(d.skill_id);
    }
    
}

// Serializer for ConfPetStar_ExtraGfx
public class ConfPetStar_ExtraGfxSerializer : IConfigSerializer {
    
    /// <summary>
    /// The LuaWrite counterpart for the nested ExtraGfx type writes bone, then bundle, both through
    /// StringSerializer.LuaWrite.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfPetStar.ExtraGfx d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.LuaWrite(o, d.bone);
        StringSerializer.LuaWrite(o, d.bundle);
    }
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfPetStar.ExtraGfx)(o)));
    }
    
    /// <summary>
    /// Each element of extra_gfxes is decoded here. Its layout is the flag, then the bone string,
    /// then the bundle string.
    /// </summary>
    public static ConfPetStar.ExtraGfx Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfPetStar.ExtraGfx ret = new ConfPetStar.ExtraGfx();
        ret.bone = StringSerializer.Read(o);
        ret.bundle = StringSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// Must keep bone before bundle. Both are strings, so swapping them would still read back
    /// without error but with the two values exchanged.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfPetStar.ExtraGfx d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.bone);
        StringSerializer.Write(o, d.bundle);
    }
    
}

// Serializer for ConfPlatformCharge
public class ConfPlatformChargeSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfPlatformCharge)(o)));
    }
    
    /// <summary>
    /// Both arrays share one serializer, so only their position tells android_charges from
    /// ios_charges. Reversing the order in Read or Write would quietly swap the two platforms'
    /// data.
    /// </summary>
    public static ConfPlatformCharge Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfPlatformCharge ret = new ConfPlatformCharge();
        ret.android_charges = ArrayConfChannelChargeSerializer.Read(o);
        ret.ios_charges = ArrayConfChannelChargeSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// Writes android_charges first, matching the order Read uses.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfPlatformCharge d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfChannelChargeSerializer.Write(o, d.android_charges);
        ArrayConfChannelChargeSerializer.Write(o, d.ios_charges);
    }
    
}

// Serializer for ConfPopupTransformStatus
public class ConfPopupTransformStatusSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfPopupTransformStatus)(o)));
    }
    
    /// <summary>
    /// Layout is the flag, a 4-byte id, and then the status string.
    /// </summary>
    public static ConfPopupTransformStatus Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfPopupTransformStatus ret = new ConfPopupTransformStatus();
        ret.id = o.ReadInt32();
        ret.status = StringSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// Must write id before status. Read expects the int32 ahead of the string.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfPopupTransformStatus d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.id);
        StringSerializer.Write(o, d.status);
    }
    
}

// Serializer for ConfPrefabQuality
public class ConfPrefabQualitySerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfPrefabQuality)(o)));
    }
    
    /// <summary>
    /// Reads thirteen enum fields, each stored as an int32. A present record is therefore 1 + 13 ×
    /// 4 = 53 bytes. The cast accepts any int32, including values that match no named PrefabQuality
    /// member, and nothing checks the range.
    /// </summary>
    public static ConfPrefabQuality Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfPrefabQuality ret = new ConfPrefabQuality();
        ret.coop_avatar = ((PrefabQuality)(o.ReadInt32()));
        ret.coop_more_monster = ((PrefabQuality)(o.ReadInt32()));
        ret.coop_more_shadow = ((PrefabQuality)(o.ReadInt32()));
        ret.coop_partner = ((PrefabQuality)(o.ReadInt32()));
        ret.coop_two_boss = ((PrefabQuality)(o.ReadInt32()));
        ret.coop_two_monster = ((PrefabQuality)(o.ReadInt32()));
        ret.coop_two_shadow = ((PrefabQuality)(o.ReadInt32()));
        ret.pve_avatar = ((PrefabQuality)(o.ReadInt32()));
        ret.pve_boss = ((PrefabQuality)(o.ReadInt32()));
        ret.pve_monster = ((PrefabQuality)(o.ReadInt32()));
        ret.pve_partner = ((PrefabQuality)(o.ReadInt32()));
        ret.pvp_all = ((PrefabQuality)(o.ReadInt32()));
        ret.pvp_monster = ((PrefabQuality)(o.ReadInt32()));
        return ret;
    }
    
    /// <summary>
    /// Each enum is cast to int so it is written as 4 bytes. The thirteen writes must keep the same
    /// order as the reads above, from coop_avatar to pvp_monster.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfPrefabQuality d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(((int)(d.coop_avatar)));
        o.Write(((int)(d.coop_more_monster)));
        o.Write(((int)(d.coop_more_shadow)));
        o.Write(((int)(d.coop_partner)));
        o.Write(((int)(d.coop_two_boss)));
        o.Write(((int)(d.coop_two_monster)));
        o.Write(((int)(d.coop_two_shadow)));
        o.Write(((int)(d.pve_avatar)));
        o.Write(((int)(d.pve_boss)));
        o.Write(((int)(d.pve_monster)));
        o.Write(((int)(d.pve_partner)));
        o.Write(((int)(d.pvp_all)));
        o.Write(((int)(d.pvp_monster)));
    }
    
}

// Serializer for ConfPrestigeLevelInfo
public class ConfPrestigeLevelInfoSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfPrestigeLevelInfo)(o)));
    }
    
    /// <summary>
    /// Here int32 fields sit between variable-length arrays and strings. Their offsets depend on
    /// the lengths of the data before them, so the reads can only go in sequence.
    /// </summary>
    public static ConfPrestigeLevelInfo Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfPrestigeLevelInfo ret = new ConfPrestigeLevelInfo();
        ret.attr_sets = ArrayConfCommonAttrSetPackSerializer.Read(o);
        ret.costs = ArrayConfCostSerializer.Read(o);
        ret.desc = StringSerializer.Read(o);
        ret.level = o.ReadInt32();
        ret.name = StringSerializer.Read(o);
        // passive_skill_ids is read as a nested int32 array. Its encoding is set by
        // ArrayInt32Serializer.
        ret.passive_skill_ids = ArrayInt32Serializer.Read(o);
        ret.point = o.ReadInt32();
        return ret;
    }
    
    /// <summary>
    /// Writes attr_sets, costs, desc, level, name, passive_skill_ids and point, the same order Read
    /// uses.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfPrestigeLevelInfo d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfCommonAttrSetPackSerializer.Write(o, d.attr_sets);
        ArrayConfCostSerializer.Write(o, d.costs);
        StringSerializer.Write(o, d.desc);
        o.Write(d.level);
        StringSerializer.Write(o, d.name);
        ArrayInt32Serializer.Write(o, d.passive_skill_ids);
        o.Write(d.point);
    }
    
}

// Serializer for ConfPrestige
public class ConfPrestigeSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfPrestige)(o)));
    }
    
    /// <summary>
    /// Shares the attr_sets and costs array serializers with ConfPrestigeLevelInfo, but the order
    /// differs. Here the two ints come between attr_sets and upgrade_costs.
    /// </summary>
    public static ConfPrestige Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfPrestige ret = new ConfPrestige();
        ret.attr_sets = ArrayConfCommonAttrSetPackSerializer.Read(o);
        ret.id = o.ReadInt32();
        ret.point = o.ReadInt32();
        ret.upgrade_costs = ArrayConfCostSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// upgrade_costs is written last, after id and point, matching Read.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfPrestige d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfCommonAttrSetPackSerializer.Write(o, d.attr_sets);
        o.Write(d.id);
        o.Write(d.point);
        ArrayConfCostSerializer.Write(o, d.upgrade_costs);
    }
    
}

// Serializer for ConfPrestigeUpgrade
public class ConfPrestigeUpgradeSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfPrestigeUpgrade)(o)));
    }
    
    /// <summary>
    /// level_infos is an array of ConfPrestigeLevelInfo, so reading one upgrade also runs that
    /// class's Read layout for each level entry.
    /// </summary>
    public static ConfPrestigeUpgrade Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfPrestigeUpgrade ret = new ConfPrestigeUpgrade();
        ret.id = o.ReadInt32();
        ret.level_infos = ArrayConfPrestigeLevelInfoSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// Writes id first, then hands the whole level_infos array to its array serializer.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfPrestigeUpgrade d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.id);
        ArrayConfPrestigeLevelInfoSerializer.Write(o, d.level_infos);
    }
    
}

// Serializer for ConfProbableDrops
public class ConfProbableDropsSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfProbableDrops)(o)));
    }
    
    /// <summary>
    /// The record has a fixed 9-byte form. For probability 50 and random_drop_id 7 the bytes are
    /// 01, then 32 00 00 00, then 07 00 00 00, since BinaryReader reads int32 in little-endian
    /// order.
    /// </summary>
    public static ConfProbableDrops Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfProbableDrops ret = new ConfProbableDrops();
        ret.probability = o.ReadInt32();
        ret.random_drop_id = o.ReadInt32();
        return ret;
    }
    
    /// <summary>
    /// probability is written before random_drop_id. Both are int32, so swapping them would swap
    /// the values without any error.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfProbableDrops d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.probability);
        o.Write(d.random_drop_id);
    }
    
}

// Serializer for ConfProtocolData
public class ConfProtocolDataSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((LANRAREL.Common.ConfProtocolData)(o)));
    }
    
    /// <summary>
    /// The record type lives in the LANRAREL.Common namespace, not in this one. The layout is name,
    /// then type, then vars.
    /// </summary>
    public static LANRAREL.Common.ConfProtocolData Read(System.IO.BinaryReader o) {
        // Unlike ConfProtocol, there is no leading maxsize int, so a ConfProtocolData record
        // cannot be read with ConfProtocolSerializer.Read or the reverse without misaligning the
        // stream.
        if (!o.ReadBoolean()) return null;
        LANRAREL.Common.ConfProtocolData ret = new LANRAREL.Common.ConfProtocolData();
        ret.name = StringSerializer.Read(o);
        ret.type = o.ReadInt32();
        ret.vars = ArrayProtocolVarSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// Writes name, type and vars in that order, and vars goes through the same array serializer
    /// ConfProtocol uses.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, LANRAREL.Common.ConfProtocolData d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.name);
        o.Write(d.type);
        ArrayProtocolVarSerializer.Write(o, d.vars);
    }
    
}

// Serializer for ConfProtocol
public class ConfProtocolSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((LANRAREL.Common.ConfProtocol)(o)));
    }
    
    /// <summary>
    /// Adds maxsize as a 4-byte int ahead of the fields ConfProtocolData has. Everything after it
    /// is shifted by those four bytes compared with ConfProtocolData.
    /// </summary>
    public static LANRAREL.Common.ConfProtocol Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        LANRAREL.Common.ConfProtocol ret = new LANRAREL.Common.ConfProtocol();
        ret.maxsize = o.ReadInt32();
        ret.name = StringSerializer.Read(o);
        ret.type = o.ReadInt32();
        ret.vars = ArrayProtocolVarSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// maxsize must come first here, to match Read.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, LANRAREL.Common.ConfProtocol d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.maxsize);
        StringSerializer.Write(o, d.name);
        o.Write(d.type);
        ArrayProtocolVarSerializer.Write(o, d.vars);
    }
    
}

// Serializer for ConfProtocols
public class ConfProtocolsSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfProtocols)(o)));
    }
    
    /// <summary>
    /// Reads the whole protocol table: first the ConfProtocol array, then the ConfProtocolData
    /// array, each element using the layouts defined above.
    /// </summary>
    public static ConfProtocols Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfProtocols ret = new ConfProtocols();
        ret.protocol = ArrayConfProtocolSerializer.Read(o);
        ret.protocoldata = ArrayConfProtocolDataSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// protocol must be written before protocoldata. The two array types differ, so reversing them
    /// would break decoding rather than silently swap the data.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfProtocols d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfProtocolSerializer.Write(o, d.protocol);
        ArrayConfProtocolDataSerializer.Write(o, d.protocoldata);
    }
    
}

// Serializer for ConfRaffle
public class ConfRaffleSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRaffle)(o)));
    }
    
    /// <summary>
    /// costs, specialCost and topCost all use ArrayConfCostSerializer, so only their position tells
    /// them apart. raffleType, an enum stored as int32, sits between costs and sections.
    /// </summary>
    public static ConfRaffle Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRaffle ret = new ConfRaffle();
        ret.costs = ArrayConfCostSerializer.Read(o);
        ret.raffleType = ((RaffleType)(o.ReadInt32()));
        ret.sections = ArrayConfRaffle_ConfRaffleSectionSerializer.Read(o);
        ret.specialCost = ArrayConfCostSerializer.Read(o);
        ret.topCost = ArrayConfCostSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// Keeps alphabetical field order: costs, raffleType, sections, specialCost, topCost. The same
    /// order must hold in Read.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRaffle d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfCostSerializer.Write(o, d.costs);
        o.Write(((int)(d.raffleType)));
        ArrayConfRaffle_ConfRaffleSectionSerializer.Write(o, d.sections);
        ArrayConfCostSerializer.Write(o, d.specialCost);
        ArrayConfCostSerializer.Write(o, d.topCost);
    }
    
}

// Serializer for ConfRaffle_ConfRaffleSection
public class ConfRaffle_ConfRaffleSectionSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRaffle.ConfRaffleSection)(o)));
    }
    
    /// <summary>
    /// items is a single ConfBonus record, not an array. It comes between the color enum and the
    /// two int32 fields randRate and sectionCount.
    /// </summary>
    public static ConfRaffle.ConfRaffleSection Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRaffle.ConfRaffleSection ret = new ConfRaffle.ConfRaffleSection();
        ret.color = ((RaffleColorType)(o.ReadInt32()));
        ret.items = ConfBonusSerializer.Read(o);
        ret.randRate = o.ReadInt32();
        ret.sectionCount = o.ReadInt32();
        return ret;
    }
    
    /// <summary>
    /// color is cast to int for a 4-byte write, and Read casts it back to RaffleColorType without a
    /// range check.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRaffle.ConfRaffleSection d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(((int)(d.color)));
        ConfBonusSerializer.Write(o, d.items);
        o.Write(d.randRate);
        o.Write(d.sectionCount);
    }
    
}

// Serializer for ConfRandomBonus
public class ConfRandomBonusSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRandomBonus)(o)));
    }
    
    /// <summary>
    /// The bonus record comes first and weight last, so weight can only be found after the nested
    /// bonus bytes.
    /// </summary>
    public static ConfRandomBonus Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRandomBonus ret = new ConfRandomBonus();
        ret.bonus = ConfBonusSerializer.Read(o);
        ret.weight = o.ReadInt32();
        return ret;
    }
    
    /// <summary>
    /// Writes the nested bonus and then the int32 weight.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRandomBonus d) {
        o.Write(d != null);
        if (d == null) return;
        ConfBonusSerializer.Write(o, d.bonus);
        o.Write(d.weight);
    }
    
}

// Serializer for ConfRandomDropAward
public class ConfRandomDropAwardSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRandomDropAward)(o)));
    }
    
    /// <summary>
    /// awards is an array of ConfRandomBonus, so each element is a flag, a bonus and a weight, and
    /// id follows the whole array.
    /// </summary>
    public static ConfRandomDropAward Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRandomDropAward ret = new ConfRandomDropAward();
        ret.awards = ArrayConfRandomBonusSerializer.Read(o);
        ret.id = o.ReadInt32();
        return ret;
    }
    
    /// <summary>
    /// Writes awards before id, matching Read.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRandomDropAward d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfRandomBonusSerializer.Write(o, d.awards);
        o.Write(d.id);
    }
    
}

// Serializer for ConfRandomDungeonFightPowerMatch
public class ConfRandomDungeonFightPowerMatchSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((Metadata.ConfRandomDungeonFightPowerMatch)(o)));
    }
    
    /// <summary>
    /// fight_power is a 64-bit value read with ReadInt64. A present record is 1 + 8 + 4 + 4 = 17
    /// bytes. Reading it as an int32 would leave four bytes behind and shift id and monster_level.
    /// </summary>
    public static Metadata.ConfRandomDungeonFightPowerMatch Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        Metadata.ConfRandomDungeonFightPowerMatch ret = new Metadata.ConfRandomDungeonFightPowerMatch();
        ret.fight_power = o.ReadInt64();
        ret.id = o.ReadInt32();
        ret.monster_level = o.ReadInt32();
        return ret;
    }
    
    /// <summary>
    /// d.fight_power goes to the Int64 overload of BinaryWriter.Write only if its declared type is
    /// long. Read expects eight bytes here.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, Metadata.ConfRandomDungeonFightPowerMatch d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.fight_power);
        o.Write(d.id);
        o.Write(d.monster_level);
    }
    
}

// Serializer for ConfRange
public class ConfRangeSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRange)(o)));
    }
    
    /// <summary>
    /// max is stored before min. For max 10 and min 1 the 9 bytes are 01, 0A 00 00 00, 01 00 00 00.
    /// </summary>
    public static ConfRange Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRange ret = new ConfRange();
        ret.max = o.ReadInt32();
        ret.min = o.ReadInt32();
        return ret;
    }
    
    /// <summary>
    /// Write keeps max ahead of min. Nothing here checks that min is at most max.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRange d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.max);
        o.Write(d.min);
    }
    
}

// Serializer for ConfRankingListItem
public class ConfRankingListItemSerializer : IConfigSerializer {
    
    /// <summary>
    /// Uses LuaWrite for desc and subItems. subItems goes through the RankingType array serializer,
    /// not a record serializer.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfRankingListItem d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.LuaWrite(o, d.desc);
        ArrayRankingTypeSerializer.LuaWrite(o, d.subItems);
    }
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRankingListItem)(o)));
    }
    
    /// <summary>
    /// Reads desc, then the subItems array, with the same serializers Write uses.
    /// </summary>
    public static ConfRankingListItem Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRankingListItem ret = new ConfRankingListItem();
        ret.desc = StringSerializer.Read(o);
        ret.subItems = ArrayRankingTypeSerializer.Read(o);
        return ret;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfRankingListItem d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.desc);
        ArrayRankingTypeSerializer.Write(o, d.subItems);
    }
    
}

// Serializer for ConfRankingList
public class ConfRankingListSerializer : IConfigSerializer {
    
    /// <summary>
    /// Writes both item arrays through ArrayConfRankingListItemSerializer.LuaWrite, which can reach
    /// the LuaWrite method of ConfRankingListItemSerializer above. The four int32 fields sit
    /// between the two arrays, in alphabetical name order.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfRankingList d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.expire_time_seconds);
        ArrayConfRankingListItemSerializer.LuaWrite(o, d.rankingListItems);
        o.Write(d.require_level);
        o.Write(d.return_list_num);
        o.Write(d.total_rank_num);
        ArrayConfRankingListItemSerializer.LuaWrite(o, d.worldRankingListItems);
    }
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRankingList)(o)));
    }
    
    /// <summary>
    /// rankingListItems and worldRankingListItems share one serializer and differ only by position:
    /// the first comes right after expire_time_seconds, the second after total_rank_num.
    /// </summary>
    public static ConfRankingList Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRankingList ret = new ConfRankingList();
        ret.expire_time_seconds = o.ReadInt32();
        ret.rankingListItems = ArrayConfRankingListItemSerializer.Read(o);
        ret.require_level = o.ReadInt32();
        ret.return_list_num = o.ReadInt32();
        ret.total_rank_num = o.ReadInt32();
        ret.worldRankingListItems = ArrayConfRankingListItemSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// Must keep the same six-field order as Read and LuaWrite.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRankingList d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.expire_time_seconds);
        ArrayConfRankingListItemSerializer.Write(o, d.rankingListItems);
        o.Write(d.require_level);
        o.Write(d.return_list_num);
        o.Write(d.total_rank_num);
        ArrayConfRankingListItemSerializer.Write(o, d.worldRankingListItems);
    }
    
}

// Serializer for ConfRankingListSubItem
public class ConfRankingListSubItemSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRankingListSubItem)(o)));
    }
    
    /// <summary>
    /// isCrossServer is a single byte in the middle of the record, read with ReadBoolean. The enum
    /// type field comes last as an int32.
    /// </summary>
    public static ConfRankingListSubItem Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRankingListSubItem ret = new ConfRankingListSubItem();
        ret.desc = StringSerializer.Read(o);
        ret.innerFieldNames = ArrayStringSerializer.Read(o);
        ret.isCrossServer = o.ReadBoolean();
        ret.outerFieldNames = ArrayStringSerializer.Read(o);
        ret.rankCount = o.ReadInt32();
        ret.showCount = o.ReadInt32();
        ret.tipDesc = StringSerializer.Read(o);
        ret.type = ((RankingType)(o.ReadInt32()));
        return ret;
    }
    
    /// <summary>
    /// innerFieldNames and outerFieldNames use the same string-array serializer, so their order is
    /// what tells them apart on read.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRankingListSubItem d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.desc);
        ArrayStringSerializer.Write(o, d.innerFieldNames);
        o.Write(d.isCrossServer);
        ArrayStringSerializer.Write(o, d.outerFieldNames);
        o.Write(d.rankCount);
        o.Write(d.showCount);
        StringSerializer.Write(o, d.tipDesc);
        o.Write(((int)(d.type)));
    }
    
}

// Serializer for ConfRealFightAttributeBuff
public class ConfRealFightAttributeBuffSerializer : IConfigSerializer {
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRealFightAttributeBuff)(o)));
    }
    
    /// <summary>
    /// A present record is 10 bytes: the flag, the isRelative byte, the 4-byte RealAttributeType
    /// enum and the 4-byte single value.
    /// </summary>
    public static ConfRealFightAttributeBuff Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRealFightAttributeBuff ret = new ConfRealFightAttributeBuff();
        ret.isRelative = o.ReadBoolean();
        ret.type = ((RealAttributeType)(o.ReadInt32()));
        ret.value = o.ReadSingle();
        return ret;
    }
    
    /// <summary>
    /// Writes isRelative, the enum as an int, and the float value, in the order Read expects.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRealFightAttributeBuff d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.isRelative);
        o.Write(((int)(d.type)));
        o.Write(d.value);
    }
    
}

// Serializer for ConfRegulation
public class ConfRegulationSerializer : IConfigSerializer {
    
    /// <summary>
    /// The ui field is cast to int and written directly, just as in Write. Only details, title,
    /// ui_icon and ui_name go through LuaWrite variants.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfRegulation d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfRegulation_DetailItemSerializer.LuaWrite(o, d.details);
        o.Write(d.needShow);
        StringSerializer.LuaWrite(o, d.title);
        o.Write(((int)(d.ui)));
        StringSerializer.LuaWrite(o, d.ui_icon);
        StringSerializer.LuaWrite(o, d.ui_name);
    }
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRegulation)(o)));
    }
    
    /// <summary>
    /// ui is read as an int32 and cast to CmdID. Any value is accepted, including one with no named
    /// member.
    /// </summary>
    public static ConfRegulation Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRegulation ret = new ConfRegulation();
        ret.details = ArrayConfRegulation_DetailItemSerializer.Read(o);
        ret.needShow = o.ReadBoolean();
        ret.title = StringSerializer.Read(o);
        ret.ui = ((CmdID)(o.ReadInt32()));
        ret.ui_icon = StringSerializer.Read(o);
        ret.ui_name = StringSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// Writes details, needShow, title, ui, ui_icon and ui_name, matching both Read and LuaWrite.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRegulation d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfRegulation_DetailItemSerializer.Write(o, d.details);
        o.Write(d.needShow);
        StringSerializer.Write(o, d.title);
        o.Write(((int)(d.ui)));
        StringSerializer.Write(o, d.ui_icon);
        StringSerializer.Write(o, d.ui_name);
    }
    
}

// Serializer for ConfRegulation_DetailItem
public class ConfRegulation_DetailItemSerializer : IConfigSerializer {
    
    /// <summary>
    /// Writes desc and then title through StringSerializer.LuaWrite, the same order as Write.
    /// </summary>
    public static void LuaWrite(System.IO.BinaryWriter o, ConfRegulation.DetailItem d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.LuaWrite(o, d.desc);
        StringSerializer.LuaWrite(o, d.title);
    }
    
    public ConfigFieldInfo[] Fields {
        get { return null; }
    }
    
    object IConfigSerializer.Read(System.IO.BinaryReader reader) {
        return Read(reader);
    }
    
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
        Write(writer, ((ConfRegulation.DetailItem)(o)));
    }
    
    /// <summary>
    /// Each entry of ConfRegulation.details is decoded here as the flag, the desc string and the
    /// title string.
    /// </summary>
    public static ConfRegulation.DetailItem Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfRegulation.DetailItem ret = new ConfRegulation.DetailItem();
        ret.desc = StringSerializer.Read(o);
        ret.title = StringSerializer.Read(o);
        return ret;
    }
    
    /// <summary>
    /// desc must come before title. Both are strings, so a swap would go unnoticed and exchange the
    /// two texts on read.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfRegulation.DetailItem d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.desc);
        StringSerializer.Write(o, d.title);
    }
    
}

}

#pragma warning restore 1591
