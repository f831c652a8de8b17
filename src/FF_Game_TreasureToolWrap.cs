/*
 * Exposes the static methods of CALTAVIA.Game.TreasureTool to Lua as functions of a library named
 * "FF.Game.TreasureTool". Register builds a table that maps each Lua name to a callback and hands
 * it to LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack by 1-based
 * position, converts them to C# types and calls the matching TreasureTool method. It then pushes
 * any int result and returns how many values it pushed. Overloaded C# methods get two kinds of
 * entries: a plain name that picks the overload at run time from the argument count and types, and
 * suffixed names that bind one overload directly after a fixed count check.
 */
using LuaInterface;

public class FF_Game_TreasureToolWrap
{
	/// <summary>
	/// L is the native Lua state; every callback below receives the same kind of pointer and works
	/// only through the stack of that state.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods;
		// Entries with a double-underscore suffix name the parameter types of one exact overload,
		// so Lua can call it without runtime type tests; the plain name of an overloaded method
		// resolves the overload itself. "New" maps to a function that only raises an error, and
		// "GetClassType" returns the wrapped C# type.
		methods = new LuaMethod[]
		{
			new LuaMethod("OpenSelectTreasureWindow", OpenSelectTreasureWindow),
			new LuaMethod("OpenTreasureFoodList", OpenTreasureFoodList),
			new LuaMethod("OpenTreasureInfoFromBag", OpenTreasureInfoFromBag),
			new LuaMethod("OpenTreasureInfoWithObtainWay", OpenTreasureInfoWithObtainWay),
			new LuaMethod("OpenTreasureInfoWithInfo", OpenTreasureInfoWithInfo),
			new LuaMethod("OpenTreasureInfoFromHeroTroop", OpenTreasureInfoFromHeroTroop),
			new LuaMethod("OpenTreasureStrengthen", OpenTreasureStrengthen),
			new LuaMethod("OpenTreasureStrengthenWithChoosedFoods", OpenTreasureStrengthenWithChoosedFoods),
			new LuaMethod("OpenTreasureRefine", OpenTreasureRefine),
			new LuaMethod("OpenTreasureCasting", OpenTreasureCasting),
			new LuaMethod("TreasureIsOnHeroCompare", TreasureIsOnHeroCompare),
			new LuaMethod("SortFoodTreasureListForFood", SortFoodTreasureListForFood),
			new LuaMethod("SortDataItemTreasureListForFood", SortDataItemTreasureListForFood),
			new LuaMethod("TreasureCompareNormal", TreasureCompareNormal),
			new LuaMethod("TreasureConfCompareNormal", TreasureConfCompareNormal),
			new LuaMethod("TreasureRefineCompare", TreasureRefineCompare),
			new LuaMethod("OnTreasureRefineSuccess", OnTreasureRefineSuccess),
			new LuaMethod("OnTreasureStrengthenSuccess", OnTreasureStrengthenSuccess),
			new LuaMethod("OpenTreasureFoodList__DataItemTreasure_List_1_Action_1", OpenTreasureFoodList__DataItemTreasure_List_1_Action_1),
			new LuaMethod("OpenTreasureFoodList__DataItemTreasure", OpenTreasureFoodList__DataItemTreasure),
			new LuaMethod("OpenTreasureInfoWithObtainWay__ConfItemTreasure", OpenTreasureInfoWithObtainWay__ConfItemTreasure),
			new LuaMethod("OpenTreasureInfoWithInfo__ConfItemTreasure", OpenTreasureInfoWithInfo__ConfItemTreasure),
			new LuaMethod("OpenTreasureInfoWithObtainWay__Int32", OpenTreasureInfoWithObtainWay__Int32),
			new LuaMethod("OpenTreasureInfoWithInfo__Int32", OpenTreasureInfoWithInfo__Int32),
			new LuaMethod("OpenTreasureStrengthen__Int64", OpenTreasureStrengthen__Int64),
			new LuaMethod("OpenTreasureStrengthen__DataItemTreasure", OpenTreasureStrengthen__DataItemTreasure),
			new LuaMethod("OpenTreasureRefine__Int64", OpenTreasureRefine__Int64),
			new LuaMethod("OpenTreasureRefine__DataItemTreasure", OpenTreasureRefine__DataItemTreasure),
			new LuaMethod("TreasureIsOnHeroCompare__SelectTreasureData_SelectTreasureData", TreasureIsOnHeroCompare__SelectTreasureData_SelectTreasureData),
			new LuaMethod("TreasureIsOnHeroCompare__DataBagSlot_DataBagSlot", TreasureIsOnHeroCompare__DataBagSlot_DataBagSlot),
			new LuaMethod("TreasureIsOnHeroCompare__DataItemTreasure_DataItemTreasure", TreasureIsOnHeroCompare__DataItemTreasure_DataItemTreasure),
			new LuaMethod("New", _CreateFF_Game_TreasureTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The dotted name is the path under which Lua code finds these functions, and every name
		// in the array becomes a field of that library.
		LuaScriptMgr.RegisterLib(L, "FF.Game.TreasureTool", methods);
	}

	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a function pointer on
	/// ahead-of-time compiled platforms; every callback here carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_TreasureTool(System.IntPtr L)
	{
		// In the Lua C API, luaL_error raises a Lua error and does not return normally, so Lua
		// scripts cannot construct TreasureTool; the return 0 only lets the method compile.
		LuaDLL.luaL_error(L, "FF.Game.TreasureTool class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached once per process so GetClassType can push the same Type object on every call instead
	/// of looking it up again.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.TreasureTool);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Returns 1 because exactly one value, the Type, was pushed for the Lua caller.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenSelectTreasureWindow(System.IntPtr L)
	{
		// Rejects the call with a Lua error unless exactly two arguments were passed.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNumber yields a double, and the int cast truncates toward zero, so 3.7 becomes 3 and
		// -3.7 becomes -3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.TreasureTool.OpenSelectTreasureWindow(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureFoodList__DataItemTreasure_List_1_Action_1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Only the argument count is checked up front; each argument is converted through
		// GetNetObject, with the expected type given for the cast.
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		System.Collections.Generic.List<CALTAVIA.DataItemTreasure> arg1 = (System.Collections.Generic.List<CALTAVIA.DataItemTreasure>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.DataItemTreasure>));
		System.Action<System.Collections.Generic.List<CALTAVIA.DataItemTreasure>> arg2 = null;
		// The third argument may be either a plain Lua function or an existing .NET delegate
		// object, so its Lua type decides how it is turned into an Action.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 // Not a Lua function: the value is taken as an existing delegate of the exact Action
			 // type.
			 arg2 = (System.Action<System.Collections.Generic.List<CALTAVIA.DataItemTreasure>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Collections.Generic.List<CALTAVIA.DataItemTreasure>>));
		}
		else
		{
			// A Lua function is wrapped in a C# Action that captures both func and L, so
			// TreasureTool can call back into this same Lua state later, after this callback has
			// returned.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg2 = (param0) =>
			{
				// BeginPCall records the stack top, PushList pushes the list as the single
				// argument, PCall runs the function with that one argument, and EndPCall restores
				// the stack to the recorded top so repeated callbacks do not leave values behind.
				int top = func.BeginPCall();
				LuaScriptMgr.PushList(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		CALTAVIA.Game.TreasureTool.OpenTreasureFoodList(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureFoodList(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, and only that count picks the
		// overload; argument types are not tested before conversion.
		int count = LuaDLL.lua_gettop(L);

		// One argument selects the single-parameter overload, three select the overload with list
		// and callback, and any other count, such as 2, falls through to the error.
		if (count == 1)
		{
			CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
			CALTAVIA.Game.TreasureTool.OpenTreasureFoodList(arg0);
			return 0;
		}
		else if (count == 3)
		{
			CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
			System.Collections.Generic.List<CALTAVIA.DataItemTreasure> arg1 = (System.Collections.Generic.List<CALTAVIA.DataItemTreasure>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.DataItemTreasure>));
			System.Action<System.Collections.Generic.List<CALTAVIA.DataItemTreasure>> arg2 = null;
			// Same callback conversion as in the suffixed three-argument entry above, so both Lua
			// names behave alike for a Lua function or a delegate.
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (System.Action<System.Collections.Generic.List<CALTAVIA.DataItemTreasure>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Collections.Generic.List<CALTAVIA.DataItemTreasure>>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg2 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushList(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			CALTAVIA.Game.TreasureTool.OpenTreasureFoodList(arg0, arg1, arg2);
			return 0;
		}

		// Reached only when the count is neither 1 nor 3; the message names the Lua-facing method.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TreasureTool.OpenTreasureFoodList");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureFoodList__DataItemTreasure(System.IntPtr L)
	{
		// Binds the single-argument overload directly, with no callback and no list.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.Game.TreasureTool.OpenTreasureFoodList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureInfoFromBag(System.IntPtr L)
	{
		// Passes the bag item through unchanged; nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.Game.TreasureTool.OpenTreasureInfoFromBag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureInfoWithObtainWay__ConfItemTreasure(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfItemTreasure arg0 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfItemTreasure));
		CALTAVIA.Game.TreasureTool.OpenTreasureInfoWithObtainWay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureInfoWithObtainWay(System.IntPtr L)
	{
		// The two single-argument overloads are told apart by type: a Lua number is tried first,
		// then a ConfItemTreasure object.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			// Safe to read with lua_tonumber because CheckTypes already confirmed the slot holds
			// an int-compatible value; the cast truncates any fraction.
			System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 1);
			CALTAVIA.Game.TreasureTool.OpenTreasureInfoWithObtainWay(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfItemTreasure)))
		{
			// GetLuaObject is used without a type argument because CheckTypes has already verified
			// the object type.
			CALTAVIA.ConfItemTreasure arg0 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Game.TreasureTool.OpenTreasureInfoWithObtainWay(arg0);
			return 0;
		}

		// Reached for zero or several arguments, or for one argument that is neither a number nor
		// a ConfItemTreasure.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TreasureTool.OpenTreasureInfoWithObtainWay");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureInfoWithInfo__ConfItemTreasure(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfItemTreasure arg0 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfItemTreasure));
		CALTAVIA.Game.TreasureTool.OpenTreasureInfoWithInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureInfoWithInfo(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Dispatches exactly like OpenTreasureInfoWithObtainWay above: number first, then
		// ConfItemTreasure, else a Lua error.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 1);
			CALTAVIA.Game.TreasureTool.OpenTreasureInfoWithInfo(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfItemTreasure)))
		{
			CALTAVIA.ConfItemTreasure arg0 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Game.TreasureTool.OpenTreasureInfoWithInfo(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TreasureTool.OpenTreasureInfoWithInfo");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureInfoWithObtainWay__Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the dispatching version, this entry does not type-test first; GetNumber itself
		// handles a non-number argument.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.TreasureTool.OpenTreasureInfoWithObtainWay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureInfoWithInfo__Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.TreasureTool.OpenTreasureInfoWithInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureInfoFromHeroTroop(System.IntPtr L)
	{
		// Takes the treasure plus an int, read from the second stack slot and truncated like the
		// other numeric arguments.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.TreasureTool.OpenTreasureInfoFromHeroTroop(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureStrengthen__Int64(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetLong reads the argument as a 64-bit value, keeping the full long range rather than
		// passing through an int cast.
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.TreasureTool.OpenTreasureStrengthen(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureStrengthen(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The object overload is tested before the long overload, so a DataItemTreasure argument
		// never reaches the numeric branch.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DataItemTreasure)))
		{
			CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Game.TreasureTool.OpenTreasureStrengthen(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(long)))
		{
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			CALTAVIA.Game.TreasureTool.OpenTreasureStrengthen(arg0);
			return 0;
		}

		// Reached when the single argument is neither a DataItemTreasure nor a long, or when the
		// count is not 1.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TreasureTool.OpenTreasureStrengthen");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureStrengthen__DataItemTreasure(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.Game.TreasureTool.OpenTreasureStrengthen(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureStrengthenWithChoosedFoods(System.IntPtr L)
	{
		// The list is passed to TreasureTool as the same object Lua holds, with no copy made here.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		System.Collections.Generic.List<CALTAVIA.DataItemTreasure> arg1 = (System.Collections.Generic.List<CALTAVIA.DataItemTreasure>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.DataItemTreasure>));
		CALTAVIA.Game.TreasureTool.OpenTreasureStrengthenWithChoosedFoods(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureRefine__Int64(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.TreasureTool.OpenTreasureRefine(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureRefine(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Same dispatch order as OpenTreasureStrengthen: a DataItemTreasure first, then a 64-bit
		// id, else a Lua error.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DataItemTreasure)))
		{
			CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Game.TreasureTool.OpenTreasureRefine(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(long)))
		{
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			CALTAVIA.Game.TreasureTool.OpenTreasureRefine(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TreasureTool.OpenTreasureRefine");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureRefine__DataItemTreasure(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.Game.TreasureTool.OpenTreasureRefine(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTreasureCasting(System.IntPtr L)
	{
		// Single-argument entry with no overload dispatch; the count check rejects any other call
		// shape.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.Game.TreasureTool.OpenTreasureCasting(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TreasureIsOnHeroCompare__SelectTreasureData_SelectTreasureData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUITreasureList.SelectTreasureData arg0 = (CALTAVIA.Game.GUITreasureList.SelectTreasureData)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Game.GUITreasureList.SelectTreasureData));
		CALTAVIA.Game.GUITreasureList.SelectTreasureData arg1 = (CALTAVIA.Game.GUITreasureList.SelectTreasureData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Game.GUITreasureList.SelectTreasureData));
		// The int result is pushed back, and the return value 1 tells Lua that one result is on
		// the stack.
		System.Int32 o = CALTAVIA.Game.TreasureTool.TreasureIsOnHeroCompare(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TreasureIsOnHeroCompare(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes starting at index 1 with two types tests both arguments together; the
		// overloads are tried in the order DataItemTreasure, DataBagSlot, SelectTreasureData, and
		// the first pair that matches wins.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DataItemTreasure), typeof(CALTAVIA.DataItemTreasure)))
		{
			CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.DataItemTreasure arg1 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetLuaObject(L, 2);
			System.Int32 o = CALTAVIA.Game.TreasureTool.TreasureIsOnHeroCompare(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DataBagSlot), typeof(CALTAVIA.DataBagSlot)))
		{
			CALTAVIA.DataBagSlot arg0 = (CALTAVIA.DataBagSlot)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.DataBagSlot arg1 = (CALTAVIA.DataBagSlot)LuaScriptMgr.GetLuaObject(L, 2);
			System.Int32 o = CALTAVIA.Game.TreasureTool.TreasureIsOnHeroCompare(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUITreasureList.SelectTreasureData), typeof(CALTAVIA.Game.GUITreasureList.SelectTreasureData)))
		{
			CALTAVIA.Game.GUITreasureList.SelectTreasureData arg0 = (CALTAVIA.Game.GUITreasureList.SelectTreasureData)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Game.GUITreasureList.SelectTreasureData arg1 = (CALTAVIA.Game.GUITreasureList.SelectTreasureData)LuaScriptMgr.GetLuaObject(L, 2);
			System.Int32 o = CALTAVIA.Game.TreasureTool.TreasureIsOnHeroCompare(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Reached when the count is not 2 or when the two arguments do not both match one of the
		// three type pairs, for example one DataItemTreasure and one DataBagSlot.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TreasureTool.TreasureIsOnHeroCompare");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TreasureIsOnHeroCompare__DataBagSlot_DataBagSlot(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Binds the DataBagSlot pair directly, skipping the type tests the plain
		// TreasureIsOnHeroCompare entry performs.
		CALTAVIA.DataBagSlot arg0 = (CALTAVIA.DataBagSlot)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataBagSlot));
		CALTAVIA.DataBagSlot arg1 = (CALTAVIA.DataBagSlot)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataBagSlot));
		System.Int32 o = CALTAVIA.Game.TreasureTool.TreasureIsOnHeroCompare(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TreasureIsOnHeroCompare__DataItemTreasure_DataItemTreasure(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Binds the DataItemTreasure pair directly; the result is pushed as one int just as in the
		// dispatching entry.
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.DataItemTreasure arg1 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemTreasure));
		System.Int32 o = CALTAVIA.Game.TreasureTool.TreasureIsOnHeroCompare(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortFoodTreasureListForFood(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Nothing is pushed back, so Lua sees any effect of the call only through the list object
		// it passed in.
		System.Collections.Generic.List<CALTAVIA.Game.GUITreasureFoodList.FoodListItem> arg0 = (System.Collections.Generic.List<CALTAVIA.Game.GUITreasureFoodList.FoodListItem>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.Game.GUITreasureFoodList.FoodListItem>));
		CALTAVIA.Game.TreasureTool.SortFoodTreasureListForFood(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortDataItemTreasureListForFood(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same pattern for a list of DataItemTreasure: the list Lua holds is handed over, and
		// there is no return value.
		System.Collections.Generic.List<CALTAVIA.DataItemTreasure> arg0 = (System.Collections.Generic.List<CALTAVIA.DataItemTreasure>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.DataItemTreasure>));
		CALTAVIA.Game.TreasureTool.SortDataItemTreasureListForFood(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TreasureCompareNormal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.DataItemTreasure arg1 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemTreasure));
		// Returns the comparison result as a single int, so Lua can use it as an ordering value.
		System.Int32 o = CALTAVIA.Game.TreasureTool.TreasureCompareNormal(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TreasureConfCompareNormal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both arguments are truncated to int before comparing, so 5.9 and 5 reach
		// TreasureConfCompareNormal as the same value.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = CALTAVIA.Game.TreasureTool.TreasureConfCompareNormal(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TreasureRefineCompare(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both arguments are read as 64-bit values, so ids beyond the int range reach
		// TreasureRefineCompare intact.
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		long arg1 = LuaScriptMgr.GetLong(L, 2);
		System.Int32 o = CALTAVIA.Game.TreasureTool.TreasureRefineCompare(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTreasureRefineSuccess(System.IntPtr L)
	{
		// Needs exactly four arguments: a 64-bit value first, then three ints, each truncated
		// toward zero.
		LuaScriptMgr.CheckArgsCount(L, 4);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.TreasureTool.OnTreasureRefineSuccess(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTreasureStrengthenSuccess(System.IntPtr L)
	{
		// Same layout as OnTreasureRefineSuccess but with one int fewer: a 64-bit value, then two
		// ints, and no value returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.TreasureTool.OnTreasureStrengthenSuccess(arg0, arg1, arg2);
		return 0;
	}
}
