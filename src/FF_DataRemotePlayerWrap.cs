/*
 * Exposes CALTAVIA.DataRemotePlayer to Lua as the library FF.DataRemotePlayer. Register gives
 * LuaScriptMgr two library functions and eighteen properties. Each property pairs a getter with
 * either a setter or null, and null means Lua can only read it. Every accessor is a static
 * callback that receives only the Lua state: it takes the target object from stack slot 1 and
 * reports a nil target through NilTargetError. A read then pushes one value, and a write takes the
 * new value from slot 3. GetClassType returns the shared static classType.
 */
using System;
using LuaInterface;

public class FF_DataRemotePlayerWrap
{
	/// <summary>
	/// Must run on a live Lua state before any script uses FF.DataRemotePlayer. The strings in
	/// these arrays are the names scripts see, so renaming one changes the script API even if the
	/// C# member keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Functions on the library table: New builds an instance and GetClassType returns the
		// wrapped System.Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_DataRemotePlayer),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry maps a Lua-visible name to a getter and a setter. PlayerId, Features and
		// Gender pass null as the setter, so only reads are wired for them. A new property on
		// DataRemotePlayer is not visible to scripts until it has an entry and callbacks here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PlayerId", get_PlayerId, null),
			new LuaField("RoleType", get_RoleType, set_RoleType),
			new LuaField("PlayerName", get_PlayerName, set_PlayerName),
			new LuaField("CareerId", get_CareerId, set_CareerId),
			new LuaField("FaceId", get_FaceId, set_FaceId),
			new LuaField("HairId", get_HairId, set_HairId),
			new LuaField("HairColor", get_HairColor, set_HairColor),
			new LuaField("Level", get_Level, set_Level),
			new LuaField("FactionName", get_FactionName, set_FactionName),
			new LuaField("TitleId", get_TitleId, set_TitleId),
			new LuaField("FightPower", get_FightPower, set_FightPower),
			new LuaField("IsOnline", get_IsOnline, set_IsOnline),
			new LuaField("LastLogoutTime", get_LastLogoutTime, set_LastLogoutTime),
			new LuaField("VipLevel", get_VipLevel, set_VipLevel),
			new LuaField("MainHeroId", get_MainHeroId, set_MainHeroId),
			new LuaField("UpStar", get_UpStar, set_UpStar),
			new LuaField("Features", get_Features, null),
			new LuaField("Gender", get_Gender, null),
		};

		// Registers the type under its dotted Lua name and passes System.Object as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.DataRemotePlayer", typeof(CALTAVIA.DataRemotePlayer), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute marks the method as a callback entered from native Lua code, which
	/// ahead-of-time compilation under Mono needs. Every callback below carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DataRemotePlayer(IntPtr L)
	{
		// lua_gettop returns the number of arguments on the stack, and New accepts exactly one:
		// the player id.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The id is read from slot 1 with LuaScriptMgr's PlayerId reader and passed straight
			// to the constructor.
			CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
			CALTAVIA.DataRemotePlayer obj = new CALTAVIA.DataRemotePlayer(arg0);
			// Pushes the new object and returns 1, the number of results Lua receives.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other argument count raises a Lua error that names the method, for example New()
			// or New(a, b).
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataRemotePlayer.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Reads nothing from the stack. It pushes the one shared type value as its single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerId(IntPtr L)
	{
		// Getters receive the target object in slot 1. The cast throws InvalidCastException if
		// that slot holds an object of another type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			// The property name is passed so the error shows which field was read on a nil target.
			LuaScriptMgr.NilTargetError(L, "PlayerId");
		}

		// Returning 1 makes the property read yield the pushed value.
		LuaScriptMgr.Push(L, obj.PlayerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "RoleType");
		}

		// RoleType reaches Lua as its int value, so scripts compare it with numbers rather than
		// names.
		LuaScriptMgr.Push(L, (int)obj.RoleType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PlayerName");
		}

		LuaScriptMgr.Push(L, obj.PlayerName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CareerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CareerId");
		}

		LuaScriptMgr.Push(L, obj.CareerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FaceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FaceId");
		}

		LuaScriptMgr.Push(L, obj.FaceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HairId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HairId");
		}

		LuaScriptMgr.Push(L, obj.HairId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HairColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HairColor");
		}

		LuaScriptMgr.Push(L, obj.HairColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Level");
		}

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FactionName");
		}

		LuaScriptMgr.Push(L, obj.FactionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TitleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "TitleId");
		}

		LuaScriptMgr.Push(L, obj.TitleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FightPower");
		}

		// The value is pushed as it is. The setter reads it back with GetLong, not with GetNumber
		// and an int cast.
		LuaScriptMgr.Push(L, obj.FightPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsOnline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsOnline");
		}

		LuaScriptMgr.Push(L, obj.IsOnline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastLogoutTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "LastLogoutTime");
		}

		// Pushed as it is. The matching setter uses GetLong, as FightPower's does.
		LuaScriptMgr.Push(L, obj.LastLogoutTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "VipLevel");
		}

		LuaScriptMgr.Push(L, obj.VipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainHeroId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "MainHeroId");
		}

		LuaScriptMgr.Push(L, obj.MainHeroId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "UpStar");
		}

		LuaScriptMgr.Push(L, obj.UpStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Features(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Features");
		}

		// Features go through PushList instead of Push, so the list is converted as a collection
		// rather than as a single value.
		LuaScriptMgr.PushList(L, obj.Features);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Gender(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Gender");
		}

		// Gender is pushed as an int, like RoleType. It has no setter, so scripts cannot change it
		// through this wrapper.
		LuaScriptMgr.Push(L, (int)obj.Gender);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RoleType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "RoleType");
		}

		// Setters find the new value in slot 3, after the object and the key. The number is cast
		// to int, which drops any fraction, and then to RoleType. An enum cast does not check the
		// value, so a number with no named member is stored unchanged.
		obj.RoleType = (CALTAVIA.RoleType)(int)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because an assignment gives Lua no results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayerName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PlayerName");
		}

		// GetString reads the assigned text. FactionName uses the same reader.
		obj.PlayerName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CareerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CareerId");
		}

		// The int cast drops any fraction: assigning 12.9 stores 12, and -2.7 stores -2.
		obj.CareerId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FaceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FaceId");
		}

		obj.FaceId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HairId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HairId");
		}

		obj.HairId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HairColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HairColor");
		}

		// Uses the same int conversion as the other integer setters, so a colour given with a
		// fraction is truncated.
		obj.HairColor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Level");
		}

		obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FactionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FactionName");
		}

		obj.FactionName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TitleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "TitleId");
		}

		obj.TitleId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FightPower");
		}

		// Read with GetLong rather than GetNumber and an int cast, so the value is not narrowed to
		// int.
		obj.FightPower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsOnline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsOnline");
		}

		// GetBoolean reads slot 3 as the new online flag.
		obj.IsOnline = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LastLogoutTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "LastLogoutTime");
		}

		// Like FightPower, the logout time goes through GetLong and is not narrowed to int.
		obj.LastLogoutTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "VipLevel");
		}

		// Integer setter: the number from slot 3 loses any fraction before it is stored.
		obj.VipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MainHeroId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "MainHeroId");
		}

		obj.MainHeroId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayer obj = (CALTAVIA.DataRemotePlayer)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "UpStar");
		}

		// The truncated int stored here is what get_UpStar later pushes back to Lua.
		obj.UpStar = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	/// <summary>
	/// Holds the wrapped type for GetClassType. The static initializer assigns it before any static
	/// member of this class is used, so GetClassType never sees it unset.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DataRemotePlayer);
}
