/*
 * Serializes faction config records to and from a BinaryWriter or BinaryReader, with one
 * serializer class per record type. Every record starts with a bool presence flag: false stands
 * for null and ends the record, and true is followed by the fields in alphabetical order of their
 * names. Enums are stored as Int32, strings go through StringSerializer, and arrays and nested
 * records go through their own serializers. Nothing in the stream marks where a field ends, so
 * each Read must consume bytes in exactly the order its Write emits them. All but the two
 * reinforce serializers implement IConfigSerializer by forwarding to their static methods.
 */
using UnityEngine;
using System.IO;
using CALTAVIA;
using System.Xml.Serialization;
namespace CALTAVIA.Generated {
/// <summary>
/// Holds only the pages array, so everything after the presence flag is laid out by
/// ArrayConfFactionCabinPageSerializer.
/// </summary>
public class ConfFactionAircraftDisplaySerializer : IConfigSerializer
{
    /// <summary>
    /// Returns null rather than a field list, so code working through the interface gets no
    /// per-field metadata from this serializer; every serializer here does the same.
    /// </summary>
    public ConfigFieldInfo[] Fields
    {
        get
        {
            return null;
        }
    }
    /// <summary>
    /// Each interface member passes straight to the static overload, so callers holding only an
    /// IConfigSerializer get the same bytes as a direct static call.
    /// </summary>
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
        return Read(reader);
    }
    /// <summary>
    /// The cast throws InvalidCastException if the object is of another type. A null reference
    /// passes the cast and is written as a lone false flag.
    /// </summary>
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
        Write(writer, (ConfFactionAircraftDisplay)o);
    }
    public static ConfFactionAircraftDisplay Read(BinaryReader o)
    {
        // Write emits a one-byte false for null and stops, so on false nothing else belongs to
        // this record.
        if (!o.ReadBoolean()) return null;
        ConfFactionAircraftDisplay d = new ConfFactionAircraftDisplay();
        d.pages = ArrayConfFactionCabinPageSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionAircraftDisplay d)
    {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfFactionCabinPageSerializer.Write(o, d.pages);
    }
}
/// <summary>
/// Uses the same layout as the foreground serializer: a 4-byte id followed by the sprite string.
/// Nothing in the bytes tells a background record from a foreground one, so the caller must know
/// which type it is reading.
/// </summary>
public class ConfFactionBadgeSpriteBackgroundSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionBadgeSpriteBackground)o);
    }
    public static ConfFactionBadgeSpriteBackground Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionBadgeSpriteBackground d = new ConfFactionBadgeSpriteBackground();
        // The id is read before the sprite because Write emits it first; swapping these two lines
        // would read string bytes as the id.
        d.id = o.ReadInt32();
        d.sprite = StringSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionBadgeSpriteBackground d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.id);
        StringSerializer.Write(o, d.sprite);
    }
}
/// <summary>
/// Mirrors the background serializer byte for byte, so the two cannot be told apart from the stream
/// alone.
/// </summary>
public class ConfFactionBadgeSpriteForegroundSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionBadgeSpriteForeground)o);
    }
    public static ConfFactionBadgeSpriteForeground Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionBadgeSpriteForeground d = new ConfFactionBadgeSpriteForeground();
        d.id = o.ReadInt32();
        d.sprite = StringSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionBadgeSpriteForeground d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.id);
        StringSerializer.Write(o, d.sprite);
    }
}
/// <summary>
/// Mixes 4-byte ints, a 4-byte float and strings, in the same order in Read and Write.
/// </summary>
public class ConfFactionBossConstSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionBossConst)o);
    }
    public static ConfFactionBossConst Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionBossConst d = new ConfFactionBossConst();
        d.dungeon_over_time = o.ReadInt32();
        d.new_player_enter_tip = StringSerializer.Read(o);
        // player_damage_show_cd is a float on both sides. An int and a float are both 4 bytes
        // wide, so changing its type on only one side would not shift later fields and would go
        // unnoticed, yet the value would be reinterpreted, for example 1.0f read back as
        // 1065353216.
        d.player_damage_show_cd = o.ReadSingle();
        d.player_damage_tip = StringSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionBossConst d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.dungeon_over_time);
        StringSerializer.Write(o, d.new_player_enter_tip);
        o.Write(d.player_damage_show_cd);
        StringSerializer.Write(o, d.player_damage_tip);
    }
}
/// <summary>
/// The cabins array comes before camera_index. The int therefore starts after a variable-length
/// block, and any change to how cabins are written moves it.
/// </summary>
public class ConfFactionCabinPageSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionCabinPage)o);
    }
    public static ConfFactionCabinPage Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionCabinPage d = new ConfFactionCabinPage();
        d.cabins = ArrayConfFactionCabinSerializer.Read(o);
        d.camera_index = o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionCabinPage d)
    {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfFactionCabinSerializer.Write(o, d.cabins);
        o.Write(d.camera_index);
    }
}
/// <summary>
/// Has three strings and one enum. The enum sits between strings, so its 4 bytes must be read at
/// exactly this point.
/// </summary>
public class ConfFactionCabinSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionCabin)o);
    }
    public static ConfFactionCabin Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionCabin d = new ConfFactionCabin();
        d.business_hour = StringSerializer.Read(o);
        d.display_name = StringSerializer.Read(o);
        // The enum is stored as its Int32 value. The cast back does no range check, so a number
        // with no named member still loads as that raw value.
        d.funtionality = (FactionCabinFunctionality)o.ReadInt32();
        d.icon_sprite = StringSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionCabin d)
    {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.business_hour);
        StringSerializer.Write(o, d.display_name);
        // The explicit int cast pins the width at 4 bytes to match ReadInt32, whatever the enum's
        // declared underlying type is.
        o.Write((int)d.funtionality);
        StringSerializer.Write(o, d.icon_sprite);
    }
}
/// <summary>
/// The largest record here. Three cost arrays are interleaved with about two dozen ints, two enums,
/// a string and a trailing float. Adding, removing or reordering a field in only Read or only Write
/// shifts every later value, and the mistake often surfaces only as wrong numbers rather than an
/// exception.
/// </summary>
public class ConfFactionConstSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionConst)o);
    }
    public static ConfFactionConst Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionConst d = new ConfFactionConst();
        d.auto_abdication_in_days = o.ReadInt32();
        d.auto_denial_in_mins = o.ReadInt32();
        d.auto_extinction_in_days = o.ReadInt32();
        // change_badge_cost, founding_costs and renaming_costs each go through
        // ArrayConfCostSerializer, so their lengths vary and every field after them sits at a
        // data-dependent offset.
        d.change_badge_cost = ArrayConfCostSerializer.Read(o);
        // Read as a raw Int32 and cast, so any integer is accepted as a FactionApplyOperationType.
        d.default_apply_type = (FactionApplyOperationType)o.ReadInt32();
        d.default_min_join_level = o.ReadInt32();
        d.default_notice = StringSerializer.Read(o);
        d.donation_reward_count = o.ReadInt32();
        d.founding_costs = ArrayConfCostSerializer.Read(o);
        d.main_city_stage_id = o.ReadInt32();
        d.main_city_wormhole_ordinal = o.ReadInt32();
        d.max_bulletin_text_length = o.ReadInt32();
        d.max_log_entries = o.ReadInt32();
        d.max_name_length = o.ReadInt32();
        d.max_notification_stash_depth = o.ReadInt32();
        d.max_notifications_daily = o.ReadInt32();
        d.max_pengding_applications = o.ReadInt32();
        d.max_simultaneous_filed_applications = o.ReadInt32();
        d.min_level_to_file_in_member_application = o.ReadInt32();
        d.min_level_to_found_new = o.ReadInt32();
        d.min_name_length = o.ReadInt32();
        d.min_vip_level_to_enable_deluxe_donation = o.ReadInt32();
        d.quit_penalty_cooldown_in_minutes = o.ReadInt32();
        d.quit_penalty_effective_from_level = o.ReadInt32();
        // The chat channel is an enum stored as Int32, following the same rule as
        // default_apply_type.
        d.recruit_broadcast_channel = (ChatChannel)o.ReadInt32();
        d.recruitment_advertisement_interval = o.ReadInt32();
        d.renaming_costs = ArrayConfCostSerializer.Read(o);
        d.territory_stage_exit_ordinal = o.ReadInt32();
        d.territory_stage_id = o.ReadInt32();
        // The only float in this record. It is last in both Read and Write, so the reader must end
        // exactly 4 bytes after territory_stage_id.
        d.update_training_interval = o.ReadSingle();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionConst d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.auto_abdication_in_days);
        o.Write(d.auto_denial_in_mins);
        o.Write(d.auto_extinction_in_days);
        ArrayConfCostSerializer.Write(o, d.change_badge_cost);
        o.Write((int)d.default_apply_type);
        o.Write(d.default_min_join_level);
        StringSerializer.Write(o, d.default_notice);
        o.Write(d.donation_reward_count);
        ArrayConfCostSerializer.Write(o, d.founding_costs);
        o.Write(d.main_city_stage_id);
        o.Write(d.main_city_wormhole_ordinal);
        o.Write(d.max_bulletin_text_length);
        o.Write(d.max_log_entries);
        o.Write(d.max_name_length);
        o.Write(d.max_notification_stash_depth);
        o.Write(d.max_notifications_daily);
        o.Write(d.max_pengding_applications);
        o.Write(d.max_simultaneous_filed_applications);
        o.Write(d.min_level_to_file_in_member_application);
        o.Write(d.min_level_to_found_new);
        o.Write(d.min_name_length);
        o.Write(d.min_vip_level_to_enable_deluxe_donation);
        o.Write(d.quit_penalty_cooldown_in_minutes);
        o.Write(d.quit_penalty_effective_from_level);
        o.Write((int)d.recruit_broadcast_channel);
        o.Write(d.recruitment_advertisement_interval);
        ArrayConfCostSerializer.Write(o, d.renaming_costs);
        o.Write(d.territory_stage_exit_ordinal);
        o.Write(d.territory_stage_id);
        o.Write(d.update_training_interval);
    }
}
/// <summary>
/// Embeds two single records, a bonus and a tip, through their own serializers. Each brings its own
/// presence flag, so a null bunus_every_got or tip costs one false byte and the following fields
/// stay aligned.
/// </summary>
public class ConfFactionDiamondGamblingConstSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionDiamondGamblingConst)o);
    }
    public static ConfFactionDiamondGamblingConst Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionDiamondGamblingConst d = new ConfFactionDiamondGamblingConst();
        // The nested bonus is read first because its bytes come directly after this record's flag;
        // duration_time and qualityId follow whatever length it takes.
        d.bunus_every_got = ConfBonusSerializer.Read(o);
        d.duration_time = o.ReadInt32();
        d.qualityId = o.ReadInt32();
        d.tip = ConfFortuneTipsConst_TipsSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionDiamondGamblingConst d)
    {
        o.Write(d != null);
        if (d == null) return;
        ConfBonusSerializer.Write(o, d.bunus_every_got);
        o.Write(d.duration_time);
        o.Write(d.qualityId);
        ConfFortuneTipsConst_TipsSerializer.Write(o, d.tip);
    }
}
/// <summary>
/// Holds a bonus array, a bitmask enum and a qualification threshold.
/// </summary>
public class ConfFactionDonationRewardSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionDonationReward)o);
    }
    public static ConfFactionDonationReward Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionDonationReward d = new ConfFactionDonationReward();
        d.bonuses = ArrayConfBonusSerializer.Read(o);
        // The bitmask is stored as its combined integer value, so flags 1 and 4 set together are
        // written as 5 and restored as the same combination.
        d.order = (FactionDonationRewardBitmask)o.ReadInt32();
        d.qualification_value = o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionDonationReward d)
    {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfBonusSerializer.Write(o, d.bonuses);
        o.Write((int)d.order);
        o.Write(d.qualification_value);
    }
}
/// <summary>
/// Bonuses and costs are both arrays, written back to back before the three ints; the level enum
/// comes last.
/// </summary>
public class ConfFactionDonationSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionDonation)o);
    }
    public static ConfFactionDonation Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionDonation d = new ConfFactionDonation();
        d.bonuses = ArrayConfBonusSerializer.Read(o);
        d.costs = ArrayConfCostSerializer.Read(o);
        d.donation_value_increment = o.ReadInt32();
        d.faction_fund_increment = o.ReadInt32();
        d.level = (FactionDonationLevel)o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionDonation d)
    {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfBonusSerializer.Write(o, d.bonuses);
        ArrayConfCostSerializer.Write(o, d.costs);
        o.Write(d.donation_value_increment);
        o.Write(d.faction_fund_increment);
        o.Write((int)d.level);
    }
}
/// <summary>
/// Has two enums of different types, two strings, an int and an array of upgrade requirements.
/// Every element of that array is itself a full ConfFactionFacilityUpgradeRequirement record with
/// its own flag.
/// </summary>
public class ConfFactionFacilitySerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionFacility)o);
    }
    public static ConfFactionFacility Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionFacility d = new ConfFactionFacility();
        d.facility_type = (FactionFacilityType)o.ReadInt32();
        d.icon_path = StringSerializer.Read(o);
        // jump_type belongs to the enum nested in ConfObtainWay. It is still stored as a plain
        // Int32, so the two enum fields in this record share one encoding.
        d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
        d.name = StringSerializer.Read(o);
        d.unlock_level = o.ReadInt32();
        d.upgrade_requirements = ArrayConfFactionFacilityUpgradeRequirementSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionFacility d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write((int)d.facility_type);
        StringSerializer.Write(o, d.icon_path);
        o.Write((int)d.jump_type);
        StringSerializer.Write(o, d.name);
        o.Write(d.unlock_level);
        ArrayConfFactionFacilityUpgradeRequirementSerializer.Write(o, d.upgrade_requirements);
    }
}
/// <summary>
/// A fixed-size record: a 1-byte flag, a 4-byte facility type and a 4-byte level, 9 bytes in all
/// when present and 1 byte when null.
/// </summary>
public class ConfFactionFacilityUpgradeLevelRequirementSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionFacilityUpgradeLevelRequirement)o);
    }
    /// <summary>
    /// Emits exactly the same bytes as Write, so a stream produced by LuaWrite can be read back by
    /// Read.
    /// </summary>
    public static void LuaWrite(BinaryWriter o, ConfFactionFacilityUpgradeLevelRequirement d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write((int)d.facility_type);
        o.Write(d.level_required);
    }
    public static ConfFactionFacilityUpgradeLevelRequirement Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionFacilityUpgradeLevelRequirement d = new ConfFactionFacilityUpgradeLevelRequirement();
        d.facility_type = (FactionFacilityType)o.ReadInt32();
        d.level_required = o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionFacilityUpgradeLevelRequirement d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write((int)d.facility_type);
        o.Write(d.level_required);
    }
}
/// <summary>
/// Nests an array of level requirements between a string and two ints, which gives a three-level
/// structure of facility, upgrade requirement and level requirement.
/// </summary>
public class ConfFactionFacilityUpgradeRequirementSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionFacilityUpgradeRequirement)o);
    }
    /// <summary>
    /// Keeps Write's field order but sends description and the nested array through their LuaWrite
    /// variants. Its output therefore matches Write only as far as StringSerializer.LuaWrite and
    /// the array LuaWrite match their Write counterparts.
    /// </summary>
    public static void LuaWrite(BinaryWriter o, ConfFactionFacilityUpgradeRequirement d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.construction_time_in_seconds);
        StringSerializer.LuaWrite(o, d.description);
        ArrayConfFactionFacilityUpgradeLevelRequirementSerializer.LuaWrite(o, d.facility_level_requirements);
        o.Write(d.faction_fund_cost);
        o.Write(d.level);
    }
    public static ConfFactionFacilityUpgradeRequirement Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionFacilityUpgradeRequirement d = new ConfFactionFacilityUpgradeRequirement();
        d.construction_time_in_seconds = o.ReadInt32();
        d.description = StringSerializer.Read(o);
        // Each element carries its own flag and fixed 8 bytes of fields, as laid out by the level
        // requirement serializer's Read.
        d.facility_level_requirements = ArrayConfFactionFacilityUpgradeLevelRequirementSerializer.Read(o);
        d.faction_fund_cost = o.ReadInt32();
        d.level = o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionFacilityUpgradeRequirement d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.construction_time_in_seconds);
        StringSerializer.Write(o, d.description);
        ArrayConfFactionFacilityUpgradeLevelRequirementSerializer.Write(o, d.facility_level_requirements);
        o.Write(d.faction_fund_cost);
        o.Write(d.level);
    }
}
/// <summary>
/// The only record here with a time span. The duration is written as an 8-byte count of whole
/// seconds.
/// </summary>
public class ConfFactionGamblingAwardQualitySerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionGamblingAwardQuality)o);
    }
    public static ConfFactionGamblingAwardQuality Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionGamblingAwardQuality d = new ConfFactionGamblingAwardQuality();
        // Multiplies the stored count back by 10000000, the inverse of the division in Write. A
        // stored 90 is passed on as 900000000.
        d.duration_time = new CALTAVIA.SerializableTimeSpan(o.ReadInt64() * 10000000L);
        d.gambling_cash_increment = o.ReadInt32();
        d.init_cash_number = o.ReadInt32();
        d.packet_gained_icon_path = StringSerializer.Read(o);
        d.packet_icon_path = StringSerializer.Read(o);
        d.packet_timeout_icon_path = StringSerializer.Read(o);
        d.quality = o.ReadInt32();
        d.quality_name = StringSerializer.Read(o);
        d.vip_limit_max = o.ReadInt32();
        d.vip_limit_min = o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionGamblingAwardQuality d)
    {
        o.Write(d != null);
        if (d == null) return;
        // Integer division truncates toward zero, so sub-second parts are lost. Ticks of 15000000
        // are stored as 1 and come back as 10000000; -15000000 is stored as -1.
        o.Write(d.duration_time.Ticks / 10000000L);
        o.Write(d.gambling_cash_increment);
        o.Write(d.init_cash_number);
        StringSerializer.Write(o, d.packet_gained_icon_path);
        StringSerializer.Write(o, d.packet_icon_path);
        StringSerializer.Write(o, d.packet_timeout_icon_path);
        o.Write(d.quality);
        StringSerializer.Write(o, d.quality_name);
        // vip_limit_max is written before vip_limit_min because of alphabetical order, so code
        // reading the stream must not expect min first.
        o.Write(d.vip_limit_max);
        o.Write(d.vip_limit_min);
    }
}
/// <summary>
/// Two arrays, an enum, a weight and two one-byte bools. The bools are interleaved with 4-byte
/// ints, so byte offsets are irregular.
/// </summary>
public class ConfFactionGamblingAwardWeightingSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionGamblingAwardWeighting)o);
    }
    public static ConfFactionGamblingAwardWeighting Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionGamblingAwardWeighting d = new ConfFactionGamblingAwardWeighting();
        d.award_bonus = ArrayConfBonusSerializer.Read(o);
        // award_gambling_bonus uses a different array serializer from award_bonus, whose elements
        // follow ConfFactionGamblingBonusSerializer's layout.
        d.award_gambling_bonus = ArrayConfFactionGamblingBonusSerializer.Read(o);
        d.award_type = (FactionGamblingAwardType)o.ReadInt32();
        d.award_weighting = o.ReadInt32();
        // ReadBoolean consumes one byte, matching BinaryWriter.Write(bool) on the write side.
        d.echo_in_chat = o.ReadBoolean();
        d.sector_id = o.ReadInt32();
        d.send_record_to_other = o.ReadBoolean();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionGamblingAwardWeighting d)
    {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfBonusSerializer.Write(o, d.award_bonus);
        ArrayConfFactionGamblingBonusSerializer.Write(o, d.award_gambling_bonus);
        o.Write((int)d.award_type);
        o.Write(d.award_weighting);
        o.Write(d.echo_in_chat);
        o.Write(d.sector_id);
        o.Write(d.send_record_to_other);
    }
}
/// <summary>
/// An icon string followed by a 4-byte percentage.
/// </summary>
public class ConfFactionGamblingBonusSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionGamblingBonus)o);
    }
    /// <summary>
    /// Same field order as Write, but the icon goes through StringSerializer.LuaWrite, so the bytes
    /// match Write only if that method matches StringSerializer.Write.
    /// </summary>
    public static void LuaWrite(BinaryWriter o, ConfFactionGamblingBonus d)
    {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.LuaWrite(o, d.awardIcon);
        o.Write(d.awardPercent);
    }
    public static ConfFactionGamblingBonus Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionGamblingBonus d = new ConfFactionGamblingBonus();
        d.awardIcon = StringSerializer.Read(o);
        d.awardPercent = o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionGamblingBonus d)
    {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.awardIcon);
        o.Write(d.awardPercent);
    }
}
/// <summary>
/// The donation rewards array comes first and varies in length; the six ints after it follow in
/// alphabetical order.
/// </summary>
public class ConfFactionLevelSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionLevel)o);
    }
    public static ConfFactionLevel Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionLevel d = new ConfFactionLevel();
        d.donation_rewards = ArrayConfFactionDonationRewardSerializer.Read(o);
        d.level = o.ReadInt32();
        d.max_courtesan_limit = o.ReadInt32();
        d.max_donation_daily = o.ReadInt32();
        d.max_expulsion_times_daily_limit = o.ReadInt32();
        d.max_member_limit = o.ReadInt32();
        d.max_vice_master_limit = o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionLevel d)
    {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfFactionDonationRewardSerializer.Write(o, d.donation_rewards);
        o.Write(d.level);
        o.Write(d.max_courtesan_limit);
        o.Write(d.max_donation_daily);
        o.Write(d.max_expulsion_times_daily_limit);
        o.Write(d.max_member_limit);
        o.Write(d.max_vice_master_limit);
    }
}
/// <summary>
/// Sixteen one-byte permission flags followed by a 4-byte hierarchy enum. A present record is
/// therefore always 1 + 16 + 4 = 21 bytes long, and a null one is 1 byte.
/// </summary>
public class ConfFactionMemberAuthoritySerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionMemberAuthority)o);
    }
    public static ConfFactionMemberAuthority Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionMemberAuthority d = new ConfFactionMemberAuthority();
        // The permission flags are read in alphabetical order. Adding a new can_ flag in the
        // middle of the list on only one side would swap the meanings of every flag after it.
        d.can_abdicate = o.ReadBoolean();
        d.can_apply_war = o.ReadBoolean();
        d.can_appoint = o.ReadBoolean();
        d.can_change_badge = o.ReadBoolean();
        d.can_change_routine_dungeon_settings = o.ReadBoolean();
        d.can_conduct_research = o.ReadBoolean();
        d.can_expel = o.ReadBoolean();
        d.can_modify_bulletin = o.ReadBoolean();
        d.can_participate_in_events = o.ReadBoolean();
        d.can_publish_notification = o.ReadBoolean();
        d.can_quit = o.ReadBoolean();
        d.can_recruit = o.ReadBoolean();
        d.can_remark_others = o.ReadBoolean();
        d.can_remark_self = o.ReadBoolean();
        d.can_rename_faction = o.ReadBoolean();
        d.can_upgrade_faction = o.ReadBoolean();
        // hierarchy is last and is the only non-bool field, so its 4 bytes start at offset 17 of
        // the record.
        d.hierarchy = (FactionMemberHierarchy)o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionMemberAuthority d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.can_abdicate);
        o.Write(d.can_apply_war);
        o.Write(d.can_appoint);
        o.Write(d.can_change_badge);
        o.Write(d.can_change_routine_dungeon_settings);
        o.Write(d.can_conduct_research);
        o.Write(d.can_expel);
        o.Write(d.can_modify_bulletin);
        o.Write(d.can_participate_in_events);
        o.Write(d.can_publish_notification);
        o.Write(d.can_quit);
        o.Write(d.can_recruit);
        o.Write(d.can_remark_others);
        o.Write(d.can_remark_self);
        o.Write(d.can_rename_faction);
        o.Write(d.can_upgrade_faction);
        o.Write((int)d.hierarchy);
    }
}
/// <summary>
/// Not an IConfigSerializer and has no Read, only a LuaWrite that emits a presence flag and then
/// the fields in alphabetical order.
/// </summary>
public class ConfFactionReinforceConstSerializer
{
    public static void LuaWrite(BinaryWriter o, ConfFactionReinforceConst d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.ask_hire_record_interval);
        // The float array goes through ArraySingleSerializer.LuaWrite, so its encoding is whatever
        // that method writes, placed between ask_hire_record_interval and hire_base_count.
        ArraySingleSerializer.LuaWrite(o, d.fixed_salary_rank_factors);
        o.Write(d.hire_base_count);
        o.Write(d.hire_max_range);
        o.Write(d.max_hire_bonus_per_day);
        o.Write(d.max_hire_history_count);
        o.Write(d.max_hire_history_days);
        o.Write(d.refresh_interval);
    }
}
/// <summary>
/// Like the reinforce constants serializer, this offers only LuaWrite and no Read or interface
/// implementation.
/// </summary>
public class ConfFactionReinforceSalarySerializer
{
    public static void LuaWrite(BinaryWriter o, ConfFactionReinforceSalary d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.bonus_per_min);
        o.Write(d.fight_power);
        // The nested bonus and cost are written through their own LuaWrite methods. Each adds its
        // own presence flag and fields before id is written.
        ConfBonusSerializer.LuaWrite(o, d.hire_bonus);
        ConfCostSerializer.LuaWrite(o, d.hire_cost);
        o.Write(d.id);
    }
}
/// <summary>
/// Two ints, a time string, a string array and two icon spacing ints.
/// </summary>
public class ConfFactionResearchConstSerializer : IConfigSerializer
{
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
        Write(writer, (ConfFactionResearchConst)o);
    }
    public static ConfFactionResearchConst Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ConfFactionResearchConst d = new ConfFactionResearchConst();
        d.award_mail = o.ReadInt32();
        // award_time is kept as a string rather than a number, so its format is only interpreted
        // by code that reads this record.
        d.award_time = StringSerializer.Read(o);
        // helps is a variable-length string array, so the two spacing ints that follow start at a
        // data-dependent offset.
        d.helps = ArrayStringSerializer.Read(o);
        d.tech_icon_space_x = o.ReadInt32();
        d.tech_icon_space_y = o.ReadInt32();
        return d;
    }
    public static void Write(BinaryWriter o, ConfFactionResearchConst d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.award_mail);
        StringSerializer.Write(o, d.award_time);
        ArrayStringSerializer.Write(o, d.helps);
        o.Write(d.tech_icon_space_x);
        o.Write(d.tech_icon_space_y);
    }
}
}
