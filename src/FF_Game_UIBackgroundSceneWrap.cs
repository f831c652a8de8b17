/*
 * Binds UIBackgroundScene, a MonoBehaviour, to Lua as FF.Game.UIBackgroundScene.
 * PreloadBeforeShow, LoadScene, UnloadScene, AddDragEvent and DelDragEvent are static and take
 * their first argument from stack index 1. The instance calls expect the component itself at index
 * 1, as Lua colon syntax passes it. The accessors for subCamera, playersTrans and the static
 * Instance follow the argument layout Lua uses for __index and __newindex. SetPlayer chooses among
 * its C# overloads at run time from the argument count and types, while the suffixed SetPlayer
 * entries let a script name one overload directly.
 */
using LuaInterface;
using System;
using System.Collections;
using System.Collections.Generic;

public class FF_Game_UIBackgroundSceneWrap
{
	public static void Register(IntPtr L)
	{
		// Each SetPlayer overload also gets its own name built from its parameter types, next to
		// the plain SetPlayer entry that dispatches at run time.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
			new LuaMethod("LoadScene", LoadScene),
			new LuaMethod("UnloadScene", UnloadScene),
			new LuaMethod("AddDragEvent", AddDragEvent),
			new LuaMethod("DelDragEvent", DelDragEvent),
			new LuaMethod("Init", Init),
			new LuaMethod("SetPlayer", SetPlayer),
			new LuaMethod("SetBlackPlayer", SetBlackPlayer),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("PlayAction", PlayAction),
			new LuaMethod("SetPlayer__Int32_ConfHero_CharacterActionType", SetPlayer__Int32_ConfHero_CharacterActionType),
			new LuaMethod("SetPlayer__Int32_DemoHero_CharacterActionType", SetPlayer__Int32_DemoHero_CharacterActionType),
			new LuaMethod("SetPlayer__Int32_PlayerInfo_CharacterActionType", SetPlayer__Int32_PlayerInfo_CharacterActionType),
			new LuaMethod("SetPlayer__Int32_DataHero_CharacterActionType", SetPlayer__Int32_DataHero_CharacterActionType),
			new LuaMethod("SetPlayer__Int32_PlayerInfo_DataHero_CharacterActionType", SetPlayer__Int32_PlayerInfo_DataHero_CharacterActionType),
			new LuaMethod("New", _CreateFF_Game_UIBackgroundScene),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter; Instance is static, while subCamera and
		// playersTrans belong to a component instance.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("subCamera", get_subCamera, set_subCamera),
			new LuaField("playersTrans", get_playersTrans, set_playersTrans),
			new LuaField("Instance", get_Instance, set_Instance),
		};

