/// <summary>
/// Exposes the UILayoutViewFinishableDataProvider type to Lua scripts under the name
/// FF.Unity.UILayoutViewFinishableDataProvider. Register binds eight Lua-visible names to static
/// callbacks and registers them with the base data-provider type. Each callback reads its arguments
/// from fixed Lua stack slots, calls the matching member on the .NET object and pushes any result
/// back. Its int return value is the number of values left for Lua. Instance callbacks expect the
/// provider itself in slot 1, as a Lua colon call supplies it, followed by their own arguments.
/// </summary>
public class EvdeDor_UILayoutViewFinishableDataProviderWrap
{
	/// <summary>
	/// The Lua name New is bound to the private creation callback rather than a method of the same
	/// name. No fields are exposed. The base type UILayoutViewDataProvider is passed as the last
	/// argument to RegisterLib.
	/// </summary>
	public static void Register(System.IntPtr L) { LuaMethod[] methods = new LuaMethod[8]{new LuaMethod("IsFeatureEnabled", new LuaInterface.LuaCSFunction(IsFeatureEnabled)), new LuaMethod("Finish", new LuaInterface.LuaCSFunction(Finish)), new LuaMethod("IsFinished", new LuaInterface.LuaCSFunction(IsFinished)), new LuaMethod("IsActive", new LuaInterface.LuaCSFunction(IsActive)), new LuaMethod("SetActive", new LuaInterface.LuaCSFunction(SetActive)), new LuaMethod("SetDataActuallyFinished", new LuaInterface.LuaCSFunction(SetDataActuallyFinished)), new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateEvdeDor_UILayoutViewFinishableDataProvider)), new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)), }; LuaField[] fields = new LuaField[0]; LuaScriptMgr.RegisterLib(L, "FF.Unity.UILayoutViewFinishableDataProvider", typeof(CALTAVIA.Unity.UILayoutViewFinishableDataProvider), methods, fields, typeof(CALTAVIA.Unity.UILayoutViewDataProvider)); }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateEvdeDor_UILayoutViewFinishableDataProvider(System.IntPtr L)
	{
		// The argument count alone picks the constructor overload. One argument is the option
		// only. Two arguments are a .NET IList and then the option. Three are a Lua table, a Lua
		// function and then the option. In every overload the option is the last argument.
		int argCount = LuaInterface.LuaDLL.lua_gettop(L);
		if (argCount == 1) {
			// GetNumber yields a double, and the cast through int truncates it before enum
			// conversion, so 2.9 becomes option value 2. Nothing checks that the result is a
			// defined enum member.
			CALTAVIA.Unity.UILayoutViewOption option = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Unity.UILayoutViewFinishableDataProvider provider = new CALTAVIA.Unity.UILayoutViewFinishableDataProvider(option);
			LuaScriptMgr.PushObject(L, provider);
			return 1;
		}
		else if (argCount == 2) {
			// Slot 1 must hold a .NET object that can be read as IList. A Lua table is accepted
			// only by the three-argument form.
			System.Collections.IList list = (System.Collections.IList)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.IList));
			CALTAVIA.Unity.UILayoutViewOption option = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Unity.UILayoutViewFinishableDataProvider provider = new CALTAVIA.Unity.UILayoutViewFinishableDataProvider(list, option);
			LuaScriptMgr.PushObject(L, provider);
			return 1;
		}
		else if (argCount == 3) {
			LuaInterface.LuaTable table = LuaScriptMgr.GetLuaTable(L, 1);
			LuaInterface.LuaFunction function = LuaScriptMgr.GetLuaFunction(L, 2);
			CALTAVIA.Unity.UILayoutViewOption option = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.Unity.UILayoutViewFinishableDataProvider provider = new CALTAVIA.Unity.UILayoutViewFinishableDataProvider(table, function, option);
			LuaScriptMgr.PushObject(L, provider);
			return 1;
		}
		else {
			// This branch handles any other count, including zero or more than three arguments.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UILayoutViewFinishableDataProvider.New");
		}

		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached Type from classType, so Lua can compare or inspect the wrapped class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsFeatureEnabled(System.IntPtr L)
	{
		// The count of 2 includes self, so provider:IsFeatureEnabled(opt) satisfies it.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewFinishableDataProvider self = (CALTAVIA.Unity.UILayoutViewFinishableDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewFinishableDataProvider");
		CALTAVIA.Unity.UILayoutViewOption option = (CALTAVIA.Unity.UILayoutViewOption)(int)LuaScriptMgr.GetNumber(L, 2);
		bool result = self.IsFeatureEnabled(option);
		LuaScriptMgr.Push(L, result);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Finish(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewFinishableDataProvider self = (CALTAVIA.Unity.UILayoutViewFinishableDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewFinishableDataProvider");
		// A fractional index is truncated toward zero. No range check happens here, so any bounds
		// rule is left to the provider.
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		self.Finish(index);
		// Returning 0 means Lua receives no results from Finish.
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsFinished(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewFinishableDataProvider self = (CALTAVIA.Unity.UILayoutViewFinishableDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewFinishableDataProvider");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		bool result = self.IsFinished(index);
		LuaScriptMgr.Push(L, result);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsActive(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UILayoutViewFinishableDataProvider self = (CALTAVIA.Unity.UILayoutViewFinishableDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewFinishableDataProvider");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		bool result = self.IsActive(index);
		LuaScriptMgr.Push(L, result);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetActive(System.IntPtr L)
	{
		// The three slots are self, the item index and the active flag read as a Lua boolean.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UILayoutViewFinishableDataProvider self = (CALTAVIA.Unity.UILayoutViewFinishableDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewFinishableDataProvider");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		bool active = LuaScriptMgr.GetBoolean(L, 3);
		self.SetActive(index, active);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDataActuallyFinished(System.IntPtr L)
	{
		// Only self is expected, so any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UILayoutViewFinishableDataProvider self = (CALTAVIA.Unity.UILayoutViewFinishableDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UILayoutViewFinishableDataProvider");
		self.SetDataActuallyFinished();
		return 0;
	}
	/// <summary>
	/// The static Type is computed once and reused by every GetClassType call.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Unity.UILayoutViewFinishableDataProvider);
}
