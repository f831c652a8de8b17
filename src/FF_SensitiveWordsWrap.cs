/*
 * Exposes the sensitive-word filter class to Lua under the name FF.SensitiveWords. Register builds
 * a table of method callbacks and a table of read-only fields, then hands both to
 * LuaScriptMgr.RegisterLib with object as the base type. Each callback reads its arguments from
 * the Lua stack, calls the matching SensitiveWords member, pushes any result and returns how many
 * values it pushed. Clear and ReadData call static members and take no self argument, while the
 * Check, Replace and GetCharType callbacks expect an instance in stack slot 1.
 */
using System;
using LuaInterface;

public class FF_SensitiveWordsWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry binds the name Lua code will use to a static callback here; "New" and
		// "GetClassType" are added for constructing instances and getting the type.
		LuaMethod[] m =
		{
			new LuaMethod("Clear", Clear),
			new LuaMethod("ReadData", ReadData),
			new LuaMethod("CheckWordsForbidden", CheckWordsForbidden),
			new LuaMethod("CheckNamesForbidden", CheckNamesForbidden),
			new LuaMethod("CheckBarrageForbidden", CheckBarrageForbidden),
			new LuaMethod("ReplaceWordsForbidden", ReplaceWordsForbidden),
			new LuaMethod("ReplaceChatWordsForbidden", ReplaceChatWordsForbidden),
			new LuaMethod("GetCharType", GetCharType),
			new LuaMethod("New", _CreateFF_SensitiveWords),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field is given a getter and a null setter, so none of these can be assigned from
		// Lua through this registration.
		LuaField[] f =
		{
			new LuaField("InputSpecialCharacter", get_InputSpecialCharacter, null),
			new LuaField("WordforbidenSymbol", get_WordforbidenSymbol, null),
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.SensitiveWords", typeof(CALTAVIA.SensitiveWords), m, f, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_SensitiveWords(IntPtr L)
	{
		// New accepts only an empty call: FF.SensitiveWords.New() sees a count of 0 and pushes one
		// new instance, while New(x) sees 1 and raises the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.SensitiveWords obj = new CALTAVIA.SensitiveWords();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.SensitiveWords.New");
			// Returning 0 tells Lua that no result was pushed.
			return 0;
		}
	}

	/// <summary>
	/// Defines the type.
	/// </summary>
	static Type classType = typeof(CALTAVIA.SensitiveWords);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputSpecialCharacter(IntPtr L)
	{
		// This getter pushes a fixed literal of punctuation marks joined by underscores rather
		// than reading a member of the class.
		LuaScriptMgr.Push(L, "`_~_!_@_#_$_%_^_&_*_(_)_+_-_=_{_}_|_[_]_\\_:_\"_;_'_<_>_?_,_._/");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WordforbidenSymbol(IntPtr L)
	{
		LuaScriptMgr.Push(L, "*");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, CALTAVIA.SensitiveWords.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// A count of 0 means this must be called with a dot, FF.SensitiveWords.Clear(); a colon
		// call would pass self, make the count 1 and fail this check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.SensitiveWords.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.SensitiveWords.ReadData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckWordsForbidden(IntPtr L)
	{
		// Two slots are required: the instance and the text, so obj:CheckWordsForbidden("abc")
		// gives a count of 2 with obj in slot 1 and "abc" in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SensitiveWords obj = (CALTAVIA.SensitiveWords)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SensitiveWords");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Boolean o = obj.CheckWordsForbidden(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckNamesForbidden(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SensitiveWords obj = (CALTAVIA.SensitiveWords)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SensitiveWords");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Boolean o = obj.CheckNamesForbidden(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckBarrageForbidden(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SensitiveWords obj = (CALTAVIA.SensitiveWords)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SensitiveWords");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Boolean o = obj.CheckBarrageForbidden(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReplaceWordsForbidden(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SensitiveWords obj = (CALTAVIA.SensitiveWords)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SensitiveWords");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String o = obj.ReplaceWordsForbidden(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReplaceChatWordsForbidden(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SensitiveWords obj = (CALTAVIA.SensitiveWords)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SensitiveWords");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String o = obj.ReplaceChatWordsForbidden(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCharType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SensitiveWords obj = (CALTAVIA.SensitiveWords)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SensitiveWords");
		// The Lua number is narrowed to ushort and then taken as a UTF-16 code unit, so passing 65
		// makes arg0 the character 'A'.
		System.Char arg0 = (char)(ushort)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.EnumCharType o = obj.GetCharType(arg0);
		// The enum result is boxed as Enum before pushing so Push selects its Enum overload.
		LuaScriptMgr.Push(L, (Enum)o);
		return 1;
	}
}
