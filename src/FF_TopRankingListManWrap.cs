/*
 * Exposes CALTAVIA.TopRankingListMan to Lua scripts under the name "FF.TopRankingListMan".
 * Register builds one table of callable methods and one of get/set fields, then hands both to
 * LuaScriptMgr.RegisterLib. Each entry points at a static callback that reads its arguments from
 * the Lua stack, with the instance at index 1, calls the matching member on that instance, pushes
 * any result and returns how many values it pushed. Delegate-typed fields and callback parameters
 * accept either a Lua function, which gets wrapped in a C# lambda that calls back into Lua, or an
 * existing .NET delegate object.
 */
using System;
using LuaInterface;

public class FF_TopRankingListManWrap
{
	/// <summary>
	/// Must run against a Lua state before any script there can look up FF.TopRankingListMan,
	/// because the Lua names only exist after RegisterLib has run.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua code calls. RequestMyRank appears three times.
		// The plain name picks an overload by argument count, and the two suffixed names each bind
		// one overload directly, so scripts can skip the count check.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("BroadcastRankingTypeChanged", BroadcastRankingTypeChanged),
			new LuaMethod("RecvRoleLogout", RecvRoleLogout),
			new LuaMethod("NumOfNewIndicator", NumOfNewIndicator),
			new LuaMethod("IsRankDataExpired", IsRankDataExpired),
			new LuaMethod("CommitRankingList", CommitRankingList),
			new LuaMethod("IsLocalRankingType", IsLocalRankingType),
			new LuaMethod("RequestMyRank", RequestMyRank),
			new LuaMethod("ConvertGlobalRankTypeAtServer", ConvertGlobalRankTypeAtServer),
			new LuaMethod("ConvertLocalRankTypeAtServer", ConvertLocalRankTypeAtServer),
			new LuaMethod("RequestMyRank__RankingType_Action_1_Int32", RequestMyRank__RankingType_Action_1_Int32),
			new LuaMethod("RequestMyRank__RankingType_Int32", RequestMyRank__RankingType_Int32),
			new LuaMethod("New", _CreateFF_TopRankingListMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter and a setter callback. Scripts read and assign these names
		// like plain table fields, and every access goes through the static methods below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("onPlayerInfoRet", get_onPlayerInfoRet, set_onPlayerInfoRet),
			new LuaField("onTopRankingListRet", get_onTopRankingListRet, set_onTopRankingListRet),
			new LuaField("OnRankingTypeChanged", get_OnRankingTypeChanged, set_OnRankingTypeChanged),
			new LuaField("OnRequestMyrank", get_OnRequestMyrank, set_OnRequestMyrank),
			new LuaField("OnRequestMyrankLUA", get_OnRequestMyrankLUA, set_OnRequestMyrankLUA),
			new LuaField("OnRecvRankingListLUA", get_OnRecvRankingListLUA, set_OnRecvRankingListLUA),
			new LuaField("noValueFieldStr", get_noValueFieldStr, set_noValueFieldStr),
			new LuaField("ActivityID", get_ActivityID, set_ActivityID),
			new LuaField("IsGUITopRankingListShowing", get_IsGUITopRankingListShowing, set_IsGUITopRankingListShowing),
			new LuaField("CurRankingType", get_CurRankingType, set_CurRankingType),
			new LuaField("MyRankInList", get_MyRankInList, set_MyRankInList),
		};

