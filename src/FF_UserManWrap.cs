/*
 * Exposes a CALTAVIA.UserMan instance to Lua scripts under the library name FF.UserMan. Each
 * static callback reads its arguments off the Lua stack, calls the matching UserMan member and
 * pushes any result back. Register must run against a Lua state before scripts can use the
 * library; it binds every method callback in regs and every getter and setter pair in fields.
 * Instance-method callbacks take the UserMan from stack slot 1, the colon-call self, and the real
 * arguments from slot 2 on; field accessors read the object from slot 1 and, for setters, the new
 * value from slot 3. Callback fields accept either a Lua function, which is wrapped in a C#
 * delegate that calls back into Lua, or a delegate object converted with GetNetObject.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class FF_UserManWrap
{
	/// <summary>
	/// Builds the method and field tables and hands them to LuaScriptMgr.RegisterLib in one call;
	/// nothing is bound until that call, so scripts touching FF.UserMan before Register runs find
	/// none of these entries.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// These strings are the names Lua scripts call. CommitRoleCreate appears once as a
		// dispatcher that picks an overload by argument count, and again under two suffixed names
		// that each pin one overload. That way a script can choose an overload explicitly instead
		// of relying on the count. New maps to the constructor callback.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("RegisterRoleLoginSyncFromLua", RegisterRoleLoginSyncFromLua),
			new LuaMethod("GetSyncCommits", GetSyncCommits),
			new LuaMethod("ClearRoleLoginSyncsInLua", ClearRoleLoginSyncsInLua),
			new LuaMethod("HasUser", HasUser),
			new LuaMethod("GetUserId", GetUserId),
			new LuaMethod("HasRole", HasRole),
			new LuaMethod("GetRoleId", GetRoleId),
			new LuaMethod("IsHostRole", IsHostRole),
			new LuaMethod("GetSyncVersion", GetSyncVersion),
			new LuaMethod("SetSyncVersion", SetSyncVersion),
			new LuaMethod("HandleDebugCommand", HandleDebugCommand),
			new LuaMethod("NeedSpanDayReLogin", NeedSpanDayReLogin),
			new LuaMethod("CommitRoleLogin", CommitRoleLogin),
			new LuaMethod("CommitRoleCreate", CommitRoleCreate),
			new LuaMethod("CommitRoleDelete", CommitRoleDelete),
			new LuaMethod("CommitRoleRename", CommitRoleRename),
			new LuaMethod("CommitTutorialSet", CommitTutorialSet),
			new LuaMethod("CommitRoleCreate__String_String_Int32_Int32_Int32_Int32_Int32_Int32", CommitRoleCreate__String_String_Int32_Int32_Int32_Int32_Int32_Int32),
			new LuaMethod("CommitRoleCreate__String_Int32_Int32_Int32_Int32_Int32_Int32", CommitRoleCreate__String_Int32_Int32_Int32_Int32_Int32_Int32),
			new LuaMethod("New", _CreateFF_UserMan),
			new LuaMethod("GetClassType", GetClassType),		
		};
		
		// Each entry pairs a Lua-visible field name with its getter and setter. The first fifteen
		// hold delegates whose setters wrap Lua functions; the last three are plain booleans set
		// through GetBoolean.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnRoleCreateSuccess", get_OnRoleCreateSuccess, set_OnRoleCreateSuccess),
			new LuaField("OnRoleCreateFailed", get_OnRoleCreateFailed, set_OnRoleCreateFailed),
			new LuaField("OnRoleDeleteSuccess", get_OnRoleDeleteSuccess, set_OnRoleDeleteSuccess),
			new LuaField("onRoleRenameReturn", get_onRoleRenameReturn, set_onRoleRenameReturn),
			new LuaField("OnRoleBasicLoginSuccess", get_OnRoleBasicLoginSuccess, set_OnRoleBasicLoginSuccess),
			new LuaField("OnRoleLoginSuccess", get_OnRoleLoginSuccess, set_OnRoleLoginSuccess),
			new LuaField("OnRoleLoginFailed", get_OnRoleLoginFailed, set_OnRoleLoginFailed),
			new LuaField("OnDebugCommandSuccess", get_OnDebugCommandSuccess, set_OnDebugCommandSuccess),
			new LuaField("OnDebugCommandSuccessOver", get_OnDebugCommandSuccessOver, set_OnDebugCommandSuccessOver),
			new LuaField("OnHeroFightPowerDebugRet", get_OnHeroFightPowerDebugRet, set_OnHeroFightPowerDebugRet),
			new LuaField("OnFactionCSWarChampionSetDebugRet", get_OnFactionCSWarChampionSetDebugRet, set_OnFactionCSWarChampionSetDebugRet),
			new LuaField("OnFactionCSWarApplySetDebugRet", get_OnFactionCSWarApplySetDebugRet, set_OnFactionCSWarApplySetDebugRet),
			new LuaField("OnUserLogout", get_OnUserLogout, set_OnUserLogout),
			new LuaField("OnTutorialFinished", get_OnTutorialFinished, set_OnTutorialFinished),
			new LuaField("OnEnterMainCity", get_OnEnterMainCity, set_OnEnterMainCity),
			new LuaField("IsInLoginEvent", get_IsInLoginEvent, set_IsInLoginEvent),
			new LuaField("isNewRole", get_isNewRole, set_isNewRole),
			new LuaField("HasOnceEnterGame", get_HasOnceEnterGame, set_HasOnceEnterGame),			
		};

		// The library is registered under the dotted name FF.UserMan for the type
		// CALTAVIA.UserMan, and CALTAVIA.Bean<CALTAVIA.UserMan> is passed as the final base-type
		// argument.
		LuaScriptMgr.RegisterLib(L, "FF.UserMan", typeof(CALTAVIA.UserMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.UserMan>));
	}

	/// <summary>
	/// Backs FF.UserMan.New and accepts no arguments. With an empty stack it builds one UserMan,
	/// pushes it and returns 1 for that single result; any other count raises the Lua error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_UserMan(IntPtr L)
	{
		// Under the Lua C API, lua_gettop is the number of values passed to this call. A colon
		// call such as FF.UserMan:New() passes the library table as an argument, which makes count
		// 1 and takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.UserMan obj = new CALTAVIA.UserMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and, per the Lua C API, does not return to its caller;
			// the return 0 lets the method compile.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.UserMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Held in a static field that every GetClassType call reads, so the typeof is evaluated once
	/// per type initialization.
	/// </summary>
	static Type classType = typeof(CALTAVIA.UserMan);
	
	/// <summary>
	/// Pushes the System.Type object itself, not an instance. The stack count is never checked, so
	/// extra arguments are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// All the field getters share this shape: slot 1 is the UserMan being read, the current field
	/// value is pushed as-is, and 1 is returned for that single value. A self of another type makes
	/// the cast throw InvalidCastException, while nil passes the cast and is reported through
	/// NilTargetError with the field name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoleCreateSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleCreateSuccess");

		// The value pushed is the stored C# delegate. A Lua function assigned through
		// set_OnRoleCreateSuccess therefore comes back as its wrapping delegate, not as the
		// original function.
		LuaScriptMgr.Push(L, obj.OnRoleCreateSuccess);
		return 1;
	}

	/// <summary>
	/// Reads the FFAction&lt;RejectReason&gt; handler that set_OnRoleCreateFailed stores.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoleCreateFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleCreateFailed");

		LuaScriptMgr.Push(L, obj.OnRoleCreateFailed);
		return 1;
	}

	/// <summary>
	/// Reads the FFAction&lt;long&gt; handler that set_OnRoleDeleteSuccess stores.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoleDeleteSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleDeleteSuccess");

		LuaScriptMgr.Push(L, obj.OnRoleDeleteSuccess);
		return 1;
	}

	/// <summary>
	/// Reads the two-argument FFAction&lt;bool, string&gt; handler; note that the Lua field name
	/// begins with a lowercase o.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onRoleRenameReturn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onRoleRenameReturn");

		LuaScriptMgr.Push(L, obj.onRoleRenameReturn);
		return 1;
	}

	/// <summary>
	/// Reads the FFAction&lt;NetRoleData&gt; handler that set_OnRoleBasicLoginSuccess stores.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoleBasicLoginSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleBasicLoginSuccess");

		LuaScriptMgr.Push(L, obj.OnRoleBasicLoginSuccess);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoleLoginSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleLoginSuccess");

		LuaScriptMgr.Push(L, obj.OnRoleLoginSuccess);
		return 1;
	}

	/// <summary>
	/// Reads the FFAction&lt;RejectReason&gt; handler stored by set_OnRoleLoginFailed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoleLoginFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleLoginFailed");

		LuaScriptMgr.Push(L, obj.OnRoleLoginFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDebugCommandSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDebugCommandSuccess");

		LuaScriptMgr.Push(L, obj.OnDebugCommandSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDebugCommandSuccessOver(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDebugCommandSuccessOver");

		LuaScriptMgr.Push(L, obj.OnDebugCommandSuccessOver);
		return 1;
	}

	/// <summary>
	/// Reads the FFAction&lt;long, string&gt; handler stored by set_OnHeroFightPowerDebugRet.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnHeroFightPowerDebugRet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnHeroFightPowerDebugRet");

		LuaScriptMgr.Push(L, obj.OnHeroFightPowerDebugRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFactionCSWarChampionSetDebugRet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFactionCSWarChampionSetDebugRet");

		LuaScriptMgr.Push(L, obj.OnFactionCSWarChampionSetDebugRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFactionCSWarApplySetDebugRet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFactionCSWarApplySetDebugRet");

		LuaScriptMgr.Push(L, obj.OnFactionCSWarApplySetDebugRet);
		return 1;
	}

	/// <summary>
	/// Reads the parameterless FFAction stored by set_OnUserLogout.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnUserLogout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnUserLogout");

		LuaScriptMgr.Push(L, obj.OnUserLogout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnTutorialFinished(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnTutorialFinished");

		LuaScriptMgr.Push(L, obj.OnTutorialFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnEnterMainCity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnEnterMainCity");

		LuaScriptMgr.Push(L, obj.OnEnterMainCity);
		return 1;
	}
	
	/// <summary>
	/// Boolean flag read straight from the object; set_IsInLoginEvent writes it from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsInLoginEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsInLoginEvent");

		LuaScriptMgr.Push(L, obj.IsInLoginEvent);
		return 1;
	}

	/// <summary>
	/// Boolean flag; the Lua field name keeps its lowercase i, matching the C# member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isNewRole(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isNewRole");

		LuaScriptMgr.Push(L, obj.isNewRole);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasOnceEnterGame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "HasOnceEnterGame");

		LuaScriptMgr.Push(L, obj.HasOnceEnterGame);
		return 1;
	}

	/// <summary>
	/// Callback setters branch on the Lua type of slot 3. A Lua function is wrapped in a lambda of
	/// the field's delegate type; any other value is converted by GetNetObject to
	/// FFAction&lt;long&gt;. Slot 2 is never read. The setter returns 0 because an assignment
	/// yields no Lua values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoleCreateSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleCreateSuccess");

		// Slot 3 holds the assigned value; slot 1 is the target object.
		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			// The LuaFunction taken here is captured by the lambda, so every later invocation of
			// OnRoleCreateSuccess calls back into this same Lua function.
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			// The lambda also captures L, so the callback pushes onto the state pointer that was
			// passed to this setter, not onto whatever state happens to be current when it fires.
			obj.OnRoleCreateSuccess = (p0) =>
			{
				// BeginPCall returns the top value that PCall and EndPCall then take. The long
				// pushed between BeginPCall and PCall becomes the function's only argument, and
				// the 1 passed to PCall is that argument count.
				int top = luafunc.BeginPCall();
				LuaScriptMgr.Push(L, p0);
				luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			// A non-function value is converted by GetNetObject and assigned directly, replacing
			// any handler that was set before.
			obj.OnRoleCreateSuccess = (CALTAVIA.FFAction<long>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<long>));
		}

		return 0;
	}

	/// <summary>
	/// Same shape as set_OnRoleCreateSuccess, but the handler type is FFAction&lt;RejectReason&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoleCreateFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleCreateFailed");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoleCreateFailed = (p0) =>
			{
				int top = luafunc.BeginPCall();
				// RejectReason is pushed with PushValue rather than Push; set_OnRoleLoginFailed
				// forwards its RejectReason the same way.
				LuaScriptMgr.PushValue(L, p0);
				luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnRoleCreateFailed = (CALTAVIA.FFAction<CALTAVIA.RejectReason>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.RejectReason>));
		}

		return 0;
	}

	/// <summary>
	/// Same shape as set_OnRoleCreateSuccess, including the FFAction&lt;long&gt; type and pushing
	/// the long with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoleDeleteSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleDeleteSuccess");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoleDeleteSuccess = (p0) =>
			{
				int top = luafunc.BeginPCall();
				LuaScriptMgr.Push(L, p0);
				luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnRoleDeleteSuccess = (CALTAVIA.FFAction<long>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<long>));
		}

		return 0;
	}

	/// <summary>
	/// This handler takes two parameters. The wrapper pushes the bool first, then the string, and
	/// tells PCall 2; swapping the two Push lines would swap which Lua parameter receives each
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onRoleRenameReturn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onRoleRenameReturn");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onRoleRenameReturn = (p0, p1) =>
			{
				int top = luafunc.BeginPCall();
				LuaScriptMgr.Push(L, p0);
				LuaScriptMgr.Push(L, p1);
				luafunc.PCall(top, 2);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.onRoleRenameReturn = (CALTAVIA.FFAction<bool, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<bool, string>));
		}

		return 0;
	}

	/// <summary>
	/// The NetRoleData argument is pushed with PushObject. The same call is used by the
	/// OnRoleLoginSuccess, OnDebugCommandSuccess and OnDebugCommandSuccessOver wrappers, which
	/// share the FFAction&lt;NetRoleData&gt; type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoleBasicLoginSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleBasicLoginSuccess");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoleBasicLoginSuccess = (p0) =>
			{
				int top = luafunc.BeginPCall();
				LuaScriptMgr.PushObject(L, p0);
				luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnRoleBasicLoginSuccess = (CALTAVIA.FFAction<CALTAVIA.NetRoleData>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.NetRoleData>));
		}

		return 0;
	}

	/// <summary>
	/// Same FFAction&lt;NetRoleData&gt; type and PushObject call as set_OnRoleBasicLoginSuccess,
	/// but stored in a separate field, so each event keeps its own handler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoleLoginSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleLoginSuccess");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoleLoginSuccess = (p0) =>
			{
                int top = luafunc.BeginPCall();
                LuaScriptMgr.PushObject(L, p0);
                luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnRoleLoginSuccess = (CALTAVIA.FFAction<CALTAVIA.NetRoleData>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.NetRoleData>));
		}

		return 0;
	}

	/// <summary>
	/// Mirrors set_OnRoleCreateFailed: a RejectReason is pushed with PushValue as the single
	/// argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoleLoginFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoleLoginFailed");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoleLoginFailed = (p0) =>
			{
				int top = luafunc.BeginPCall();
				LuaScriptMgr.PushValue(L, p0);
				luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnRoleLoginFailed = (CALTAVIA.FFAction<CALTAVIA.RejectReason>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.RejectReason>));
		}

		return 0;
	}

	/// <summary>
	/// Uses the FFAction&lt;NetRoleData&gt; type and PushObject, the same as the login setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDebugCommandSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDebugCommandSuccess");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnDebugCommandSuccess = (p0) =>
			{
                int top = luafunc.BeginPCall();
				LuaScriptMgr.PushObject(L, p0);
				luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnDebugCommandSuccess = (CALTAVIA.FFAction<CALTAVIA.NetRoleData>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.NetRoleData>));
		}

		return 0;
	}
	
	/// <summary>
	/// Same shape as set_OnDebugCommandSuccess but writes the separate OnDebugCommandSuccessOver
	/// field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDebugCommandSuccessOver(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDebugCommandSuccessOver");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnDebugCommandSuccessOver = (p0) =>
			{
				int top = luafunc.BeginPCall();
				LuaScriptMgr.PushObject(L, p0);
				luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnDebugCommandSuccessOver = (CALTAVIA.FFAction<CALTAVIA.NetRoleData>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.NetRoleData>));
		}

		return 0;
	}

	/// <summary>
	/// Two-argument handler: the long is pushed first, then the string, and PCall is told 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnHeroFightPowerDebugRet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnHeroFightPowerDebugRet");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnHeroFightPowerDebugRet = (p0, p1) =>
			{
				int top = luafunc.BeginPCall();
				LuaScriptMgr.Push(L, p0);
				LuaScriptMgr.Push(L, p1);
				luafunc.PCall(top, 2);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnHeroFightPowerDebugRet = (CALTAVIA.FFAction<long, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<long, string>));
		}

		return 0;
	}

	/// <summary>
	/// Single-string handler; the string is pushed with Push as the only argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFactionCSWarChampionSetDebugRet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFactionCSWarChampionSetDebugRet");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnFactionCSWarChampionSetDebugRet = (p0) =>
			{
				int top = luafunc.BeginPCall();
				LuaScriptMgr.Push(L, p0);
				luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnFactionCSWarChampionSetDebugRet = (CALTAVIA.FFAction<string>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<string>));
		}

		return 0;
	}

	/// <summary>
	/// Same FFAction&lt;string&gt; shape as set_OnFactionCSWarChampionSetDebugRet but stored in its
	/// own field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFactionCSWarApplySetDebugRet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFactionCSWarApplySetDebugRet");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnFactionCSWarApplySetDebugRet = (p0) =>
			{
				int top = luafunc.BeginPCall();
				LuaScriptMgr.Push(L, p0);
				luafunc.PCall(top, 1);
				luafunc.EndPCall(top);
			};
		}
		else
		{
			obj.OnFactionCSWarApplySetDebugRet = (CALTAVIA.FFAction<string>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<string>));
		}

		return 0;
	}

	/// <summary>
	/// The handler takes no parameters, so the wrapper calls luafunc.Call() directly instead of
	/// using the BeginPCall, PCall, EndPCall sequence that the argument-carrying setters need.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnUserLogout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnUserLogout");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnUserLogout = () =>
			{
				luafunc.Call();
			};
		}
		else
		{
			obj.OnUserLogout = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Parameterless, like set_OnUserLogout; the Lua function is invoked through Call with no
	/// arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnTutorialFinished(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnTutorialFinished");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnTutorialFinished = () =>
			{
				luafunc.Call();
			};
		}
		else
		{
			obj.OnTutorialFinished = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Parameterless handler, wrapped the same way as set_OnUserLogout.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnEnterMainCity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnEnterMainCity");

		LuaTypes lt = LuaDLL.lua_type(L, 3);

		if (lt == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction luafunc = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnEnterMainCity = () =>
			{
				luafunc.Call();
			};
		}
		else
		{
			obj.OnEnterMainCity = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}
	
	/// <summary>
	/// Plain boolean field: GetBoolean reads slot 3 with no function-or-delegate branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsInLoginEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsInLoginEvent");

		obj.IsInLoginEvent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isNewRole(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isNewRole");

		obj.isNewRole = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasOnceEnterGame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "HasOnceEnterGame");

		obj.HasOnceEnterGame = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	/// <summary>
	/// Each instance-method wrapper first checks the exact stack count, including self. Here 1
	/// means a call such as um:OnInit() with no extra arguments. GetNetObjectSelf then takes slot 1
	/// as the UserMan, passing the library name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		obj.OnInit();
		return 0;
	}

	/// <summary>
	/// Takes self plus one value in slot 2. The branch is the reverse of the field setters: a
	/// non-function goes through GetNetObject as Func&lt;NetworkTask&gt;, while a Lua function is
	/// wrapped.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterRoleLoginSyncFromLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		// arg0 starts null and is always assigned by one of the two branches before it is passed
		// on.
		Func<CALTAVIA.NetworkTask> arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (Func<CALTAVIA.NetworkTask>)LuaScriptMgr.GetNetObject(L, 2, typeof(Func<CALTAVIA.NetworkTask>));
		}
		else
		{
			// GetLuaFunction is used here, where the field setters use ToLuaFunction; both produce
			// the LuaFunction captured by the wrapper.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = () =>
			{
				// Call returns the Lua results as an object array, and only the first is used. A
				// first result of a type other than NetworkTask makes the cast throw
				// InvalidCastException; extra results are ignored.
				object[] objs = func.Call();
				return (CALTAVIA.NetworkTask)objs[0];
			};
		}

		// arg0 is passed over without being invoked by this wrapper, so no Lua code runs here on
		// its behalf.
		obj.RegisterRoleLoginSyncFromLua(arg0);
		return 0;
	}

	/// <summary>
	/// Returns the List&lt;Func&lt;NetworkTask&gt;&gt; from UserMan through PushList as one Lua
	/// value, hence the return of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSyncCommits(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		System.Collections.Generic.List<System.Func<CALTAVIA.NetworkTask>> o = obj.GetSyncCommits();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}
	
	/// <summary>
	/// Takes no arguments besides self and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearRoleLoginSyncsInLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		obj.ClearRoleLoginSyncsInLua();
		return 0;
	}

	/// <summary>
	/// Queries only; the boolean result is the single value pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasUser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		System.Boolean o = obj.HasUser();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Pushes the string from GetUserId as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUserId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		string o = obj.GetUserId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasRole(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		System.Boolean o = obj.HasRole();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Pushes the Int64 role id as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRoleId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		System.Int64 o = obj.GetRoleId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read with GetLong and passed as the role id to test; the boolean answer is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHostRole(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		System.Boolean o = obj.IsHostRole(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Slot 2 is read as a string and passed to GetSyncVersion; the string it returns is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSyncVersion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.GetSyncVersion(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slots 2 and 3 are both read as strings and passed to SetSyncVersion in that order; nothing
	/// is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSyncVersion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetSyncVersion(arg0, arg1);
		return 0;
	}
	
	/// <summary>
	/// Requires exactly four slots: self, then a DebugCommand_Re, a List&lt;GDebugCommandEntry&gt;
	/// and a NetRoleData. Each is fetched with GetNetObject for its exact type, and the three are
	/// passed to HandleDebugCommand in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleDebugCommand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		LANRAREL.Realm.DebugCommand_Re arg0 = (LANRAREL.Realm.DebugCommand_Re)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.DebugCommand_Re));
		System.Collections.Generic.List<LANRAREL.Realm.GDebugCommandEntry> arg1 = (System.Collections.Generic.List<LANRAREL.Realm.GDebugCommandEntry>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GDebugCommandEntry>));
		CALTAVIA.NetRoleData arg2 = (CALTAVIA.NetRoleData)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.NetRoleData));
		obj.HandleDebugCommand(arg0,arg1,arg2);
		return 0;
	}
	
	/// <summary>
	/// The boolean from NeedSpanDayReLogin is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NeedSpanDayReLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		System.Boolean o = obj.NeedSpanDayReLogin();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Every Commit* wrapper pushes the task object its UserMan call returns through PushObject, so
	/// Lua receives the TaskRoleLogin here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitRoleLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		CALTAVIA.TaskRoleLogin o = obj.CommitRoleLogin();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pinned to the eight-parameter overload: 9 slots counting self, two strings from slots 2 and
	/// 3, then six numbers from slots 4 to 9.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitRoleCreate__String_String_Int32_Int32_Int32_Int32_Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 9);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// GetNumber returns the Lua number, and the int cast truncates toward zero, so 2.9 becomes
		// 2 and -2.9 becomes -2.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
		int arg7 = (int)LuaScriptMgr.GetNumber(L, 9);
		CALTAVIA.TaskRoleCreate o = obj.CommitRoleCreate(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Chooses the overload by stack count alone, not by argument types. With 8 slots (self, one
	/// string, six numbers) it calls the seven-parameter CommitRoleCreate; with 9 slots (self, two
	/// strings, six numbers) it calls the eight-parameter one. For example,
	/// um:CommitRoleCreate("A", 1, 2, 3, 4, 5, 6) gives count 8 and takes the first branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitRoleCreate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 8)
		{
			CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// In this branch slot 3 is read as a number, whereas the 9-slot branch reads slot 3 as
			// a string.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
			CALTAVIA.TaskRoleCreate o = obj.CommitRoleCreate(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 9)
		{
			CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The second string occupies slot 3 here, which shifts the six numbers to slots 4
			// through 9.
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
			int arg7 = (int)LuaScriptMgr.GetNumber(L, 9);
			CALTAVIA.TaskRoleCreate o = obj.CommitRoleCreate(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any count other than 8 or 9 ends here, for example a call with only self and a name.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.UserMan.CommitRoleCreate");
			return 0;
		}
	}
	
	/// <summary>
	/// Matches the count-8 branch of CommitRoleCreate but demands exactly 8 slots through
	/// CheckArgsCount instead of dispatching.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitRoleCreate__String_Int32_Int32_Int32_Int32_Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 8);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
		CALTAVIA.TaskRoleCreate o = obj.CommitRoleCreate(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and pushes the TaskRoleDelete returned by UserMan.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitRoleDelete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		CALTAVIA.TaskRoleDelete o = obj.CommitRoleDelete();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read as the string argument of CommitRoleRename; the resulting TaskRoleRename is
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitRoleRename(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.TaskRoleRename o = obj.CommitRoleRename(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Takes only self; the TaskTutorialSet from CommitTutorialSet is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitTutorialSet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.UserMan obj = (CALTAVIA.UserMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.UserMan");
        CALTAVIA.TaskTutorialSet o = obj.CommitTutorialSet();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
