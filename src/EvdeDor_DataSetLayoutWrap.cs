/*
 * Exposes a Unity layout component of type CALTAVIA.Unity.DataSetLayout to Lua under the name
 * "FF.Unity.DataSetLayout". Register builds one table of methods and one of fields, then hands
 * both to LuaScriptMgr.RegisterLib with DynamicLayoutBase as the parent type. Each callback reads
 * its target object from Lua stack slot 1, calls or assigns the matching C# member, and returns
 * how many values it pushed. The two delegate setters can wrap a Lua function so C# code can later
 * call back into the same Lua state.
 */
using System;
using LuaInterface;
using UnityEngine;
using CALTAVIA.Unity;

public class EvdeDor_DataSetLayoutWrap
{
	public static void Register(IntPtr L)
    {
		// Each entry maps a Lua-visible name to a callback; "__eq" is used as the equality
		// metamethod, so Lua's == runs Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetData", GetData),
			new LuaMethod("SetData", SetData),
			new LuaMethod("ItemAt", ItemAt),
			new LuaMethod("New", _CreateEvdeDor_DataSetLayout),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter; Count passes null as its setter, so it can be
		// read from Lua but not assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("InitVerticalOffset", get_InitVerticalOffset, set_InitVerticalOffset),
			new LuaField("InitHorizontalOffset", get_InitHorizontalOffset, set_InitHorizontalOffset),
			new LuaField("ItemsObj", get_ItemsObj, set_ItemsObj),
			new LuaField("ItemProtos", get_ItemProtos, set_ItemProtos),
			new LuaField("AllocLuaItemInstance", get_AllocLuaItemInstance, set_AllocLuaItemInstance),
			new LuaField("DeallocLuaItemInstance", get_DeallocLuaItemInstance, set_DeallocLuaItemInstance),
			new LuaField("Count", get_Count, null),
		};

		// Naming DynamicLayoutBase as the parent links this registration to the one in
		// EvdeDor_DynamicLayoutBaseWrap.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.DataSetLayout", typeof(CALTAVIA.Unity.DataSetLayout), regs, fields, typeof(CALTAVIA.Unity.DynamicLayoutBase));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_DataSetLayout(IntPtr L)
	{
        // Calling New from Lua always raises this error, so instances have to come from the Unity
        // side and be handed to Lua.
        LuaDLL.luaL_error(L, "FF.Unity.DataSetLayout class does not have a constructor function");

        return 0;
	}

    /// <summary>
    /// Pushes the System.Type held in classType, so Lua receives the Type object itself rather than
    /// an instance.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    static Type classType = typeof(CALTAVIA.Unity.DataSetLayout);

	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitVerticalOffset(IntPtr L)
	{
		// Getters expect the object in slot 1 and report the field name through NilTargetError
		// when that object is null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "InitVerticalOffset");

		LuaScriptMgr.Push(L, obj.InitVerticalOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitHorizontalOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "InitHorizontalOffset");

		LuaScriptMgr.Push(L, obj.InitHorizontalOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemsObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ItemsObj");

		// The cast to UnityEngine.Object selects the Push overload for Unity objects rather than
		// the generic one.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.ItemsObj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemProtos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ItemProtos");

		// PushArray hands the whole ItemProtos array to Lua in one step.
		LuaScriptMgr.PushArray(L, obj.ItemProtos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllocLuaItemInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "AllocLuaItemInstance");

		LuaScriptMgr.Push(L, obj.AllocLuaItemInstance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeallocLuaItemInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DeallocLuaItemInstance");

		LuaScriptMgr.Push(L, obj.DeallocLuaItemInstance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Count");

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InitVerticalOffset(IntPtr L)
	{
		// Setters also take the object from slot 1, but read the new value from slot 3; slot 2 is
		// never read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "InitVerticalOffset");

		// The Lua number is narrowed to float before it is stored.
		obj.InitVerticalOffset = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InitHorizontalOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "InitHorizontalOffset");

		obj.InitHorizontalOffset = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ItemsObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ItemsObj");

		// GetUnityObject reads slot 3 as a GameObject, the field's declared type.
		obj.ItemsObj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ItemProtos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ItemProtos");

		// The Lua value in slot 3 is converted into a UIListItem array, which replaces the whole
		// field.
		obj.ItemProtos = LuaScriptMgr.GetArrayObject<CALTAVIA.Unity.UIListItem>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AllocLuaItemInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "AllocLuaItemInstance");

		// The Lua type of the value decides how it becomes a Func<object, object>.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // Any value that is not a Lua function is taken as an existing .NET delegate and
			 // converted as it is.
			 obj.AllocLuaItemInstance = (System.Func<System.Object, System.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Func<System.Object, System.Object>));
		}
		else
		{
			// A Lua function is wrapped in a closure that captures both func and L, so every later
			// C# call runs in this Lua state.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.AllocLuaItemInstance = (param0) =>
			{
				// BeginPCall records the stack top; the argument is pushed, the call runs with one
				// argument, PopValues collects the results above top, and EndPCall restores the
				// stack. Only the first returned value reaches C#.
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(top, 1);
				System.Object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return objs[0];
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeallocLuaItemInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DeallocLuaItemInstance");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.DeallocLuaItemInstance = (System.Action<System.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Object>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Works like the Alloc wrapper, except that nothing is returned to C# and any values
			// the Lua function returns are dropped by EndPCall.
			obj.DeallocLuaItemInstance = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetData(IntPtr L)
	{
		// The method takes only self, so exactly one stack value is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf checks that slot 1 holds a DataSetLayout and uses the type name in
		// any error it raises.
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.DataSetLayout");
		CALTAVIA.Unity.IDataProvider o = obj.GetData();
		// The provider goes through PushObject because it is an interface, not a Unity object.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.DataSetLayout");
		// Slot 2 is converted to IDataProvider through the general .NET object path.
		CALTAVIA.Unity.IDataProvider arg0 = (CALTAVIA.Unity.IDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IDataProvider));
		obj.SetData(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ItemAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.DataSetLayout obj = (CALTAVIA.Unity.DataSetLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.DataSetLayout");
		// The cast to int drops any fractional part, so a Lua index of 2.7 becomes 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UIListItem o = obj.ItemAt(arg0);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn any value that is not a UnityEngine.Object into null, so two such
		// values compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;      
        // Unity's == overload is used here, so a destroyed Unity object compares equal to null.
        bool o = obj1 == obj2;        
        LuaScriptMgr.Push(L, o);
        return 1;
	}
}
