/*
 * Exposes CALTAVIA.Game.HeroTroopDetailInfoModel to Lua as FF.Game.HeroTroopDetailInfoModel, with
 * a constructor and four read-write fields. Register passes RegisterLib the method table, a field
 * table that pairs each field name with a getter and a setter, the wrapped type, and object as the
 * base type. Getters and setters find the instance at stack index 1, report a nil target error
 * naming the field if it is null, and then copy one value across.
 */
using System;
using LuaInterface;
using CALTAVIA.Unity;
using CALTAVIA;
using CALTAVIA.Game;
using Client;


public class FF_Game_HeroTroopDetailInfoModelWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_HeroTroopDetailInfoModel),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("HeroIndex", get_HeroIndex, set_HeroIndex),
			new LuaField("DataHero", get_DataHero, set_DataHero),
			new LuaField("IsShowDetail", get_IsShowDetail, set_IsShowDetail),
			new LuaField("TroopDataProvider", get_TroopDataProvider, set_TroopDataProvider),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.HeroTroopDetailInfoModel", typeof(CALTAVIA.Game.HeroTroopDetailInfoModel), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_HeroTroopDetailInfoModel(IntPtr L)
	{
		// New accepts only zero arguments. It builds a default instance and pushes it as one
		// result, and passing any argument makes the call fail with a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Game.HeroTroopDetailInfoModel obj = new CALTAVIA.Game.HeroTroopDetailInfoModel();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.HeroTroopDetailInfoModel.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast throws InvalidCastException if index 1 holds an object of another type.
		CALTAVIA.Game.HeroTroopDetailInfoModel obj = (CALTAVIA.Game.HeroTroopDetailInfoModel)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HeroIndex");
		LuaScriptMgr.Push(L, obj.HeroIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DataHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroTroopDetailInfoModel obj = (CALTAVIA.Game.HeroTroopDetailInfoModel)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DataHero");
		// DataHero and TroopDataProvider go out through PushObject, while the int and bool fields
		// use Push.
		LuaScriptMgr.PushObject(L, obj.DataHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowDetail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroTroopDetailInfoModel obj = (CALTAVIA.Game.HeroTroopDetailInfoModel)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsShowDetail");
		LuaScriptMgr.Push(L, obj.IsShowDetail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopDataProvider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroTroopDetailInfoModel obj = (CALTAVIA.Game.HeroTroopDetailInfoModel)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TroopDataProvider");
		LuaScriptMgr.PushObject(L, obj.TroopDataProvider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroTroopDetailInfoModel obj = (CALTAVIA.Game.HeroTroopDetailInfoModel)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HeroIndex");
		// Index 2 is skipped: the object is at 1, the field name at 2, and the value to assign at
		// 3. The (int) cast drops any fraction of the number.
		obj.HeroIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DataHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroTroopDetailInfoModel obj = (CALTAVIA.Game.HeroTroopDetailInfoModel)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DataHero");
		// GetNetObject is given the expected type and the result is cast before it is stored in
		// the model.
		obj.DataHero = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowDetail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroTroopDetailInfoModel obj = (CALTAVIA.Game.HeroTroopDetailInfoModel)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsShowDetail");
		// The Lua boolean at index 3 is assigned directly.
		obj.IsShowDetail = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TroopDataProvider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroTroopDetailInfoModel obj = (CALTAVIA.Game.HeroTroopDetailInfoModel)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TroopDataProvider");
		obj.TroopDataProvider = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.TroopDataProvider));
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.HeroTroopDetailInfoModel);
}
