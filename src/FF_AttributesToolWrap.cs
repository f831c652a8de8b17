/*
 * Exposes CALTAVIA.AttributesTool's static formatting and merging helpers to Lua as
 * FF.AttributesTool. The static wrappers read their arguments from slot 1 onward, with no
 * receiver, call the C# method and push a single string or array. FormatCommonAttrSetPackDesc has
 * two C# overloads and is reachable three ways: one name dispatches on argument count, and two
 * suffixed names are each bound to a single overload. New builds an instance only when called with
 * no arguments, and no fields are registered.
 */
using UnityEngine;
using LuaInterface;
using System;
public class FF_AttributesToolWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("FormatPotentialItemAttrDescs", FormatPotentialItemAttrDescs),
			new LuaMethod("FormatCommonAttrSetPackDesc", FormatCommonAttrSetPackDesc),
			new LuaMethod("FormatPotentialScoreBonusDescs", FormatPotentialScoreBonusDescs),
			new LuaMethod("MergeAttrPacks", MergeAttrPacks),
			new LuaMethod("FormatCommonAttrSetPackDesc__Int32_Int32", FormatCommonAttrSetPackDesc__Int32_Int32),
			new LuaMethod("FormatCommonAttrSetPackDesc__ConfCommonAttrSetPackArray_Boolean_String_Int32", FormatCommonAttrSetPackDesc__ConfCommonAttrSetPackArray_Boolean_String_Int32),
			new LuaMethod("New", _CreateFF_AttributesTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The empty array still has to be passed, because RegisterLib takes a field table for each
		// registered class.
		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "FF.AttributesTool", typeof(CALTAVIA.AttributesTool), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_AttributesTool(IntPtr L)
	{
		// lua_gettop returns the number of arguments on the stack, so New() gives 0 and New(1)
		// gives 1, which raises the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.AttributesTool obj = new CALTAVIA.AttributesTool();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.AttributesTool.New");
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
	static int FormatPotentialItemAttrDescs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNumber returns a double, and the cast truncates it, so 4.7 becomes 4.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The Lua value in slot 2 is converted into a new int[] before the call.
		int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		string o = CALTAVIA.AttributesTool.FormatPotentialItemAttrDescs(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatCommonAttrSetPackDesc__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = CALTAVIA.AttributesTool.FormatCommonAttrSetPackDesc(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatCommonAttrSetPackDesc(IntPtr L)
	{
		// The overload is chosen only by argument count, with no type check. A call like
		// FormatCommonAttrSetPackDesc(3, 1) has 2 arguments and takes the int pair branch, a
		// 4-argument call takes the array form, and a 3-argument call reaches the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			string o = CALTAVIA.AttributesTool.FormatCommonAttrSetPackDesc(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			// In the 4-argument branch the values must come in this order: a pack array, a bool, a
			// string and a number.
			CALTAVIA.ConfCommonAttrSetPack[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			string arg2 = LuaScriptMgr.GetLuaString(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			string o = CALTAVIA.AttributesTool.FormatCommonAttrSetPackDesc(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.AttributesTool.FormatCommonAttrSetPackDesc");
		}

		return 0;
	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatPotentialScoreBonusDescs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfCommonAttrSetPack[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = CALTAVIA.AttributesTool.FormatPotentialScoreBonusDescs(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}


	/// <summary>
	/// Bound directly to the array overload, so callers skip the count dispatch. A call with any
	/// count other than 4 is rejected by CheckArgsCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatCommonAttrSetPackDesc__ConfCommonAttrSetPackArray_Boolean_String_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.ConfCommonAttrSetPack[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		string o = CALTAVIA.AttributesTool.FormatCommonAttrSetPackDesc(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MergeAttrPacks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfCommonAttrSetPack[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 1);
		CALTAVIA.ConfCommonAttrSetPack[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 2);
		// Neither input array is written by the wrapper; the merged result comes back as a
		// separate return value.
		CALTAVIA.ConfCommonAttrSetPack[] returnValue = CALTAVIA.AttributesTool.MergeAttrPacks(arg0, arg1);
		// PushArray places the whole merged array on the stack as one result.
		LuaScriptMgr.PushArray(L, returnValue);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.AttributesTool);
}
