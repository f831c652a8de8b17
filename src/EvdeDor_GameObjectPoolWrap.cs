/*
 * Exposes the pool class to Lua under the name "FF.Unity.GameObjectPool", with GameObjectPoolBase
 * passed as its base type. Register builds two tables and hands them to LuaScriptMgr.RegisterLib.
 * The first maps Lua method names to static LuaCSFunction callbacks, including the "New"
 * constructor. The second maps field names to getter/setter pairs. Every callback reads its
 * arguments from the Lua stack of the state L, calls the matching C# member, pushes any result and
 * returns the number of values pushed. Three fields, and three of the constructor's arguments,
 * hold Action<GameObject> callbacks, so a Lua function passed in is wrapped in a C# closure that
 * calls it back.
 */
using System;
using LuaInterface;

public class EvdeDor_GameObjectPoolWrap
{
	/// <summary>
	/// Pushed to Lua by GetClassType, so scripts can get the wrapped System.Type.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.GameObjectPool);

	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with the static callback that runs it; "New"
		// routes to the overloaded constructor below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("SetInactive", SetInactive),
			new LuaMethod("CheckPrototype", CheckPrototype),
			new LuaMethod("Alloc", Alloc),
			new LuaMethod("Dealloc", Dealloc),
			new LuaMethod("New", _CreateEvdeDor_GameObjectPool),
			new LuaMethod("GetClassType", GetClassType)
		};

		// Each field names the property Lua sees, then its getter and setter callbacks; all five
		// need an instance on the Lua side.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnClone", get_OnClone, set_OnClone),
			new LuaField("OnAlloc", get_OnAlloc, set_OnAlloc),
			new LuaField("OnDelloc", get_OnDelloc, set_OnDelloc),
			new LuaField("prototype", get_prototype, set_prototype),
			new LuaField("name", get_name, set_name),
		};

		// The same Lua name is checked again by GetNetObjectSelf in the instance methods, so both
		// places must change together.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.GameObjectPool", typeof(CALTAVIA.Unity.GameObjectPool), regs, fields, typeof(CALTAVIA.Unity.GameObjectPoolBase));
	}

	/// <summary>
	/// Picks a constructor overload by argument count alone: 1 argument is (prototype), 5 arguments
	/// are (prototype, number, three callbacks), and any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_GameObjectPool(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			CALTAVIA.Unity.GameObjectPool obj = new CALTAVIA.Unity.GameObjectPool(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 5)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// The Lua number is truncated toward zero by the int cast, so 3.7 becomes 3.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Action<UnityEngine.GameObject> arg2 = null;
			// Slot 3 can hold either a .NET delegate object or a plain Lua function; only the
			// second needs wrapping.
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// The closure captures both func and the state pointer L, so the pool can invoke
				// the Lua function long after this constructor call has returned.
				arg2 = (param0) =>
				{
					// BeginPCall records the stack top, the GameObject is pushed as the single
					// argument (hence the 1 in PCall), and EndPCall restores the stack to that
					// top.
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			// Same conversion as slot 3, applied to slot 4.
			System.Action<UnityEngine.GameObject> arg3 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<UnityEngine.GameObject>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg3 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			// Same conversion again, for slot 5.
			System.Action<UnityEngine.GameObject> arg4 = null;
			LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

			if (funcType5 != LuaTypes.LUA_TFUNCTION)
			{
				arg4 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<UnityEngine.GameObject>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
				arg4 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			CALTAVIA.Unity.GameObjectPool obj = new CALTAVIA.Unity.GameObjectPool(arg0, arg1, arg2, arg3, arg4);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error, so the return below is reached only if that call
			// returns.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.GameObjectPool.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes one value, the Type stored in classType.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnClone(IntPtr L)
	{
		// For a field read, slot 1 holds the instance; the getters pass it through NilTargetError,
		// which reports a nil target by field name, before they read the property.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnClone");
		LuaScriptMgr.Push(L, obj.OnClone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnAlloc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnAlloc");
		LuaScriptMgr.Push(L, obj.OnAlloc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDelloc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDelloc");
		LuaScriptMgr.Push(L, obj.OnDelloc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_prototype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "prototype");
		LuaScriptMgr.Push(L, obj.prototype);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnClone(IntPtr L)
	{
		// Setters take the instance from slot 1 and the new value from slot 3, because the
		// field-assignment call puts the key in slot 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnClone");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnClone = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			// Unlike the constructor, the setters fetch the function with ToLuaFunction; the
			// wrapped closure follows the same one-argument call pattern.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnClone = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnAlloc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnAlloc");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnAlloc = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnAlloc = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDelloc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDelloc");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnDelloc = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnDelloc = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_prototype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "prototype");
		// The value in slot 3 is fetched as a UnityEngine.GameObject and assigned as the new
		// prototype.
		obj.prototype = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		// The new name is read as a string from slot 3.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		// SetActive and SetInactive call static members, so they take no self: exactly one
		// argument, the GameObject.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.GameObjectPool.SetActive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetInactive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.GameObjectPool.SetInactive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckPrototype(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The instance methods read self from slot 1, checked against the registered Lua type
		// name; CheckPrototype pushes back a bool.
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.GameObjectPool");
		bool o = obj.CheckPrototype();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Alloc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.GameObjectPool");
		// The GameObject returned by Alloc is pushed as the one result.
		UnityEngine.GameObject o = obj.Alloc();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dealloc(IntPtr L)
	{
		// Dealloc needs two slots: self in slot 1 and the GameObject to hand back to the pool in
		// slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.GameObjectPool obj = (CALTAVIA.Unity.GameObjectPool)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.GameObjectPool");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.Dealloc(arg0);
		return 0;
	}
}
