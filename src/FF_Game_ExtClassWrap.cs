/*
 * Exposes the static operations of CALTAVIA.Game.ExtClass to Lua as the library
 * "FF.Game.ExtClass". Register builds a table of Lua-callable entry points and one read-only
 * field, then passes them to LuaScriptMgr.RegisterLib. Each entry point reads its arguments from
 * the Lua stack, converts them, calls the matching ExtClass method and pushes any result back. An
 * overloaded C# method appears more than once: as a dispatcher that picks an overload from the
 * argument count or type, and as one entry per overload with a "__" suffix, so Lua can call a
 * specific overload directly.
 */
using System;
using LuaInterface;

public class FF_Game_ExtClassWrap
{
	/// <summary>
	/// Takes the native Lua state pointer; entries in regs become functions on the library table,
	/// and entries in fields become properties backed by getter/setter callbacks.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("CreateSubClass", CreateSubClass),
			new LuaMethod("CreateExtendedClass", CreateExtendedClass),
			new LuaMethod("HasExtendedClass", HasExtendedClass),
			new LuaMethod("UnmarshalExtendClass", UnmarshalExtendClass),
			new LuaMethod("MarshalExtendClass", MarshalExtendClass),
			new LuaMethod("Cleanup", Cleanup),
			new LuaMethod("UpdateExtendedProtocols", UpdateExtendedProtocols),
			new LuaMethod("PrintExtClassInfo", PrintExtClassInfo),
			new LuaMethod("RelocateExtendValue", RelocateExtendValue),
			new LuaMethod("HasExtendedClass__Type", HasExtendedClass__Type),
			new LuaMethod("HasExtendedClass__Object", HasExtendedClass__Object),
			new LuaMethod("UnmarshalExtendClass__MarshalData_String_OctetsStream_ProtocolVar", UnmarshalExtendClass__MarshalData_String_OctetsStream_ProtocolVar),
			new LuaMethod("UnmarshalExtendClass__MarshalData_OctetsStream", UnmarshalExtendClass__MarshalData_OctetsStream),
			new LuaMethod("New", _CreateFF_Game_ExtClass),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The setter is null, so ExtClassProxyMetatable can be read from Lua but not assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ExtClassProxyMetatable", get_ExtClassProxyMetatable, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.ExtClass", typeof(CALTAVIA.Game.ExtClass), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Lua-side constructor. Every entry point follows the Lua C-function convention: arguments sit
	/// in stack slots starting at 1, and the return value is the number of results pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_ExtClass(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance; New(x) with any argument reaches the
		// error branch.
		if (count == 0)
		{
			CALTAVIA.Game.ExtClass obj = new CALTAVIA.Game.ExtClass();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 after it
			// exists only for the compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ExtClass.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the System.Type held in classType, so Lua can inspect or compare the wrapped type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Lua receives the fixed name "luaNet_extClassMetatable" as a string, not a metatable object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExtClassProxyMetatable(IntPtr L)
	{
		LuaScriptMgr.Push(L, "luaNet_extClassMetatable");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers are doubles, so the pointer arrives as a number and is converted to an
		// integer before it becomes an IntPtr; 4096.0 becomes address 4096.
		IntPtr arg0 = (IntPtr)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.ExtClass.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Uses the same pointer-as-number conversion as Init.
		IntPtr arg0 = (IntPtr)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.ExtClass.Destroy(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateSubClass(IntPtr L)
	{
		// CheckArgsCount compares the call's argument count with the stated number before any slot
		// is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.ExtClass.CreateSubClass(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateExtendedClass(IntPtr L)
	{
		// Slot 1 goes to the first parameter and slot 2 to the second, in that order.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Game.ExtClass.CreateExtendedClass(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct entry for the Type overload of HasExtendedClass, without the runtime dispatch that
	/// HasExtendedClass performs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasExtendedClass__Type(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		bool o = CALTAVIA.Game.ExtClass.HasExtendedClass(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasExtendedClass(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The Type test comes first because a Type value would also pass the System.Object test.
		// If the branches were reversed, every Type would go to the object overload.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Type)))
		{
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
			bool o = CALTAVIA.Game.ExtClass.HasExtendedClass(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Object)))
		{
			// Any other single argument goes to the object overload; zero arguments or more than
			// one fall through to the error.
			object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			bool o = CALTAVIA.Game.ExtClass.HasExtendedClass(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ExtClass.HasExtendedClass");
			return 0;
		}
	}

	/// <summary>
	/// Direct entry for the object overload; a Type passed here still goes to
	/// HasExtendedClass(object), not to the Type overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasExtendedClass__Object(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		bool o = CALTAVIA.Game.ExtClass.HasExtendedClass(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnmarshalExtendClass__MarshalData_String_OctetsStream_ProtocolVar(IntPtr L)
	{
		// Four-argument form: marshal data, a string, the stream and a protocol variable, in that
		// order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		LANRAREL.Common.MarshalData arg0 = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.MarshalData));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		LANRAREL.Common.OctetsStream arg2 = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Common.OctetsStream));
		LANRAREL.Common.ProtocolVar arg3 = (LANRAREL.Common.ProtocolVar)LuaScriptMgr.GetNetObject(L, 4, typeof(LANRAREL.Common.ProtocolVar));
		bool o = CALTAVIA.Game.ExtClass.UnmarshalExtendClass(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnmarshalExtendClass(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The choice depends on the argument count alone, not the types: 2 arguments select the
		// short overload, 4 the long one, and 3 or any other count raises an error.
		if (count == 2)
		{
			LANRAREL.Common.MarshalData arg0 = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.MarshalData));
			LANRAREL.Common.OctetsStream arg1 = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.OctetsStream));
			bool o = CALTAVIA.Game.ExtClass.UnmarshalExtendClass(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			LANRAREL.Common.MarshalData arg0 = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.MarshalData));
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			LANRAREL.Common.OctetsStream arg2 = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Common.OctetsStream));
			LANRAREL.Common.ProtocolVar arg3 = (LANRAREL.Common.ProtocolVar)LuaScriptMgr.GetNetObject(L, 4, typeof(LANRAREL.Common.ProtocolVar));
			bool o = CALTAVIA.Game.ExtClass.UnmarshalExtendClass(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ExtClass.UnmarshalExtendClass");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnmarshalExtendClass__MarshalData_OctetsStream(IntPtr L)
	{
		// Direct two-argument form, matching the count == 2 branch of UnmarshalExtendClass.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.MarshalData arg0 = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.MarshalData));
		LANRAREL.Common.OctetsStream arg1 = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.OctetsStream));
		bool o = CALTAVIA.Game.ExtClass.UnmarshalExtendClass(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// MarshalExtendClass is registered only once, with no dispatcher and no "__" variant.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarshalExtendClass(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LANRAREL.Common.MarshalData arg0 = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.MarshalData));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		LANRAREL.Common.OctetsStream arg2 = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Common.OctetsStream));
		bool o = CALTAVIA.Game.ExtClass.MarshalExtendClass(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Cleanup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The LuaState argument is a wrapped object read from slot 1, separate from the native
		// pointer L this callback receives.
		LuaInterface.LuaState arg0 = (LuaInterface.LuaState)LuaScriptMgr.GetNetObject(L, 1, typeof(LuaInterface.LuaState));
		CALTAVIA.Game.ExtClass.Cleanup(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateExtendedProtocols(IntPtr L)
	{
		// Takes no arguments; a call that passes any argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.ExtClass.UpdateExtendedProtocols();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PrintExtClassInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.ExtClass.PrintExtClassInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelocateExtendValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The pointer and both integers come from Lua numbers and are truncated toward zero, so
		// passing 2.9 gives 2.
		IntPtr arg0 = (IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.ExtClass.RelocateExtendValue(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Set once by the static initializer; GetClassType pushes this value.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.ExtClass);
}
