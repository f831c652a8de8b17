/*
 * Exposes CALTAVIA.DataUserVersion to Lua scripts under the name FF.DataUserVersion. Scripts can
 * create one, read and replace its version dictionary, and call GetVersion, SetVersion and Clear
 * on it. Register builds a method table and a field table and passes both to
 * LuaScriptMgr.RegisterLib. Each entry points at a static callback that reads its arguments from
 * the Lua stack at L, calls into the object, pushes any result and returns how many values it
 * pushed. The Version* fields push fixed strings and do not touch any instance.
 */
using System;
using LuaInterface;

public class FF_DataUserVersionWrap
{
	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible name to its callback; Lua code calls New to construct an object,
		// which runs _CreateFF_DataUserVersion.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetVersion", GetVersion),
			new LuaMethod("SetVersion", SetVersion),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateFF_DataUserVersion),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes a field read-only from Lua, so version is the only field a script
		// can assign.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("VersionFactionBase", get_VersionFactionBase, null),
			new LuaField("VersionFactionMembers", get_VersionFactionMembers, null),
			new LuaField("VersionFactionFacilities", get_VersionFactionFacilities, null),
			new LuaField("VersionFactionApplicants", get_VersionFactionApplicants, null),
			new LuaField("VersionFactionEvents", get_VersionFactionEvents, null),
			new LuaField("VersionFactionBoss", get_VersionFactionBoss, null),
			new LuaField("VersionFactionRestaurantMessage", get_VersionFactionRestaurantMessage, null),
			new LuaField("VersionFactionRestaurantSeat", get_VersionFactionRestaurantSeat, null),
			new LuaField("VersionFactionRoutineDungeon", get_VersionFactionRoutineDungeon, null),
			new LuaField("VersionFactionRoutineDungeonRewards", get_VersionFactionRoutineDungeonRewards, null),
			new LuaField("VersionFactionRoutineDungeonChapter", get_VersionFactionRoutineDungeonChapter, null),
			new LuaField("VersionMail", get_VersionMail, null),
			new LuaField("VersionAlert", get_VersionAlert, null),
			new LuaField("VersionFriend", get_VersionFriend, null),
			new LuaField("VersionTopArena", get_VersionTopArena, null),
			new LuaField("VersionWeddingData", get_VersionWeddingData, null),
			new LuaField("VersionWeddingRing", get_VersionWeddingRing, null),
			new LuaField("VersionCeremonyList", get_VersionCeremonyList, null),
			new LuaField("version", get_version, set_version),
		};

		// The last argument registers System.Object as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.DataUserVersion", typeof(CALTAVIA.DataUserVersion), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Only a call with no arguments succeeds, such as FF.DataUserVersion.New().
	/// FF.DataUserVersion:New() passes the table itself as argument 1, so count is 1 and it raises
	/// the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DataUserVersion(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.DataUserVersion obj = new CALTAVIA.DataUserVersion();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataUserVersion.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the System.Type held in classType, whatever arguments are on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Each Version* getter ignores the stack and pushes one constant string, so its value is the
	/// same whether it is read through the class or through an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionBase(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionBase");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionMembers(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionMembers");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionFacilities(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionFacilities");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionApplicants(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionApplicants");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionEvents(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionEvents");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionBoss(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionBoss");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionRestaurantMessage(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionRestaurantMessage");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionRestaurantSeat(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionRestaurantSeat");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionRoutineDungeon(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionRoutineDungeon");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionRoutineDungeonRewards(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionRoutineDungeonRewards");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFactionRoutineDungeonChapter(IntPtr L)
	{
		LuaScriptMgr.Push(L, "FactionRoutineDungeonChapter");
		return 1;
	}

	/// <summary>
	/// From here the pushed strings begin in lowercase ("mail", "alert", "friend", "topArena"),
	/// unlike the Faction* strings above, and the exact text is what Lua receives.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionMail(IntPtr L)
	{
		LuaScriptMgr.Push(L, "mail");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionAlert(IntPtr L)
	{
		LuaScriptMgr.Push(L, "alert");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionFriend(IntPtr L)
	{
		LuaScriptMgr.Push(L, "friend");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionTopArena(IntPtr L)
	{
		LuaScriptMgr.Push(L, "topArena");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionWeddingData(IntPtr L)
	{
		LuaScriptMgr.Push(L, "WeddingData");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionWeddingRing(IntPtr L)
	{
		LuaScriptMgr.Push(L, "WeddingRing");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionCeremonyList(IntPtr L)
	{
		LuaScriptMgr.Push(L, "CeremonyList");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_version(IntPtr L)
	{
		// Slot 1 holds the object whose field is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataUserVersion obj = (CALTAVIA.DataUserVersion)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "version");

		// Pushes the object's version dictionary as one value.
		LuaScriptMgr.PushDictionary(L, obj.version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_version(IntPtr L)
	{
		// In this setter, slot 1 is the target object and slot 3 holds the assigned value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataUserVersion obj = (CALTAVIA.DataUserVersion)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "version");

		// The value in slot 3 is read and cast to Dictionary<string, string>, and it replaces the
		// whole version field.
		obj.version = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, string>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVersion(IntPtr L)
	{
		// Two stack values are required: the object in slot 1 and the key in slot 2. A call such
		// as obj:GetVersion("mail") meets this, while a dot call without the object fails the
		// check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataUserVersion obj = (CALTAVIA.DataUserVersion)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataUserVersion");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Pushes whatever string obj.GetVersion returns for the key.
		string o = obj.GetVersion(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVersion(IntPtr L)
	{
		// Three values are expected: the object, the key and the new value, as in
		// obj:SetVersion(key, value). Nothing is pushed back, so the callback returns 0.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataUserVersion obj = (CALTAVIA.DataUserVersion)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataUserVersion");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetVersion(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Clear takes only the object itself, so it must be called as obj:Clear().
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataUserVersion obj = (CALTAVIA.DataUserVersion)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataUserVersion");
		obj.Clear();
		return 0;
	}

	/// <summary>
	/// Shared by GetClassType as the single type value returned to Lua.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DataUserVersion);
}
