/*
 * Exposes the CALTAVIA.ConfDungeon record to Lua scripts as the library FF.ConfDungeon, with a
 * zero-argument constructor, a type query and one property per record member. Register gives
 * LuaScriptMgr two tables: the Lua-callable functions, and a list of field names, each bound to a
 * static getter and setter defined further down. When a script reads a field, the getter takes the
 * wrapped ConfDungeon from stack slot 1, checks it for null and pushes one converted value. When a
 * script assigns a field, the setter takes the new value from slot 3 and converts it to the
 * member's C# type. The only state kept here is the static classType, and scripts on a Lua state
 * reach these accessors only after Register has run on that state.
 */
using System;
using LuaInterface;
using CALTAVIA;
/// <summary>
/// Every member is static, so no instance of this wrapper is needed; Lua reaches it only through
/// the function references that Register stores, and classType at the bottom is its one field.
/// </summary>
public class FF_ConfDungeonWrap
{
    /// <summary>
    /// L is the native Lua state pointer. Both tables are built fresh on each call and passed to
    /// RegisterLib. The get_ and set_ methods below are exposed to scripts only through the entries
    /// listed here, so a method without an entry is never wired to any Lua name by this
    /// registration.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // The quoted strings are the names scripts call: New is bound to _CreateFF_ConfDungeon and
        // GetClassType to the method that pushes classType. Renaming a string breaks the Lua
        // callers, while renaming the C# method only needs this entry updated.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateFF_ConfDungeon),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each LuaField ties the name scripts index with to one getter and one setter, and that
        // name need not match the C# method name. Name is the only entry whose setter is null, so
        // this wrapper offers read access alone for it. A new ConfDungeon member becomes visible
        // to Lua only once it has an entry here plus a get_ and set_ pair written in the same
        // pattern as the methods below.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("id", get_id, set_id),
            new LuaField("playType", get_playType, set_playType),
            new LuaField("name", get_name, set_name),
            new LuaField("short_name", get_short_name, set_short_name),
            new LuaField("desc", get_desc, set_desc),
            new LuaField("stages", get_stages, set_stages),
            new LuaField("pre_dungeon_id", get_pre_dungeon_id, set_pre_dungeon_id),
            new LuaField("open_role_level", get_open_role_level, set_open_role_level),
            new LuaField("fight_power_suppress_active", get_fight_power_suppress_active, set_fight_power_suppress_active),
            new LuaField("dungeonCosts", get_dungeonCosts, set_dungeonCosts),
            new LuaField("count_limit", get_count_limit, set_count_limit),
            new LuaField("multi_drop_id", get_multi_drop_id, set_multi_drop_id),
            new LuaField("multi_group_drop_id", get_multi_group_drop_id, set_multi_group_drop_id),
            new LuaField("display_drop_items", get_display_drop_items, set_display_drop_items),
            new LuaField("first_pass_drop_items", get_first_pass_drop_items, set_first_pass_drop_items),
            new LuaField("first_pass_suprise_drop_items", get_first_pass_suprise_drop_items, set_first_pass_suprise_drop_items),
            new LuaField("mode", get_mode, set_mode),
            new LuaField("brief_map_path", get_brief_map_path, set_brief_map_path),
            new LuaField("boss_portrait", get_boss_portrait, set_boss_portrait),
            new LuaField("icon_path", get_icon_path, set_icon_path),
            new LuaField("rank_icon_path", get_rank_icon_path, set_rank_icon_path),
            new LuaField("init_rage", get_init_rage, set_init_rage),
            new LuaField("damage_gain_rage_rate", get_damage_gain_rage_rate, set_damage_gain_rage_rate),
            new LuaField("auto_attack_type", get_auto_attack_type, set_auto_attack_type),
            new LuaField("dungeonDropFactorId", get_dungeonDropFactorId, set_dungeonDropFactorId),
            new LuaField("star_conditions", get_star_conditions, set_star_conditions),
            new LuaField("cleanout_times", get_cleanout_times, set_cleanout_times),
            new LuaField("cleanout_conditions", get_cleanout_conditions, set_cleanout_conditions),
            new LuaField("main_drop_id", get_main_drop_id, set_main_drop_id),
            new LuaField("countdown", get_countdown, set_countdown),
            new LuaField("complete_stage", get_complete_stage, set_complete_stage),
            new LuaField("complete_achievements", get_complete_achievements, set_complete_achievements),
            new LuaField("failed_stage", get_failed_stage, set_failed_stage),
            new LuaField("failed_achievements", get_failed_achievements, set_failed_achievements),
            new LuaField("req_fight_power", get_req_fight_power, set_req_fight_power),
            new LuaField("req_role_level", get_req_role_level, set_req_role_level),
            new LuaField("transfer_firepower_rate", get_transfer_firepower_rate, set_transfer_firepower_rate),
            new LuaField("transfer_firepower_max_size", get_transfer_firepower_max_size, set_transfer_firepower_max_size),
            new LuaField("first_complete_hide_return", get_first_complete_hide_return, set_first_complete_hide_return),
            new LuaField("first_complete_hide_next", get_first_complete_hide_next, set_first_complete_hide_next),
            new LuaField("probable_drops", get_probable_drops, set_probable_drops),
            new LuaField("limit_hero_num", get_limit_hero_num, set_limit_hero_num),
            new LuaField("friend_recommend_rule2_id", get_friend_recommend_rule2_id, set_friend_recommend_rule2_id),
            new LuaField("req_leader_types", get_req_leader_types, set_req_leader_types),
            new LuaField("dps_verify_time", get_dps_verify_time, set_dps_verify_time),
            new LuaField("use_dungeon_monster_level", get_use_dungeon_monster_level, set_use_dungeon_monster_level),
            new LuaField("dungeon_monster_level", get_dungeon_monster_level, set_dungeon_monster_level),
            new LuaField("dungeon_validate_types", get_dungeon_validate_types, set_dungeon_validate_types),
            new LuaField("use_fight_power_match", get_use_fight_power_match, set_use_fight_power_match),
            new LuaField("match_fight_power_offset", get_match_fight_power_offset, set_match_fight_power_offset),
            new LuaField("roles", get_roles, set_roles),
            new LuaField("festivalRewardRatios", get_festivalRewardRatios, set_festivalRewardRatios),
            new LuaField("footStepEventName", get_footStepEventName, set_footStepEventName),
            new LuaField("audioMeta", get_audioMeta, set_audioMeta),
            new LuaField("dungeonPassiveSkills", get_dungeonPassiveSkills, set_dungeonPassiveSkills),
            new LuaField("elementBuff", get_elementBuff, set_elementBuff),
            new LuaField("castEidolon", get_castEidolon, set_castEidolon),
            new LuaField("Name", get_Name, null),
        };

        // Registers the tables under the dotted name FF.ConfDungeon, tied to
        // typeof(CALTAVIA.ConfDungeon) and given typeof(object) as the base type. The wrapper type
        // itself is never passed, because the bound type, not this class, is what Lua sees.
        LuaScriptMgr.RegisterLib(L, "FF.ConfDungeon", typeof(CALTAVIA.ConfDungeon), regs, fields, typeof(object));
    }

    /// <summary>
    /// MonoPInvokeCallback marks the method as one that native Lua code calls back into.
    /// Ahead-of-time compiled Mono and Unity builds need this on static methods handed to native
    /// code as LuaCSFunction delegates, and every callback in this class carries it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_ConfDungeon(IntPtr L)
    {
        // When native Lua calls a C function, lua_gettop at entry equals the number of arguments
        // that were passed.
        int count = LuaDLL.lua_gettop(L);

        // Only a bare call is accepted. FF.ConfDungeon.New() arrives with count 0 and builds an
        // object. FF.ConfDungeon:New() passes the library table as self, so count is 1 and the
        // call ends up in the error branch. Any extra argument, even nil, also makes count
        // nonzero.
        if (count == 0)
        {
            // The parameterless constructor is the only one this wrapper can reach, so every
            // member holds whatever that constructor gives it until scripts assign values through
            // the setters below.
            CALTAVIA.ConfDungeon obj = new CALTAVIA.ConfDungeon();
            // PushObject wraps the managed instance for Lua, and returning 1 tells Lua that
            // exactly one result, the new object, is on the stack.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error with this message and does not return normally in the
            // Lua C API, so the return 0 after it only gives the C# method a value on that path.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfDungeon.New");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the Type cached in the static classType instead of evaluating typeof on every
        // call. Any arguments the script passed are ignored, and returning 1 yields that single
        // value.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_id(IntPtr L)
    {
        // A field getter runs with the object being indexed at stack slot 1. GetLuaObject hands it
        // back as a plain object, so the cast on the next line is where the type is checked.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        // An explicit cast of a non-null object of another type throws InvalidCastException, while
        // a null object passes through the cast as null and reaches the check below.
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        // A nil or missing target goes to NilTargetError with the Lua-visible field name, so the
        // report names id rather than get_id. Every getter and setter below passes its own Lua
        // field name in the same way.
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "id");

        // The int goes to Lua as a number, and returning 1 makes it the single value of the field
        // read. Setters return 0 instead, since an assignment yields nothing.
        LuaScriptMgr.Push(L, obj.id);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_playType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "playType");

        // Enum members leave as their underlying int. For example, a playType whose underlying
        // value is 2 reaches Lua as the number 2, so scripts compare against numbers, not enum
        // names.
        LuaScriptMgr.Push(L, (int)obj.playType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "name");

        // Strings go through the same Push overload as numbers and booleans; only arrays, enums
        // and audioMeta take a different path in these getters.
        LuaScriptMgr.Push(L, obj.name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_short_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "short_name");

        LuaScriptMgr.Push(L, obj.short_name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_desc(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "desc");

        LuaScriptMgr.Push(L, obj.desc);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_stages(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "stages");

        // Array members use PushArray rather than Push. The matching setter reads the Lua value
        // back with GetArrayNumber<System.Int32>, so reads and writes of stages pass through
        // different helpers.
        LuaScriptMgr.PushArray(L, obj.stages);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pre_dungeon_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "pre_dungeon_id");

        LuaScriptMgr.Push(L, obj.pre_dungeon_id);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_open_role_level(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "open_role_level");

        // Plain int members such as this one all follow the get_id pattern. Only the member read
        // and the name given to NilTargetError change.
        LuaScriptMgr.Push(L, obj.open_role_level);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_fight_power_suppress_active(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "fight_power_suppress_active");

        // Booleans pass through Push unchanged. The setter reads them with GetBoolean from slot 3,
        // so the read and write forms match.
        LuaScriptMgr.Push(L, obj.fight_power_suppress_active);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_dungeonCosts(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeonCosts");

        // dungeonCosts holds ConfCost objects, so the setter reads them with
        // GetArrayObject<CALTAVIA.ConfCost>, unlike the int arrays that use GetArrayNumber.
        LuaScriptMgr.PushArray(L, obj.dungeonCosts);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_count_limit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "count_limit");

        LuaScriptMgr.Push(L, obj.count_limit);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_multi_drop_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "multi_drop_id");

        LuaScriptMgr.Push(L, obj.multi_drop_id);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_multi_group_drop_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "multi_group_drop_id");

        LuaScriptMgr.Push(L, obj.multi_group_drop_id);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_display_drop_items(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "display_drop_items");

        // display_drop_items, first_pass_drop_items and first_pass_suprise_drop_items share the
        // ConfBonus element type, and each is pushed with PushArray.
        LuaScriptMgr.PushArray(L, obj.display_drop_items);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_first_pass_drop_items(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "first_pass_drop_items");

        LuaScriptMgr.PushArray(L, obj.first_pass_drop_items);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_first_pass_suprise_drop_items(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "first_pass_suprise_drop_items");

        LuaScriptMgr.PushArray(L, obj.first_pass_suprise_drop_items);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mode(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "mode");

        // mode crosses as an int, just as playType does; set_mode converts the number back with a
        // two-step cast.
        LuaScriptMgr.Push(L, (int)obj.mode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_brief_map_path(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "brief_map_path");

        LuaScriptMgr.Push(L, obj.brief_map_path);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_boss_portrait(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "boss_portrait");

        LuaScriptMgr.Push(L, obj.boss_portrait);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_icon_path(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "icon_path");

        LuaScriptMgr.Push(L, obj.icon_path);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_rank_icon_path(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "rank_icon_path");

        LuaScriptMgr.Push(L, obj.rank_icon_path);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_init_rage(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "init_rage");

        // Each getter returns 1 even though NilTargetError may have run first, so a script that
        // reads a field sees exactly one value whenever the method completes.
        LuaScriptMgr.Push(L, obj.init_rage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_damage_gain_rage_rate(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "damage_gain_rage_rate");

        // damage_gain_rage_rate is a single-precision member. Its setter narrows the Lua number
        // with a System.Single cast, so a value read back here can differ slightly from the one
        // the script assigned.
        LuaScriptMgr.Push(L, obj.damage_gain_rage_rate);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_auto_attack_type(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "auto_attack_type");

        // auto_attack_type is another enum pushed as its int value. The matching setter accepts
        // any number, so values outside the enum's named members can come back out through this
        // getter.
        LuaScriptMgr.Push(L, (int)obj.auto_attack_type);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_dungeonDropFactorId(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeonDropFactorId");

        LuaScriptMgr.Push(L, obj.dungeonDropFactorId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_star_conditions(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "star_conditions");

        // star_conditions is an Int32 array, written back through GetArrayNumber<System.Int32>
        // like stages, complete_achievements, failed_achievements, dungeon_validate_types and
        // dungeonPassiveSkills.
        LuaScriptMgr.PushArray(L, obj.star_conditions);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cleanout_times(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "cleanout_times");

        LuaScriptMgr.Push(L, obj.cleanout_times);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cleanout_conditions(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "cleanout_conditions");

        // cleanout_conditions holds ConfCleanoutCondition objects and is written back with the
        // matching GetArrayObject overload.
        LuaScriptMgr.PushArray(L, obj.cleanout_conditions);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_main_drop_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "main_drop_id");

        LuaScriptMgr.Push(L, obj.main_drop_id);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_countdown(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "countdown");

        // countdown is another single-precision member whose setter narrows the Lua number with a
        // System.Single cast.
        LuaScriptMgr.Push(L, obj.countdown);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_complete_stage(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "complete_stage");

        LuaScriptMgr.Push(L, obj.complete_stage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_complete_achievements(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "complete_achievements");

        LuaScriptMgr.PushArray(L, obj.complete_achievements);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_failed_stage(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "failed_stage");

        LuaScriptMgr.Push(L, obj.failed_stage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_failed_achievements(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "failed_achievements");

        LuaScriptMgr.PushArray(L, obj.failed_achievements);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_req_fight_power(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "req_fight_power");

        // req_fight_power is the one member whose setter uses GetLong instead of a narrowing Int32
        // cast of GetNumber.
        LuaScriptMgr.Push(L, obj.req_fight_power);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_req_role_level(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "req_role_level");

        LuaScriptMgr.Push(L, obj.req_role_level);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_transfer_firepower_rate(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "transfer_firepower_rate");

        // transfer_firepower_rate is single precision and transfer_firepower_max_size, read just
        // below, is an Int32; the two setters narrow differently.
        LuaScriptMgr.Push(L, obj.transfer_firepower_rate);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_transfer_firepower_max_size(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "transfer_firepower_max_size");

        LuaScriptMgr.Push(L, obj.transfer_firepower_max_size);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_first_complete_hide_return(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "first_complete_hide_return");

        LuaScriptMgr.Push(L, obj.first_complete_hide_return);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_first_complete_hide_next(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "first_complete_hide_next");

        LuaScriptMgr.Push(L, obj.first_complete_hide_next);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_probable_drops(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "probable_drops");

        // probable_drops holds ConfProbableDrops objects; set_probable_drops rebuilds the array
        // with GetArrayObject<CALTAVIA.ConfProbableDrops>.
        LuaScriptMgr.PushArray(L, obj.probable_drops);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_limit_hero_num(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "limit_hero_num");

        LuaScriptMgr.Push(L, obj.limit_hero_num);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_friend_recommend_rule2_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "friend_recommend_rule2_id");

        LuaScriptMgr.Push(L, obj.friend_recommend_rule2_id);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_req_leader_types(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "req_leader_types");

        // req_leader_types is pushed with PushArray like the other arrays, but its setter reads
        // elements with GetArrayObject<CALTAVIA.HeroFeatureType> rather than GetArrayNumber.
        LuaScriptMgr.PushArray(L, obj.req_leader_types);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_dps_verify_time(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dps_verify_time");

        LuaScriptMgr.Push(L, obj.dps_verify_time);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_use_dungeon_monster_level(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "use_dungeon_monster_level");

        LuaScriptMgr.Push(L, obj.use_dungeon_monster_level);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_dungeon_monster_level(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeon_monster_level");

        // dungeon_monster_level is a plain int next to the use_dungeon_monster_level boolean
        // above, and the two are read and written by separate accessors.
        LuaScriptMgr.Push(L, obj.dungeon_monster_level);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_dungeon_validate_types(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeon_validate_types");

        LuaScriptMgr.PushArray(L, obj.dungeon_validate_types);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_use_fight_power_match(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "use_fight_power_match");

        LuaScriptMgr.Push(L, obj.use_fight_power_match);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_match_fight_power_offset(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "match_fight_power_offset");

        // match_fight_power_offset is single precision, so its setter narrows like countdown does.
        LuaScriptMgr.Push(L, obj.match_fight_power_offset);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_roles(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "roles");

        // roles holds DungeonRole objects and round-trips through PushArray and
        // GetArrayObject<CALTAVIA.DungeonRole>.
        LuaScriptMgr.PushArray(L, obj.roles);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_festivalRewardRatios(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "festivalRewardRatios");

        // festivalRewardRatios holds ConfFestivalRewardRatio objects and follows the same
        // object-array path as roles.
        LuaScriptMgr.PushArray(L, obj.festivalRewardRatios);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_footStepEventName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "footStepEventName");

        LuaScriptMgr.Push(L, obj.footStepEventName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_audioMeta(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "audioMeta");

        // audioMeta is the only member pushed with PushObject, the same call New uses for a fresh
        // ConfDungeon. Its setter reads the value back with a type-checked GetNetObject call.
        LuaScriptMgr.PushObject(L, obj.audioMeta);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_dungeonPassiveSkills(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeonPassiveSkills");

        LuaScriptMgr.PushArray(L, obj.dungeonPassiveSkills);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_elementBuff(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "elementBuff");

        // elementBuff is a HeroElement enum pushed as an int, even though it sits among object and
        // array members in the table.
        LuaScriptMgr.Push(L, (int)obj.elementBuff);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_castEidolon(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "castEidolon");

        // castEidolon is the last boolean member and round-trips through Push and GetBoolean like
        // the others.
        LuaScriptMgr.Push(L, obj.castEidolon);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "Name");

        // Name has only this getter; the fields table gives it a null setter, and no set_Name
        // exists in this class.
        LuaScriptMgr.Push(L, obj.Name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_id(IntPtr L)
    {
        // In a field assignment the target object is again at slot 1, so setters repeat the
        // getter's lookup, cast and null check before touching the member.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "id");

        // The new value is read from slot 3, after the target at slot 1 and the field key at slot
        // 2 in Lua's object, key, value order. The Int32 cast drops any fraction toward zero, so
        // 12.9 becomes 12 and -3.7 becomes -3. In the default unchecked context, a number outside
        // the Int32 range gives an unspecified result. Returning 0 pushes no results.
        obj.id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_playType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "playType");

        // The number is first cast to int, which drops any fraction, and then to the enum, which
        // is not range-checked. For example, 2.9 becomes 2 and is stored as DungeonPlayType 2, and
        // 99 is stored as 99 whether or not a member has that value.
        obj.playType = (CALTAVIA.DungeonPlayType)(int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "name");

        // GetString reads the script's value at slot 3 and assigns it directly. The same call is
        // used for short_name, desc, the path members and footStepEventName.
        obj.name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_short_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "short_name");

        obj.short_name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_desc(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "desc");

        obj.desc = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_stages(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "stages");

        // The whole array reference on the object is replaced with what GetArrayNumber returns.
        // Scripts change stages by assigning a new array, and the previous array is not changed by
        // this setter.
        obj.stages = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_pre_dungeon_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "pre_dungeon_id");

        // pre_dungeon_id, open_role_level and the other int setters narrow through the same Int32
        // cast, so fractional values are truncated as in set_id.
        obj.pre_dungeon_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_open_role_level(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "open_role_level");

        obj.open_role_level = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_fight_power_suppress_active(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "fight_power_suppress_active");

        // GetBoolean reads the assigned value at slot 3; the same call serves every boolean member
        // in this class.
        obj.fight_power_suppress_active = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_dungeonCosts(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeonCosts");

        // dungeonCosts is replaced as a whole by a ConfCost array built from the Lua value at slot
        // 3.
        obj.dungeonCosts = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCost>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_count_limit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "count_limit");

        obj.count_limit = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_multi_drop_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "multi_drop_id");

        obj.multi_drop_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_multi_group_drop_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "multi_group_drop_id");

        obj.multi_group_drop_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_display_drop_items(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "display_drop_items");

        // The three drop-item setters all use GetArrayObject<CALTAVIA.ConfBonus> and differ only
        // in which member receives the array.
        obj.display_drop_items = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_first_pass_drop_items(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "first_pass_drop_items");

        obj.first_pass_drop_items = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_first_pass_suprise_drop_items(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "first_pass_suprise_drop_items");

        obj.first_pass_suprise_drop_items = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mode(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "mode");

        // mode is converted like playType: 3.9 becomes int 3 and then DungeonMode 3, with no check
        // that 3 names a member.
        obj.mode = (CALTAVIA.DungeonMode)(int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_brief_map_path(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "brief_map_path");

        obj.brief_map_path = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_boss_portrait(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "boss_portrait");

        obj.boss_portrait = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_icon_path(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "icon_path");

        obj.icon_path = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_rank_icon_path(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "rank_icon_path");

        obj.rank_icon_path = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_init_rage(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "init_rage");

        // init_rage is an int member, so a fractional rage value from a script is cut down, for
        // example 50.5 to 50.
        obj.init_rage = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_damage_gain_rage_rate(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "damage_gain_rage_rate");

        // The System.Single cast rounds to the nearest float, so 0.1 from Lua is stored as about
        // 0.100000001, and a value beyond the float range becomes infinity.
        obj.damage_gain_rage_rate = (System.Single)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_auto_attack_type(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "auto_attack_type");

        // auto_attack_type follows the same int-then-enum conversion as mode, so out-of-range
        // numbers are stored without complaint.
        obj.auto_attack_type = (CALTAVIA.AutoAttackType)(int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_dungeonDropFactorId(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeonDropFactorId");

        // dungeonDropFactorId is truncated to Int32 like the other id members.
        obj.dungeonDropFactorId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_star_conditions(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "star_conditions");

        // star_conditions is replaced as a whole by the array GetArrayNumber<System.Int32>
        // returns.
        obj.star_conditions = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_cleanout_times(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "cleanout_times");

        obj.cleanout_times = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_cleanout_conditions(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "cleanout_conditions");

        // cleanout_conditions receives a ConfCleanoutCondition array read from slot 3.
        obj.cleanout_conditions = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCleanoutCondition>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_main_drop_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "main_drop_id");

        obj.main_drop_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_countdown(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "countdown");

        // countdown narrows to float, so a value such as 30.25, which is exact in binary, survives
        // unchanged, while 0.3 is rounded.
        obj.countdown = (System.Single)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_complete_stage(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "complete_stage");

        obj.complete_stage = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_complete_achievements(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "complete_achievements");

        // complete_achievements and failed_achievements below use the same Int32 array reader as
        // stages.
        obj.complete_achievements = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_failed_stage(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "failed_stage");

        obj.failed_stage = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_failed_achievements(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "failed_achievements");

        obj.failed_achievements = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_req_fight_power(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "req_fight_power");

        // GetLong does not narrow the value to Int32, so a requirement above 2147483647 is not cut
        // to 32 bits here, as the int members would be.
        obj.req_fight_power = LuaScriptMgr.GetLong(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_req_role_level(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "req_role_level");

        obj.req_role_level = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_transfer_firepower_rate(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "transfer_firepower_rate");

        // transfer_firepower_rate takes the same Single narrowing as damage_gain_rage_rate.
        obj.transfer_firepower_rate = (System.Single)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_transfer_firepower_max_size(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "transfer_firepower_max_size");

        // transfer_firepower_max_size is truncated to Int32 like the other int members.
        obj.transfer_firepower_max_size = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_first_complete_hide_return(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "first_complete_hide_return");

        // first_complete_hide_return and first_complete_hide_next are independent booleans, each
        // with its own setter.
        obj.first_complete_hide_return = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_first_complete_hide_next(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "first_complete_hide_next");

        obj.first_complete_hide_next = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_probable_drops(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "probable_drops");

        // probable_drops receives a ConfProbableDrops array built from the value at slot 3.
        obj.probable_drops = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfProbableDrops>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_limit_hero_num(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "limit_hero_num");

        // limit_hero_num is truncated to Int32, so 4.8 is stored as 4.
        obj.limit_hero_num = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_friend_recommend_rule2_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "friend_recommend_rule2_id");

        obj.friend_recommend_rule2_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_req_leader_types(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "req_leader_types");

        // The elements are read with GetArrayObject rather than GetArrayNumber, unlike the single
        // enum members, which go through a numeric cast.
        obj.req_leader_types = LuaScriptMgr.GetArrayObject<CALTAVIA.HeroFeatureType>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_dps_verify_time(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dps_verify_time");

        // dps_verify_time is stored as a float after the Single cast.
        obj.dps_verify_time = (System.Single)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_use_dungeon_monster_level(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "use_dungeon_monster_level");

        // use_dungeon_monster_level is set separately from dungeon_monster_level; neither setter
        // changes the other member.
        obj.use_dungeon_monster_level = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_dungeon_monster_level(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeon_monster_level");

        // dungeon_monster_level is truncated to Int32 like the other int members.
        obj.dungeon_monster_level = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_dungeon_validate_types(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeon_validate_types");

        // dungeon_validate_types is an Int32 array replaced as a whole.
        obj.dungeon_validate_types = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_use_fight_power_match(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "use_fight_power_match");

        // use_fight_power_match is a boolean set independently of match_fight_power_offset below.
        obj.use_fight_power_match = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_match_fight_power_offset(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "match_fight_power_offset");

        // match_fight_power_offset is narrowed to float, so the offset keeps about seven
        // significant digits.
        obj.match_fight_power_offset = (System.Single)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_roles(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "roles");

        // roles receives a DungeonRole array read from slot 3.
        obj.roles = LuaScriptMgr.GetArrayObject<CALTAVIA.DungeonRole>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_festivalRewardRatios(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "festivalRewardRatios");

        // festivalRewardRatios receives a ConfFestivalRewardRatio array from the same object-array
        // reader.
        obj.festivalRewardRatios = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfFestivalRewardRatio>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_footStepEventName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "footStepEventName");

        // footStepEventName takes the string at slot 3 through GetString, like the other string
        // setters.
        obj.footStepEventName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_audioMeta(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "audioMeta");

        // GetNetObject is given the expected type Metadata.StageAudioMetadata, and the explicit
        // cast that follows throws InvalidCastException if the returned object is of another
        // non-null type.
        obj.audioMeta = (Metadata.StageAudioMetadata)LuaScriptMgr.GetNetObject(L, 3, typeof(Metadata.StageAudioMetadata));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_dungeonPassiveSkills(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "dungeonPassiveSkills");

        // dungeonPassiveSkills is an Int32 array replaced as a whole, like stages.
        obj.dungeonPassiveSkills = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_elementBuff(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "elementBuff");

        // elementBuff uses the int-then-enum conversion: 1.6 becomes int 1 and is stored as
        // HeroElement 1.
        obj.elementBuff = (CALTAVIA.HeroElement)(int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_castEidolon(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.ConfDungeon obj = (CALTAVIA.ConfDungeon)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "castEidolon");

        // castEidolon is the last boolean member, set through GetBoolean like the rest.
        obj.castEidolon = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    /// <summary>
    /// Static field read by GetClassType. As a static initializer it is assigned before any method
    /// of this class can read it, so the pushed Type is always typeof(CALTAVIA.ConfDungeon).
    /// </summary>
    static Type classType = typeof(CALTAVIA.ConfDungeon);
}
