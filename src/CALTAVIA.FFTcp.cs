/*
 * Exposes a Unity SDK manager object to Lua scripts under the library name FF.Unity.SDKMan.
 * Register builds a table of named C# callbacks and a table of field accessors, then hands both to
 * LuaScriptMgr. Each callback follows the Lua C-function contract: it reads its arguments from the
 * Lua stack, forwards them to one member of CALTAVIA.Unity.SDKMan, pushes any result back, and
 * returns how many values it pushed. Instance methods expect the object in stack slot 1, so Lua
 * must call them with colon syntax, while the few static members read their first argument from
 * slot 1. Register must run on a Lua state before scripts use the library.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static members: one registration entry point, a constructor wrapper, a cached Type,
/// and one static callback per exposed SDKMan member. The class keeps no per-call state beyond the
/// cached Type, so every callback works from the stack it is given.
/// </summary>
public class EvdeDor_SDKManWrap
{
	/// <summary>
	/// Called once per Lua state to install the binding. The two arrays are built on every call and
	/// passed by reference to RegisterLib, and nothing else in this class keeps them.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name that Lua code looks up with the callback that serves it.
		// Scripts see only the string, so the string must match what Lua callers use even if the
		// C# callback is renamed. The string "New" maps to the constructor wrapper rather than to
		// a method of that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ShowGoogleAchivement", ShowGoogleAchivement),
			new LuaMethod("OnAchivementUnlocked", OnAchivementUnlocked),
			new LuaMethod("SetRemovePushEnabled", SetRemovePushEnabled),
			new LuaMethod("GetRemotePushEnabled", GetRemotePushEnabled),
			new LuaMethod("FlushRemotePush", FlushRemotePush),
			new LuaMethod("OpenNaverCafe", OpenNaverCafe),
			new LuaMethod("OpenIgaworksPopupNotice", OpenIgaworksPopupNotice),
			new LuaMethod("OpenIgaworksPopupIngame", OpenIgaworksPopupIngame),
			new LuaMethod("OpenIgaworksPopupSales", OpenIgaworksPopupSales),
			new LuaMethod("ShowBBS", ShowBBS),
			new LuaMethod("OpenThirdPay", OpenThirdPay),
			new LuaMethod("IsIwplay", IsIwplay),
			new LuaMethod("CheckSDKCompatibility", CheckSDKCompatibility),
			new LuaMethod("UnityIsReady", UnityIsReady),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("downloadApkAndInstall", downloadApkAndInstall),
			new LuaMethod("openUrl", openUrl),
			new LuaMethod("AllowLogout", AllowLogout),
			new LuaMethod("IsRalviLor", IsRalviLor),
			new LuaMethod("IsOasis", IsOasis),
			new LuaMethod("IsViet", IsViet),
			new LuaMethod("IsKorea", IsKorea),
			new LuaMethod("CheckSDKInitState", CheckSDKInitState),
			new LuaMethod("Init", Init),
            new LuaMethod("Init_Success", Init_Success),
			new LuaMethod("Init_Fail", Init_Fail),
			new LuaMethod("CheckNeedLogin", CheckNeedLogin),
			new LuaMethod("Login", Login),
			new LuaMethod("Login_Success", Login_Success),
			new LuaMethod("Login_Fail", Login_Fail),
			new LuaMethod("Login_Canceled", Login_Canceled),
			new LuaMethod("Logout", Logout),
			new LuaMethod("Logout_Success", Logout_Success),
			new LuaMethod("ExecuteLogout", ExecuteLogout),
			new LuaMethod("Logout_Fail", Logout_Fail),
			new LuaMethod("PayCash", PayCash),
			new LuaMethod("RecvBillingUcEncryption", RecvBillingUcEncryption),
			new LuaMethod("Pay_Success", Pay_Success),
			new LuaMethod("Pay_Fail", Pay_Fail),
			new LuaMethod("Pay_Canceled", Pay_Canceled),
			new LuaMethod("Pay_Ordered", Pay_Ordered),
		    new LuaMethod("PayFinish", PayFinish),
			new LuaMethod("CheckWaitPay", CheckWaitPay),
			new LuaMethod("ExecuteCancleWaitPay", ExecuteCancleWaitPay),
			new LuaMethod("GetQuickActionType", GetQuickActionType),
			new LuaMethod("ResetQuickActionType", ResetQuickActionType),
			new LuaMethod("GetChannelName", GetChannelName),
			new LuaMethod("ShowRoleInfo", ShowRoleInfo),
			new LuaMethod("Share", Share),
			new LuaMethod("OnShareComplete", OnShareComplete),
			new LuaMethod("GetAdData", GetAdData),
			new LuaMethod("OnGetAdDataSuccessIOS", OnGetAdDataSuccessIOS),
			new LuaMethod("OnGetAdDataFailedIOS", OnGetAdDataFailedIOS),
			new LuaMethod("OnGetAdDataSuccessAndroid", OnGetAdDataSuccessAndroid),
			new LuaMethod("OnGetAdDataFailedAndroid", OnGetAdDataFailedAndroid),
			new LuaMethod("GetRoleInfo", GetRoleInfo),
			new LuaMethod("On3DTouchCommand", On3DTouchCommand),
			new LuaMethod("RestartApp", RestartApp),
			new LuaMethod("ChangeLanguage", ChangeLanguage),
			new LuaMethod("SendCustomMessage", SendCustomMessage),
			new LuaMethod("OnFirstCharge", OnFirstCharge),
			new LuaMethod("OnResourceLoaded", OnResourceLoaded),
			new LuaMethod("New", _CreateEvdeDor_SDKMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Field accessors that scripts reach as plain properties. Four entries (channelMap,
		// ChannelName, LoginSuccessed, SdkInfo) pass null as the setter, so this table gives Lua
		// no way to write them. The other five have both a getter and a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("channelMap", get_channelMap, null),
			new LuaField("onLoginSuccess", get_onLoginSuccess, set_onLoginSuccess),
			new LuaField("onLogoutSuccess", get_onLogoutSuccess, set_onLogoutSuccess),
			new LuaField("on3DTouchCommand", get_on3DTouchCommand, set_on3DTouchCommand),
			new LuaField("OnPayFinished", get_OnPayFinished, set_OnPayFinished),
			new LuaField("ChannelName", get_ChannelName, null),
			new LuaField("LoginSuccessed", get_LoginSuccessed, null),
			new LuaField("SdkInfo", get_SdkInfo, null),
			new LuaField("InitState", get_InitState, set_InitState),
		};

		// Registers the library under FF.Unity.SDKMan for the SDKMan type. The final argument
		// passes CALTAVIA.Bean<CALTAVIA.Unity.SDKMan> alongside as the type the library derives
		// from, so its members are tied in as well.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.SDKMan", typeof(CALTAVIA.Unity.SDKMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.Unity.SDKMan>));
	}

	/// <summary>
	/// The attribute marks each static callback as invoked from native Lua code, which
	/// ahead-of-time compiled Unity builds need in order to keep a native entry point for it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_SDKMan(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which on entry equals the number of
		// arguments the script passed.
		int count = LuaDLL.lua_gettop(L);

		// Only a bare call constructs. SDKMan.New() arrives with 0 values. SDKMan:New() passes the
		// library table as self, arrives with 1, and falls into the error branch.
		if (count == 0)
		{
			// Builds a fresh instance with the parameterless constructor; nothing here registers
			// it as a shared or single instance.
			CALTAVIA.Unity.SDKMan obj = new CALTAVIA.Unity.SDKMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Raises a Lua error whose message names the Lua-side method, so the script sees which
			// binding rejected its arguments.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.SDKMan.New");
			// Reports zero results; this line only matters if the error call returns control here.
			return 0;
		}
	}

	/// <summary>
	/// Computed once when the class is first used, so each GetClassType call pushes the same Type
	/// object.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.SDKMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type so Lua code can pass it to other bindings that take a
		// System.Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_channelMap(IntPtr L)
	{
		// For a field read, Lua supplies the indexed object in slot 1 and the field name in slot
		// 2. The direct cast throws InvalidCastException if slot 1 holds something other than an
		// SDKMan.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		// A nil target is reported through NilTargetError, which names the field, so the error
		// message says which property was read on nil.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "channelMap");

		// PushDictionary converts the dictionary for Lua rather than pushing a single object
		// reference.
		LuaScriptMgr.PushDictionary(L, obj.channelMap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onLoginSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onLoginSuccess");

		// The cast to System.Delegate chooses the Push overload for delegates, so Lua receives the
		// delegate currently stored in the field.
		LuaScriptMgr.Push(L, (System.Delegate)obj.onLoginSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onLogoutSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onLogoutSuccess");

		// Same pattern as get_onLoginSuccess, reading the logout callback field.
		LuaScriptMgr.Push(L, (System.Delegate)obj.onLogoutSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_on3DTouchCommand(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "on3DTouchCommand");

		// Same pattern, reading the field that holds the 3D touch command callback.
		LuaScriptMgr.Push(L, (System.Delegate)obj.on3DTouchCommand);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayFinished(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnPayFinished");

		// Same pattern, reading the payment-finished callback field.
		LuaScriptMgr.Push(L, (System.Delegate)obj.OnPayFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChannelName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ChannelName");

		// Pushes the string value; ChannelName has no setter in the field table.
		LuaScriptMgr.Push(L, obj.ChannelName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoginSuccessed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "LoginSuccessed");

		// Pushes the boolean value as it stands at read time; Lua cannot set it through this
		// binding.
		LuaScriptMgr.Push(L, obj.LoginSuccessed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SdkInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "SdkInfo");

		// PushObject hands Lua a reference to the SdkInfo object rather than a converted value.
		LuaScriptMgr.PushObject(L, obj.SdkInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "InitState");

		// The enum is pushed as its underlying integer, so Lua compares it with numbers.
		// set_InitState accepts the same integers back.
		LuaScriptMgr.Push(L, (int)obj.InitState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onLoginSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onLoginSuccess");

		// For a field write, Lua supplies object, field name and new value in slots 1, 2 and 3, so
		// the value to store is in slot 3.
		LuaTypes funcTytp = LuaDLL.lua_type(L, 3);

		// Any value that is not a Lua function, such as a delegate already created on the C# side,
		// is converted by GetNetObject to the FFAction type and stored as it is.
		if (funcTytp != LuaTypes.LUA_TFUNCTION)
		{
			 obj.onLoginSuccess = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// A Lua function is captured as a LuaFunction reference. The closure below keeps that
			// reference alive for as long as the delegate stays assigned.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Wraps the Lua function in a parameterless FFAction. When C# later invokes
			// onLoginSuccess, func.Call runs the Lua function with no arguments, and any values
			// the Lua function returns are discarded.
			obj.onLoginSuccess = () =>
			{
				func.Call();
			};
		}

		// Setters push nothing, so they report zero results to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onLogoutSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "onLogoutSuccess");

		// Same two-branch conversion as set_onLoginSuccess, applied to the logout callback.
		LuaTypes funcTytp = LuaDLL.lua_type(L, 3);

		if (funcTytp != LuaTypes.LUA_TFUNCTION)
		{
			 obj.onLogoutSuccess = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onLogoutSuccess = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_on3DTouchCommand(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "on3DTouchCommand");

		// Same two-branch conversion, applied to the 3D touch command callback.
		LuaTypes funcTytp = LuaDLL.lua_type(L, 3);

		if (funcTytp != LuaTypes.LUA_TFUNCTION)
		{
			 obj.on3DTouchCommand = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// A Lua function stored here is called with no arguments whenever SDKMan invokes
			// on3DTouchCommand.
			obj.on3DTouchCommand = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayFinished(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnPayFinished");

		// Same two-branch conversion, applied to the payment-finished callback.
		LuaTypes funcTytp = LuaDLL.lua_type(L, 3);

		if (funcTytp != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnPayFinished = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayFinished = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InitState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "InitState");

		// The Lua number is truncated toward zero before the enum cast, so 2.9 stores the member
		// with value 2. C# enum casts do not check range, so an integer with no named member is
		// still stored.
		obj.InitState = (CALTAVIA.Unity.SDKInitState)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowGoogleAchivement(IntPtr L)
	{
		// The count of 1 covers only the implicit self, so obj:ShowGoogleAchivement() passes and
		// any extra argument fails the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads slot 1 as the instance and takes the library name so that a wrong
		// self can be reported against FF.Unity.SDKMan.
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		obj.ShowGoogleAchivement();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchivementUnlocked(IntPtr L)
	{
		// Two values: self plus the achievement identifier string in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnAchivementUnlocked(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRemovePushEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// The flag comes from slot 2 through GetBoolean; the wrapper does not convert or check it
		// any further.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetRemovePushEnabled(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRemotePushEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// The boolean result is pushed back, so Lua receives exactly one return value.
		System.Boolean o = obj.GetRemotePushEnabled();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FlushRemotePush(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Takes no arguments besides self and returns nothing to Lua.
		obj.FlushRemotePush();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenNaverCafe(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Wrappers of this shape (self only, no result) differ only in the SDKMan method they
		// forward to.
		obj.OpenNaverCafe();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenIgaworksPopupNotice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		obj.OpenIgaworksPopupNotice();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenIgaworksPopupIngame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Same self-only forwarding as the previous wrapper.
		obj.OpenIgaworksPopupIngame();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenIgaworksPopupSales(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Same self-only forwarding as the previous wrapper.
		obj.OpenIgaworksPopupSales();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBBS(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Same self-only forwarding as the previous wrapper.
		obj.ShowBBS();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenThirdPay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// The single string argument is passed through unchanged to OpenThirdPay.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OpenThirdPay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsIwplay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Boolean query on the instance; Lua receives true or false as its single result.
		System.Boolean o = obj.IsIwplay();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckSDKCompatibility(IntPtr L)
	{
		// Static member, so no self is expected and the count is zero. Calling it with a colon
		// would add a value and fail the check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.Boolean o = CALTAVIA.Unity.SDKMan.CheckSDKCompatibility();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityIsReady(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static member, so the string argument sits in slot 1, not slot 2. This call must use dot
		// syntax.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Unity.SDKMan.UnityIsReady(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Forwards to the instance's OnInit. Its relation to Init and the static Init_Success is
		// decided inside SDKMan.
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int downloadApkAndInstall(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The string in slot 2 is forwarded as given; the wrapper makes no check on it.
		obj.downloadApkAndInstall(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int openUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Same string pass-through as downloadApkAndInstall, for openUrl.
		obj.openUrl(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AllowLogout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Boolean result pushed back to Lua.
		System.Boolean o = obj.AllowLogout();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRalviLor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Same boolean-query shape as IsIwplay.
		System.Boolean o = obj.IsRalviLor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsOasis(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.Boolean o = obj.IsOasis();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsViet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.Boolean o = obj.IsViet();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsKorea(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Same boolean-query shape as IsIwplay.
		System.Boolean o = obj.IsKorea();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckSDKInitState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Unlike the InitState field, this forwards a call and pushes nothing back.
		obj.CheckSDKInitState();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Starts instance initialisation; completion is reported through the static Init_Success
		// or Init_Fail below.
		obj.Init();
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init_Success(IntPtr L)
    {
        // Static with no arguments, so even a colon call, which would add self, fails the count
        // check.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Unity.SDKMan.Init_Success();        
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init_Fail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static, so the failure message string is read from slot 1.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Unity.SDKMan.Init_Fail(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckNeedLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// The boolean answer is pushed back as the only result.
		System.Boolean o = obj.CheckNeedLogin();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Forwards the login request; outcomes come back through Login_Success, Login_Fail or
		// Login_Canceled.
		obj.Login();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login_Success(IntPtr L)
	{
		// Six values: self, four strings in slots 2 to 5, and a boolean in slot 6. Missing any one
		// of them fails the count check before any value is read.
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		// GetBoolean reads the trailing flag in slot 6.
		System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 6);
		obj.Login_Success(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login_Fail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Single string reason in slot 2.
		obj.Login_Fail(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login_Canceled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self only; nothing else is read from the stack.
		obj.Login_Canceled();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Forwards the logout request; results come back through Logout_Success or Logout_Fail.
		obj.Logout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logout_Success(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self only. How the stored onLogoutSuccess callback is used is decided inside SDKMan.
		obj.Logout_Success();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExecuteLogout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self-only forwarding, separate from Logout above.
		obj.ExecuteLogout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logout_Fail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Single string reason in slot 2.
		obj.Logout_Fail(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PayCash(IntPtr L)
	{
		// Seven values: self plus six arguments in the order float, int, int, string, string,
		// string.
		LuaScriptMgr.CheckArgsCount(L, 7);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// The Lua double is narrowed to float, so an amount like 0.1 becomes the nearest float
		// value and is no longer exactly the double that Lua passed.
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// Both integer arguments are truncated toward zero, so 3.99 arrives as 3 and -1.5 as -1.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		System.String arg4 = LuaScriptMgr.GetLuaString(L, 6);
		System.String arg5 = LuaScriptMgr.GetLuaString(L, 7);
		// All six values are forwarded in stack order, so the Lua caller must keep this order.
		obj.PayCash(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RecvBillingUcEncryption(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// The argument must already be a C# NetworkTask object held by Lua. GetNetObject converts
		// it with that type requested.
		CALTAVIA.NetworkTask arg0 = (CALTAVIA.NetworkTask)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.NetworkTask));
		obj.RecvBillingUcEncryption(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay_Success(IntPtr L)
	{
		// Each Pay_* callback expects self plus two strings; the meaning of the two strings is
		// defined by SDKMan.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.Pay_Success(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay_Fail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Same two-string shape as Pay_Success.
		obj.Pay_Fail(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay_Canceled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Same two-string shape as Pay_Success.
		obj.Pay_Canceled(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay_Ordered(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Same two-string shape as Pay_Success.
		obj.Pay_Ordered(arg0, arg1);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PayFinish(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
        // The buy type arrives as a number, is truncated to int, and is cast to the enum without a
        // range check.
        CALTAVIA.ChargeMan.BuyType arg0 = (CALTAVIA.ChargeMan.BuyType)(int)LuaScriptMgr.GetNumber(L, 2);
        // The second argument is a boolean flag in slot 3.
        System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.PayFinish(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckWaitPay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self only; the check result is not returned to Lua by this wrapper.
		obj.CheckWaitPay();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExecuteCancleWaitPay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self only; the method name is used as written.
		obj.ExecuteCancleWaitPay();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQuickActionType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// The int result is pushed and reaches Lua as a number.
		System.Int32 o = obj.GetQuickActionType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetQuickActionType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self only. Call it after reading the quick action type if that value should be cleared.
		obj.ResetQuickActionType();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChannelName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Returns the channel name as a method call, separately from the read-only ChannelName
		// field.
		System.String o = obj.GetChannelName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowRoleInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Two strings from slots 2 and 3, forwarded in order.
		obj.ShowRoleInfo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Share(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		// Four strings from slots 2 to 5; the count of 5 includes self.
		obj.Share(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnShareComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The second argument is a number truncated to int and cast to ResponseState without a
		// range check.
		ResponseState arg1 = (ResponseState)(int)LuaScriptMgr.GetNumber(L, 3);
		obj.OnShareComplete(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAdData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Starts the request; results come back through the OnGetAdData* callbacks below.
		obj.GetAdData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGetAdDataSuccessIOS(IntPtr L)
	{
		// Thirteen values: self plus twelve strings. All twelve must be present even when some are
		// unused, or the count check fails.
		LuaScriptMgr.CheckArgsCount(L, 13);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		System.String arg4 = LuaScriptMgr.GetLuaString(L, 6);
		System.String arg5 = LuaScriptMgr.GetLuaString(L, 7);
		System.String arg6 = LuaScriptMgr.GetLuaString(L, 8);
		System.String arg7 = LuaScriptMgr.GetLuaString(L, 9);
		System.String arg8 = LuaScriptMgr.GetLuaString(L, 10);
		System.String arg9 = LuaScriptMgr.GetLuaString(L, 11);
		System.String arg10 = LuaScriptMgr.GetLuaString(L, 12);
		System.String arg11 = LuaScriptMgr.GetLuaString(L, 13);
		// The twelve strings are forwarded strictly in stack order, slot 2 becoming arg0 and slot
		// 13 becoming arg11.
		obj.OnGetAdDataSuccessIOS(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGetAdDataFailedIOS(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Single string in slot 2 describing the failure.
		obj.OnGetAdDataFailedIOS(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGetAdDataSuccessAndroid(IntPtr L)
	{
		// Seven values: self plus six strings in slots 2 to 7.
		LuaScriptMgr.CheckArgsCount(L, 7);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		System.String arg4 = LuaScriptMgr.GetLuaString(L, 6);
		System.String arg5 = LuaScriptMgr.GetLuaString(L, 7);
		obj.OnGetAdDataSuccessAndroid(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGetAdDataFailedAndroid(IntPtr L)
	{
		// Five values: self plus four strings, so this failure path carries more fields than the
		// single-string failure callback used for the other platform.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.OnGetAdDataFailedAndroid(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRoleInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Both integer arguments are truncated toward zero before the call, and the string result
		// is pushed as the single return value.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.String o = obj.GetRoleInfo(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int On3DTouchCommand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self only. The on3DTouchCommand field set through the setter above is a separate entry
		// point.
		obj.On3DTouchCommand();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestartApp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self only; whatever the restart does happens inside SDKMan, and this wrapper returns
		// nothing.
		obj.RestartApp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeLanguage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Single string argument in slot 2, passed through unchanged.
		obj.ChangeLanguage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendCustomMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Two strings in and one string out; the reply from SDKMan is pushed back as Lua's return
		// value.
		System.String o = obj.SendCustomMessage(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFirstCharge(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self only; forwards the first-charge notification.
		obj.OnFirstCharge();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResourceLoaded(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.SDKMan obj = (CALTAVIA.Unity.SDKMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.SDKMan");
		// Self only; this is the last exposed callback and follows the same shape as the other
		// no-argument wrappers.
		obj.OnResourceLoaded();
		return 0;
	}
}
