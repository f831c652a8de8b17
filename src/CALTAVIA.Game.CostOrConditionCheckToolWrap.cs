/*
 * Exposes the static CostOrConditionCheckTool to Lua under the name
 * FF.Game.CostOrConditionCheckTool. Register builds a table of method callbacks and a table of
 * field accessors, then hands both to LuaScriptMgr.RegisterLib with no base type. Each callback
 * reads its arguments from the Lua stack by position, converts them to .NET values, calls the
 * matching static method and pushes any result. Its return value is the count of values pushed.
 * CheckCostAndCondition picks an overload at run time from the argument count and types. The
 * suffixed names each bind a single overload, so a script can skip that selection.
 */
using LuaInterface;

public class FF_Game_CostOrConditionCheckToolWrap {
	public static void Register(System.IntPtr L) { 
		// Lua-visible names mapped to callbacks. Each of the four suffixed CheckCostAndCondition
		// entries fixes one parameter list. New is bound to a callback that only raises an error.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("CheckCostAndCondition", CheckCostAndCondition),
			new LuaMethod("CheckVipShopRefreshPrivilege", CheckVipShopRefreshPrivilege),
			new LuaMethod("CheckVipPrivilege", CheckVipPrivilege),
			new LuaMethod("ShowCurrencyObtainWays", ShowCurrencyObtainWays),
			new LuaMethod("CheckCostAndCondition__ConfCostArray_Boolean_Int32", CheckCostAndCondition__ConfCostArray_Boolean_Int32),
			new LuaMethod("CheckCostAndCondition__ConfCost_Boolean_Int32", CheckCostAndCondition__ConfCost_Boolean_Int32),
			new LuaMethod("CheckCostAndCondition__ConfCost_Action_Boolean_Action_1_Boolean_Int32", CheckCostAndCondition__ConfCost_Action_Boolean_Action_1_Boolean_Int32),
			new LuaMethod("CheckCostAndCondition__DataHero_Int32_Boolean_Int32", CheckCostAndCondition__DataHero_Int32_Boolean_Int32),
			new LuaMethod("New", _CreateFF_Game_CostOrConditionCheckTool),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Both fields are static, so their accessors never read a target object from the stack.
		LuaField[] fields = new LuaField[]{
			new LuaField("OnJumpComfirmCallBack", get_OnJumpComfirmCallBack, set_OnJumpComfirmCallBack),
			new LuaField("isLevelUpToTop", get_isLevelUpToTop, set_isLevelUpToTop),
		};

		// Passing null as the base type registers the library without a parent class.
		LuaScriptMgr.RegisterLib(L, "FF.Game.CostOrConditionCheckTool", typeof(CALTAVIA.Game.CostOrConditionCheckTool), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_CostOrConditionCheckTool(System.IntPtr L) {
		// luaL_error raises a Lua error, so a script that calls New gets a failure instead of an
		// instance.
		LuaDLL.luaL_error(L, "FF.Game.CostOrConditionCheckTool class does not have a constructor function");
		return 0;
	}
	
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.CostOrConditionCheckTool);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnJumpComfirmCallBack(System.IntPtr L) {
		LuaScriptMgr.Push(L, CALTAVIA.Game.CostOrConditionCheckTool.OnJumpComfirmCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isLevelUpToTop(System.IntPtr L) {
		LuaScriptMgr.Push(L, CALTAVIA.Game.CostOrConditionCheckTool.isLevelUpToTop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnJumpComfirmCallBack(System.IntPtr L) {
		// Slot 3 holds the assigned value. Slots 1 and 2 hold the table and the field name, which
		// a static field ignores.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// Any value other than a Lua function is taken as an existing FFAction delegate. A Lua
		// function is wrapped in a closure, so later C# invocations call back into the script with
		// no arguments.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 CALTAVIA.Game.CostOrConditionCheckTool.OnJumpComfirmCallBack = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			CALTAVIA.Game.CostOrConditionCheckTool.OnJumpComfirmCallBack = ()=>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isLevelUpToTop(System.IntPtr L) {
		// The new value is read from slot 3, the same slot rule as in set_OnJumpComfirmCallBack.
		CALTAVIA.Game.CostOrConditionCheckTool.isLevelUpToTop = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCostAndCondition__ConfCostArray_Boolean_Int32(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfCost[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCost>(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		// Lua numbers arrive as doubles and the cast truncates toward zero, so 2.9 becomes 2.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.CostOrConditionCheckTool.CheckCostAndCondition(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCostAndCondition(System.IntPtr L) {
		// The argument count alone chooses the branch, except for the two three-argument forms,
		// which are told apart by type.
		int count = LuaDLL.lua_gettop(L);

		// The single ConfCost form is tested before the ConfCost[] form. A three-argument call
		// whose first value matches ConfCost lands here; for example, (cost, true, 0) calls the
		// ConfCost overload.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfCost), typeof(bool), typeof(int)))
		{
			CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetLuaObject(L, 1);
			// lua_toboolean and lua_tonumber read the slots without further checks, because
			// CheckTypes has already matched all three.
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			int arg2 = (int)LuaDLL.lua_tonumber(L, 3);
			bool o = CALTAVIA.Game.CostOrConditionCheckTool.CheckCostAndCondition(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfCost[]), typeof(bool), typeof(int)))
		{
			CALTAVIA.ConfCost[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCost>(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			int arg2 = (int)LuaDLL.lua_tonumber(L, 3);
			bool o = CALTAVIA.Game.CostOrConditionCheckTool.CheckCostAndCondition(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			bool o = CALTAVIA.Game.CostOrConditionCheckTool.CheckCostAndCondition(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfCost));
			System.Action arg1 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = ()=>
				{
					func.Call();
				};
			}
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			System.Action<bool> arg3 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (System.Action<bool>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<bool>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				// The Action<bool> wrapper pushes the bool as the one argument and runs the Lua
				// function in protected mode. BeginPCall and EndPCall bracket the call around the
				// recorded stack top.
				arg3 = (param0)=>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			bool arg4 = LuaScriptMgr.GetBoolean(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			bool o = CALTAVIA.Game.CostOrConditionCheckTool.CheckCostAndCondition(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else {
			// Any other count, or three arguments that match neither type list, raises a Lua error
			// naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.CostOrConditionCheckTool.CheckCostAndCondition");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckVipShopRefreshPrivilege(System.IntPtr L) {
		// CheckArgsCount rejects any call that does not pass exactly three values, before any
		// conversion runs.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The shop type travels as a number and is cast through int to the enum. For example, 3.0
		// becomes ShopType value 3, whether or not a member has that value.
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		// The CheckResult returned by the tool is pushed back to Lua as the single result.
		CALTAVIA.Game.CostOrConditionCheckTool.CheckResult o = CALTAVIA.Game.CostOrConditionCheckTool.CheckVipShopRefreshPrivilege(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckVipPrivilege(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.CostOrConditionCheckTool.CheckResult o = CALTAVIA.Game.CostOrConditionCheckTool.CheckVipPrivilege(arg0,arg1,arg2,arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCostAndCondition__ConfCost_Boolean_Int32(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfCost));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.CostOrConditionCheckTool.CheckCostAndCondition(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCostAndCondition__ConfCost_Action_Boolean_Action_1_Boolean_Int32(System.IntPtr L) {
		// Unlike the dispatching CheckCostAndCondition, this entry requires exactly six arguments
		// and runs no type test before conversion.
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfCost));
		System.Action arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// Uses the same delegate-or-Lua-function handling as the six-argument branch of
		// CheckCostAndCondition.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = ()=>
			{
				func.Call();
			};
		}
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		System.Action<bool> arg3 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			arg3 = (System.Action<bool>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg3 = (param0)=>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		bool arg4 = LuaScriptMgr.GetBoolean(L, 5);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
		bool o = CALTAVIA.Game.CostOrConditionCheckTool.CheckCostAndCondition(arg0,arg1,arg2,arg3,arg4,arg5);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCostAndCondition__DataHero_Int32_Boolean_Int32(System.IntPtr L) {
		// Fixed four-argument form, matching the count-4 branch of CheckCostAndCondition.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool o = CALTAVIA.Game.CostOrConditionCheckTool.CheckCostAndCondition(arg0,arg1,arg2,arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowCurrencyObtainWays(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The goods type is a number cast through int to EGoodsType. Nothing is pushed, so the Lua
		// call returns no values.
		CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.CostOrConditionCheckTool.ShowCurrencyObtainWays(arg0);
		return 0;
	}
}
