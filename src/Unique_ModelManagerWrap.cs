/*
 * Exposes Unique.ModelManager to Lua through LuaInterface. Register pairs Lua names with static
 * callbacks and two read-only fields, then registers them under "Unique.ModelManager" with
 * System.Object as the base type. Each callback reads its arguments from fixed Lua stack slots,
 * with slot 1 holding the manager itself. It converts them to C# types, calls the matching manager
 * method, pushes at most one result, and returns the number of values pushed. CreateModel picks an
 * overload by how many values are on the stack, while each suffixed entry binds one overload
 * directly. A Lua function passed as a completion callback is wrapped in a C# delegate that calls
 * back into Lua when the manager invokes it.
 */
using System;
using LuaInterface;

public class Unique_ModelManagerWrap
{
	public static void Register(System.IntPtr L)
	{
		// "New" is bound to a callback that only raises an error, so Lua scripts cannot construct
		// a manager and must use the Instance field.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateModel", CreateModel),
			new LuaMethod("CreateCapsule", CreateCapsule),
			new LuaMethod("DestroyModel", DestroyModel),
			new LuaMethod("DestroyAllModel", DestroyAllModel),
			new LuaMethod("Tick", Tick),
			new LuaMethod("CreateModel__ResourceGameObjectTag_String_Single_Boolean_Action_1_Boolean", CreateModel__ResourceGameObjectTag_String_Single_Boolean_Action_1_Boolean),
			new LuaMethod("CreateModel__ResourceGameObjectTag_ModelInfo_Boolean_Action_1_Boolean", CreateModel__ResourceGameObjectTag_ModelInfo_Boolean_Action_1_Boolean),
			new LuaMethod("CreateModel__ResourceGameObjectTag_GameObject", CreateModel__ResourceGameObjectTag_GameObject),
			new LuaMethod("New", _CreateUnique_ModelManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Both fields get a getter and a null setter, so Lua scripts can read Instance and Models
		// but are given no way to assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("Models", get_Models, null),
		};

		LuaScriptMgr.RegisterLib(L, "Unique.ModelManager", typeof(Unique.ModelManager), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnique_ModelManager(IntPtr L)
	{
		// luaL_error raises a Lua error instead of returning normally, so the return below only
		// satisfies the C# signature.
		LuaDLL.luaL_error(L, "Unique.ModelManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type held in classType at the bottom of the class rather than an
		// instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so no value is read from the stack before pushing it.
		LuaScriptMgr.PushObject(L, Unique.ModelManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Models(IntPtr L)
	{
		// Field access passes the owning manager in slot 1, just as a method call passes self.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.ModelManager obj = (Unique.ModelManager)o;

		if (obj == null)
		{
			// Reports the error against the field name when slot 1 holds nil.
			LuaScriptMgr.NilTargetError(L, "Models");
		}

		LuaScriptMgr.PushList(L, obj.Models);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateModel__ResourceGameObjectTag_String_Single_Boolean_Action_1_Boolean(IntPtr L)
	{
		// Seven counts the manager plus the six method arguments.
		LuaScriptMgr.CheckArgsCount(L, 7);
		Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
		// The tag arrives as a Lua number, is truncated to int and then cast to the enum. For
		// example, 2.9 becomes 2.
		Unique.ResourceGameObjectTag arg0 = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		// Slot 6 may hold a Lua function or an existing .NET delegate object, and the two are
		// converted differently.
		System.Action<Unique.Model> arg4 = null; LuaTypes funcType5 = LuaDLL.lua_type(L, 6);

		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			 arg4 = (System.Action<Unique.Model>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action<Unique.Model>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
			// The closure captures L and func. Each time the manager invokes it, it pushes the
			// model as the single argument and calls the Lua function in protected mode. EndPCall
			// then restores the stack to the saved top.
			arg4 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
		Unique.Model o = obj.CreateModel(arg0, arg1, arg2, arg3, arg4, arg5);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateModel(IntPtr L)
	{
		// The count includes the manager in slot 1: 3 selects the GameObject overload, 6 selects
		// the ModelInfo overload, and 7 selects the string and float overload. Any other count
		// falls through to an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
			Unique.ResourceGameObjectTag arg0 = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
			Unique.Model o = obj.CreateModel(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 6)
		{
			Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
			Unique.ResourceGameObjectTag arg0 = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 2);
			// A ModelInfo must already be a .NET object on the Lua side, since GetNetObject does
			// no table conversion here.
			global::CALTAVIA.ModelInfo arg1 = (global::CALTAVIA.ModelInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(global::CALTAVIA.ModelInfo));
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			System.Action<Unique.Model> arg3 = null; LuaTypes funcType4 = LuaDLL.lua_type(L, 5);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				 arg3 = (System.Action<Unique.Model>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<Unique.Model>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
				arg3 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
			Unique.Model o = obj.CreateModel(arg0, arg1, arg2, arg3, arg4);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 7)
		{
			Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
			Unique.ResourceGameObjectTag arg0 = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			System.Action<Unique.Model> arg4 = null; LuaTypes funcType5 = LuaDLL.lua_type(L, 6);

			if (funcType5 != LuaTypes.LUA_TFUNCTION)
			{
				 arg4 = (System.Action<Unique.Model>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action<Unique.Model>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
				arg4 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
			Unique.Model o = obj.CreateModel(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Raises a Lua error, so the return 0 below is reached only nominally.
			LuaDLL.luaL_error(L, "invalid arguments to method: Unique.ModelManager.CreateModel");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateModel__ResourceGameObjectTag_ModelInfo_Boolean_Action_1_Boolean(IntPtr L)
	{
		// Fixed to the ModelInfo overload, so Lua can call it even where stack size would be
		// ambiguous; the argument handling matches the count 6 branch of CreateModel.
		LuaScriptMgr.CheckArgsCount(L, 6);
		Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
		Unique.ResourceGameObjectTag arg0 = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 2);
		global::CALTAVIA.ModelInfo arg1 = (global::CALTAVIA.ModelInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(global::CALTAVIA.ModelInfo));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		System.Action<Unique.Model> arg3 = null; LuaTypes funcType4 = LuaDLL.lua_type(L, 5);

		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			 arg3 = (System.Action<Unique.Model>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<Unique.Model>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			arg3 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		Unique.Model o = obj.CreateModel(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateModel__ResourceGameObjectTag_GameObject(IntPtr L)
	{
		// Fixed to the GameObject overload, matching the count 3 branch of CreateModel.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
		Unique.ResourceGameObjectTag arg0 = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 2);
		// GetUnityObject is used rather than GetNetObject because GameObject is a Unity object
		// type.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		Unique.Model o = obj.CreateModel(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateCapsule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
		Unique.ResourceGameObjectTag arg0 = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 2);
		// Needs only the tag, so the manager decides the capsule's content, and the created model
		// is returned to Lua.
		Unique.Model o = obj.CreateCapsule(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
		// The model must be a .NET object that Lua previously received, for example from
		// CreateModel.
		Unique.Model arg0 = (Unique.Model)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.Model));
		obj.DestroyModel(arg0);
		// Returns 0 because DestroyModel produces no value for Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyAllModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
		// Takes no arguments beyond the manager, as the count of 1 enforces.
		obj.DestroyAllModel();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.ModelManager obj = (Unique.ModelManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ModelManager");
		// Lua numbers are doubles, so the delta is narrowed to float before Tick receives it with
		// the boolean flag.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.Tick(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Cached once per type so that GetClassType can push it without calling typeof on every call.
	/// </summary>
	static Type classType = typeof(Unique.ModelManager);
}