		// classType and the Bean type are both passed in here. The same classType is what
		// GetClassType later returns to Lua.
		LuaScriptMgr.RegisterLib(L, "FF.TopRankingListMan", typeof(CALTAVIA.TopRankingListMan), methods, fields, typeof(CALTAVIA.Bean<CALTAVIA.TopRankingListMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_TopRankingListMan(IntPtr L)
	{
		// lua_gettop counts the arguments the script passed. Only an argument-free call builds an
		// instance; any other count goes to the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.TopRankingListMan obj = new CALTAVIA.TopRankingListMan();
			// PushObject hands the new instance to Lua, and the single return value tells Lua one
			// result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.TopRankingListMan.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type held in the static classType field. It needs no instance, so the
		// stack contents are never inspected.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onPlayerInfoRet(IntPtr L)
	{
		// The getters all follow the same steps: fetch the object at stack index 1, cast it,
		// report a nil target by name through NilTargetError, then push the member's value and
		// return 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "onPlayerInfoRet");
		LuaScriptMgr.Push(L, obj.onPlayerInfoRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onTopRankingListRet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "onTopRankingListRet");
		LuaScriptMgr.Push(L, obj.onTopRankingListRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRankingTypeChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRankingTypeChanged");
		LuaScriptMgr.Push(L, obj.OnRankingTypeChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRequestMyrank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRequestMyrank");
		LuaScriptMgr.Push(L, obj.OnRequestMyrank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRequestMyrankLUA(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRequestMyrankLUA");
		LuaScriptMgr.Push(L, obj.OnRequestMyrankLUA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRecvRankingListLUA(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRecvRankingListLUA");
		LuaScriptMgr.Push(L, obj.OnRecvRankingListLUA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_noValueFieldStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "noValueFieldStr");
		LuaScriptMgr.Push(L, obj.noValueFieldStr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ActivityID");
		LuaScriptMgr.Push(L, obj.ActivityID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsGUITopRankingListShowing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsGUITopRankingListShowing");
		LuaScriptMgr.Push(L, obj.IsGUITopRankingListShowing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurRankingType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CurRankingType");
		// The enum goes to Lua as its integer value, so a member whose value is 3 reads as the
		// number 3. set_CurRankingType casts a number back the same way, so the value round-trips.
		LuaScriptMgr.Push(L, (int)obj.CurRankingType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyRankInList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MyRankInList");
		LuaScriptMgr.Push(L, obj.MyRankInList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onPlayerInfoRet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "onPlayerInfoRet");
		// The new value sits at stack index 3. Its Lua type picks the branch: anything other than
		// a function is fetched as a .NET object of the delegate type, and a function gets
		// wrapped.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.onPlayerInfoRet = (CALTAVIA.FFAction<CALTAVIA.DataRank>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.DataRank>));
		}
		else
		{
			// The wrapper lambda captures both func and the state pointer L from this call. Every
			// later invocation from C# pushes its argument onto that same state.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onPlayerInfoRet = (param0) =>
			{
				// BeginPCall records the stack position, PCall runs the function with the stated
				// argument count (1 here), and EndPCall restores the stack from the recorded
				// position. Keep the count equal to the number of values pushed in between.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onTopRankingListRet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "onTopRankingListRet");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.onTopRankingListRet = (CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.DataRank>>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.DataRank>>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onTopRankingListRet = (param0) =>
			{
				int top = func.BeginPCall();
				// The list parameter goes through PushList rather than PushObject, so Lua receives
				// it in list form.
				LuaScriptMgr.PushList(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRankingTypeChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRankingTypeChanged");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnRankingTypeChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// FFAction takes no parameters, so the wrapper needs no stack setup and calls the
			// function directly.
			obj.OnRankingTypeChanged = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRequestMyrank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRequestMyrank");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnRequestMyrank = (System.Action<CALTAVIA.RankingType, CALTAVIA.DataRank>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<CALTAVIA.RankingType, CALTAVIA.DataRank>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRequestMyrank = (param0, param1) =>
			{
				int top = func.BeginPCall();
				// The RankingType argument is boxed as Enum to pick the Enum overload of Push,
				// unlike the CurRankingType getter, which pushes the plain integer. PCall's count
				// of 2 matches the two pushes.
				LuaScriptMgr.Push(L, (Enum)param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRequestMyrankLUA(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRequestMyrankLUA");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnRequestMyrankLUA = (System.Action<int, CALTAVIA.DataRank>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<int, CALTAVIA.DataRank>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRequestMyrankLUA = (param0, param1) =>
			{
				int top = func.BeginPCall();
				// OnRequestMyrankLUA takes an int first, so it is pushed as a number rather than
				// through the Enum overload used by OnRequestMyrank.
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRecvRankingListLUA(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRecvRankingListLUA");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnRecvRankingListLUA = (System.Action<int, CALTAVIA.DataRankList>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<int, CALTAVIA.DataRankList>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRecvRankingListLUA = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				// The DataRankList argument goes to Lua as an object through PushObject, after the
				// int, in the same order as the delegate's parameters.
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_noValueFieldStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "noValueFieldStr");
		// The string is read from stack index 3, the same slot the delegate setters read their
		// value from.
		obj.noValueFieldStr = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActivityID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ActivityID");
		// GetNumber returns a Lua number as a double, and the int cast drops the fraction toward
		// zero: 7.9 stores 7 and -2.5 stores -2.
		obj.ActivityID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsGUITopRankingListShowing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsGUITopRankingListShowing");
		obj.IsGUITopRankingListShowing = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurRankingType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CurRankingType");
		// The number is cast to int and then to the enum. A C# enum cast accepts any integer, so
		// values that name no RankingType member are still stored.
		obj.CurRankingType = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 3));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MyRankInList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MyRankInList");
		obj.MyRankInList = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// Only the instance is expected. GetNetObjectSelf fetches it from index 1, and the type
		// name is there for its error reporting.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadcastRankingTypeChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		obj.BroadcastRankingTypeChanged();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RecvRoleLogout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		obj.RecvRoleLogout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NumOfNewIndicator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		// The return value of NumOfNewIndicator is pushed as the single result.
		var o = obj.NumOfNewIndicator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRankDataExpired(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		// The ranking type comes from Lua as a number and gets the same double-to-int-to-enum
		// conversion the CurRankingType setter uses.
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 2));
		var o = obj.IsRankDataExpired(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitRankingList(IntPtr L)
	{
		// Six stack slots: the instance, then the ranking type at 2, three ints at 3 to 5, and a
		// boolean at 6, passed in that order.
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 2));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		var o = obj.CommitRankingList(arg0, arg1, arg2, arg3, arg4);
		// The result goes back through PushObject, so Lua receives it as an object rather than a
		// primitive value.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLocalRankingType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		// The ranking type is converted from a Lua number before the query, and the answer is
		// pushed as the single result.
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 2));
		var o = obj.IsLocalRankingType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestMyRank__RankingType_Action_1_Int32(IntPtr L)
	{
		// This is the fixed-count binding for the three-parameter RequestMyRank overload: the
		// instance, the ranking type, a callback at 3 and an int at 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 2));
		System.Action<int> arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<int>));
		}
		else
		{
			// Here the callback is fetched with GetLuaFunction, while the field setters above use
			// ToLuaFunction. The wrapper pushes the int result and calls the function with one
			// argument.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.RequestMyRank(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestMyRank(IntPtr L)
	{
		// Dispatch works on the argument count, and the instance counts as one argument. A script
		// call man:RequestMyRank(t, 5) gives 3 and reaches the two-argument overload, and
		// man:RequestMyRank(t, f, 5) gives 4 and reaches the callback overload.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
			CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 2));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.RequestMyRank(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
			CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 2));
			System.Action<int> arg1 = null;
			// Index 3 is checked again here because the four-argument form accepts either a Lua
			// function or a .NET Action<int> in that slot.
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<int>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.RequestMyRank(arg0, arg1, arg2);
			return 0;
		}

		// Any count other than 3 or 4 ends up here, and the script gets an error naming the
		// method.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.TopRankingListMan.RequestMyRank");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestMyRank__RankingType_Int32(IntPtr L)
	{
		// This is the fixed-count counterpart of the three-argument branch in RequestMyRank, for
		// callers that bind to this overload by its suffixed name.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 2));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RequestMyRank(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertGlobalRankTypeAtServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 2));
		// The converted result is pushed through Push and returned to Lua as the single result.
		var o = obj.ConvertGlobalRankTypeAtServer(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertLocalRankTypeAtServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopRankingListMan obj = (CALTAVIA.TopRankingListMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopRankingListMan");
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)((int)LuaScriptMgr.GetNumber(L, 2));
		// Reads its input the same way as ConvertGlobalRankTypeAtServer and calls the local
		// conversion instead.
		var o = obj.ConvertLocalRankTypeAtServer(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A static field, so it is set when the type is first used. GetClassType reads it, and it
	/// holds the same type that Register passes to RegisterLib.
	/// </summary>
	static Type classType = typeof(CALTAVIA.TopRankingListMan);
}
