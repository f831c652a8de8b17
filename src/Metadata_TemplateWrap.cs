/*
 * Exposes Metadata.Template to Lua as "Metadata.Template" with object as its base, giving scripts
 * GetClassType, a New that only errors, and a readable and writable id field.
 */
using System;
using LuaInterface;

public class Metadata_TemplateWrap
{
	static Type classType = typeof(Metadata.Template);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMetadata_Template),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("id", get_id, set_id),
		};

		LuaScriptMgr.RegisterLib(L, "Metadata.Template", typeof(Metadata.Template), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMetadata_Template(IntPtr L)
	{
		// Calling New from Lua raises an error, so scripts never create instances here.
		LuaDLL.luaL_error(L, "Metadata.Template class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Metadata.Template obj = (Metadata.Template)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Metadata.Template obj = (Metadata.Template)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		// The number from slot 3 is cast to int, so a fractional value such as 3.9 is stored as 3.
		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