		// MonoBehaviour is given as the base type for this registration.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIBackgroundScene", typeof(CALTAVIA.Game.UIBackgroundScene), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UIBackgroundScene(IntPtr L)
	{
		// New raises a Lua error, so the component can't be created from script.
		LuaDLL.luaL_error(L, "FF.Game.UIBackgroundScene class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.UIBackgroundScene);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_subCamera(IntPtr L)
	{
		// A field read passes (object, key), so the target object sits at index 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)o;

		// A nil target is reported through NilTargetError together with the field name.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "subCamera");

		LuaScriptMgr.Push(L, obj.subCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playersTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "playersTrans");

		// playersTrans is an array, so it goes out through PushArray rather than Push.
		LuaScriptMgr.PushArray(L, obj.playersTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so no target object is read from the stack.
		LuaScriptMgr.Push(L, CALTAVIA.Game.UIBackgroundScene.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_subCamera(IntPtr L)
	{
		// A field write passes (object, key, value), which is why the new value below is read from
		// index 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "subCamera");

		obj.subCamera =  (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Camera));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playersTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "playersTrans");

		// The Lua value at index 3 is converted into a Transform array, and that array replaces
		// the field's current array.
		obj.playersTrans = LuaScriptMgr.GetArrayObject<UnityEngine.Transform>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		// Assigns the static Instance directly; the table at index 1 is not read.
		CALTAVIA.Game.UIBackgroundScene.Instance =  (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UIBackgroundScene));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBeforeShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// This is a static method with no self, so its first argument is at index 1.
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.UISceneModelSituation arg1 = (CALTAVIA.UISceneModelSituation)(int)LuaScriptMgr.GetNumber(L, 2);
		// Lua numbers are doubles, and this narrows the value to float.
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.UIBackgroundScene.PreloadBeforeShow(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow arg0 = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIWindow));
		CALTAVIA.Game.UIBackgroundScene.LoadScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.UIBackgroundScene.UnloadScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		// The int cast truncates toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.UIBackgroundScene.AddDragEvent(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelDragEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		CALTAVIA.Game.UIBackgroundScene.DelDragEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Instance methods expect the component at index 1, as when Lua calls scene:Init().
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayer__Int32_ConfHero_CharacterActionType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfHero arg1 = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfHero));
		// The action type is passed as a number and cast through int to the enum.
		Client.Character.CharacterActionType arg2 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetPlayer(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayer(IntPtr L)
	{
		// This counts every value on the stack, self included, so four means self plus three
		// arguments.
		int count = LuaDLL.lua_gettop(L);

		// With four values, the type of the third argument picks the overload, tried in this
		// order: PlayerInfo, DataHero, ConfHero, DemoHero. The first match wins, so a value that
		// passes more than one check always goes to the earlier branch.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIBackgroundScene), typeof(int), typeof(Client.PlayerInfo), typeof(Client.Character.CharacterActionType)))
		{
			CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
			// lua_tonumber is read directly because CheckTypes has already accepted this slot as
			// an int.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			Client.PlayerInfo arg1 = (Client.PlayerInfo)LuaScriptMgr.GetLuaObject(L, 3);
			Client.Character.CharacterActionType arg2 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 4);
			obj.SetPlayer(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIBackgroundScene), typeof(int), typeof(CALTAVIA.DataHero), typeof(Client.Character.CharacterActionType)))
		{
			CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetLuaObject(L, 3);
			Client.Character.CharacterActionType arg2 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 4);
			obj.SetPlayer(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIBackgroundScene), typeof(int), typeof(CALTAVIA.ConfHero), typeof(Client.Character.CharacterActionType)))
		{
			CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			CALTAVIA.ConfHero arg1 = (CALTAVIA.ConfHero)LuaScriptMgr.GetLuaObject(L, 3);
			Client.Character.CharacterActionType arg2 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 4);
			obj.SetPlayer(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIBackgroundScene), typeof(int), typeof(Client.Character.DemoHero), typeof(Client.Character.CharacterActionType)))
		{
			CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			Client.Character.DemoHero arg1 = (Client.Character.DemoHero)LuaScriptMgr.GetLuaObject(L, 3);
			Client.Character.CharacterActionType arg2 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 4);
			obj.SetPlayer(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 5)
		{
			CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			Client.PlayerInfo arg1 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.PlayerInfo));
			CALTAVIA.DataHero arg2 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.DataHero));
			Client.Character.CharacterActionType arg3 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 5);
			obj.SetPlayer(arg0,arg1,arg2,arg3);
			return 0;
		}
		else
		{
			// Any other count, or four values that match none of the type lists, raises a Lua
			// error naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIBackgroundScene.SetPlayer");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayer__Int32_DemoHero_CharacterActionType(IntPtr L)
	{
		// This fixed entry skips the dispatch in SetPlayer and always calls the DemoHero overload
		// after checking that exactly four values are present.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Client.Character.DemoHero arg1 = (Client.Character.DemoHero)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.DemoHero));
		Client.Character.CharacterActionType arg2 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetPlayer(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayer__Int32_PlayerInfo_CharacterActionType(IntPtr L)
	{
		// This fixed entry always calls the PlayerInfo overload, whatever the runtime type checks
		// in SetPlayer would pick.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Client.PlayerInfo arg1 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.PlayerInfo));
		Client.Character.CharacterActionType arg2 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetPlayer(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayer__Int32_DataHero_CharacterActionType(IntPtr L)
	{
		// This fixed entry always calls the DataHero overload.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
		Client.Character.CharacterActionType arg2 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetPlayer(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayer__Int32_PlayerInfo_DataHero_CharacterActionType(IntPtr L)
	{
		// This is the same five-argument call as the count == 5 branch of SetPlayer, reached by
		// name.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Client.PlayerInfo arg1 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.PlayerInfo));
		CALTAVIA.DataHero arg2 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.DataHero));
		Client.Character.CharacterActionType arg3 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 5);
		obj.SetPlayer(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBlackPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetBlackPlayer(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
		// This calls the component's own parameterless Destroy method, not the static
		// UnityEngine.Object.Destroy.
		obj.Destroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIBackgroundScene obj = (CALTAVIA.Game.UIBackgroundScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIBackgroundScene");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Both the slot index and the action type pass through int casts, so any fractional part
		// is dropped.
		Client.Character.CharacterActionType arg1 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 3);
		obj.PlayAction(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn anything that isn't a UnityEngine.Object, nil included, into null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == is used here, so a destroyed component compares equal to nil.
		bool o = obj1 == obj2;
		// Exactly one boolean is pushed as the __eq result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
