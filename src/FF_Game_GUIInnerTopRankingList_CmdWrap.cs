/*
 * Binds the ranking-list command type to Lua under FF.Game.GUIInnerTopRankingList.Cmd, with
 * CmdBase as its base, covering a three-argument constructor and ten fields. Getters read the
 * command from stack slot 1 and push one value; setters take the command from slot 1 and the new
 * value from slot 3. Plain fields convert between Lua numbers, strings and arrays and their C#
 * types, and command ids cross as integers. The two delegate fields, GetFixedListLength and
 * filter, accept either a .NET delegate or a Lua function. A Lua function is wrapped in a C#
 * lambda that calls back into Lua each time C# invokes it.
 */
using System;
using LuaInterface;
using UnityEngine;
using CALTAVIA;
using System.Collections.Generic;

public class FF_Game_GUIInnerTopRankingList_CmdWrap
{
	public static void Register(IntPtr L)
	{
		// Only New and GetClassType are bound; unlike the window wrapper, no __eq entry is
		// registered for commands.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUIInnerTopRankingList_Cmd),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Every listed field has both a getter and a setter, so all ten are writable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("LocaleTipStr", get_LocaleTipStr, set_LocaleTipStr),
			new LuaField("LocaleTopTipStr", get_LocaleTopTipStr, set_LocaleTopTipStr),
			new LuaField("LocaleTitleStr", get_LocaleTitleStr, set_LocaleTitleStr),
			new LuaField("LocaleRankDescStr", get_LocaleRankDescStr, set_LocaleRankDescStr),
			new LuaField("activityId", get_activityId, set_activityId),
			new LuaField("GetFixedListLength", get_GetFixedListLength, set_GetFixedListLength),
			new LuaField("filter", get_filter, set_filter),
			new LuaField("remotePlayerCmdId", get_remotePlayerCmdId, set_remotePlayerCmdId),
			new LuaField("rankingTypes", get_rankingTypes, set_rankingTypes),
			new LuaField("typeExtraIds", get_typeExtraIds, set_typeExtraIds),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIInnerTopRankingList.Cmd", typeof(CALTAVIA.Game.GUIInnerTopRankingList.Cmd), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIInnerTopRankingList_Cmd(IntPtr L)
	{
		// lua_gettop gives the argument count, which must be exactly 3; any other count raises the
		// invalid-arguments error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			// The Lua number is truncated to int before the enum cast, so 7.9 becomes command id
			// 7; the cast does not check that the value names a defined CmdID.
			CALTAVIA.CmdID param0 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.CmdID param1 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 2);
			// The third argument is converted from a Lua array of numbers into an Int32 array.
			System.Int32[] param2 = LuaScriptMgr.GetArrayNumber<Int32>(L, 3);
			CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = new CALTAVIA.Game.GUIInnerTopRankingList.Cmd(param0, param1, param2);
			// PushObject hands the new command to Lua, and returning 1 tells Lua that one result
			// is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIInnerTopRankingList.Cmd.New");
		}

		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.GUIInnerTopRankingList.Cmd);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LocaleTipStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "LocaleTipStr");
													
		// LocaleTipStr is a string array pushed with PushArray, while the other Locale fields are
		// single strings pushed with Push.
		LuaScriptMgr.PushArray(L, obj.LocaleTipStr);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LocaleTopTipStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "LocaleTopTipStr");
													
		LuaScriptMgr.Push(L, obj.LocaleTopTipStr);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LocaleTitleStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "LocaleTitleStr");
													
		LuaScriptMgr.Push(L, obj.LocaleTitleStr);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LocaleRankDescStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "LocaleRankDescStr");
													
		LuaScriptMgr.Push(L, obj.LocaleRankDescStr);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activityId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "activityId");
													
		LuaScriptMgr.Push(L, obj.activityId);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetFixedListLength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "GetFixedListLength");
													
		// The cast to System.Delegate picks that Push overload; the value pushed is whatever
		// delegate was last assigned, including a wrapper built by the setter below.
		LuaScriptMgr.Push(L, (System.Delegate)obj.GetFixedListLength);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_filter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "filter");
													
		LuaScriptMgr.Push(L, (System.Delegate)obj.filter);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_remotePlayerCmdId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "remotePlayerCmdId");
													
		// The enum is pushed as its int value, so Lua sees a plain number, matching how the setter
		// and the constructor read ids.
		LuaScriptMgr.Push(L, (int)obj.remotePlayerCmdId);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rankingTypes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "rankingTypes");
													
		// rankingTypes is pushed with PushList, but its setter reads a .NET List object through
		// GetNetObject.
		LuaScriptMgr.PushList(L, obj.rankingTypes);	
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_typeExtraIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "typeExtraIds");
													
		LuaScriptMgr.PushArray(L, obj.typeExtraIds);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LocaleTipStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "LocaleTipStr");
													// GetArrayString converts the Lua value into a
													// string array that replaces the whole field.
													obj.LocaleTipStr = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LocaleTopTipStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "LocaleTopTipStr");
													obj.LocaleTopTipStr = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LocaleTitleStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "LocaleTitleStr");
													obj.LocaleTitleStr = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LocaleRankDescStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "LocaleRankDescStr");
													obj.LocaleRankDescStr = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_activityId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "activityId");
													// The number is truncated to int like the command
													// ids, so a fractional Lua number loses its
													// fraction.
													obj.activityId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GetFixedListLength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "GetFixedListLength");
													// The Lua type of slot 3 decides the conversion: a
													// value that is not a Lua function is read as a .NET
													// Func<RankingType,double>, and a Lua function is
													// wrapped.
													LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.GetFixedListLength = (System.Func<CALTAVIA.RankingType,double>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Func<CALTAVIA.RankingType,double>));
		}
		else
		{
			// The lambda captures both the LuaFunction and the state L, so the wrapper keeps
			// calling into this Lua state after the setter returns.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.GetFixedListLength = (param0) =>
		{
			 // Each invocation makes one protected call: BeginPCall starts it, the RankingType is
			 // pushed as a System.Enum, PCall runs with one argument, and PopValues collects the
			 // results before EndPCall closes the call.
			 int op = func.BeginPCall();
			LuaScriptMgr.Push(L, (System.Enum)param0);

			 func.PCall(op, 1);
			 object[] objs = func.PopValues(op);
			 func.EndPCall(op);
			// The first result is unboxed as double, so the Lua function must return a number
			// first; any other boxed type makes the cast throw InvalidCastException.
			return (double)objs[0];
		};
		}

		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_filter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "filter");
													// Uses the same dispatch as GetFixedListLength: a
													// value that is not a function is read as a
													// Func<DataRank,bool> .NET object, and a Lua
													// function is wrapped.
													LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.filter = (System.Func<CALTAVIA.DataRank,bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Func<CALTAVIA.DataRank,bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.filter = (param0) =>
		{
			 int op = func.BeginPCall();
			// The DataRank is pushed with PushObject as a plain object, then the call runs with
			// that single argument.
			LuaScriptMgr.PushObject(L, param0);

			 func.PCall(op, 1);
			 object[] objs = func.PopValues(op);
			 func.EndPCall(op);
			// The first result is unboxed as bool, so the Lua function must return a boolean; any
			// other first result makes the unboxing cast throw instead of counting as false.
			return (bool)objs[0];
		};
		}

		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_remotePlayerCmdId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "remotePlayerCmdId");
													// The Lua number is truncated to int and cast to
													// CmdID, the reverse of the int push in the getter.
													obj.remotePlayerCmdId = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rankingTypes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "rankingTypes");
													// GetNetObject expects a .NET List<RankingType>
													// object in slot 3, and the cast stores it as the
													// new list.
													obj.rankingTypes = (System.Collections.Generic.List<CALTAVIA.RankingType>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.RankingType>));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_typeExtraIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIInnerTopRankingList.Cmd obj = (CALTAVIA.Game.GUIInnerTopRankingList.Cmd)o;
		if(obj==null)LuaScriptMgr.NilTargetError(L, "typeExtraIds");
													// GetArrayNumber converts the Lua value into an
													// Int32 array, the same conversion the constructor
													// applies to its third argument.
													obj.typeExtraIds = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}
}
