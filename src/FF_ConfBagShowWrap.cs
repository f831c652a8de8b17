/*
 * Exposes CALTAVIA.ConfBagShow to Lua as the library FF.ConfBagShow. Register passes RegisterLib a
 * constructor, a type query and one getter/setter pair per field, and each of those static
 * callbacks reads or writes a ConfBagShow object on the Lua stack. Getters take the target from
 * stack slot 1 and push one value. Setters take the target from slot 1 and the new value from slot
 * 3. Register has to run on a Lua state before its scripts can use these names. The page_infos
 * field carries arrays of PageInfo, which FF.ConfBagShow.PageInfo wraps in turn.
 */
using System;
using LuaInterface;

public class FF_ConfBagShowWrap
{
	/// <summary>
	/// Set once when the class is first used and shared by every Lua state the wrapper registers
	/// with; GetClassType pushes this value.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfBagShow);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfBagShow),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry binds a Lua field name to its getter and setter, so renaming a string here
		// changes the name scripts see even if the C# member keeps its name.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("showinhomelandonly", get_showinhomelandonly, set_showinhomelandonly),
			new LuaField("id", get_id, set_id),
			new LuaField("bag_module", get_bag_module, set_bag_module),
			new LuaField("btn_name", get_btn_name, set_btn_name),
			new LuaField("btn_sprite", get_btn_sprite, set_btn_sprite),
			new LuaField("page_infos", get_page_infos, set_page_infos),
			new LuaField("is_lua", get_is_lua, set_is_lua),
		};

		// Registers regs and fields under the dotted name FF.ConfBagShow, the same name the error
		// text in _CreateFF_ConfBagShow reports.
		LuaScriptMgr.RegisterLib(L, "FF.ConfBagShow", typeof(CALTAVIA.ConfBagShow), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfBagShow(IntPtr L)
	{
		// lua_gettop gives the number of arguments the Lua call passed. New accepts only zero, so
		// FF.ConfBagShow.New() builds a default ConfBagShow, while FF.ConfBagShow.New(1) falls
		// through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfBagShow obj = new CALTAVIA.ConfBagShow();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one result, the pushed object, is on the stack.
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfBagShow.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showinhomelandonly(IntPtr L)
	{
		// Slot 1 holds the target. The cast throws InvalidCastException if it is some other
		// non-null C# type, and a nil target is routed to NilTargetError with the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "showinhomelandonly");
		LuaScriptMgr.Push(L, obj.showinhomelandonly);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bag_module(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bag_module");
		// The enum goes to Lua as its plain int value, which is the form set_bag_module turns back
		// into CALTAVIA.ModuleName.
		LuaScriptMgr.Push(L, (int)obj.bag_module);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_btn_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "btn_name");
		LuaScriptMgr.Push(L, obj.btn_name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_btn_sprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "btn_sprite");
		LuaScriptMgr.Push(L, obj.btn_sprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_page_infos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "page_infos");
		// PushArray hands Lua the PageInfo array, and set_page_infos reads such an array back with
		// GetArrayObject.
		LuaScriptMgr.PushArray(L, obj.page_infos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_is_lua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "is_lua");
		LuaScriptMgr.Push(L, obj.is_lua);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showinhomelandonly(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "showinhomelandonly");
		// Setters read the new value from slot 3 and never read slot 2. They return 0 because they
		// push no result.
		obj.showinhomelandonly = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		// GetNumber gives a double, and the cast truncates toward zero, so 4.9 from Lua stores 4
		// and -4.9 stores -4.
		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bag_module(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bag_module");
		// The number is truncated to int and then cast to the enum with no range check, so an int
		// that matches no named ModuleName member is stored as it is.
		obj.bag_module = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_btn_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "btn_name");
		obj.btn_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_btn_sprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "btn_sprite");
		obj.btn_sprite = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_page_infos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "page_infos");
		// Replaces the whole page_infos array with the one read from slot 3 rather than editing
		// its elements.
		obj.page_infos = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBagShow.PageInfo>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_is_lua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow obj = (CALTAVIA.ConfBagShow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "is_lua");
		obj.is_lua = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
}
