/*
 * Lets Lua scripts create and drive CALTAVIA.Unity.ListProvider objects through the name
 * FF.Unity.ListProvider. A provider is built from, or reset with, an IList plus an item picker of
 * type Func<object, object>. The picker may be a delegate already held by .NET or a Lua function;
 * a Lua function is wrapped in a closure that calls back into Lua each time it is invoked. Scripts
 * then read items by index, per-item heights, and the Count and UseDifferentItemHight fields,
 * which are read-only from Lua because no setter is registered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class EvdeDor_ListProviderWrap
{
	public static void Register(IntPtr L)
	{
		System.Type type = typeof(CALTAVIA.Unity.ListProvider);
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Set", Set),
			new LuaMethod("SetItemHeightList", SetItemHeightList),
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("GetItemHeight", GetItemHeight),
			new LuaMethod("New", _CreateEvdeDor_ListProvider),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("UseDifferentItemHight", get_UseDifferentItemHight, null),
			new LuaField("Count", get_Count, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.ListProvider", type, methods, fields, typeof(object));
	}

	static Type classType = typeof(CALTAVIA.Unity.ListProvider);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_ListProvider(IntPtr L)
	{ 
		// The stack size decides the overload. With no arguments the default constructor is used,
		// two arguments give a list and a picker, and any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Unity.ListProvider obj = new CALTAVIA.Unity.ListProvider();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Slot 1 is converted to a non-generic IList, so the list's element type is not fixed
			// here.
			var list = (System.Collections.IList)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.IList));
			
			System.Func<object, object> listItemPicker = null;
			
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);
			
			// Anything in slot 2 that is not a Lua function is taken as an existing Func<object,
			// object> delegate.
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				listItemPicker = (System.Func<object, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Func<object, object>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// Each call of the wrapper pushes its one argument, runs the Lua function through
				// PCall expecting one result, pops the values above the saved top and calls
				// EndPCall with that same top. Only the first returned value is handed back. The
				// closure keeps L and func, so every invocation by ListProvider calls into that
				// Lua state.
				listItemPicker = (object param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top, 1);
					var objs = func.PopValues(top);
					func.EndPCall(top);
					return objs[0];
				};
			}

			CALTAVIA.Unity.ListProvider obj = new CALTAVIA.Unity.ListProvider(list, listItemPicker);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.ListProvider.New");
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
	static int get_UseDifferentItemHight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.ListProvider obj = (CALTAVIA.Unity.ListProvider)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UseDifferentItemHight");

		LuaScriptMgr.Push(L, obj.UseDifferentItemHight);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.ListProvider obj = (CALTAVIA.Unity.ListProvider)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Count");

		LuaScriptMgr.Push(L, obj.Count);

		return 1;
	}

	/// <summary>
	/// Picker handling matches New, but the list sits in slot 2 and the picker in slot 3 because
	/// slot 1 holds the provider itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ListProvider obj = (CALTAVIA.Unity.ListProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ListProvider");
		var list = (System.Collections.IList)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.IList));
		
		System.Func<object, object> listItemPicker = null;
		
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);
		
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			listItemPicker = (System.Func<object, object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Func<object, object>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			listItemPicker = (object param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(top, 1);
				var objs = func.PopValues(top);
				func.EndPCall(top);
				return objs[0];
			};
		}

		obj.Set(list, listItemPicker);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemHeightList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ListProvider obj = (CALTAVIA.Unity.ListProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ListProvider");
		// The heights are fetched as a List<int> and passed straight to SetItemHeightList.
		System.Collections.Generic.List<System.Int32> arg0 = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<System.Int32>));
		obj.SetItemHeightList(arg0);
		return 0;
	}

	/// <summary>
	/// Registered under the name get_Item so scripts can reach the indexer. The Lua number index is
	/// truncated to int, so 2.8 reads item 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ListProvider obj = (CALTAVIA.Unity.ListProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ListProvider");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Object o = obj[index];
		// PushVarObject is used because items are typed as object and may be of any kind.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Index truncation works as in get_Item, and the height comes back as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ListProvider obj = (CALTAVIA.Unity.ListProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ListProvider");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.GetItemHeight(index);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
