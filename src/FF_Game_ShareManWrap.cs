/*
 * Exposes the game's share manager to Lua scripts through the LuaInterface binding layer. Register
 * builds one table of callable methods and one of fields, then passes both to
 * LuaScriptMgr.RegisterLib under the Lua name FF.Game.ShareMan. Each wrapper follows the Lua
 * C-function contract: it reads its arguments from the Lua stack of state L, calls into ShareMan,
 * pushes any result and returns how many values it pushed. Field getters and setters find the
 * target object at stack slot 1. When a setter receives a Lua function, it wraps it in a C#
 * delegate that calls back into Lua each time the delegate is invoked.
 */
using LuaInterface;

public class FF_Game_ShareManWrap
{
	public static void Register(System.IntPtr L)
	{
		// The string in each entry is the name Lua code calls. Instance methods expect the object
		// as their first argument. OpenShareWindow, OpenShareTroop and OpenShareTask are static
		// and take only their own arguments. New maps to the constructor wrapper, and GetClassType
		// returns the wrapped System.Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("IsClientValid", IsClientValid),
			new LuaMethod("ShareContent", ShareContent),
			new LuaMethod("ScreenShot", ScreenShot),
			new LuaMethod("TakePhoto", TakePhoto),
			new LuaMethod("OpenShareWindow", OpenShareWindow),
			new LuaMethod("OpenShareTroop", OpenShareTroop),
			new LuaMethod("OpenShareTask", OpenShareTask),
			new LuaMethod("Share", Share),
			new LuaMethod("IsTodayShared", IsTodayShared),
			new LuaMethod("ExplicitCompleteShare", ExplicitCompleteShare),
			new LuaMethod("GetValidPlatforms", GetValidPlatforms),
			new LuaMethod("OnShareComplete", OnShareComplete),
			new LuaMethod("New", _CreateFF_Game_ShareMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter. The last three pass null as their setter, so
		// Lua can read them but has no setter to assign through. The first eight hold delegates,
		// which lets Lua scripts install their own callbacks.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnScreenShotFinished", get_OnScreenShotFinished, set_OnScreenShotFinished),
			new LuaField("OnTakePhotoFinished", get_OnTakePhotoFinished, set_OnTakePhotoFinished),
			new LuaField("OnShareCompleted", get_OnShareCompleted, set_OnShareCompleted),
			new LuaField("authHandler", get_authHandler, set_authHandler),
			new LuaField("shareHandler", get_shareHandler, set_shareHandler),
			new LuaField("showUserHandler", get_showUserHandler, set_showUserHandler),
			new LuaField("getFriendsHandler", get_getFriendsHandler, set_getFriendsHandler),
			new LuaField("followFriendHandler", get_followFriendHandler, set_followFriendHandler),
			new LuaField("ShareImagePath", get_ShareImagePath, null),
			new LuaField("IsShareValid", get_IsShareValid, null),
			new LuaField("Photo", get_Photo, null),
		};

		// The Lua name here is the same string the instance wrappers pass to GetNetObjectSelf, so
		// renaming the library means changing both places.
		LuaScriptMgr.RegisterLib(L, "FF.Game.ShareMan", typeof(CALTAVIA.Game.ShareMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.Game.ShareMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_ShareMan(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack. The constructor takes none, so a
		// call with any argument at all goes to the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Game.ShareMan obj = new CALTAVIA.Game.ShareMan();
			// PushObject hands the new instance to Lua, and returning 1 tells Lua that one result
			// was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ShareMan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// classType is the static field set at the end of the class, so every call pushes the same
		// Type object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnScreenShotFinished(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed. A null stays null through the cast and is
		// reported by field name on the next line, while an object of any other type makes the
		// cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "OnScreenShotFinished");
		// The cast to System.Delegate selects the delegate overload of Push.
		LuaScriptMgr.Push(L, (System.Delegate)self.OnScreenShotFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnTakePhotoFinished(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "OnTakePhotoFinished");
		LuaScriptMgr.Push(L, (System.Delegate)self.OnTakePhotoFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnShareCompleted(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "OnShareCompleted");
		LuaScriptMgr.Push(L, (System.Delegate)self.OnShareCompleted);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_authHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "authHandler");
		LuaScriptMgr.Push(L, (System.Delegate)self.authHandler);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shareHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "shareHandler");
		LuaScriptMgr.Push(L, (System.Delegate)self.shareHandler);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showUserHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "showUserHandler");
		LuaScriptMgr.Push(L, (System.Delegate)self.showUserHandler);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_getFriendsHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "getFriendsHandler");
		LuaScriptMgr.Push(L, (System.Delegate)self.getFriendsHandler);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_followFriendHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "followFriendHandler");
		LuaScriptMgr.Push(L, (System.Delegate)self.followFriendHandler);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShareImagePath(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "ShareImagePath");
		// ShareImagePath is pushed through the overload chosen by its own static type, with no
		// cast.
		LuaScriptMgr.Push(L, self.ShareImagePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShareValid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "IsShareValid");
		// IsShareValid likewise goes through the Push overload for its static type.
		LuaScriptMgr.Push(L, self.IsShareValid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Photo(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "Photo");
		// Photo is cast to UnityEngine.Object so that Push uses its overload for Unity objects.
		LuaScriptMgr.Push(L, (UnityEngine.Object)self.Photo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnScreenShotFinished(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "OnScreenShotFinished");
		// In an assignment, slot 1 is the object and slot 3 the new value; slot 2, between them,
		// is not read here. Only the Lua type of slot 3 decides how the value is converted.
		LuaInterface.LuaTypes types = LuaDLL.lua_type(L, 3);
		if (types != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			// Any value that is not a Lua function is fetched with GetNetObject and cast to
			// Action<bool>. The cast throws if what comes back is some other type.
			self.OnScreenShotFinished = (System.Action<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<bool>));
		}
		else
		{
			// The Lua function is wrapped in a closure that captures both func and the state L
			// from the moment of assignment. Plain assignment replaces the stored handler rather
			// than adding to it.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			self.OnScreenShotFinished = (param0) =>
			{
				// The order matters: BeginPCall first, then the argument pushes, then PCall with
				// their count (here 1), then EndPCall with the same error value BeginPCall
				// returned.
				int error = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(error, 1);
				func.EndPCall(error);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnTakePhotoFinished(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "OnTakePhotoFinished");
		LuaInterface.LuaTypes types = LuaDLL.lua_type(L, 3);
		if (types != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			// Conversion follows the same rules as OnScreenShotFinished: non-functions go through
			// GetNetObject, and Lua functions are wrapped.
			self.OnTakePhotoFinished = (System.Action<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			self.OnTakePhotoFinished = (param0) =>
			{
				int error = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(error, 1);
				func.EndPCall(error);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnShareCompleted(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "OnShareCompleted");
		LuaInterface.LuaTypes types = LuaDLL.lua_type(L, 3);
		if (types != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			self.OnShareCompleted = (System.Action<PlatformType>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<PlatformType>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			self.OnShareCompleted = (param0) =>
			{
				int error = func.BeginPCall();
				// The PlatformType argument is boxed as System.Enum so that Push sends it through
				// its enum overload.
				LuaScriptMgr.Push(L, (System.Enum)param0);
				func.PCall(error, 1);
				func.EndPCall(error);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_authHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "authHandler");
		LuaInterface.LuaTypes types = LuaDLL.lua_type(L, 3);
		if (types != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			// EventHandler values that are not Lua functions are cast after GetNetObject, exactly
			// as for the Action fields.
			self.authHandler = (CALTAVIA.Game.ShareMan.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.ShareMan.EventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure forwards all four handler arguments in order: the first through a plain
			// Push, the next two as enums and the last through PushDictionary. PCall is then told
			// there are 4 arguments.
			self.authHandler = (param0, param1, param2, param3) =>
			{
				int error = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, (System.Enum)param1);
				LuaScriptMgr.Push(L, (System.Enum)param2);
				LuaScriptMgr.PushDictionary(L, param3);
				func.PCall(error, 4);
				func.EndPCall(error);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shareHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "shareHandler");
		LuaInterface.LuaTypes types = LuaDLL.lua_type(L, 3);
		if (types != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			self.shareHandler = (CALTAVIA.Game.ShareMan.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.ShareMan.EventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// This uses the same four-argument wrapping as authHandler; only the target field
			// differs.
			self.shareHandler = (param0, param1, param2, param3) =>
			{
				int error = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, (System.Enum)param1);
				LuaScriptMgr.Push(L, (System.Enum)param2);
				LuaScriptMgr.PushDictionary(L, param3);
				func.PCall(error, 4);
				func.EndPCall(error);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showUserHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "showUserHandler");
		LuaInterface.LuaTypes types = LuaDLL.lua_type(L, 3);
		if (types != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			self.showUserHandler = (CALTAVIA.Game.ShareMan.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.ShareMan.EventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// It is wrapped exactly like authHandler and shareHandler, with the dictionary pushed
			// last.
			self.showUserHandler = (param0, param1, param2, param3) =>
			{
				int error = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, (System.Enum)param1);
				LuaScriptMgr.Push(L, (System.Enum)param2);
				LuaScriptMgr.PushDictionary(L, param3);
				func.PCall(error, 4);
				func.EndPCall(error);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_getFriendsHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "getFriendsHandler");
		LuaInterface.LuaTypes types = LuaDLL.lua_type(L, 3);
		if (types != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			self.getFriendsHandler = (CALTAVIA.Game.ShareMan.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.ShareMan.EventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The same pattern applies here: the argument order on the Lua side matches the
			// delegate's parameter order.
			self.getFriendsHandler = (param0, param1, param2, param3) =>
			{
				int error = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, (System.Enum)param1);
				LuaScriptMgr.Push(L, (System.Enum)param2);
				LuaScriptMgr.PushDictionary(L, param3);
				func.PCall(error, 4);
				func.EndPCall(error);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_followFriendHandler(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.ShareMan self = (CALTAVIA.Game.ShareMan)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "followFriendHandler");
		LuaInterface.LuaTypes types = LuaDLL.lua_type(L, 3);
		if (types != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			self.followFriendHandler = (CALTAVIA.Game.ShareMan.EventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.ShareMan.EventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// This is the last of the EventHandler setters and is identical apart from the field
			// it replaces.
			self.followFriendHandler = (param0, param1, param2, param3) =>
			{
				int error = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, (System.Enum)param1);
				LuaScriptMgr.Push(L, (System.Enum)param2);
				LuaScriptMgr.PushDictionary(L, param3);
				func.PCall(error, 4);
				func.EndPCall(error);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(System.IntPtr L)
	{
		// The count includes self at slot 1, so OnInit takes no other argument. A wrong count is
		// reported before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches the instance from slot 1 and is passed the library name
		// registered above.
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsClientValid(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		// Lua passes the platform as a number, and the double is cast to PlatformType. So 3.0
		// becomes the enum member whose value is 3, and a fractional 3.7 is truncated to 3.
		PlatformType arg0 = (PlatformType)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsClientValid(arg0);
		// The bool result is pushed and 1 is returned, so the Lua caller receives it as a single
		// return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShareContent(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		PlatformType arg0 = (PlatformType)LuaScriptMgr.GetNumber(L, 2);
		// The content object must arrive as a wrapped .NET object; the cast throws if GetNetObject
		// yields any other type.
		ShareContent arg1 = (ShareContent)LuaScriptMgr.GetNetObject(L, 3, typeof(ShareContent));
		// The int returned by ShareContent is handed back to Lua unchanged as the only result.
		int o = obj.ShareContent(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScreenShot(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		obj.ScreenShot();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TakePhoto(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		// The two flags are read by position from slots 2 and 3 and passed on in the same order.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.TakePhoto(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenShareWindow(System.IntPtr L)
	{
		// This method is static, so slot 1 is already the first real argument. The three values
		// are the bool, the GameObject array and the bool, with no self.
		LuaScriptMgr.CheckArgsCount(L, 3);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// GetArrayObject converts the Lua value at slot 2 into a GameObject array.
		UnityEngine.GameObject[] arg1 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Unity.CmdUniversal o = CALTAVIA.Game.ShareMan.OpenShareWindow(arg0, arg1, arg2);
		// The CmdUniversal returned by ShareMan is pushed so that Lua can keep working with it.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenShareTroop(System.IntPtr L)
	{
		// This takes no arguments at all, so a call made with colon syntax would pass a self and
		// fail this check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.ShareMan.OpenShareTroop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenShareTask(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is truncated to int; for example, 12.9 becomes 12.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.ShareMan.OpenShareTask(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Share(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		// There are five slots: self, the platform number, and three strings read from slots 3 to
		// 5 in order.
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		PlatformType arg0 = (PlatformType)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.Share(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTodayShared(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		// The bool from IsTodayShared is returned as one Lua value.
		bool o = obj.IsTodayShared();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExplicitCompleteShare(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		// The platform number is converted the same way as in IsClientValid.
		PlatformType arg0 = (PlatformType)LuaScriptMgr.GetNumber(L, 2);
		obj.ExplicitCompleteShare(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetValidPlatforms(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		System.Collections.Generic.List<PlatformType> o = obj.GetValidPlatforms();
		// PushList hands the list of platforms back as the single return value.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnShareComplete(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Game.ShareMan obj = (CALTAVIA.Game.ShareMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ShareMan");
		// This lets Lua call the completion method directly. Slot 2 is truncated to int, and slots
		// 3 and 4 are numeric enum values cast to ResponseState and PlatformType.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ResponseState arg1 = (ResponseState)LuaScriptMgr.GetNumber(L, 3);
		PlatformType arg2 = (PlatformType)LuaScriptMgr.GetNumber(L, 4);
		// The last argument must be a wrapped Hashtable; the cast throws if GetNetObject yields
		// another type.
		System.Collections.Hashtable arg3 = (System.Collections.Hashtable)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Hashtable));
		obj.OnShareComplete(arg0, arg1, arg2, arg3);
		return 0;
	}
	/// <summary>
	/// This is created once with the class, and GetClassType pushes it on every call.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.ShareMan);
}
