/*
 * Exposes the C# home-land scene manager to Lua scripts through static callbacks that the Lua
 * runtime invokes with a raw state pointer. Register is called once to publish the Lua-visible
 * method names and the four delegate fields under the library name "FF.Game.HomeLandSceneMan".
 * Each method callback checks the argument count, takes the target instance from stack slot 1 and
 * any arguments from the following slots, calls the matching instance member, and returns how many
 * results it pushed. The field setters accept either a .NET delegate or a Lua function; a Lua
 * function is wrapped in a closure so C# code can raise the event into Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class FF_Game_HomeLandSceneManWrap
{
	/// <summary>
	/// Cached once per type and handed back to Lua by GetClassType, so scripts can get the
	/// reflected type without a lookup on each call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.HomeLandSceneMan);

	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua scripts call, and the second part is the
		// callback run for it. "New" is bound to the constructor wrapper rather than to a member
		// of the manager.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("CanEnterScene", CanEnterScene),
			new LuaMethod("EnterMyScene", EnterMyScene),
			new LuaMethod("EnterScene", EnterScene),
			new LuaMethod("LeaveScene", LeaveScene),
			new LuaMethod("BroadCastOwnerChanged", BroadCastOwnerChanged),
			new LuaMethod("BroadCastPlayerEnter", BroadCastPlayerEnter),
			new LuaMethod("BroadCastPlayerDisappear", BroadCastPlayerDisappear),
			new LuaMethod("BroadCastPlayerPositionChange", BroadCastPlayerPositionChange),
			new LuaMethod("AddDecorationModel", AddDecorationModel),
			new LuaMethod("ShowBoss", ShowBoss),
			new LuaMethod("GetAllPaper", GetAllPaper),
			new LuaMethod("GetAllDecorationItem", GetAllDecorationItem),
			new LuaMethod("GetDecorationItemById", GetDecorationItemById),
			new LuaMethod("GetDecorationItemByIdList", GetDecorationItemByIdList),
			new LuaMethod("GetAllDecorationValueConf", GetAllDecorationValueConf),
			new LuaMethod("OwnerIsSelf", OwnerIsSelf),
			new LuaMethod("IsInHomeLand", IsInHomeLand),
			new LuaMethod("GetBirthPosition", GetBirthPosition),
			new LuaMethod("New", _CreateFF_Game_HomeLandSceneMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter so Lua can read and assign the manager's four
		// callback members as if they were plain properties.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnOwnerChanged", get_OnOwnerChanged, set_OnOwnerChanged),
			new LuaField("OnPlayerAppear", get_OnPlayerAppear, set_OnPlayerAppear),
			new LuaField("OnPlayerDisappear", get_OnPlayerDisappear, set_OnPlayerDisappear),
			new LuaField("OnPlayerPositionChange", get_OnPlayerPositionChange, set_OnPlayerPositionChange),
		};

		// Registration uses the dotted Lua name together with the wrapped type, both tables, and
		// the generic Bean type as the last argument.
		LuaScriptMgr.RegisterLib(L, "FF.Game.HomeLandSceneMan", typeof(CALTAVIA.Game.HomeLandSceneMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.Game.HomeLandSceneMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_HomeLandSceneMan(IntPtr L)
	{
		// The number of values on the Lua stack is the number of arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance. For example, New() pushes one new
		// object and returns 1, while New(5) raises a Lua error and pushes nothing.
		if (count == 0)
		{
			CALTAVIA.Game.HomeLandSceneMan obj = new CALTAVIA.Game.HomeLandSceneMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.HomeLandSceneMan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnOwnerChanged(IntPtr L)
	{
		// In a getter, slot 1 holds the object whose field is being read. The current delegate is
		// pushed as it is, so a field that was never set is pushed as null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnOwnerChanged");
		}
		LuaScriptMgr.Push(L, obj.OnOwnerChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPlayerAppear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPlayerAppear");
		}
		LuaScriptMgr.Push(L, obj.OnPlayerAppear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPlayerDisappear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPlayerDisappear");
		}
		LuaScriptMgr.Push(L, obj.OnPlayerDisappear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPlayerPositionChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPlayerPositionChange");
		}
		LuaScriptMgr.Push(L, obj.OnPlayerPositionChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnOwnerChanged(IntPtr L)
	{
		// The setter takes the target from slot 1, as the getters do, and the assigned value from
		// slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnOwnerChanged");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// Any value that is not a Lua function is fetched as a .NET object and cast to the field's
		// delegate type. This lets Lua assign a delegate that came from C#, or clear the field.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnOwnerChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// The LuaFunction reference is captured by the closure, so the Lua function stays
			// reachable as long as the manager holds the delegate.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnOwnerChanged = () =>
			{
				// This delegate takes no parameters, so the function is called directly without
				// the BeginPCall/PCall/EndPCall sequence the other setters use.
				func.Call();
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPlayerAppear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPlayerAppear");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnPlayerAppear = (CALTAVIA.FFAction<LANRAREL.Realm.GPlayer>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<LANRAREL.Realm.GPlayer>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure uses the state pointer L captured when the field was set, not a state
			// supplied when the event fires.
			obj.OnPlayerAppear = (param0) =>
			{
				// BeginPCall returns the stack top before the call. The player argument is then
				// pushed, PCall runs the function with 1 argument, and EndPCall uses the same top
				// value to restore the stack afterwards.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPlayerDisappear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPlayerDisappear");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnPlayerDisappear = (CALTAVIA.FFAction<System.Int64>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Int64>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPlayerDisappear = (param0) =>
			{
				int top = func.BeginPCall();
				// The Int64 identifier goes through Push, while the GPlayer object in the appear
				// handler goes through PushObject.
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPlayerPositionChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPlayerPositionChange");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnPlayerPositionChange = (CALTAVIA.FFAction<System.Int64,LANRAREL.Realm.GPosition>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Int64,LANRAREL.Realm.GPosition>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Both parameters are pushed in declaration order, the id first and then the position,
			// and the argument count passed to PCall is 2 to match.
			obj.OnPlayerPositionChange = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// The count includes the instance itself, so 1 means the script passed no further
		// arguments. GetNetObjectSelf receives the Lua type name, and the cast assumes slot 1
		// holds this manager type.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanEnterScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		bool o = obj.CanEnterScene();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterMyScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		obj.EnterMyScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		// The second stack slot is converted into a PlayerId before the scene is entered.
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		obj.EnterScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LeaveScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		obj.LeaveScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastOwnerChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		obj.BroadCastOwnerChanged();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastPlayerEnter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		LANRAREL.Realm.GPlayer arg0 = (LANRAREL.Realm.GPlayer)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GPlayer));
		obj.BroadCastPlayerEnter(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastPlayerDisappear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		// The player identifier is read as a 64-bit integer from slot 2.
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.BroadCastPlayerDisappear(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastPlayerPositionChange(IntPtr L)
	{
		// Three values are expected: the instance, a long id and a GPosition object, read in that
		// order from slots 1 to 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		LANRAREL.Realm.GPosition arg1 = (LANRAREL.Realm.GPosition)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GPosition));
		obj.BroadCastPlayerPositionChange(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDecorationModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		// Lua numbers arrive as doubles, and the cast to int truncates toward zero. For example,
		// 3.9 becomes 3 and -2.5 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Unique.Model o = obj.AddDecorationModel(arg0);
		// The returned model is pushed as one object reference, so Lua receives nil when the
		// method returns null.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBoss(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Fight.CharacterView o = obj.ShowBoss(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllPaper(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		List<CALTAVIA.ConfHomeLandDecorationPaper> o = obj.GetAllPaper();
		// PushList is used for List results, while single objects use PushObject.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllDecorationItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		List<CALTAVIA.ConfHomeLandDecorationItem> o = obj.GetAllDecorationItem();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDecorationItemById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfHomeLandDecorationItem o = obj.GetDecorationItemById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDecorationItemByIdList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		// Slot 2 is read as an int array before the list of matching items is looked up.
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		List<CALTAVIA.ConfHomeLandDecorationItem> o = obj.GetDecorationItemByIdList(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllDecorationValueConf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		List<CALTAVIA.ConfHomeLandDecorationValue> o = obj.GetAllDecorationValueConf();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OwnerIsSelf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		// The bool result is pushed with Push, and the callback returns 1 for one result, as the
		// other query callbacks do.
		bool o = obj.OwnerIsSelf();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInHomeLand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		bool o = obj.IsInHomeLand();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBirthPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.HomeLandSceneMan obj = (CALTAVIA.Game.HomeLandSceneMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.HomeLandSceneMan");
		CALTAVIA.FFVector3 o = obj.GetBirthPosition();
		// The vector is pushed with PushValue, unlike the class-typed results, which use
		// PushObject.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}
}
