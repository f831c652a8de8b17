/*
 * Exposes the RewardDetail type to Lua scripts. Register maps Lua names to static callbacks: four
 * methods, plus three int fields that each get a getter and setter pair. These are registered
 * under "LANRAREL.Realm.RewardDetail" along with the MarshalData type. Each callback reads its
 * arguments from the Lua stack L and returns how many results it pushed, or 0 for setters. Scripts
 * can only use this library once Register has run for their state.
 */
using System;
using LuaInterface;

public class LANRAREL_Realm_RewardDetailWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_RewardDetail),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("bonusType", get_bonusType, set_bonusType),
			new LuaField("bonusId", get_bonusId, set_bonusId),
			new LuaField("bonusCount", get_bonusCount, set_bonusCount),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.RewardDetail", typeof(LANRAREL.Realm.RewardDetail), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_RewardDetail(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments; a call such as New(5) reaches luaL_error instead of building
		// an object.
		if (count == 0)
		{
			LANRAREL.Realm.RewardDetail obj = new LANRAREL.Realm.RewardDetail();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.RewardDetail.New");
		}

		// Reached only if luaL_error returns, in which case nothing is pushed.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bonusType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.RewardDetail obj = (LANRAREL.Realm.RewardDetail)o;

		// With a nil or missing target, NilTargetError reports the field name to Lua before any
		// read is attempted.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bonusType");

		LuaScriptMgr.Push(L, obj.bonusType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bonusId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.RewardDetail obj = (LANRAREL.Realm.RewardDetail)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bonusId");

		LuaScriptMgr.Push(L, obj.bonusId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bonusCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.RewardDetail obj = (LANRAREL.Realm.RewardDetail)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bonusCount");

		LuaScriptMgr.Push(L, obj.bonusCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bonusType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.RewardDetail obj = (LANRAREL.Realm.RewardDetail)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bonusType");

		// The new value comes from stack slot 3, and the (int) cast truncates toward zero, so
		// assigning 2.7 stores 2.
		obj.bonusType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bonusId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.RewardDetail obj = (LANRAREL.Realm.RewardDetail)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bonusId");

		obj.bonusId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bonusCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.RewardDetail obj = (LANRAREL.Realm.RewardDetail)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bonusCount");

		obj.bonusCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf takes the receiver from slot 1, and CheckArgsCount has already required
		// exactly one argument.
		LANRAREL.Realm.RewardDetail obj = (LANRAREL.Realm.RewardDetail)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.RewardDetail");
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.RewardDetail obj = (LANRAREL.Realm.RewardDetail)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.RewardDetail");
		// The builder passed in slot 2 is handed to AppendTo, and the builder it returns is pushed
		// back to Lua.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The cached Type is what GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.RewardDetail);
}
