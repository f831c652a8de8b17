/*
 * Exposes the GUIPetTroopWanderer component to Lua as FF.Game.GUIPetTroopWanderer. Register lists
 * four commands, a read-only CurrentPetId field, a constructor that always raises a Lua error,
 * GetClassType and __eq. Each command first checks the exact argument count. It then fetches the
 * component from slot 1 by its Lua name, converts the remaining slots and forwards them in the
 * same order. Commands return 0 because they push nothing back.
 */
using System;
using LuaInterface;

public class FF_Game_GUIPetTroopWandererWrap
{
	public static void Register(System.IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetPet", SetPet),
			new LuaMethod("AddGEffect", AddGEffect),
			new LuaMethod("SetScale", SetScale),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateFF_Game_GUIPetTroopWanderer),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// CurrentPetId has no setter, so Lua must change the pet through SetPet.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("CurrentPetId", get_CurrentPetId, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIPetTroopWanderer", typeof(CALTAVIA.Game.GUIPetTroopWanderer), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIPetTroopWanderer(IntPtr L)
    {
		LuaDLL.luaL_error(L, "FF.Game.GUIPetTroopWanderer class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getters read the instance from slot 1 and call NilTargetError when it is null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentPetId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIPetTroopWanderer obj = (CALTAVIA.Game.GUIPetTroopWanderer)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "CurrentPetId");
		LuaScriptMgr.Push(L, obj.CurrentPetId);
		return 1;
	}

	/// <summary>
	/// The Lua number is truncated to an int id, so 12.9 becomes 12 and -1.5 becomes -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIPetTroopWanderer obj = (CALTAVIA.Game.GUIPetTroopWanderer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIPetTroopWanderer");
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetPet(id);
		return 0;
	}

	/// <summary>
	/// Takes four slots: the instance, an entry string, a bone string and a seconds value narrowed
	/// from double to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddGEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.GUIPetTroopWanderer obj = (CALTAVIA.Game.GUIPetTroopWanderer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIPetTroopWanderer");
		string entry = LuaScriptMgr.GetLuaString(L, 2);
		string bone = LuaScriptMgr.GetLuaString(L, 3);
		float sec = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.AddGEffect(entry, bone, sec);
		return 0;
	}

	/// <summary>
	/// The scale value is narrowed from the Lua double to a float before it is passed on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIPetTroopWanderer obj = (CALTAVIA.Game.GUIPetTroopWanderer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIPetTroopWanderer");
		float scale = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetScale(scale);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIPetTroopWanderer obj = (CALTAVIA.Game.GUIPetTroopWanderer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIPetTroopWanderer");
		obj.Clear();
		return 0;
	}

	/// <summary>
	/// Equality uses Unity's == on the two operands. Non-Unity values become null, so they match
	/// each other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
    { 
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Game.GUIPetTroopWanderer);
}
