/*
 * Exposes CALTAVIA.Unity.UILayoutViewDataProvider to Lua scripts under the Lua name
 * "FF.Unity.UILayoutViewDataProvider" through LuaInterface. Register binds a set of named static
 * callbacks and a read-only Count field with LuaScriptMgr.RegisterLib, and it must run before any
 * Lua code uses that name. Each instance callback reads the receiver from stack slot 1 and
 * converts slots 2 and up into C# arguments. It then calls the matching provider member, pushes
 * any result, and returns how many values it pushed. Callbacks that take a delegate accept either
 * a C# delegate object or a plain Lua function, and wrap a Lua function in a lambda that calls
 * back into Lua.
 */
using System;
using LuaInterface;

public class EvdeDor_UILayoutViewDataProviderWrap
{
	/// <summary>
	/// Cached Type object handed back to Lua by GetClassType, so that callback does not call typeof
	/// on every use.
	/// </summary>
	private static System.Type classType = typeof(CALTAVIA.Unity.UILayoutViewDataProvider);

	/// <summary>
	/// L is the native Lua state pointer, and every binding below is registered into that state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The strings are the names Lua code calls, so renaming one changes the script-facing API
		// even if the C# member keeps its name. "New" maps to the constructor dispatcher, not to a
		// provider member.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Set", Set),
			new LuaMethod("SetLineLimit", SetLineLimit),
			new LuaMethod("GetLineLimit", GetLineLimit),
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("IsFeatureEnabled", IsFeatureEnabled),
			new LuaMethod("DataChanged", DataChanged),
			new LuaMethod("SetDataMapper", SetDataMapper),
			new LuaMethod("IsActive", IsActive),
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("Level", Level),
			new LuaMethod("IsFolding", IsFolding),
			new LuaMethod("FoldedByUpperLevel", FoldedByUpperLevel),
			new LuaMethod("ToggleFolding", ToggleFolding),
			new LuaMethod("SetFolding", SetFolding),
			new LuaMethod("IsSelectable", IsSelectable),
			new LuaMethod("IsSelected", IsSelected),
			new LuaMethod("SetSelected", SetSelected),
			new LuaMethod("IsDisabled", IsDisabled),
			new LuaMethod("SetDisabled", SetDisabled),
			new LuaMethod("Delete", Delete),
			new LuaMethod("IsDeleted", IsDeleted),
			new LuaMethod("Finish", Finish),
			new LuaMethod("IsFinished", IsFinished),
			new LuaMethod("New", _CreateEvdeDor_UILayoutViewDataProvider),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Count is exposed as a field with a getter and no setter, so Lua reads it as obj.Count
		// with no call syntax.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Count", get_Count, null),
		};

		// Binds the C# type to the Lua name given here. The final typeof(object) is passed as the
		// base type for the registered library.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UILayoutViewDataProvider", typeof(CALTAVIA.Unity.UILayoutViewDataProvider), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute marks the method as a native callback target, which Mono/IL2CPP AOT builds
	/// need for functions that Lua calls directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UILayoutViewDataProvider(IntPtr L)
	{
		// The number of arguments on the Lua stack picks the constructor overload below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The option arrives as a Lua number and is truncated to int before the enum cast. For
			// example, 3.7 becomes option value 3, and no check limits it to a defined enum
			// member.
			CALTAVIA.Unity.UILayoutViewOption option = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Unity.UILayoutViewDataProvider obj = new CALTAVIA.Unity.UILayoutViewDataProvider(option);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaInterface.LuaTable), typeof(CALTAVIA.Unity.UILayoutViewOption)))
		{
			LuaInterface.LuaTable arr1 = LuaScriptMgr.GetLuaTable(L, 1);
			CALTAVIA.Unity.UILayoutViewOption option = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Unity.UILayoutViewDataProvider obj = new CALTAVIA.Unity.UILayoutViewDataProvider(arr1, option);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.IList), typeof(CALTAVIA.Unity.UILayoutViewOption)))
		{
			System.Collections.IList arr1 = (System.Collections.IList)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.IList));
			CALTAVIA.Unity.UILayoutViewOption option = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Unity.UILayoutViewDataProvider obj = new CALTAVIA.Unity.UILayoutViewDataProvider(arr1, option);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Reached when the count is not 1 or 2, or when two arguments match neither type pair. It
		// raises a Lua error that names the Lua method.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UILayoutViewDataProvider.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(System.IntPtr L)
	{
		// Unlike the methods, this getter uses GetLuaObject instead of GetNetObjectSelf, so the
		// receiver may come back null and is checked explicitly below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)o;

		// Reports a Lua error that names the Count field when the receiver is nil.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Count");

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set(System.IntPtr L)
	{
		// The count includes the receiver, so a Lua call obj:Set(list) occupies exactly 2 slots.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		// The argument must be a C# IList object already on the Lua side. Unlike the constructor,
		// a raw Lua table is not accepted here.
		System.Collections.IList arg0 = (System.Collections.IList)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.IList));
		obj.Set(arg0);

		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLineLimit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		// The value must be an actual List<int> object. A Lua table of numbers is not converted.
		System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		obj.SetLineLimit(arg0);

		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLineLimit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		var o=obj.GetLineLimit();
		// The result is cast to IEnumerator before it is pushed, which selects the Push overload
		// for enumerators. A return value that does not implement IEnumerator throws
		// InvalidCastException here.
		LuaScriptMgr.Push(L,(System.Collections.IEnumerator)o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		// The Lua number index is truncated to int, so 2.9 reads item 2, and the index is passed
		// through unchanged to the provider's indexer.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		object o = obj[arg0];
		// The item is typed as object, so PushVarObject chooses how to push it from its runtime
		// type.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFeatureEnabled(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		// Converted the same way as the constructor option, by truncating to int and then casting
		// to the enum.
		CALTAVIA.Unity.UILayoutViewOption arg0 = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsFeatureEnabled(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DataChanged(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		// Returns the provider's bool result as the single Lua return value.
		bool o=obj.DataChanged();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDataMapper(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		// The mapper may be a C# Func<object, object> object or a Lua function. The runtime type
		// of slot 2 decides which one is used.
		System.Func<object, object> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Func<object, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Func<object, object>));
		}
		else
		{
			// Takes a reference to the Lua function so it can be called after this callback
			// returns.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Each time the mapper runs, BeginPCall records the stack top and the argument is
			// pushed as a variant object. PCall then calls with 1 argument, PopValues collects
			// every returned value above the recorded top, and EndPCall restores the stack. Only
			// the first returned value is used, and L is the state captured when SetDataMapper was
			// called.
			arg0 = (object param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(oldTop, 1);
				var ret = func.PopValues(oldTop);
				func.EndPCall(oldTop);
				return ret[0];
			};
		}

		// SetDataMapper returns a provider, and that provider is pushed as this call's single Lua
		// result.
		CALTAVIA.Unity.UILayoutViewDataProvider o=obj.SetDataMapper(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsActive(System.IntPtr L)
	{
		// Per-item queries such as this one take the receiver plus one numeric item index,
		// truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o=obj.IsActive(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(System.IntPtr L)
	{
		// Three slots are needed here: the receiver, the index and the new active flag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The flag is read with GetBoolean, so Lua must pass a boolean value in slot 3.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetActive(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Level(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o=obj.Level(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFolding(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o=obj.IsFolding(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FoldedByUpperLevel(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Unlike the other per-item queries, this one returns an int, not a bool, and the int is
		// pushed back to Lua as a number.
		int o=obj.FoldedByUpperLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToggleFolding(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The callback slot accepts a C# Action<int,bool> object or a Lua function, chosen by the
		// Lua type of slot 3.
		System.Action<int,bool> arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<int,bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<int,bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The wrapper pushes the int and the bool and calls the Lua function with 2 arguments.
			// It reads no return values, and EndPCall restores the stack to the recorded top.
			arg1 = (param0,param1) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(oldTop, 2);
				func.EndPCall(oldTop);
			};
		}

		obj.ToggleFolding(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFolding(System.IntPtr L)
	{
		// Four slots: the receiver, the item index, the folding flag and the callback. The
		// callback follows the same Lua function or C# delegate rule as ToggleFolding.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		System.Action<int,bool> arg2 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Action<int,bool>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<int,bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// Same call pattern as the ToggleFolding wrapper: two arguments are pushed and any Lua
			// return values are discarded.
			arg2 = (param0,param1) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(oldTop, 2);
				func.EndPCall(oldTop);
			};
		}

		obj.SetFolding(arg0,arg1,arg2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSelectable(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o=obj.IsSelectable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSelected(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o=obj.IsSelected(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSelected(System.IntPtr L)
	{
		// Four slots: the receiver, the item index, the selection flag and the callback.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		System.Action<int,bool> arg2 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Action<int,bool>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<int,bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// Each call pushes the two values the provider passes and invokes the Lua function.
			// Nothing is read back from it.
			arg2 = (param0,param1) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(oldTop, 2);
				func.EndPCall(oldTop);
			};
		}

		obj.SetSelected(arg0,arg1,arg2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDisabled(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o=obj.IsDisabled(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDisabled(System.IntPtr L)
	{
		// Three slots: the receiver, the item index and the disabled flag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetDisabled(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Delete(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The item index goes straight to the provider. No Lua result is pushed, so the callback
		// returns 0.
		obj.Delete(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDeleted(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns the provider's deleted state for the given index as a Lua boolean.
		bool o=obj.IsDeleted(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Finish(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Like Delete, this passes the truncated index and pushes nothing.
		obj.Finish(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFinished(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewDataProvider obj = (CALTAVIA.Unity.UILayoutViewDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes the provider's finished state for the given index as the single result.
		bool o=obj.IsFinished(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
