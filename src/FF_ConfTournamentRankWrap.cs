/*
 * Exposes CALTAVIA.ConfTournamentRank to Lua scripts. Register builds a table of two callable
 * functions and thirteen field accessors, then hands both to LuaScriptMgr.RegisterLib under the
 * name FF.ConfTournamentRank. Each accessor is a native callback that takes the object from Lua
 * stack index 1, casts it to the rank type, and then either pushes one field's value or assigns
 * one field from the stack. Getters return 1 to tell Lua one result was pushed, and setters return
 * 0. Number, string and bool fields go through Push, GetNumber, GetString or GetBoolean, while the
 * four award fields move whole CALTAVIA.ConfBonus arrays.
 */
using System;
using LuaInterface;

public class FF_ConfTournamentRankWrap
{
	/// <summary>
	/// Must run on a live Lua state before any script touches FF.ConfTournamentRank. The name
	/// strings in both tables are what scripts write, so renaming one changes the script-facing API
	/// while the C# field it maps to stays the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfTournamentRank),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry binds one Lua-visible name to a getter and a setter for the C# field of the
		// same name. All thirteen entries supply both, so every field listed is writable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("id", get_id, set_id),
			new LuaField("name", get_name, set_name),
			new LuaField("icon", get_icon, set_icon),
			new LuaField("icon_level", get_icon_level, set_icon_level),
			new LuaField("max_star", get_max_star, set_max_star),
			new LuaField("lose_star_at_this_rank", get_lose_star_at_this_rank, set_lose_star_at_this_rank),
			new LuaField("bonus_star_when_win_streak", get_bonus_star_when_win_streak, set_bonus_star_when_win_streak),
			new LuaField("awards", get_awards, set_awards),
			new LuaField("daily_awards", get_daily_awards, set_daily_awards),
			new LuaField("win_awards", get_win_awards, set_win_awards),
			new LuaField("lose_awards", get_lose_awards, set_lose_awards),
			new LuaField("next_rank", get_next_rank, set_next_rank),
			new LuaField("next_season_init_rank", get_next_season_init_rank, set_next_season_init_rank),
		};

		// Binds both tables to the dotted library name and to the CALTAVIA.ConfTournamentRank
		// type, with typeof(object) passed as the final type argument.
		LuaScriptMgr.RegisterLib(L, "FF.ConfTournamentRank", typeof(CALTAVIA.ConfTournamentRank), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_ConfTournamentRank(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack, and only a call with none is
		// accepted. For example, FF.ConfTournamentRank.New() yields a fresh object, while New(5)
		// reaches the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfTournamentRank obj = new CALTAVIA.ConfTournamentRank();
			// The object comes from the parameterless constructor, so its fields hold their
			// defaults until a script sets them.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// The message names the script-facing method rather than the C# type, so the error
			// points scripts at the call they made.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfTournamentRank.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is a static field set once from typeof, so every call pushes the same Type
		// object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		// Stack index 1 holds the target object. The cast throws InvalidCastException if it is
		// some other type, while a null value passes the cast and is handed to NilTargetError with
		// the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");

		// Pushes exactly one value, which matches the return count of 1.
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon");

		LuaScriptMgr.Push(L, obj.icon);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_level");

		LuaScriptMgr.Push(L, obj.icon_level);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_max_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "max_star");

		LuaScriptMgr.Push(L, obj.max_star);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_lose_star_at_this_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lose_star_at_this_rank");

		LuaScriptMgr.Push(L, obj.lose_star_at_this_rank);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bonus_star_when_win_streak(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus_star_when_win_streak");

		LuaScriptMgr.Push(L, obj.bonus_star_when_win_streak);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "awards");

		// PushArray sends the whole ConfBonus array held by the object in one value; no element is
		// read or copied individually here.
		LuaScriptMgr.PushArray(L, obj.awards);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_daily_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "daily_awards");

		LuaScriptMgr.PushArray(L, obj.daily_awards);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_win_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "win_awards");

		LuaScriptMgr.PushArray(L, obj.win_awards);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_lose_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lose_awards");

		LuaScriptMgr.PushArray(L, obj.lose_awards);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_next_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "next_rank");

		// next_rank is pushed as the plain int stored on the object; nothing here looks up the
		// rank it refers to.
		LuaScriptMgr.Push(L, obj.next_rank);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_next_season_init_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "next_season_init_rank");

		LuaScriptMgr.Push(L, obj.next_season_init_rank);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");

		// The new value is read from stack index 3, not 2. The number is cast to int, which drops
		// any fractional part toward zero, so 4.9 becomes 4 and -1.5 becomes -1.
		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because an assignment leaves no results for Lua.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");

		// name and icon take the string at index 3 unchanged, with no length or format check.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon");

		obj.icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_level");

		// Uses the same truncating conversion as set_id, so a Lua value of 2.5 stores icon_level
		// 2.
		obj.icon_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_max_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "max_star");

		obj.max_star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lose_star_at_this_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lose_star_at_this_rank");

		// The two star flags are bool fields, read with GetBoolean rather than GetNumber.
		obj.lose_star_at_this_rank = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bonus_star_when_win_streak(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus_star_when_win_streak");

		obj.bonus_star_when_win_streak = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "awards");

		// GetArrayObject builds a ConfBonus array from index 3, and the assignment replaces the
		// field's reference outright. The previous array is neither merged nor modified by this
		// line.
		obj.awards = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_daily_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "daily_awards");

		obj.daily_awards = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_win_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "win_awards");

		obj.win_awards = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lose_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lose_awards");

		obj.lose_awards = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_next_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "next_rank");

		// next_rank is stored as a plain int; nothing here checks that the number matches an
		// existing rank id.
		obj.next_rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_next_season_init_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfTournamentRank obj = (CALTAVIA.ConfTournamentRank)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "next_season_init_rank");

		// Like next_rank, the value is truncated to int and stored without any range or existence
		// check.
		obj.next_season_init_rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Set once when the class is first used and read only by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfTournamentRank);
}
