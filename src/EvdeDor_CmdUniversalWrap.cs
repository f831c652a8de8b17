/*
 * Exposes CmdUniversal to Lua under the name "FF.Unity.CmdUniversal". Register builds a table of
 * Lua-callable static functions and registers it with CmdBase named as the base type. Each
 * callback reads the instance from stack index 1 and its arguments from the indexes after it,
 * calls the matching CmdUniversal member, pushes the result and returns the number of values
 * pushed. Set picks between the Action and object overloads by checking argument types at runtime,
 * while Set__String_Object and Set__String_Action each bind one overload directly.
 */
using System;
using CALTAVIA;
using CALTAVIA.Unity;
using LuaInterface;
public class EvdeDor_CmdUniversalWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback; "New" maps to the constructor
		// wrapper rather than to a method of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Set", Set),
			new LuaMethod("Get", Get),
			new LuaMethod("GetNumber", GetNumber),
			new LuaMethod("GetBoolean", GetBoolean),
			new LuaMethod("CmdIDRequiredOnShow", CmdIDRequiredOnShow),
			new LuaMethod("CreateRequiredCmd", CreateRequiredCmd),
			new LuaMethod("Set__String_Object", Set__String_Object),
			new LuaMethod("Set__String_Action", Set__String_Action),
			new LuaMethod("New", _CreateEvdeDor_CmdUniversal),
			new LuaMethod("GetClassType", GetClassType),
		};
		// The array is empty, so no fields or properties of CmdUniversal are exposed; scripts
		// reach its data only through Get, GetNumber and GetBoolean.
		LuaField[] fields = new LuaField[]
		{
		};

		// Unlike the ComponentExtension registration, this call passes the wrapped type and
		// typeof(CmdBase) as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.CmdUniversal", typeof(CmdUniversal), regs, fields, typeof(CmdBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_CmdUniversal(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the single-argument form is accepted; any other argument count raises a Lua error
		// naming New.
		if (count == 1)
		{
			// The Lua number is converted to int before the enum cast, which truncates toward
			// zero, so 3.7 becomes CmdID 3.
			CmdID _initCmdID = (CmdID)(int)LuaScriptMgr.GetNumber(L, 1);
			CmdUniversal obj = new CALTAVIA.Unity.CmdUniversal(_initCmdID);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.CmdUniversal.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the cached classType field rather than calling typeof on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Set__String_Object(IntPtr L)
    {
        // Binds the object overload with no type dispatch, so any third value is passed as an
        // object even when it is a function.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.CmdUniversal obj = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdUniversal");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
        CALTAVIA.Unity.CmdUniversal o = obj.Set(arg0, arg1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The Action test comes first because any value would also pass the typeof(object) check,
		// so reversing the branches would send every call to the object overload.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.CmdUniversal), typeof(string), typeof(System.Action)))
		{
			CALTAVIA.Unity.CmdUniversal obj = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdUniversal");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			System.Action arg1 = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			// A value that is not a Lua function is taken as an existing Action object; a Lua
			// function is wrapped in a parameterless C# delegate.
			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// The closure captures func, so the delegate holds a reference to the Lua function
				// for as long as CmdUniversal keeps the delegate.
				arg1 = delegate()
				{
	func.Call();
};
			}

			CALTAVIA.Unity.CmdUniversal o = obj.Set(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.CmdUniversal), typeof(string), typeof(object)))
		{
			CALTAVIA.Unity.CmdUniversal obj = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdUniversal");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			CALTAVIA.Unity.CmdUniversal o = obj.Set(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.CmdUniversal.Set");
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Set__String_Action(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.CmdUniversal obj = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdUniversal");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        System.Action arg1 = null;
        LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

        if (funcType3 != LuaTypes.LUA_TFUNCTION)
        {
            // Unlike Set, a non-function value here is read through GetNetObject with an explicit
            // System.Action type instead of GetLuaObject.
            arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            arg1 = delegate()
            {
                func.Call();
            };
        }

        CALTAVIA.Unity.CmdUniversal o = obj.Set(arg0, arg1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		CALTAVIA.Unity.CmdUniversal obj = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdUniversal");
		// Every argument after the instance is read as a string, so the key count is count - 1;
		// with self plus three keys, count is 4 and three strings are read from index 2.
		string[] arg0 = LuaScriptMgr.GetParamsString(L, 2, count - 1);
		System.Object o = obj.Get(arg0);
		// PushVarObject is used because the stored value's type is only known at runtime.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNumber(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		CALTAVIA.Unity.CmdUniversal obj = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdUniversal");
		string[] arg0 = LuaScriptMgr.GetParamsString(L, 2, count - 1);
		System.Double o = obj.GetNumber(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoolean(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		CALTAVIA.Unity.CmdUniversal obj = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdUniversal");
		string[] arg0 = LuaScriptMgr.GetParamsString(L, 2, count - 1);
		System.Boolean o = obj.GetBoolean(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CmdIDRequiredOnShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.CmdUniversal obj = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdUniversal");
		System.Collections.Generic.IEnumerable<CmdID> o = obj.CmdIDRequiredOnShow();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateRequiredCmd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.CmdUniversal obj = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.CmdUniversal");
		// Same int truncation as the constructor: the Lua number's fractional part is dropped
		// before the CmdID cast.
		CmdID arg0 = (CmdID)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.CmdBase o = obj.CreateRequiredCmd(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	static Type classType = typeof(CmdUniversal);
}
