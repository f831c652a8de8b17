/*
 * Exposes the Unity component CALTAVIA.Unity.DynamicLayoutBase to Lua as
 * "FF.Unity.DynamicLayoutBase", with MonoBehaviour as its parent type. Its methods report size,
 * set scroll offsets and trigger a relayout; it registers no fields. Each callback checks its
 * argument count, takes the component from slot 1, calls the C# method, and returns how many
 * values it pushed. The DataSetLayout wrapper names this type as its parent.
 */
using System;
using LuaInterface;
using UnityEngine;
using CALTAVIA.Unity;

public class EvdeDor_DynamicLayoutBaseWrap
{
	public static void Register(IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetHeight", GetHeight),
			new LuaMethod("GetWidth", GetWidth),
			new LuaMethod("SetVerticalOffset", SetVerticalOffset),
			new LuaMethod("SetHorizontalOffset", SetHorizontalOffset),
			new LuaMethod("Relayout", Relayout),
			new LuaMethod("New", _CreateEvdeDor_DynamicLayoutBase),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// The field table is left empty, so Lua gets methods only.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.DynamicLayoutBase", typeof(CALTAVIA.Unity.DynamicLayoutBase), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_DynamicLayoutBase(IntPtr L)
	{
        // Calling New raises a Lua error, so instances cannot be created from Lua.
        LuaDLL.luaL_error(L, "FF.Unity.DynamicLayoutBase class does not have a constructor function");

        return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    static Type classType = typeof(CALTAVIA.Unity.DynamicLayoutBase);

	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeight(IntPtr L)
	{
		// The method takes only self, so exactly one value is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf checks that slot 1 holds a DynamicLayoutBase; the type name is used
		// in any error it raises.
		CALTAVIA.Unity.DynamicLayoutBase obj = (CALTAVIA.Unity.DynamicLayoutBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.DynamicLayoutBase");
		float o = obj.GetHeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.DynamicLayoutBase obj = (CALTAVIA.Unity.DynamicLayoutBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.DynamicLayoutBase");
		float o = obj.GetWidth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVerticalOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.DynamicLayoutBase obj = (CALTAVIA.Unity.DynamicLayoutBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.DynamicLayoutBase");
		// The Lua number in slot 2 is narrowed to float before the call.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetVerticalOffset(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHorizontalOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.DynamicLayoutBase obj = (CALTAVIA.Unity.DynamicLayoutBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.DynamicLayoutBase");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetHorizontalOffset(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Relayout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.DynamicLayoutBase obj = (CALTAVIA.Unity.DynamicLayoutBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.DynamicLayoutBase");
		// Relayout has no return value, so the callback returns 0.
		obj.Relayout();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not Unity objects become null, so comparing two of them gives true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;      
        // Unity's == overload is used here, so a destroyed component compares equal to null.
        bool o = obj1 == obj2;        
        LuaScriptMgr.Push(L, o);
        return 1;
	}
}
