/*
 * Exposes the static helpers of the game's DungeonTool class to Lua scripts as a library named
 * FF.Game.DungeonTool. Register must run against a Lua state before any script can reach these
 * entries. Each entry is a native callback that reads its arguments from the Lua stack by 1-based
 * slot, converts them to CLR types, calls the matching DungeonTool method, pushes any result back,
 * and returns how many values it left on the stack. An overloaded method gets two kinds of entry:
 * an unsuffixed dispatcher that picks an overload at call time, and suffixed entries that each
 * bind one overload with a fixed arity. Lua functions passed where a delegate is expected are
 * wrapped in closures that call back into Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance state; its only field is the cached Type that GetClassType hands to Lua.
/// </summary>
public class FF_Game_DungeonToolWrap {
	/// <summary>
	/// Builds the name-to-callback table and installs it under the dotted library name. Scripts
	/// call the strings, not the C# method names, so renaming a callback here changes nothing for
	/// Lua, but editing a string breaks every script that uses the old name.
	/// </summary>
	public static void Register(System.IntPtr L) {
		// Plain names map to dispatchers for the overloaded methods (SetReqFightPowerText,
		// JudgeFightPowerPVE, JudgeFightPowerPVP, JudgeFightPowerMut, JudgeFightPower) and to
		// direct bindings otherwise. Suffixed names let a script name one signature explicitly and
		// skip runtime resolution. "New" maps to a callback that only raises an error.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("SetReqFightPowerText", SetReqFightPowerText),
			new LuaMethod("NavigateToChapter", NavigateToChapter),
			new LuaMethod("OpenDungeonList", OpenDungeonList),
			new LuaMethod("CheckBonusTypeIsItem", CheckBonusTypeIsItem),
			new LuaMethod("GetDungeonTotalAwards", GetDungeonTotalAwards),
			new LuaMethod("GetDungeonCostSpiritValue", GetDungeonCostSpiritValue),
			new LuaMethod("GetDungeonCostStaminaValue", GetDungeonCostStaminaValue),
			new LuaMethod("CheckDungeonCostIsEnough", CheckDungeonCostIsEnough),
			new LuaMethod("CheckCostIsEnough", CheckCostIsEnough),
			new LuaMethod("SwtichGrowAdvice", SwtichGrowAdvice),
			new LuaMethod("JudgeFightPowerPVE", JudgeFightPowerPVE),
			new LuaMethod("JudgeFightPowerPVP", JudgeFightPowerPVP),
			new LuaMethod("JudgeFightPowerMut", JudgeFightPowerMut),
			new LuaMethod("JudgeFightPowerThreeMut", JudgeFightPowerThreeMut),
			new LuaMethod("JudgeFightPowerForbid", JudgeFightPowerForbid),
			new LuaMethod("JudgeFightPowerWarning", JudgeFightPowerWarning),
			new LuaMethod("JudgeFightPower", JudgeFightPower),
			new LuaMethod("GetFlopBonus", GetFlopBonus),
			new LuaMethod("GetTeamDungeonFlopBonus", GetTeamDungeonFlopBonus),
			new LuaMethod("CheckDungeonEnter", CheckDungeonEnter),
			new LuaMethod("CheckDungeonNeedReset", CheckDungeonNeedReset),
			new LuaMethod("SetReqFightPowerText__UILabel_ConfDungeon", SetReqFightPowerText__UILabel_ConfDungeon),
			new LuaMethod("SetReqFightPowerText__UILabel_Int64", SetReqFightPowerText__UILabel_Int64),
			new LuaMethod("JudgeFightPowerPVE__ConfDungeon", JudgeFightPowerPVE__ConfDungeon),
			new LuaMethod("JudgeFightPowerPVE__Int64", JudgeFightPowerPVE__Int64),
			new LuaMethod("JudgeFightPowerPVE__ConfDungeon_EventHandler_EventHandler", JudgeFightPowerPVE__ConfDungeon_EventHandler_EventHandler),
			new LuaMethod("JudgeFightPowerPVE__Int64_EventHandler_EventHandler", JudgeFightPowerPVE__Int64_EventHandler_EventHandler),
			new LuaMethod("JudgeFightPowerPVE__Int64_Int64_LuaFunction_LuaFunction", JudgeFightPowerPVE__Int64_Int64_LuaFunction_LuaFunction),
			new LuaMethod("JudgeFightPowerPVP__ConfDungeon_EventHandler_EventHandler", JudgeFightPowerPVP__ConfDungeon_EventHandler_EventHandler),
			new LuaMethod("JudgeFightPowerPVP__Int64_EventHandler_EventHandler", JudgeFightPowerPVP__Int64_EventHandler_EventHandler),
			new LuaMethod("JudgeFightPowerMut__ConfDungeon_EventHandler_EventHandler", JudgeFightPowerMut__ConfDungeon_EventHandler_EventHandler),
			new LuaMethod("JudgeFightPowerMut__Int64_EventHandler_EventHandler", JudgeFightPowerMut__Int64_EventHandler_EventHandler),
			new LuaMethod("JudgeFightPower__Int64_Single_Single_EventHandler_EventHandler", JudgeFightPower__Int64_Single_Single_EventHandler_EventHandler),
			new LuaMethod("JudgeFightPower__Int64_Int64_Single_Single_LuaFunction_LuaFunction", JudgeFightPower__Int64_Int64_Single_Single_LuaFunction_LuaFunction),
			new LuaMethod("New", _CreateFF_Game_DungeonTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every entry in regs becomes reachable from Lua under this library name.
		LuaScriptMgr.RegisterLib(L, "FF.Game.DungeonTool", regs);
	}

    /// <summary>
    /// The attribute lets native Lua code call this static method under ahead-of-time compilation,
    /// which is why every entry is static and takes only the raw state pointer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_DungeonTool(System.IntPtr L) {
		// DungeonTool is used only through static members, so construction from Lua is refused.
		// luaL_error raises a Lua error and does not return normally, so the return below only
		// satisfies the delegate signature.
		LuaDLL.luaL_error(L, "FF.Game.DungeonTool class does not have a constructor function");
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		// Pushes the cached Type so scripts can identify the wrapped class; it is one value, hence
		// return 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Set once by the static initializer, so every GetClassType call returns this same Type
	/// object.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.DungeonTool);

    /// <summary>
    /// Fixed two-argument binding for the label-plus-dungeon-config overload. Each slot is read
    /// with an explicit target type (GetUnityObject for the label, GetNetObject for the config), so
    /// the conversion is stated rather than inferred from a prior CheckTypes call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetReqFightPowerText__UILabel_ConfDungeon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UILabel arg0 = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
		CALTAVIA.ConfDungeon arg1 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfDungeon));
		// The target returns nothing, so no value is pushed and 0 results are reported to Lua.
		CALTAVIA.Game.DungeonTool.SetReqFightPowerText(arg0, arg1);
		return 0;
	}

    /// <summary>
    /// Both SetReqFightPowerText overloads take two arguments, so the choice rests on CheckTypes
    /// over slots 1 and 2. The branches are tried in order with the Int64 form first, and the first
    /// match wins. A call that matches neither branch reaches the error below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetReqFightPowerText(IntPtr L) {
		// A callback's stack holds only its own arguments, so lua_gettop gives the argument count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UILabel), typeof(System.Int64))) {
			// GetLuaObject is used without a target type because CheckTypes has already confirmed
			// what each slot holds.
			UILabel arg0 = (UILabel)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			CALTAVIA.Game.DungeonTool.SetReqFightPowerText(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UILabel), typeof(CALTAVIA.ConfDungeon))) {
			UILabel arg0 = (UILabel)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.ConfDungeon arg1 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.Game.DungeonTool.SetReqFightPowerText(arg0, arg1);
			return 0;
		}
		// Reached for any count other than 2, or for two arguments whose second slot is neither an
		// Int64 nor a ConfDungeon.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DungeonTool.SetReqFightPowerText");
		return 0;
	}

    /// <summary>
    /// Fixed binding for the Int64 overload. A script calling this name skips the type test that
    /// the dispatcher performs.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetReqFightPowerText__UILabel_Int64(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UILabel arg0 = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.Game.DungeonTool.SetReqFightPowerText(arg0, arg1);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NavigateToChapter(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNumber yields a double and the cast truncates toward zero, so 2.9 arrives as 2 and
		// -1.5 as -1.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Game.DungeonTool.NavigateToChapter(arg0, arg1);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenDungeonList(System.IntPtr L) {
		// The single boolean is forwarded unchanged, and no result is pushed, so the Lua call
		// returns nothing.
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.DungeonTool.OpenDungeonList(arg0);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckBonusTypeIsItem(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The number is truncated to int and then cast to the enum with no range check. Any
		// integer reaches CheckBonusTypeIsItem, including one with no named EGoodsType member, and
		// 3.7 arrives as member value 3.
		CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 1);
		System.Boolean o = CALTAVIA.Game.DungeonTool.CheckBonusTypeIsItem(arg0);
		// The CLR bool goes back to Lua as a boolean, the call's only result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDungeonTotalAwards(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		// The returned TempList is passed to PushList, which leaves one value on the stack for the
		// script.
		CALTAVIA.TempList<CALTAVIA.DataAward> o = CALTAVIA.Game.DungeonTool.GetDungeonTotalAwards(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDungeonCostSpiritValue(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		// The cost comes back as an Int32 and is pushed as a Lua number.
		System.Int32 o = CALTAVIA.Game.DungeonTool.GetDungeonCostSpiritValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDungeonCostStaminaValue(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		// Same shape as GetDungeonCostSpiritValue: an integer is truncated from slot 1, and an
		// Int32 is returned as a single result.
		System.Int32 o = CALTAVIA.Game.DungeonTool.GetDungeonCostStaminaValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDungeonCostIsEnough(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The Lua argument order matches the C# parameter order: integer, boolean, integer. Both
		// integers are truncated from doubles.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean o = CALTAVIA.Game.DungeonTool.CheckDungeonCostIsEnough(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCostIsEnough(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObject converts slot 1 by the ConfCost type it is given, unlike the untyped
		// GetLuaObject reads in the dispatchers.
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfCost));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.Boolean o = CALTAVIA.Game.DungeonTool.CheckCostIsEnough(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwtichGrowAdvice(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 goes through GetVarObject, so any Lua value can act as the sender, while slot 2
		// must convert to EventArgs. The pair matches the EventHandler signature, so a script can
		// call the target directly with handler-style arguments.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.EventArgs arg1 = (System.EventArgs)LuaScriptMgr.GetNetObject(L, 2, typeof(System.EventArgs));
		CALTAVIA.Game.DungeonTool.SwtichGrowAdvice(arg0, arg1);
		return 0;
	}

    /// <summary>
    /// Fixed one-argument binding that takes a dungeon config and returns only the boolean verdict.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerPVE__ConfDungeon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfDungeon));
		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Resolves among five JudgeFightPowerPVE overloads. Branches are tried in order: a single
    /// Int64, a single ConfDungeon, three arguments starting with Int64, three starting with
    /// ConfDungeon, then any four arguments. A call with two arguments matches no branch and ends
    /// at the error below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerPVE(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int64))) {
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfDungeon))) {
			CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetLuaObject(L, 1);
			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int64), typeof(System.EventHandler), typeof(System.EventHandler))) {
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			// A handler slot may hold either an existing CLR EventHandler or a Lua function, and
			// lua_type decides which conversion applies.
			System.EventHandler arg1 = null;				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 // GetLuaObject returns an untyped object, so the cast is the conversion. It
					 // throws InvalidCastException if the slot holds some other CLR type.
					 arg1 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 2);
				}
				else
				{
					// A Lua function is wrapped in a closure so DungeonTool can invoke it as an
					// ordinary EventHandler. The closure captures func and the state pointer L, so
					// it stays callable after this callback returns and holds the LuaFunction as
					// long as the delegate is reachable.
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					// On each invocation the sender goes through PushVarObject and the EventArgs
					// through PushObject, then PCall runs the function with those 2 arguments.
					// EndPCall closes the call opened by BeginPCall.
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			// Slot 3 is converted by the same rule as slot 2, but independently, so one handler
			// can be a CLR delegate while the other is a Lua function.
			System.EventHandler arg2 = null;				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 3);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			// Both handlers are passed through unchanged; whether and when they fire is decided
			// inside DungeonTool.
			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfDungeon), typeof(System.EventHandler), typeof(System.EventHandler))) {
			// This branch converts exactly like the Int64 branch above; only slot 1 differs, and
			// CheckTypes has already confirmed it holds a ConfDungeon.
			CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetLuaObject(L, 1);
			System.EventHandler arg1 = null;				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 2);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.EventHandler arg2 = null;				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 3);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4) {
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
			LuaInterface.LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Covers counts 0, 2, and 5 or more, as well as counts 1 or 3 whose slot types match no
		// branch.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DungeonTool.JudgeFightPowerPVE");
		return 0;
	}

    /// <summary>
    /// Fixed one-argument Int64 binding; it reaches the same target as the dispatcher's first
    /// branch.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerPVE__Int64(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Fixed three-argument binding. Unlike the dispatcher, it reads non-function handler slots
    /// through GetNetObject with the EventHandler type rather than through an untyped GetLuaObject
    /// and a cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerPVE__ConfDungeon_EventHandler_EventHandler(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfDungeon));
		System.EventHandler arg1 = null;		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.EventHandler arg2 = null;		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Int64 counterpart of the binding above, with identical handler conversion.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerPVE__Int64_EventHandler_EventHandler(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.EventHandler arg1 = null;		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.EventHandler arg2 = null;		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Four-argument binding whose callbacks reach DungeonTool as raw LuaFunction references. No
    /// closure is built, so invoking them is left to the target method.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerPVE__Int64_Int64_LuaFunction_LuaFunction(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		LuaInterface.LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVE(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Fixed PVP binding with a dungeon config. Its handler slots follow the same wrap-or-read rule
    /// used throughout.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerPVP__ConfDungeon_EventHandler_EventHandler(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfDungeon));
		System.EventHandler arg1 = null;		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.EventHandler arg2 = null;		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVP(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Resolves between the two three-argument JudgeFightPowerPVP overloads by the type in slot 1,
    /// testing the Int64 form first. Any other count goes straight to the error below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerPVP(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int64), typeof(System.EventHandler), typeof(System.EventHandler))) {
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.EventHandler arg1 = null;				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 2);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					// Each handler slot builds its own closure over its own LuaFunction, so the
					// two callbacks never share state.
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.EventHandler arg2 = null;				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 3);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVP(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfDungeon), typeof(System.EventHandler), typeof(System.EventHandler))) {
			CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetLuaObject(L, 1);
			System.EventHandler arg1 = null;				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 2);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.EventHandler arg2 = null;				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 3);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVP(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached when the count is not 3, or when slot 1 is neither an Int64 nor a ConfDungeon.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DungeonTool.JudgeFightPowerPVP");
		return 0;
	}

    /// <summary>
    /// Fixed Int64 binding for the PVP check, with typed GetNetObject reads for non-function
    /// handlers.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerPVP__Int64_EventHandler_EventHandler(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.EventHandler arg1 = null;		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.EventHandler arg2 = null;		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerPVP(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Fixed JudgeFightPowerMut binding taking a dungeon config and two handlers, each wrapped when
    /// it is a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerMut__ConfDungeon_EventHandler_EventHandler(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfDungeon));
		System.EventHandler arg1 = null;		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.EventHandler arg2 = null;		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerMut(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Same two-branch resolution as the PVP dispatcher, but it calls JudgeFightPowerMut; the
    /// overloads again differ only in slot 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerMut(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int64), typeof(System.EventHandler), typeof(System.EventHandler))) {
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.EventHandler arg1 = null;				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 2);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.EventHandler arg2 = null;				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 3);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerMut(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfDungeon), typeof(System.EventHandler), typeof(System.EventHandler))) {
			CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetLuaObject(L, 1);
			System.EventHandler arg1 = null;				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 2);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.EventHandler arg2 = null;				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetLuaObject(L, 3);
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerMut(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached when the count is not 3, or when slot 1 matches neither overload.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DungeonTool.JudgeFightPowerMut");
		return 0;
	}

    /// <summary>
    /// Int64 counterpart of the Mut binding above, with the same handler conversion.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerMut__Int64_EventHandler_EventHandler(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.EventHandler arg1 = null;		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.EventHandler arg2 = null;		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerMut(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// This method has one overload and therefore no dispatcher. Two Int64 values and two Lua
    /// functions pass straight through, and the functions are not wrapped.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerThreeMut(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		LuaInterface.LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerThreeMut(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Binding with no callbacks: an Int64 and a float go in, and a boolean comes out.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerForbid(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		// Slot 2 is narrowed from double to float, so values that need more than about seven
		// significant digits lose precision, and 0.1 arrives as the nearest float.
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerForbid(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// The handlers sit in slots 3 and 4 here, after the Int64 and the float, and use the same
    /// wrap-or-read rule.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPowerWarning(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		System.EventHandler arg2 = null;		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
					arg2 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.EventHandler arg3 = null;		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

				if (funcType4 != LuaTypes.LUA_TFUNCTION)
				{
					 arg3 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 4, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
					arg3 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPowerWarning(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Fixed five-argument binding: an Int64, two floats narrowed from Lua numbers, and two
    /// handlers in slots 4 and 5.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPower__Int64_Single_Single_EventHandler_EventHandler(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 5);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.EventHandler arg3 = null;		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

				if (funcType4 != LuaTypes.LUA_TFUNCTION)
				{
					 arg3 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 4, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
					arg3 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.EventHandler arg4 = null;		LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

				if (funcType5 != LuaTypes.LUA_TFUNCTION)
				{
					 arg4 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 5, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
					arg4 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPower(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Picks an overload by argument count only: 5 selects the EventHandler form and 6 the
    /// LuaFunction form. No CheckTypes call runs, so each slot is read with the conversion of
    /// whichever branch the count selects.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPower(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 5) {
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			// This branch reads non-function handlers with the typed GetNetObject, as the fixed
			// bindings do, unlike the other dispatchers, which use GetLuaObject.
			System.EventHandler arg3 = null;				LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

				if (funcType4 != LuaTypes.LUA_TFUNCTION)
				{
					 arg3 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 4, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
					arg3 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.EventHandler arg4 = null;				LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

				if (funcType5 != LuaTypes.LUA_TFUNCTION)
				{
					 arg4 = (System.EventHandler)LuaScriptMgr.GetNetObject(L, 5, typeof(System.EventHandler));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
					arg4 = (param0, param1) =>
					{
					var ___func = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L,param0);
					LuaScriptMgr.PushObject(L,param1);
					func.PCall(___func,2);
					func.EndPCall(___func);
					};
				}


			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPower(arg0, arg1, arg2, arg3, arg4);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6) {
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			LuaInterface.LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 5);
			LuaInterface.LuaFunction arg5 = LuaScriptMgr.GetLuaFunction(L, 6);
			System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPower(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Any count other than 5 or 6 ends here.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DungeonTool.JudgeFightPower");
		return 0;
	}

    /// <summary>
    /// Fixed six-argument binding; the callbacks arrive in DungeonTool as raw LuaFunction
    /// references.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeFightPower__Int64_Int64_Single_Single_LuaFunction_LuaFunction(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 6);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		LuaInterface.LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 5);
		LuaInterface.LuaFunction arg5 = LuaScriptMgr.GetLuaFunction(L, 6);
		System.Boolean o = CALTAVIA.Game.DungeonTool.JudgeFightPower(arg0, arg1, arg2, arg3, arg4, arg5);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Takes no arguments and pushes the returned ConfBonus through PushObject as the single
    /// result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFlopBonus(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.ConfBonus o = CALTAVIA.Game.DungeonTool.GetFlopBonus();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

    /// <summary>
    /// Team-dungeon variant of GetFlopBonus, with the same zero-argument, one-result shape.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTeamDungeonFlopBonus(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.ConfBonus o = CALTAVIA.Game.DungeonTool.GetTeamDungeonFlopBonus();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

    /// <summary>
    /// Slot 2 accepts either an existing Action or a Lua function. A Lua function is wrapped in a
    /// parameterless closure that calls func.Call(), rather than the BeginPCall/PCall sequence used
    /// for the EventHandler wrappers.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDungeonEnter(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfDungeon));
		System.Action arg1 = null;		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					// The closure holds func, so the callback can still run after this method
					// returns, whenever DungeonTool invokes the Action.
					arg1 = () =>
					{
					func.Call();
					};
				}


		// The boolean from the check goes back to Lua right away; the Action runs only if and when
		// DungeonTool invokes it.
		System.Boolean o = CALTAVIA.Game.DungeonTool.CheckDungeonEnter(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Same argument handling as CheckDungeonEnter: a dungeon config plus an Action, which may be a
    /// Lua function wrapped with func.Call().
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDungeonNeedReset(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfDungeon));
		System.Action arg1 = null;		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
				}
				else
				{
					LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
					arg1 = () =>
					{
					func.Call();
					};
				}


		// Returns the boolean result to Lua as the single value on the stack.
		System.Boolean o = CALTAVIA.Game.DungeonTool.CheckDungeonNeedReset(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
