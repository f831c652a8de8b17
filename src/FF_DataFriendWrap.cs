/*
 * Exposes CALTAVIA.DataFriend to Lua as FF.DataFriend, registered with CALTAVIA.DataRemotePlayer
 * as the base type argument. Register must run against a Lua state before scripts can call New,
 * the two worm-count methods or the six field accessors. Field callbacks take the target object
 * from stack slot 1, and setters take the value from slot 3. Method callbacks check the argument
 * count first, then resolve self through GetNetObjectSelf. Each callback returns 1 when it leaves
 * a result on the stack and 0 when it does not.
 */
using System;
using LuaInterface;

public class FF_DataFriendWrap
{
	public static void Register(IntPtr L)
	{
		// Names in this table are what Lua scripts call. Each entry binds a Lua-visible name to
		// the static callback that handles it.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetDirectWormCount", SetDirectWormCount),
			new LuaMethod("ReduceDirectWormCount", ReduceDirectWormCount),
			new LuaMethod("New", _CreateFF_DataFriend),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter. FarmWormCount passes null for its setter, so
		// this table only gives it a getter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("HasGiftReady", get_HasGiftReady, set_HasGiftReady),
			new LuaField("LastSentFromAt", get_LastSentFromAt, set_LastSentFromAt),
			new LuaField("HasBeenSentTo", get_HasBeenSentTo, set_HasBeenSentTo),
			new LuaField("LastSentGiftAt", get_LastSentGiftAt, set_LastSentGiftAt),
			new LuaField("Qualifycation", get_Qualifycation, set_Qualifycation),
			new LuaField("Closeness", get_Closeness, set_Closeness),
			new LuaField("FarmWormCount", get_FarmWormCount, null),
		};

		// The last argument passes CALTAVIA.DataRemotePlayer as the base type, and the
		// hero-fashion wrapper passes object in that place.
		LuaScriptMgr.RegisterLib(L, "FF.DataFriend", typeof(CALTAVIA.DataFriend), methods, fields, typeof(CALTAVIA.DataRemotePlayer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_DataFriend(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New requires exactly one argument, which is converted to a PlayerId. With zero or two
		// arguments, a Lua error is raised and nothing is created.
		if (count == 1)
		{
			CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
			CALTAVIA.DataFriend obj = new CALTAVIA.DataFriend(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataFriend.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached static Type rather than calling GetType on an instance, so no target
		// object is needed on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasGiftReady(IntPtr L)
	{
		// Getters take the target from slot 1 and cast it to DataFriend. A null target is reported
		// through NilTargetError, naming the field, before the property is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasGiftReady");
		LuaScriptMgr.Push(L, obj.HasGiftReady);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastSentFromAt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastSentFromAt");
		LuaScriptMgr.Push(L, obj.LastSentFromAt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasBeenSentTo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasBeenSentTo");
		LuaScriptMgr.Push(L, obj.HasBeenSentTo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastSentGiftAt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastSentGiftAt");
		LuaScriptMgr.Push(L, obj.LastSentGiftAt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Qualifycation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Qualifycation");
		LuaScriptMgr.Push(L, obj.Qualifycation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Closeness(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Closeness");
		LuaScriptMgr.Push(L, obj.Closeness);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FarmWormCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FarmWormCount");
		// Only a getter exists for FarmWormCount. Lua code can change the count through
		// SetDirectWormCount and ReduceDirectWormCount, which both operate on this same object.
		LuaScriptMgr.Push(L, obj.FarmWormCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HasGiftReady(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasGiftReady");
		// The Lua value at slot 3 is converted with GetBoolean for the bool field.
		obj.HasGiftReady = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LastSentFromAt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastSentFromAt");
		// The timestamp-like fields use GetLong so the long value is not narrowed to an int.
		obj.LastSentFromAt = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HasBeenSentTo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasBeenSentTo");
		obj.HasBeenSentTo = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LastSentGiftAt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastSentGiftAt");
		obj.LastSentGiftAt = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Qualifycation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Qualifycation");
		// GetNumber yields a double, and the cast to int truncates toward zero. For example, 2.9
		// stores 2 and -2.9 stores -2.
		obj.Qualifycation = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Closeness(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Closeness");
		obj.Closeness = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDirectWormCount(IntPtr L)
	{
		// The count of 2 includes self. A Lua call obj:SetDirectWormCount(5) puts obj at slot 1
		// and 5 at slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unlike the field callbacks, methods resolve self through GetNetObjectSelf, which is
		// given the registered library name.
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataFriend");
		// The count arrives as a Lua number and is truncated to int. For example, 3.7 becomes 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetDirectWormCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReduceDirectWormCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataFriend obj = (CALTAVIA.DataFriend)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataFriend");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The method has no return value, so the callback returns 0 and leaves nothing for Lua.
		obj.ReduceDirectWormCount(arg0);
		return 0;
	}

	/// <summary>
	/// The static initializer runs before any static member of this class is first used, so
	/// GetClassType always sees a non-null Type.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.DataFriend);
}
