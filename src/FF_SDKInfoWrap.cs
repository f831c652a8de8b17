/*
 * Exposes CALTAVIA.SDKInfo to Lua as the library FF.SDKInfo, with a constructor, a type query and
 * a getter and setter for each of ten fields. Register builds the method and field tables and
 * passes them to LuaScriptMgr.RegisterLib, after which Lua reaches the static callbacks below
 * through the native state L. Each callback reads its inputs from the Lua stack, acts on the C#
 * object found in slot 1, and returns how many values it pushed. The constructor, the type query
 * and the getters return 1, and the setters return 0. Enum and integer fields cross as Lua
 * numbers, and text fields cross as strings.
 */
using System;
using LuaInterface;

public class FF_SDKInfoWrap
{
	/// <summary>
	/// Type object that GetClassType pushes back to Lua.
	/// </summary>
	static Type classType = typeof(CALTAVIA.SDKInfo);

	public static void Register(IntPtr L)
	{
		// Entries here become functions on the FF.SDKInfo table, with New mapped to the
		// constructor callback below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_SDKInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter, so all ten are both readable and writable from
		// Lua under the quoted names.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("sdkType", get_sdkType, set_sdkType),
			new LuaField("appId", get_appId, set_appId),
			new LuaField("channel", get_channel, set_channel),
			new LuaField("uid", get_uid, set_uid),
			new LuaField("token", get_token, set_token),
			new LuaField("username", get_username, set_username),
			new LuaField("os", get_os, set_os),
			new LuaField("extra_0", get_extra_0, set_extra_0),
			new LuaField("extra_1", get_extra_1, set_extra_1),
			new LuaField("extra_2", get_extra_2, set_extra_2),
		};

		// The last argument names object as the registered base type for FF.SDKInfo.
		LuaScriptMgr.RegisterLib(L, "FF.SDKInfo", typeof(CALTAVIA.SDKInfo), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_SDKInfo(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which are the arguments passed to
		// New. Only an empty call builds an object, so FF.SDKInfo.New(x) goes to the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.SDKInfo obj = new CALTAVIA.SDKInfo();
			// The new instance is pushed as the single value the callback returns.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.SDKInfo.New");
            return 0;
        }
	}

   	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sdkType(IntPtr L)
	{
        // Slot 1 holds the object being read. The cast runs before the null check, so a non-null
        // value of another type fails at the cast instead of reaching NilTargetError.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "sdkType");

		// The enum is pushed as its integer value, so Lua sees a plain number. set_sdkType
		// converts it back the same way.
		LuaScriptMgr.Push(L, (int)obj.sdkType);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_appId(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "appId");

		// appId goes out unchanged through Push and comes back in through GetLong in set_appId.
		LuaScriptMgr.Push(L, obj.appId);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_channel(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "channel");

		LuaScriptMgr.Push(L, obj.channel);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uid(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "uid");

		LuaScriptMgr.Push(L, obj.uid);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_token(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "token");

		LuaScriptMgr.Push(L, obj.token);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_username(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "username");

		LuaScriptMgr.Push(L, obj.username);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_os(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "os");

		LuaScriptMgr.Push(L, obj.os);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_extra_0(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extra_0");

		LuaScriptMgr.Push(L, obj.extra_0);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_extra_1(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extra_1");

		LuaScriptMgr.Push(L, obj.extra_1);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_extra_2(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extra_2");

		LuaScriptMgr.Push(L, obj.extra_2);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sdkType(IntPtr L)
	{
        // Setters take the object from slot 1 and the new value from slot 3. Slot 2 is not read,
        // so callers must keep the value in the third position.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "sdkType");

		// Any number is cast straight to SDKType. For example, 2 becomes (SDKType)2, and 2.7 is
		// truncated to 2 before the cast.
		obj.sdkType = (CALTAVIA.SDKType)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_appId(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "appId");

		// The value is read with GetLong rather than GetNumber, unlike the int and enum fields.
		obj.appId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_channel(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "channel");

		// The (int) cast truncates toward zero, so a Lua value of 3.9 is stored as 3 and -1.5 as
		// -1.
		obj.channel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uid(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "uid");

		// Whatever GetString returns is stored as is, and get_uid pushes the same string back.
		obj.uid = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_token(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "token");

		obj.token = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_username(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "username");

		obj.username = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_os(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "os");

		obj.os = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_extra_0(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extra_0");

		// The three extra_ fields are plain strings that this wrapper stores without interpreting.
		obj.extra_0 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_extra_1(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extra_1");

		obj.extra_1 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_extra_2(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SDKInfo obj = (CALTAVIA.SDKInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extra_2");

		obj.extra_2 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
}
