/*
 * Exposes CALTAVIA.Net.SyncLayer to Lua scripts under the name "FF.Net.SyncLayer". Register builds
 * a method table and a field table of static callbacks and hands both to LuaScriptMgr.RegisterLib,
 * with Bean<SyncLayer> as the base type. Each callback reads its arguments off the Lua stack at L,
 * calls the matching SyncLayer member, pushes any result and returns the number of values it
 * pushed. Property callbacks take the target object from stack slot 1, and setters take the new
 * value from slot 3. Event setters accept either a Lua function, which is wrapped in a C# delegate
 * that calls back into Lua when SyncLayer invokes it, or a value converted straight to the
 * delegate type.
 */
using System;
using LuaInterface;

public class FF_Net_SyncLayerWrap
{
	/// <summary>
	/// Type handed back to Lua by GetClassType; it is read once, when the class is loaded.
	/// </summary>
	private static Type classType = typeof(CALTAVIA.Net.SyncLayer);

	public static void Register(IntPtr L)
	{
		// Each entry pairs the Lua-visible name with the static callback that serves it; "New"
		// maps to the constructor wrapper and "GetClassType" to the type accessor, not to
		// SyncLayer members of those names.
		LuaMethod[] m = new LuaMethod[]
		{
			new LuaMethod("GetState", GetState),
			new LuaMethod("SetAdapterInfo", SetAdapterInfo),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("UserLogin", UserLogin),
			new LuaMethod("UserLogout", UserLogout),
			new LuaMethod("Send", Send),
			new LuaMethod("Update", Update),
			new LuaMethod("GetInfo", GetInfo),
			new LuaMethod("New", _CreateFF_Net_SyncLayer),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Entries with a null setter (IsUserLogined through Ping, and SlowQueryNetworkReachable)
		// get only a getter, so Lua can read them but has no wrapper to assign them; the On*
		// events and AlwaysLockScreenOnConnection have both.
		LuaField[] f = new LuaField[]
		{
			new LuaField("OnUserLoginSuccess", get_OnUserLoginSuccess, set_OnUserLoginSuccess),
			new LuaField("OnUserLoginFailed", get_OnUserLoginFailed, set_OnUserLoginFailed),
			new LuaField("OnUserLogout", get_OnUserLogout, set_OnUserLogout),
			new LuaField("OnLockUIChange", get_OnLockUIChange, set_OnLockUIChange),
			new LuaField("OnUserOnline", get_OnUserOnline, set_OnUserOnline),
			new LuaField("OnUserOffline", get_OnUserOffline, set_OnUserOffline),
			new LuaField("IsUserLogined", get_IsUserLogined, null),
			new LuaField("IsUserOnline", get_IsUserOnline, null),
			new LuaField("IsKeepAliveActive", get_IsKeepAliveActive, null),
			new LuaField("KeepAliveSendTimeleft", get_KeepAliveSendTimeleft, null),
			new LuaField("IsKeepAliveRecving", get_IsKeepAliveRecving, null),
			new LuaField("KeepAliveRecvTimeout", get_KeepAliveRecvTimeout, null),
			new LuaField("Ping", get_Ping, null),
			new LuaField("AlwaysLockScreenOnConnection", get_AlwaysLockScreenOnConnection, set_AlwaysLockScreenOnConnection),
			new LuaField("SlowQueryNetworkReachable", get_SlowQueryNetworkReachable, null),
		};

		// The dotted name, the two tables and Bean<SyncLayer> as the base type all go to
		// RegisterLib in one call.
		LuaScriptMgr.RegisterLib(L, "FF.Net.SyncLayer", typeof(CALTAVIA.Net.SyncLayer), m, f, typeof(CALTAVIA.Bean<CALTAVIA.Net.SyncLayer>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Net_SyncLayer(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, so a call with no arguments yields
		// 0.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is exposed; a call like New(x) has count 1 and goes
		// to the error branch instead.
		if (count == 0)
		{
			CALTAVIA.Net.SyncLayer obj = new CALTAVIA.Net.SyncLayer();
			LuaScriptMgr.PushObject(L, obj);
			// Exactly one value, the new SyncLayer, was pushed, so the Lua call sees one result.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Net.SyncLayer.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type cached in classType, not an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every get_ callback below repeats this shape: target from slot 1, null check, push one
	/// property value, return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnUserLoginSuccess(IntPtr L)
	{
		// Slot 1 holds the object the field is read from; the cast throws InvalidCastException if
		// it holds some other non-null type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		// A null target goes to NilTargetError along with the field name being read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserLoginSuccess");
		// Pushes the delegate currently stored in the event field.
		LuaScriptMgr.Push(L, obj.OnUserLoginSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnUserLoginFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserLoginFailed");
		LuaScriptMgr.Push(L, obj.OnUserLoginFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnUserLogout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserLogout");
		LuaScriptMgr.Push(L, obj.OnUserLogout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnLockUIChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnLockUIChange");
		LuaScriptMgr.Push(L, obj.OnLockUIChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnUserOnline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserOnline");
		LuaScriptMgr.Push(L, obj.OnUserOnline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnUserOffline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserOffline");
		LuaScriptMgr.Push(L, obj.OnUserOffline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUserLogined(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsUserLogined");
		LuaScriptMgr.Push(L, obj.IsUserLogined);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUserOnline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsUserOnline");
		LuaScriptMgr.Push(L, obj.IsUserOnline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsKeepAliveActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsKeepAliveActive");
		LuaScriptMgr.Push(L, obj.IsKeepAliveActive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KeepAliveSendTimeleft(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "KeepAliveSendTimeleft");
		LuaScriptMgr.Push(L, obj.KeepAliveSendTimeleft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsKeepAliveRecving(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsKeepAliveRecving");
		LuaScriptMgr.Push(L, obj.IsKeepAliveRecving);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KeepAliveRecvTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "KeepAliveRecvTimeout");
		LuaScriptMgr.Push(L, obj.KeepAliveRecvTimeout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ping(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Ping");
		LuaScriptMgr.Push(L, obj.Ping);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AlwaysLockScreenOnConnection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AlwaysLockScreenOnConnection");
		LuaScriptMgr.Push(L, obj.AlwaysLockScreenOnConnection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlowQueryNetworkReachable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SlowQueryNetworkReachable");
		LuaScriptMgr.Push(L, obj.SlowQueryNetworkReachable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnUserLoginSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserLoginSuccess");
		// Slot 3 carries the value being assigned; slot 2 is not read by any setter here.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// Anything other than a Lua function, such as a delegate that came from C#, goes through
		// GetNetObject and is cast to the exact FFAction type.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnUserLoginSuccess = (CALTAVIA.FFAction<CALTAVIA.DataServer,CALTAVIA.DataUserVersion>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.DataServer,CALTAVIA.DataUserVersion>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper captures both func and the state pointer L from this call, so SyncLayer
			// later calls into Lua on that same state.
			obj.OnUserLoginSuccess = delegate(CALTAVIA.DataServer param0, CALTAVIA.DataUserVersion param1) {
				// BeginPCall returns the stack top that PCall and EndPCall use as their base; both
				// event arguments are pushed in between, so PCall is told 2.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnUserLoginFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserLoginFailed");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnUserLoginFailed = (CALTAVIA.FFAction<CALTAVIA.RejectReason>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.RejectReason>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnUserLoginFailed = delegate(CALTAVIA.RejectReason param0) {
				int top = func.BeginPCall();
				// RejectReason is pushed with PushValue, while the two login-success arguments use
				// PushObject; the push helper differs by parameter type.
				LuaScriptMgr.PushValue(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnUserLogout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserLogout");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnUserLogout = (CALTAVIA.FFAction<CALTAVIA.RejectReason>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.RejectReason>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnUserLogout = delegate(CALTAVIA.RejectReason param0) {
				int top = func.BeginPCall();
				LuaScriptMgr.PushValue(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnLockUIChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnLockUIChange");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnLockUIChange = (CALTAVIA.FFAction<CALTAVIA.Net.SyncLayer.LockUIState>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.Net.SyncLayer.LockUIState>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnLockUIChange = delegate(CALTAVIA.Net.SyncLayer.LockUIState param0) {
				int top = func.BeginPCall();
				// The lock state goes through the typed Push overload and PCall is told 1.
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnUserOnline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserOnline");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnUserOnline = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnUserOnline = delegate() {
				// This event has no parameters, so the wrapper skips the BeginPCall sequence and
				// uses Call directly because nothing has to be pushed.
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnUserOffline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnUserOffline");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnUserOffline = (CALTAVIA.FFAction<CALTAVIA.RejectReason>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.RejectReason>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnUserOffline = delegate(CALTAVIA.RejectReason param0) {
				int top = func.BeginPCall();
				LuaScriptMgr.PushValue(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AlwaysLockScreenOnConnection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Net.SyncLayer obj = (CALTAVIA.Net.SyncLayer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AlwaysLockScreenOnConnection");
		// Slot 3 is converted with GetBoolean; unlike the event setters there is no type branch.
		obj.AlwaysLockScreenOnConnection = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetState(IntPtr L)
	{
		// Counts include self, so 1 means the method takes no Lua arguments beyond the object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf pulls the receiver from slot 1, given the registered class name.
		CALTAVIA.Net.SyncLayer self = (CALTAVIA.Net.SyncLayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Net.SyncLayer");
		// The state value is pushed as the single result.
		CALTAVIA.Net.SyncLayer.State.Type o = self.GetState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAdapterInfo(IntPtr L)
	{
		// Two slots: self plus the adapter info.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Net.SyncLayer self = (CALTAVIA.Net.SyncLayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Net.SyncLayer");
		// Slot 2 is cast to the INetworkAdapterInfo interface, so the object Lua passes must
		// implement it for the cast to succeed.
		CALTAVIA.INetworkAdapterInfo info = (CALTAVIA.INetworkAdapterInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.INetworkAdapterInfo));
		self.SetAdapterInfo(info);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Net.SyncLayer self = (CALTAVIA.Net.SyncLayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Net.SyncLayer");
		self.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserLogin(IntPtr L)
	{
		// Two slots: self plus the ConnectInfo used for the login.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Net.SyncLayer self = (CALTAVIA.Net.SyncLayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Net.SyncLayer");
		CALTAVIA.ConnectInfo info = (CALTAVIA.ConnectInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConnectInfo));
		self.UserLogin(info);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserLogout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Net.SyncLayer self = (CALTAVIA.Net.SyncLayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Net.SyncLayer");
		self.UserLogout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Send(IntPtr L)
	{
		// Four slots: self, protocol, task and the lock level.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Net.SyncLayer self = (CALTAVIA.Net.SyncLayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Net.SyncLayer");
		LANRAREL.IO.Protocol protocol = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
		CALTAVIA.NetworkTask task = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.NetworkTask));
		// The Lua number is truncated to int before the enum cast, so 2.7 arrives as level 2; an
		// integer with no named enum value still casts without error.
		CALTAVIA.Net.SyncLayer.LockUILevel lockUILevel = (CALTAVIA.Net.SyncLayer.LockUILevel)(int)LuaScriptMgr.GetNumber(L, 4);
		self.Send(protocol,task,lockUILevel);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Net.SyncLayer self = (CALTAVIA.Net.SyncLayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Net.SyncLayer");
		// The Lua number arrives as a double and is narrowed to float for SyncLayer.Update.
		float delta = (float)LuaScriptMgr.GetNumber(L, 2);
		self.Update(delta);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Net.SyncLayer self = (CALTAVIA.Net.SyncLayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Net.SyncLayer");
		// The string from GetInfo is pushed as the single result.
		string o = self.GetInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
