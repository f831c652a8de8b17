/*
 * Exposes the CALTAVIA.TitleMan class to Lua under the name FF.TitleMan. Register builds one table
 * of method callbacks and one of field getter/setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib along with the type and Bean<TitleMan>. Each callback reads its target
 * object from stack slot 1 and converts the remaining slots to .NET values. It then calls the
 * matching TitleMan member, pushes any results, and returns how many it pushed. The setters for
 * the three callback fields wrap an assigned Lua function in a .NET delegate, so TitleMan can
 * later call back into Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Every member is static, and the only shared data is the cached classType; each callback works on
/// whichever Lua state pointer L it is handed.
/// </summary>
public class FF_TitleManWrap
{
	/// <summary>
	/// Scripts on a given Lua state can reach FF.TitleMan only after this has run on that state L.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry binds a Lua-visible name to a callback below; most names match the TitleMan
		// member they forward to, while New maps to the constructor wrapper and GetClassType to
		// the cached Type.
		LuaMethod[] reg = new LuaMethod[]{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("BroadcastCityPlayerTitleChanaged", BroadcastCityPlayerTitleChanaged),
			new LuaMethod("BroadcastSelfTitleChanged", BroadcastSelfTitleChanged),
			new LuaMethod("NumOfNewIndicator", NumOfNewIndicator),
			new LuaMethod("NumOfTitleTabNewIndicator", NumOfTitleTabNewIndicator),
			new LuaMethod("GetQualityRelatedBgSprite", GetQualityRelatedBgSprite),
			new LuaMethod("GetTitleRelatedBgSprite", GetTitleRelatedBgSprite),
			new LuaMethod("HasTitleInBag", HasTitleInBag),
			new LuaMethod("GetTitlePack", GetTitlePack),
			new LuaMethod("OnGCostOrBonusResult", OnGCostOrBonusResult),
			new LuaMethod("OnTitleForAwardNotify", OnTitleForAwardNotify),
			new LuaMethod("TabHintDisappearIfNeed", TabHintDisappearIfNeed),
			new LuaMethod("SetBackTitleUITabId", SetBackTitleUITabId),
			new LuaMethod("TabNeedShowHint", TabNeedShowHint),
			new LuaMethod("RefreshUIShowHintList", RefreshUIShowHintList),
			new LuaMethod("ClearAllTitlesNewState", ClearAllTitlesNewState),
			new LuaMethod("ClearTitleNewStateIfNeed", ClearTitleNewStateIfNeed),
			new LuaMethod("ClearTabRelatedTitlesNewState", ClearTabRelatedTitlesNewState),
			new LuaMethod("PutOnTitle", PutOnTitle),
			new LuaMethod("PutOffTitle", PutOffTitle),
			new LuaMethod("CommitGlobalTitleVisible", CommitGlobalTitleVisible),
			new LuaMethod("New", _CreateFF_TitleMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The last four fields have a null setter, so Lua can read EquipedTitleId, EquipedTitle,
		// ShowedTitleId and TitleCount but cannot assign them through this binding.
		LuaField[] field = new LuaField[]{
			new LuaField("OnTitleDataChanged", get_OnTitleDataChanged, set_OnTitleDataChanged),
			new LuaField("OnCityPlayerTitleChanged", get_OnCityPlayerTitleChanged, set_OnCityPlayerTitleChanged),
			new LuaField("OnTitlePutOn", get_OnTitlePutOn, set_OnTitlePutOn),
			new LuaField("BackTitleUITabId", get_BackTitleUITabId, set_BackTitleUITabId),
			new LuaField("TabHintIdList", get_TabHintIdList, set_TabHintIdList),
			new LuaField("uiShowTabs", get_uiShowTabs, set_uiShowTabs),
			new LuaField("EquipedTitleId", get_EquipedTitleId, null),
			new LuaField("EquipedTitle", get_EquipedTitle, null),
			new LuaField("ShowedTitleId", get_ShowedTitleId, null),
			new LuaField("TitleCount", get_TitleCount, null),
		};

		// Registers the library under FF.TitleMan, with CALTAVIA.TitleMan as its .NET type and
		// Bean<TitleMan> passed as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.TitleMan", typeof(CALTAVIA.TitleMan), reg, field, typeof(CALTAVIA.Bean<CALTAVIA.TitleMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_TitleMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs: FF.TitleMan.New() pushes a fresh TitleMan and
		// reports one result, while New(x) reaches the luaL_error branch.
		if (count == 0)
		{
			CALTAVIA.TitleMan obj = new CALTAVIA.TitleMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.TitleMan.New");
		}

		// Reached only on the error branch, so no value is reported back to Lua from a rejected
		// call.
		return 0;
	}

	/// <summary>
	/// Cached once so GetClassType can push the same Type object on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.TitleMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnTitleDataChanged(IntPtr L)
	{
		// Property reads arrive with the object in slot 1; the cast is a plain reference cast, so
		// a non-TitleMan object throws InvalidCastException, while a null one goes to
		// NilTargetError with the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnTitleDataChanged");
		// Pushes the delegate exactly as stored, so after a Lua function was assigned, Lua reads
		// back the .NET wrapper built in the setter rather than its own function.
		LuaScriptMgr.Push(L, obj.OnTitleDataChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnCityPlayerTitleChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnCityPlayerTitleChanged");
		LuaScriptMgr.Push(L, obj.OnCityPlayerTitleChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnTitlePutOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnTitlePutOn");
		LuaScriptMgr.Push(L, obj.OnTitlePutOn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BackTitleUITabId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BackTitleUITabId");
		LuaScriptMgr.Push(L, obj.BackTitleUITabId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TabHintIdList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TabHintIdList");
		// List-typed fields go through PushList rather than Push, matching how the list fields are
		// handed to Lua elsewhere in this binding.
		LuaScriptMgr.PushList(L, obj.TabHintIdList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uiShowTabs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uiShowTabs");
		LuaScriptMgr.PushList(L, obj.uiShowTabs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipedTitleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EquipedTitleId");
		LuaScriptMgr.Push(L, obj.EquipedTitleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipedTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EquipedTitle");
		// EquipedTitle is an object rather than a number, so it is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.EquipedTitle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowedTitleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShowedTitleId");
		LuaScriptMgr.Push(L, obj.ShowedTitleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TitleCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TitleCount");
		LuaScriptMgr.Push(L, obj.TitleCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnTitleDataChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnTitleDataChanged");
		// The assigned value is read from slot 3, with the object in slot 1 and slot 2 left unread
		// (the field name in Lua's __newindex call order).
		LuaTypes func = LuaDLL.lua_type(L, 3);

		// A value that is not a Lua function must already be a .NET FFAction, for example one read
		// back from another TitleMan's field; a Lua function is wrapped instead.
		if (func != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnTitleDataChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction luaFunc = LuaScriptMgr.ToLuaFunction(L, 3);
			// The lambda captures luaFunc, so each later invocation of OnTitleDataChanged runs the
			// Lua function with no arguments.
			obj.OnTitleDataChanged = () =>
			{
				luaFunc.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnCityPlayerTitleChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnCityPlayerTitleChanged");
		LuaTypes func = LuaDLL.lua_type(L, 3);

		if (func != LuaTypes.LUA_TFUNCTION)
		{
			// The non-function path needs the exact FFAction<long, bool> delegate type; a plain
			// FFAction would not pass the cast.
			obj.OnCityPlayerTitleChanged = (CALTAVIA.FFAction<long, bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<long, bool>));
		}
		else
		{
			LuaFunction luaFunc = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper also captures L from this setter call, so every later invocation pushes
			// its arguments onto that same Lua state.
			obj.OnCityPlayerTitleChanged = (long param0, bool param1) =>
			{
				// BeginPCall records the stack top, both parameters are pushed above it, and
				// PCall(top, 2) calls with exactly two arguments; for example (1001L, true)
				// arrives in Lua as 1001 and true, and EndPCall(top) closes the call opened at
				// top.
				int top = luaFunc.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				luaFunc.PCall(top, 2);
				luaFunc.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnTitlePutOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnTitlePutOn");
		LuaTypes func = LuaDLL.lua_type(L, 3);

		if (func != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnTitlePutOn = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction luaFunc = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same wrapping as OnTitleDataChanged: the stored delegate runs the captured Lua
			// function with no arguments.
			obj.OnTitlePutOn = () =>
			{
				luaFunc.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BackTitleUITabId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BackTitleUITabId");
		// The double from Lua is cast to int, which truncates toward zero: assigning 3.7 stores 3
		// and -1.5 stores -1.
		obj.BackTitleUITabId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TabHintIdList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TabHintIdList");
		// Replaces the whole list reference with the value in slot 3, which must already be a .NET
		// List<int> for the cast to succeed.
		obj.TabHintIdList = (List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uiShowTabs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uiShowTabs");
		// Replaces the tab list the same way, so the value must already be a .NET
		// List<ConfTitleTab>.
		obj.uiShowTabs = (List<CALTAVIA.ConfTitleTab>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<CALTAVIA.ConfTitleTab>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// Method calls use colon syntax, so the argument count includes self; OnInit accepts
		// exactly one slot and rejects extras.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is read as the instance, with the name FF.TitleMan given to GetNetObjectSelf for
		// reporting a wrong self.
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadcastCityPlayerTitleChanaged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		// GetLong keeps the full 64-bit id, unlike the (int)GetNumber conversions used for every
		// int argument here.
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.BroadcastCityPlayerTitleChanaged(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadcastSelfTitleChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		obj.BroadcastSelfTitleChanged();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NumOfNewIndicator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		// The int result is pushed back as a Lua number, and 1 is returned so Lua receives one
		// value.
		int o = obj.NumOfNewIndicator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NumOfTitleTabNewIndicator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		// The tab id is truncated to int like the other int arguments, so passing 2.9 queries tab
		// 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.NumOfTitleTabNewIndicator(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQualityRelatedBgSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The sprite name comes back to Lua as a single string result.
		string o = obj.GetQualityRelatedBgSprite(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTitleRelatedBgSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetTitleRelatedBgSprite(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasTitleInBag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Lua receives a boolean result for the given id.
		bool o = obj.HasTitleInBag(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTitlePack(IntPtr L)
	{
		// Three slots are required even though only self and one int are read: the third is a
		// placeholder for the out parameter, so a caller writes something like local list, n =
		// man:GetTitlePack(tab, 0).
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1;
		// arg1 is filled by the out parameter and is only meaningful after this call returns.
		CALTAVIA.TempList<CALTAVIA.DataTitle> o = obj.GetTitlePack(arg0,out arg1);
		// Results are pushed in order, list first and then the out value, so Lua receives them as
		// two return values.
		LuaScriptMgr.PushList(L, o);
		LuaScriptMgr.Push(L, arg1);
		// Two results are reported to match the two pushes above.
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGCostOrBonusResult(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		// The list must already be a .NET List<LANRAREL.Realm.GTitle>, typically one received from C#
		// rather than built in Lua.
		System.Collections.Generic.List<LANRAREL.Realm.GTitle> arg0 = (System.Collections.Generic.List<LANRAREL.Realm.GTitle>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<LANRAREL.Realm.GTitle>));
		obj.OnGCostOrBonusResult(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTitleForAwardNotify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		// Slot 2 must hold a .NET GTitle object for this cast to succeed.
		LANRAREL.Realm.GTitle arg0 = (LANRAREL.Realm.GTitle)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GTitle));
		obj.OnTitleForAwardNotify(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TabHintDisappearIfNeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Forwards the tab id and returns no values to Lua.
		obj.TabHintDisappearIfNeed(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBackTitleUITabId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Goes through the SetBackTitleUITabId method rather than writing the BackTitleUITabId
		// field directly, as set_BackTitleUITabId does.
		obj.SetBackTitleUITabId(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TabNeedShowHint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Lua receives the boolean that decides whether the given tab shows a hint.
		bool o = obj.TabNeedShowHint(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshUIShowHintList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		// Takes only self; whatever TitleMan recomputes is read afterwards through fields such as
		// TabHintIdList.
		obj.RefreshUIShowHintList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAllTitlesNewState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		// Takes only self and returns nothing; the per-title and per-tab variants below take an id
		// instead.
		obj.ClearAllTitlesNewState();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTitleNewStateIfNeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The title id is truncated to int before being forwarded.
		obj.ClearTitleNewStateIfNeed(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTabRelatedTitlesNewState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The tab id is truncated to int before being forwarded.
		obj.ClearTabRelatedTitlesNewState(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PutOnTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns no values, so a script sees the result only through TitleMan's fields or
		// callbacks, not from this call.
		obj.PutOnTitle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PutOffTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Mirrors PutOnTitle: one truncated int id and no return values.
		obj.PutOffTitle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitGlobalTitleVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TitleMan obj = (CALTAVIA.TitleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TitleMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int passed to CommitGlobalTitleVisible is truncated from the Lua number like the
		// others, and nothing is returned.
		obj.CommitGlobalTitleVisible(arg0);
		return 0;
	}
}
