/*
 * Exposes the GPosition type to Lua scripts through the LuaScriptMgr registry. Register must run
 * first: it gives RegisterLib a table of four callable methods and a table of three getter and
 * setter pairs, all static callbacks that take the Lua state. Each callback reads its arguments
 * from the Lua stack and works on the C# object at stack slot 1. It then returns how many values
 * it pushed back for Lua.
 */
using System;
using LuaInterface;
using System.Text;

/// <summary>
/// Lua binding for LANRAREL.Realm.GPosition: a constructor, class-type query, data-type query, text
/// append, and x, y, z integer fields.
/// </summary>
public class LANRAREL_Realm_GPositionWrap
{
	/// <summary>
	/// Binds every callback below under the Lua name "LANRAREL.Realm.GPosition"; a callback left
	/// out of regs or fields cannot be reached from scripts.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The keys are the names Lua code calls, and "New" maps to the zero-argument constructor
		// wrapper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GPosition),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible field name with its getter and setter, so x, y and z read
		// and write the C# fields directly.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("x", get_x, set_x),
			new LuaField("y", get_y, set_y),
			new LuaField("z", get_z, set_z),
		};

		// The last argument registers LANRAREL.Common.MarshalData as the base type on the Lua side.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GPosition", typeof(LANRAREL.Realm.GPosition), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GPosition(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New only accepts zero arguments; any argument raises a Lua error naming
		// LANRAREL.Realm.GPosition.New.
		if (count == 0)
		{
			LANRAREL.Realm.GPosition obj = new LANRAREL.Realm.GPosition();
			// The new instance is pushed onto the Lua stack, and the returned 1 tells Lua that one
			// result is waiting.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GPosition.New");
			return 0;
		}
	}

    /// <summary>
    /// Cached once for the class, so GetClassType pushes the same Type object on every call.
    /// </summary>
    static Type classType = typeof(LANRAREL.Realm.GPosition);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// All field getters follow one pattern: take the object at stack slot 1, cast it, report a nil
	/// target with the field name, then push the field and return 1. An object of another type at
	/// slot 1 fails the cast with an InvalidCastException before the nil check runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_x(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPosition obj = (LANRAREL.Realm.GPosition)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "x");
		LuaScriptMgr.Push(L, obj.x);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPosition obj = (LANRAREL.Realm.GPosition)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "y");
		LuaScriptMgr.Push(L, obj.y);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_z(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPosition obj = (LANRAREL.Realm.GPosition)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "z");
		LuaScriptMgr.Push(L, obj.z);
		return 1;
	}

	/// <summary>
	/// Setters read the new value from stack slot 3, convert it with an explicit int cast, and
	/// return 0 because they push nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_x(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPosition obj = (LANRAREL.Realm.GPosition)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "x");
		obj.x = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPosition obj = (LANRAREL.Realm.GPosition)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "y");
		obj.y = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_z(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GPosition obj = (LANRAREL.Realm.GPosition)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "z");
		obj.z = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Takes only the target itself, and CheckArgsCount(L, 1) rejects any other argument count. The
	/// int result of the C# GetDataType goes back to Lua as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Realm.GPosition obj = (LANRAREL.Realm.GPosition)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GPosition");
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects exactly two arguments, the target and a StringBuilder. The builder returned by the
	/// C# AppendTo is pushed back as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GPosition obj = (LANRAREL.Realm.GPosition)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GPosition");
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
