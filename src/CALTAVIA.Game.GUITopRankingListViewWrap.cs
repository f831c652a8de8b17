/*
 * Exposes GUITopRankingListView to Lua as FF.Game.GUITopRankingListView, with GUIView as its
 * registered parent. Register must run on a Lua state before scripts can use the class. Each
 * callback checks the argument count and resolves the view from stack slot 1. It then forwards the
 * remaining arguments to the matching instance member and returns how many values it pushed back
 * to Lua.
 */
using System;
using CALTAVIA;
using CALTAVIA.Game;
using LuaInterface;

public class FF_Game_GUITopRankingListViewWrap
{
	/// <summary>
	/// Cached Type that GetClassType hands to Lua, so every call pushes the same object.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUITopRankingListView);

	public static void Register(IntPtr L)
	{
		// Maps Lua-visible names to callbacks; the __eq entry routes Lua's == on two views through
		// Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("OnShow", OnShow),
			new LuaMethod("OnHide", OnHide),
			new LuaMethod("SetData", SetData),
			new LuaMethod("GetButton", GetButton),
			new LuaMethod("DoTutorialStep", DoTutorialStep),
			new LuaMethod("New", _CreateFF_Game_GUITopRankingListView),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("rankList", get_rankList, set_rankList),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUITopRankingListView", typeof(CALTAVIA.Game.GUITopRankingListView), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUITopRankingListView(IntPtr L)
	{
		// Raising a Lua error makes New unusable from scripts, so instances reach Lua only from
		// the C# side.
		LuaDLL.luaL_error(L, "FF.Game.GUITopRankingListView class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rankList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopRankingListView obj = (CALTAVIA.Game.GUITopRankingListView)o;
		// Index 1 holds the view the field is read from; a null there is reported as a nil-target
		// error naming the field.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rankList");
		LuaScriptMgr.Push(L, obj.rankList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rankList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopRankingListView obj = (CALTAVIA.Game.GUITopRankingListView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rankList");
		// The assigned value sits at stack index 3, after the target and the field key, and is
		// read as a UIList Unity object.
		obj.rankList = (CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.UIList));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		var obj = (CALTAVIA.Game.GUITopRankingListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITopRankingListView");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		var obj = (CALTAVIA.Game.GUITopRankingListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITopRankingListView");
		// The Lua number is cast straight to the CmdID enum.
		CALTAVIA.CmdID cmdID = (CALTAVIA.CmdID)LuaScriptMgr.GetNumber(L, 2);
		bool isResultInfoInited = LuaScriptMgr.GetBoolean(L, 3);
		obj.OnShow(cmdID, isResultInfoInited);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnHide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		var obj = (CALTAVIA.Game.GUITopRankingListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITopRankingListView");
		obj.OnHide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		var obj = (CALTAVIA.Game.GUITopRankingListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITopRankingListView");
		// Argument 2 is fetched as a wrapped .NET object of type List<DataRank>.
		System.Collections.Generic.List<CALTAVIA.DataRank> dataRankList = (System.Collections.Generic.List<CALTAVIA.DataRank>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.DataRank>));
		obj.SetData(dataRankList);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetButton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		var obj = (CALTAVIA.Game.GUITopRankingListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITopRankingListView");
		string path = LuaScriptMgr.GetLuaString(L, 2);
		// The rank arrives as a Lua number and the int cast truncates it, so 3.9 becomes 3.
		int rank = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.GameObject ret = obj.GetButton(path, rank);
		// Pushes the returned GameObject, and returning 1 tells Lua there is one result.
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoTutorialStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		var obj = (CALTAVIA.Game.GUITopRankingListView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITopRankingListView");
		// Uses the same argument layout as GetButton: a path string, then a rank truncated to int.
		string btnPath = LuaScriptMgr.GetLuaString(L, 2);
		int rank = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DoTutorialStep(btnPath, rank);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn non-Unity values into null before UnityEngine.Object's == decides, so
		// two non-Unity values compare equal and a destroyed Unity object equals null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
