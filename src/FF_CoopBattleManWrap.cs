/*
 * Exposes CALTAVIA.CoopBattleMan to Lua scripts as the library FF.CoopBattleMan. Register builds
 * the name-to-callback table and the field accessor table, then hands both to LuaScriptMgr. Each
 * callback follows the same path: check the stack size, fetch the C# instance from slot 1, convert
 * the remaining Lua arguments, forward to the same-named C# member, and push any result. Most
 * public methods are exposed twice, once under their own name and once with an Impl suffix, and
 * each wrapper forwards to the matching C# method without adding behaviour of its own.
 */
using System;
using LuaInterface;

public class FF_CoopBattleManWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script uses FF.CoopBattleMan, because the
	/// library table and its callbacks exist only after RegisterLib.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry binds the name a script calls to the static callback below. The string is
		// what Lua sees, so renaming a C# method does not change the script-facing name, and the
		// two must be kept in step by hand.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetCoopBossMaxViewHero", SetCoopBossMaxViewHero),
			new LuaMethod("WorldBossLeave", WorldBossLeave),
			new LuaMethod("CommitMultiBattleDungeonRoleRelive", CommitMultiBattleDungeonRoleRelive),
			new LuaMethod("IsCoopBossPlayerDead", IsCoopBossPlayerDead),
			new LuaMethod("IsCoopBossPlayerOffline", IsCoopBossPlayerOffline),
			new LuaMethod("SpawnNewWorldBoss", SpawnNewWorldBoss),
			new LuaMethod("CommitWorldBossBattleGetReward", CommitWorldBossBattleGetReward),
			new LuaMethod("SetCoopBossMaxViewHeroImpl", SetCoopBossMaxViewHeroImpl),
			new LuaMethod("WorldBossLeaveImpl", WorldBossLeaveImpl),
			new LuaMethod("CommitMultiBattleDungeonRoleReliveImpl", CommitMultiBattleDungeonRoleReliveImpl),
			new LuaMethod("IsCoopBossPlayerDeadImpl", IsCoopBossPlayerDeadImpl),
			new LuaMethod("IsCoopBossPlayerOfflineImpl", IsCoopBossPlayerOfflineImpl),
			new LuaMethod("SpawnNewWorldBossImpl", SpawnNewWorldBossImpl),
			new LuaMethod("CommitWorldBossBattleGetRewardImpl", CommitWorldBossBattleGetRewardImpl),
			new LuaMethod("OnInitImpl", OnInitImpl),
			new LuaMethod("OnUserLoginoutImpl", OnUserLoginoutImpl),
			new LuaMethod("TickImpl", TickImpl),
			new LuaMethod("DoCoopDungeonLeaveImpl", DoCoopDungeonLeaveImpl),
			new LuaMethod("SendBattleReadyImpl", SendBattleReadyImpl),
			new LuaMethod("AddBattleUnitImpl", AddBattleUnitImpl),
			new LuaMethod("ClearDamageByRemoteUnitImpl", ClearDamageByRemoteUnitImpl),
			new LuaMethod("GetCharacterIDImpl", GetCharacterIDImpl),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("OnUserLoginout", OnUserLoginout),
			new LuaMethod("Tick", Tick),
			new LuaMethod("DoCoopDungeonLeave", DoCoopDungeonLeave),
			new LuaMethod("SendBattleReady", SendBattleReady),
			new LuaMethod("AddBattleUnit", AddBattleUnit),
			new LuaMethod("ClearDamageByRemoteUnit", ClearDamageByRemoteUnit),
			new LuaMethod("GetCharacterID", GetCharacterID),
			new LuaMethod("New", _CreateFF_CoopBattleMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Getter and setter pairs for properties. RoleInfos has a null setter, so from Lua it can
		// be read but not assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("DungeonCountdown", get_DungeonCountdown, set_DungeonCountdown),
			new LuaField("monsterInfo", get_monsterInfo, set_monsterInfo),
			new LuaField("RoleInfos", get_RoleInfos, null),
			new LuaField("PlayerInSameCamp", get_PlayerInSameCamp, set_PlayerInSameCamp),
		};

		// Registers under the dotted name FF.CoopBattleMan, with
		// CALTAVIA.Bean<CALTAVIA.CoopBattleMan> passed as the base type alongside the method and
		// field tables.
		LuaScriptMgr.RegisterLib(L, "FF.CoopBattleMan", typeof(CALTAVIA.CoopBattleMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.CoopBattleMan>));
	}

	/// <summary>
	/// Constructor exposed to Lua as New. It accepts only an empty call, so FF.CoopBattleMan.New()
	/// works, but a colon call or any argument puts values on the stack and fails.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_CoopBattleMan(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the Lua stack for this call.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.CoopBattleMan obj = new CALTAVIA.CoopBattleMan();
			// The new instance is pushed as a userdata, and returning 1 tells Lua that one result
			// is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// The error message names the script-facing path so the failing Lua call can be found.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.CoopBattleMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the System.Type held in classType, so scripts can get the reflected type without an
	/// instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getter callback. Index 1 is the instance being read, and the property value is pushed
	/// as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DungeonCountdown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast assumes slot 1 holds a CoopBattleMan or nil. A null result is reported through
		// NilTargetError with the field name.
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DungeonCountdown");
		LuaScriptMgr.Push(L, obj.DungeonCountdown);
		return 1;
	}

	/// <summary>
	/// Pushes the monsterInfo object by reference through PushObject rather than converting it to a
	/// Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_monsterInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "monsterInfo");
		LuaScriptMgr.PushObject(L, obj.monsterInfo);
		return 1;
	}

	/// <summary>
	/// RoleInfos is pushed as an object, and since no setter is registered, scripts can only change
	/// it through that object's own members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RoleInfos");
		LuaScriptMgr.PushObject(L, obj.RoleInfos);
		return 1;
	}

	/// <summary>
	/// PlayerInSameCamp is static on CoopBattleMan, so no instance is read from the stack and the
	/// same value is seen from every instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerInSameCamp(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.CoopBattleMan.PlayerInSameCamp);
		return 1;
	}

	/// <summary>
	/// Setter callbacks read the new value from index 3, because a field assignment passes the
	/// target, the key and the value in slots 1 to 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DungeonCountdown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DungeonCountdown");
		// The Lua number, a double, is narrowed to float, so values are stored at single
		// precision, for example 0.1 becomes about 0.100000001.
		obj.DungeonCountdown = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_monsterInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "monsterInfo");
		// GetNetObject is asked for a CoopBossInfo at index 3, and the result is cast before
		// assignment.
		obj.monsterInfo = (CALTAVIA.CoopBattleMan.CoopBossInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.CoopBattleMan.CoopBossInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayerInSameCamp(IntPtr L)
	{
		// Changes the static flag for the whole class, whichever instance the script used for the
		// assignment.
		CALTAVIA.CoopBattleMan.PlayerInSameCamp = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Method wrappers count self in CheckArgsCount, so obj:SetCoopBossMaxViewHero(5) gives a stack
	/// of two.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCoopBossMaxViewHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		// The cast to int truncates toward zero: 3.7 becomes 3 and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCoopBossMaxViewHero(arg0);
		return 0;
	}

	/// <summary>
	/// Wrappers with CheckArgsCount(L, 1) take only self, and they return 0 because nothing is
	/// pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldBossLeave(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.WorldBossLeave();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitMultiBattleDungeonRoleRelive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.CommitMultiBattleDungeonRoleRelive();
		return 0;
	}

	/// <summary>
	/// Returns a Lua boolean. The player argument in slot 2 is read through GetPlayerId rather than
	/// as a plain number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsCoopBossPlayerDead(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.IsCoopBossPlayerDead(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsCoopBossPlayerOffline(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.IsCoopBossPlayerOffline(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnNewWorldBoss(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.SpawnNewWorldBoss();
		return 0;
	}

	/// <summary>
	/// The settlement type comes from Lua as a number and is converted to the enum by an int cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitWorldBossBattleGetReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		// C# enum casts do no range check, so any integer, including one with no named member,
		// reaches CommitWorldBossBattleGetReward. A fractional number such as 1.9 is first
		// truncated to 1.
		CALTAVIA.CoopBattleMan.WorldBossSettlementType arg0 = (CALTAVIA.CoopBattleMan.WorldBossSettlementType)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.CommitWorldBossBattleGetReward(arg0);
		return 0;
	}

	/// <summary>
	/// Impl-suffixed wrappers below have the same argument checks and conversions as their plain
	/// counterparts, but they call the Impl method on CoopBattleMan directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCoopBossMaxViewHeroImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCoopBossMaxViewHeroImpl(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldBossLeaveImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.WorldBossLeaveImpl();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitMultiBattleDungeonRoleReliveImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.CommitMultiBattleDungeonRoleReliveImpl();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsCoopBossPlayerDeadImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.IsCoopBossPlayerDeadImpl(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsCoopBossPlayerOfflineImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.IsCoopBossPlayerOfflineImpl(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnNewWorldBossImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.SpawnNewWorldBossImpl();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitWorldBossBattleGetRewardImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		// The conversion is the same as in CommitWorldBossBattleGetReward: truncate to int, then
		// cast to the enum without a range check.
		CALTAVIA.CoopBattleMan.WorldBossSettlementType arg0 = (CALTAVIA.CoopBattleMan.WorldBossSettlementType)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.CommitWorldBossBattleGetRewardImpl(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInitImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.OnInitImpl();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUserLoginoutImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.OnUserLoginoutImpl();
		return 0;
	}

	/// <summary>
	/// The frame value in slot 2 is narrowed from double to float before TickImpl receives it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TickImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.TickImpl(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoCoopDungeonLeaveImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.DoCoopDungeonLeaveImpl();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendBattleReadyImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.SendBattleReadyImpl();
		return 0;
	}

	/// <summary>
	/// Takes three stack slots: self, a Client.Character.Character object and a player id, passed
	/// in that order to AddBattleUnitImpl.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBattleUnitImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		CALTAVIA.PlayerId arg1 = LuaScriptMgr.GetPlayerId(L, 3);
		obj.AddBattleUnitImpl(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearDamageByRemoteUnitImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		obj.ClearDamageByRemoteUnitImpl(arg0);
		return 0;
	}

	/// <summary>
	/// The int result of GetCharacterIDImpl is pushed as a Lua number, so one value is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCharacterIDImpl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		int o = obj.GetCharacterIDImpl(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Plain-named wrappers from here on call the methods without the Impl suffix, and the argument
	/// checks match those of the Impl versions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUserLoginout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.OnUserLoginout();
		return 0;
	}

	/// <summary>
	/// Same conversion as TickImpl: one number after self, narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Tick(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoCoopDungeonLeave(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.DoCoopDungeonLeave();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendBattleReady(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		obj.SendBattleReady();
		return 0;
	}

	/// <summary>
	/// Argument order matters. Slot 2 must be the character object and slot 3 the player id,
	/// matching the AddBattleUnit parameters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBattleUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		CALTAVIA.PlayerId arg1 = LuaScriptMgr.GetPlayerId(L, 3);
		obj.AddBattleUnit(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearDamageByRemoteUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		obj.ClearDamageByRemoteUnit(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the int character ID for the given player id as the single Lua result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCharacterID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.CoopBattleMan obj = (CALTAVIA.CoopBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CoopBattleMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		int o = obj.GetCharacterID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Cached type used by GetClassType. It matches the type passed to RegisterLib.
	/// </summary>
	static Type classType = typeof(CALTAVIA.CoopBattleMan);
}
