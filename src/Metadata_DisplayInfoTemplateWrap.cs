/*
 * Exposes Metadata.DisplayInfoTemplate to Lua scripts. Register builds a method table and a field
 * table and hands them to LuaScriptMgr.RegisterLib under the name "Metadata.DisplayInfoTemplate",
 * with Metadata.Template as the base type. Each callback takes its target instance from Lua stack
 * slot 1 and returns the number of values it pushed back to Lua.
 */
using System;
using LuaInterface;

public class Metadata_DisplayInfoTemplateWrap
{
	static Type classType = typeof(Metadata.DisplayInfoTemplate);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDisplayInfo", GetDisplayInfo),
			new LuaMethod("New", _CreateMetadata_DisplayInfoTemplate),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("text", get_text, set_text),
		};

		LuaScriptMgr.RegisterLib(L, "Metadata.DisplayInfoTemplate", typeof(Metadata.DisplayInfoTemplate), regs, fields, typeof(Metadata.Template));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMetadata_DisplayInfoTemplate(IntPtr L)
	{
		// Scripts cannot create instances here, so calling New raises a Lua error rather than
		// returning an object.
		LuaDLL.luaL_error(L, "Metadata.DisplayInfoTemplate class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Metadata.DisplayInfoTemplate obj = (Metadata.DisplayInfoTemplate)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "text");
		LuaScriptMgr.Push(L, obj.text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Metadata.DisplayInfoTemplate obj = (Metadata.DisplayInfoTemplate)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "text");
		// The new value is read from slot 3 because a field assignment passes the object, the
		// field name and then the value.
		obj.text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDisplayInfo(IntPtr L)
	{
		// Exactly one argument is expected, the instance supplied by obj:GetDisplayInfo() call
		// syntax.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Metadata.DisplayInfoTemplate obj = (Metadata.DisplayInfoTemplate)LuaScriptMgr.GetNetObjectSelf(L, 1, "Metadata.DisplayInfoTemplate");
		string o = obj.GetDisplayInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
