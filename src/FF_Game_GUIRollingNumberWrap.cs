/*
 * Exposes the GUIRollingNumber component to Lua as FF.Game.GUIRollingNumber. Lua uses SetTarget,
 * StartRolling, AdjustToTarget and Update to drive the number. It can also read CurrentPhrase and
 * read or assign the OnRollComplete callback. The setter accepts either an existing .NET FFAction
 * or a Lua function, and it wraps a Lua function in a delegate. New always raises a Lua error, so
 * Lua works on components that already exist.
 */
using System;
using LuaInterface;

public class FF_Game_GUIRollingNumberWrap
{
	public static void Register(System.IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("StartRolling", StartRolling),
			new LuaMethod("SetTarget", SetTarget),
			new LuaMethod("AdjustToTarget", AdjustToTarget),
			new LuaMethod("Update", Update),
			new LuaMethod("New", _CreateFF_Game_GUIRollingNumber),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// OnRollComplete has both a getter and a setter, while CurrentPhrase is read-only.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnRollComplete", get_OnRollComplete, set_OnRollComplete),
			new LuaField("CurrentPhrase", get_CurrentPhrase, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIRollingNumber", typeof(CALTAVIA.Game.GUIRollingNumber), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIRollingNumber(IntPtr L)
    {
		LuaDLL.luaL_error(L, "FF.Game.GUIRollingNumber class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRollComplete(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIRollingNumber obj = (CALTAVIA.Game.GUIRollingNumber)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "OnRollComplete");
		LuaScriptMgr.Push(L, obj.OnRollComplete);
		return 1;
	}

	/// <summary>
	/// The phrase enum reaches Lua as its int value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentPhrase(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIRollingNumber obj = (CALTAVIA.Game.GUIRollingNumber)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "CurrentPhrase");
		LuaScriptMgr.Push(L, (int)obj.CurrentPhrase);
		return 1;
	}

	/// <summary>
	/// In a setter, slot 1 is the instance and slot 3 is the assigned value, and slot 2 is not
	/// read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRollComplete(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIRollingNumber obj = (CALTAVIA.Game.GUIRollingNumber)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "OnRollComplete");

		// The type check chooses the conversion. A Lua function needs wrapping, while any other
		// value is converted as a .NET FFAction object.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnRollComplete = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// The closure keeps the LuaFunction alive for as long as the delegate is held. It
			// calls the function with no arguments.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRollComplete = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartRolling(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIRollingNumber obj = (CALTAVIA.Game.GUIRollingNumber)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIRollingNumber");
		obj.StartRolling();
		return 0;
	}

	/// <summary>
	/// The target is truncated to int, so 99.6 becomes 99.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIRollingNumber obj = (CALTAVIA.Game.GUIRollingNumber)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIRollingNumber");
		int val = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetTarget(val);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdjustToTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIRollingNumber obj = (CALTAVIA.Game.GUIRollingNumber)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIRollingNumber");
		obj.AdjustToTarget();
		return 0;
	}

	/// <summary>
	/// Lets Lua invoke the component's Update directly, in addition to any call Unity makes itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIRollingNumber obj = (CALTAVIA.Game.GUIRollingNumber)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIRollingNumber");
		obj.Update();
		return 0;
	}

	/// <summary>
	/// Compares with Unity's ==, after non-Unity operands have been turned into null.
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

	static System.Type classType = typeof(CALTAVIA.Game.GUIRollingNumber);
}
