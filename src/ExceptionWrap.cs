/*
 * Exposes System.Exception to Lua under the name "System.Exception". Register hands
 * LuaScriptMgr.RegisterLib a table of method callbacks and a table of property getter and setter
 * pairs. Each callback is a static function that reads its arguments from the Lua stack, calls the
 * matching Exception member and pushes any results. Each callback returns the number of values it
 * left on the stack, as the Lua C function convention requires. Property callbacks take the target
 * object at stack index 1, and setters take the assigned value at index 3.
 */
using System;
using LuaInterface;

public class ExceptionWrap
{
	public static void Register(IntPtr L)
	{
		// Method table. "New" maps to the constructor dispatcher. "__tostring" is the metamethod
		// Lua uses when it converts the object to a string, so tostring on an exception goes
		// through Lua_ToString.
		LuaMethod[] members = new LuaMethod[]
		{
			new LuaMethod("GetBaseException", GetBaseException),
			new LuaMethod("GetObjectData", GetObjectData),
			new LuaMethod("ToString", ToString),
			new LuaMethod("GetType", GetType),
			new LuaMethod("New", _CreateException),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Properties with a null setter get only a getter callback. This matches InnerException,
		// Message, StackTrace, TargetSite and Data, which have no public setter on Exception.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("InnerException", get_InnerException, null),
			new LuaField("HelpLink", get_HelpLink, set_HelpLink),
			new LuaField("Message", get_Message, null),
			new LuaField("Source", get_Source, set_Source),
			new LuaField("StackTrace", get_StackTrace, null),
			new LuaField("TargetSite", get_TargetSite, null),
			new LuaField("Data", get_Data, null),
		};

		// typeof(object) is the base type handed to RegisterLib for Exception.
		LuaScriptMgr.RegisterLib(L, "System.Exception", typeof(Exception), members, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateException(IntPtr L)
	{
		// Picks the constructor overload by argument count. No arguments gives new Exception(),
		// one string gives Exception(message), and a string plus an exception gives
		// Exception(message, inner). Any other count, such as three, reaches luaL_error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Exception obj = new Exception();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			Exception obj = new Exception(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			Exception arg1 = (Exception)LuaScriptMgr.GetNetObject(L, 2, typeof(Exception));
			Exception obj = new Exception(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Exception.New");
		return 0;
	}

	/// <summary>
	/// Cached Type that GetClassType pushes, so Lua can get typeof(Exception) without needing an
	/// instance.
	/// </summary>
	static Type classType = typeof(Exception);
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InnerException(IntPtr L)
	{
		// Getters fetch the target with GetLuaObject rather than GetNetObjectSelf and do their own
		// null check, naming the property in the NilTargetError report.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Exception obj = (Exception)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "InnerException");
        
        // InnerException and TargetSite are objects and go through PushObject, while the string
        // properties go through Push.
        LuaScriptMgr.PushObject(L, obj.InnerException);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HelpLink(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Exception obj = (Exception)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "HelpLink");
        
        LuaScriptMgr.Push(L, obj.HelpLink);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Message(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Exception obj = (Exception)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "Message");
        
        LuaScriptMgr.Push(L, obj.Message);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Source(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Exception obj = (Exception)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "Source");
        
        LuaScriptMgr.Push(L, obj.Source);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StackTrace(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Exception obj = (Exception)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "StackTrace");
        
        LuaScriptMgr.Push(L, obj.StackTrace);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetSite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Exception obj = (Exception)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "TargetSite");
        
        LuaScriptMgr.PushObject(L, obj.TargetSite);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Exception obj = (Exception)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "Data");
        
        // Data is an IDictionary, so it is pushed through PushDictionary instead of PushObject.
        LuaScriptMgr.PushDictionary(L, obj.Data);
        return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HelpLink(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Exception obj = (Exception)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "HelpLink");
        
        // Index 3 holds the value being assigned, and index 1 holds the target exception.
        obj.HelpLink = LuaScriptMgr.GetString(L, 3);
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Source(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Exception obj = (Exception)o;
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "Source");
        
        obj.Source = LuaScriptMgr.GetString(L, 3);
        return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// When index 1 holds no .NET object, a fixed string is pushed instead of calling ToString,
		// so tostring still yields text.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj != null)
			LuaScriptMgr.Push(L, obj.ToString());
		else
			LuaScriptMgr.Push(L, "Table: System.Exception");

		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseException(IntPtr L)
	{
		// Method callbacks check the exact argument count, counting the instance as the first
		// argument, then fetch the instance with GetNetObjectSelf under the name "Exception".
		LuaScriptMgr.CheckArgsCount(L, 1);
		Exception obj = (Exception)LuaScriptMgr.GetNetObjectSelf(L, 1, "Exception");
		Exception o = obj.GetBaseException();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetObjectData(IntPtr L)
	{
		// Takes three arguments: the instance, a SerializationInfo and a StreamingContext.
		// GetObjectData fills the info object in place, so nothing is pushed and the callback
		// returns 0.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Exception obj = (Exception)LuaScriptMgr.GetNetObjectSelf(L, 1, "Exception");
		System.Runtime.Serialization.SerializationInfo arg0 = (System.Runtime.Serialization.SerializationInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Runtime.Serialization.SerializationInfo));
		System.Runtime.Serialization.StreamingContext arg1 = (System.Runtime.Serialization.StreamingContext)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Runtime.Serialization.StreamingContext));
		obj.GetObjectData(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Exception obj = (Exception)LuaScriptMgr.GetNetObjectSelf(L, 1, "Exception");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Exception obj = (Exception)LuaScriptMgr.GetNetObjectSelf(L, 1, "Exception");
		System.Type o = obj.GetType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
