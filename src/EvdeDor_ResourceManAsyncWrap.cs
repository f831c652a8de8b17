/*
 * Exposes CALTAVIA.Unity.ResourceManAsync to Lua scripts under the Lua name
 * FF.Unity.ResourceManAsync. Register builds a table that maps each Lua-visible name to a static
 * stub, and LuaScriptMgr.RegisterLib installs it, so every call from Lua lands in one of those
 * stubs. Each stub reads its receiver from stack slot 1 and its arguments from slot 2 onward,
 * converts them to .NET types, calls the matching instance method, pushes any result, and returns
 * how many values it pushed. Where a method takes a callback, a Lua function is wrapped in a C#
 * delegate that calls back into Lua when the manager invokes it. The stubs keep no state of their
 * own apart from the classType field.
 */
using System;
using LuaInterface;

public class EvdeDor_ResourceManAsyncWrap
{
	/// <summary>
	/// Has to run on a Lua state before scripts use FF.Unity.ResourceManAsync. The strings in regs
	/// are the names Lua code calls, so renaming one breaks scripts even if the C# method keeps its
	/// name.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// LoadMainAndDepend appears three times. The plain name picks an overload by argument
		// count. The __String and __String_Action_1 names each bind one fixed overload, so a
		// script can choose one explicitly. New maps to the constructor stub rather than to a
		// manager method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RegisterLoadCallbackParallel", RegisterLoadCallbackParallel),
			new LuaMethod("RegisterLoadCallbackSequential", RegisterLoadCallbackSequential),
			new LuaMethod("PushLoadedSequential", PushLoadedSequential),
			new LuaMethod("CloneWithReference", CloneWithReference),
			new LuaMethod("CloneUI", CloneUI),
			new LuaMethod("CloneLoadedWithReference", CloneLoadedWithReference),
			new LuaMethod("MarkDetechClonedFromReference", MarkDetechClonedFromReference),
			new LuaMethod("CloneLoadedWithoutMainReference", CloneLoadedWithoutMainReference),
			new LuaMethod("LoadMainAndDepend", LoadMainAndDepend),
			new LuaMethod("LoadSoloObject", LoadSoloObject),
			new LuaMethod("UnloadSoloObject", UnloadSoloObject),
			new LuaMethod("PreloadSoloObject", PreloadSoloObject),
			new LuaMethod("UnloadUnusedSoloObject", UnloadUnusedSoloObject),
			new LuaMethod("LoadBinaryFile", LoadBinaryFile),
			new LuaMethod("UnloadUnusedAndLoadParallel", UnloadUnusedAndLoadParallel),
			new LuaMethod("UnloadUnusedAndLoadSequential", UnloadUnusedAndLoadSequential),
			new LuaMethod("UnloadUnused", UnloadUnused),
			new LuaMethod("CanUnloadBundle", CanUnloadBundle),
			new LuaMethod("UnloadBreakedBundle", UnloadBreakedBundle),
			new LuaMethod("MarkForPlaceholder", MarkForPlaceholder),
			new LuaMethod("UnmarkForPlaceholder", UnmarkForPlaceholder),
			new LuaMethod("MarkMainAndDependentForPlaceholder", MarkMainAndDependentForPlaceholder),
			new LuaMethod("UnmarkMainAndDependentForPlaceholder", UnmarkMainAndDependentForPlaceholder),
			new LuaMethod("MarkLoadGlobal", MarkLoadGlobal),
			new LuaMethod("MarkUnloadGlobal", MarkUnloadGlobal),
			new LuaMethod("MarkLoadAtom", MarkLoadAtom),
			new LuaMethod("MarkUnloadAtom", MarkUnloadAtom),
			new LuaMethod("MarkLoadMainAndDependent", MarkLoadMainAndDependent),
			new LuaMethod("MarkUnloadMainAndDependent", MarkUnloadMainAndDependent),
			new LuaMethod("IsBundleHasReference", IsBundleHasReference),
			new LuaMethod("Init", Init),
			new LuaMethod("SetLoadingPriority", SetLoadingPriority),
			new LuaMethod("SetWWWThreadPriority", SetWWWThreadPriority),
			new LuaMethod("Update", Update),
			new LuaMethod("Release", Release),
			new LuaMethod("CleanCache", CleanCache),
			new LuaMethod("OnUserLogout", OnUserLogout),
			new LuaMethod("GetBundleLoadOperation", GetBundleLoadOperation),
			new LuaMethod("GetLoadedAsset", GetLoadedAsset),
			new LuaMethod("GetLoadedShader", GetLoadedShader),
			new LuaMethod("GetLoadedMainAsset", GetLoadedMainAsset),
			new LuaMethod("GetResourceType", GetResourceType),
			new LuaMethod("LoadGameBootStateNeedResource", LoadGameBootStateNeedResource),
			new LuaMethod("LoadResidentBundles", LoadResidentBundles),
			new LuaMethod("LockGlobalObjects", LockGlobalObjects),
			new LuaMethod("ClearLockedGlobalObjects", ClearLockedGlobalObjects),
			new LuaMethod("UnloadResidentBundles", UnloadResidentBundles),
			new LuaMethod("DestroyResourceResidue", DestroyResourceResidue),
			new LuaMethod("ClearCallbackProcessor", ClearCallbackProcessor),
			new LuaMethod("LoadMainAndDepend__String", LoadMainAndDepend__String),
			new LuaMethod("LoadMainAndDepend__String_Action_1", LoadMainAndDepend__String_Action_1),
			new LuaMethod("New", _CreateEvdeDor_ResourceManAsync),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No fields or properties are exposed, so scripts reach the manager only through the
		// methods above.
		LuaField[] fields = new LuaField[]
		{
		};

		// The Lua name is independent of the .NET namespace. The same string appears in every
		// GetNetObjectSelf call below and in the error text of New and LoadMainAndDepend, so
		// renaming it means changing all of them.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.ResourceManAsync", typeof(CALTAVIA.Unity.ResourceManAsync), regs, fields, typeof(CALTAVIA.Singleton<CALTAVIA.Unity.ResourceManAsync>));
	}

	/// <summary>
	/// Backs the Lua New function and builds a fresh object with the public constructor rather than
	/// fetching any shared instance. Only a call with no arguments is accepted; any value on the
	/// stack, including a table passed as self by colon syntax, takes the error branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_ResourceManAsync(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Example: FF.Unity.ResourceManAsync.New() leaves the stack empty, so count is 0 and one
		// object is pushed. FF.Unity.ResourceManAsync:New() passes the table as self, so count is
		// 1 and the call fails.
		if (count == 0)
		{
			CALTAVIA.Unity.ResourceManAsync obj = new CALTAVIA.Unity.ResourceManAsync();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.ResourceManAsync.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the static classType field. It never reads the stack, so it needs no receiver and
	/// ignores any arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// This stub shows the common shape of the callback-taking stubs. The count passed to
	/// CheckArgsCount includes the receiver. For example, obj:RegisterLoadCallbackParallel(op, fn)
	/// puts self in slot 1, op in slot 2 and fn in slot 3, for exactly three slots.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterLoadCallbackParallel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetNetObjectSelf reads the receiver from slot 1. The string is the Lua class name given
		// to RegisterLib.
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		System.Action arg1 = null;
		// Slot 3 may hold a Lua function or a .NET delegate object that Lua already holds, and
		// lua_type decides which path is taken.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 // Any value that is not a Lua function goes through GetNetObject and a direct cast to
			 // System.Action, with no wrapping.
			 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			// The LuaFunction lives on inside the closure, so the Lua function stays reachable for
			// as long as the manager keeps arg1. It is called with no arguments, matching
			// System.Action.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = () =>
			{
				func.Call();
			};
		}

		// Nothing is pushed, so the stub reports 0 results to Lua.
		obj.RegisterLoadCallbackParallel(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Uses the same marshalling as RegisterLoadCallbackParallel and differs only in the manager
	/// method it calls, so any change to argument handling has to be made in both.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterLoadCallbackSequential(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		System.Action arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = () =>
			{
				func.Call();
			};
		}

		obj.RegisterLoadCallbackSequential(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The callback comes before the string here, the reverse of most stubs in this class:
	/// obj:PushLoadedSequential(fn, name).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PushLoadedSequential(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		System.Action arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = () =>
			{
				func.Call();
			};
		}

		// Each read targets a fixed slot, so reading the string after the callback branch does not
		// shift its position.
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.PushLoadedSequential(arg0, arg1);
		// The returned IBundleLoadOperation goes back through PushObject. A script can pass it as
		// the slot-2 argument of RegisterLoadCallbackParallel or RegisterLoadCallbackSequential.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a name and a callback that receives a GameObject, and returns the load operation. A
	/// Lua callback gets the GameObject through the protected-call sequence in the closure.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloneWithReference(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Action<UnityEngine.GameObject> arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				// BeginPCall returns a stack top that EndPCall later restores. The count passed to
				// PCall must equal the number of values pushed between the two calls, here one.
				// Changing the callback's parameters means changing both the pushes and this
				// count.
				int top = func.BeginPCall();
				// The closure pushes onto the L captured from the stub's own call, not onto a
				// state supplied when the callback fires.
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.CloneWithReference(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Marshals the same way as CloneWithReference: a name, then a GameObject callback, with the
	/// load operation returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloneUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Action<UnityEngine.GameObject> arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.CloneUI(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only a name and returns the GameObject directly through Push, with no load operation
	/// and no callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloneLoadedWithReference(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject o;
		o = obj.CloneLoadedWithReference(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads slot 3 with GetUnityObject and casts it to GameObject, so the value must be a Unity
	/// object, such as one returned by CloneLoadedWithReference. Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkDetechClonedFromReference(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.MarkDetechClonedFromReference(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Has the same callback marshalling as CloneWithReference but returns no operation, so the
	/// script learns of the result only through the callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloneLoadedWithoutMainReference(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Action<UnityEngine.GameObject> arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.CloneLoadedWithoutMainReference(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// A fixed two-slot binding of the LoadMainAndDepend(string) overload. Its body matches the
	/// count == 2 branch of the dispatching stub below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMainAndDepend__String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.LoadMainAndDepend(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Picks an overload by raw stack size. Two slots (self, name) call LoadMainAndDepend(name);
	/// three slots (self, name, fn) call the callback overload; any other count is a Lua error.
	/// Only slots are counted, so obj:LoadMainAndDepend(name, nil) still takes the three-slot
	/// branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMainAndDepend(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			CALTAVIA.Unity.IBundleLoadOperation o;
			o = obj.LoadMainAndDepend(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Action<UnityEngine.Object> arg1 = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Object>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// The callback overload delivers a UnityEngine.Object, which the closure pushes as
				// the single argument to the Lua function.
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			CALTAVIA.Unity.IBundleLoadOperation o;
			o = obj.LoadMainAndDepend(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.ResourceManAsync.LoadMainAndDepend");
			return 0;
		}
	}

	/// <summary>
	/// A fixed three-slot binding of the callback overload, identical to the count == 3 branch
	/// above, so the two have to be kept in step.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMainAndDepend__String_Action_1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Action<UnityEngine.Object> arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Object>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.LoadMainAndDepend(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The callback takes two values, a UnityEngine.Object and a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadSoloObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Action<UnityEngine.Object, string> arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<UnityEngine.Object, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Object, string>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Both values are pushed in order and PCall is told there are 2 arguments, so the Lua
			// function receives the object as its first parameter and the string as its second.
			arg1 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.LoadSoloObject(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one string and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadSoloObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.UnloadSoloObject(arg0);
		return 0;
	}

	/// <summary>
	/// Takes one string, like UnloadSoloObject, but has no callback, unlike LoadSoloObject. The
	/// caller gets the IBundleLoadOperation back instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadSoloObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.PreloadSoloObject(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnusedSoloObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		// GetNumber yields a double. The (int) cast truncates toward zero, and the enum cast
		// accepts any int. For example, 2.9 becomes the UsageType whose underlying value is 2, and
		// a number with no named member still passes through to the manager.
		CALTAVIA.Unity.ResourceUsage.UsageType arg0 = (CALTAVIA.Unity.ResourceUsage.UsageType)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.UnloadUnusedSoloObject(arg0);
		return 0;
	}

	/// <summary>
	/// Its callback receives a System.IO.Stream instead of a Unity object, and no operation is
	/// returned to the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadBinaryFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Action<System.IO.Stream> arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<System.IO.Stream>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.IO.Stream>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				// The stream goes through PushObject rather than Push, so Lua receives it as a
				// wrapped .NET object.
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.LoadBinaryFile(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes only a callback, in slot 2, and returns an IBundleLoadOperation. A wrapped Lua
	/// function is called with no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnusedAndLoadParallel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		System.Action arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = () =>
			{
				func.Call();
			};
		}

		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.UnloadUnusedAndLoadParallel(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Uses the same marshalling as UnloadUnusedAndLoadParallel and differs only in the manager
	/// method it calls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnusedAndLoadSequential(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		System.Action arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = () =>
			{
				func.Call();
			};
		}

		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.UnloadUnusedAndLoadSequential(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Needs only the receiver, and the int result is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnused(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		int o;
		o = obj.UnloadUnused();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns the manager's bool for the given string as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanUnloadBundle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o;
		o = obj.CanUnloadBundle(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Receiver plus one string, with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadBreakedBundle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.UnloadBreakedBundle(arg0);
		return 0;
	}

	/// <summary>
	/// This stub and the mark and unmark stubs after it, for placeholder, global, atom and
	/// main-and-dependent, all share one shape: receiver plus one string, no result, returning 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkForPlaceholder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MarkForPlaceholder(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnmarkForPlaceholder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.UnmarkForPlaceholder(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkMainAndDependentForPlaceholder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MarkMainAndDependentForPlaceholder(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnmarkMainAndDependentForPlaceholder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.UnmarkMainAndDependentForPlaceholder(arg0);
		return 0;
	}

	/// <summary>
	/// MarkLoadGlobal and MarkUnloadGlobal, and the Atom and MainAndDependent pairs below, pass the
	/// string through unchanged and add no checks of their own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkLoadGlobal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MarkLoadGlobal(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkUnloadGlobal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MarkUnloadGlobal(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkLoadAtom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MarkLoadAtom(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkUnloadAtom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MarkUnloadAtom(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkLoadMainAndDependent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MarkLoadMainAndDependent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MarkUnloadMainAndDependent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MarkUnloadMainAndDependent(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes a bool, like CanUnloadBundle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsBundleHasReference(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o;
		o = obj.IsBundleHasReference(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This stub, like Update, Release, CleanCache, OnUserLogout and the resident-bundle stubs,
	/// takes only the receiver. A call written with a dot and no explicit receiver puts 0 slots on
	/// the stack instead of 1 and fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLoadingPriority(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		// Builds UnityEngine.ThreadPriority from a Lua number with the same truncate-then-cast
		// steps as UsageType. Scripts therefore pass the enum's underlying integer, not a name
		// string.
		UnityEngine.ThreadPriority arg0 = (UnityEngine.ThreadPriority)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetLoadingPriority(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWWWThreadPriority(IntPtr L)
	{
		// Converts its argument the same way as SetLoadingPriority and differs only in the manager
		// method it calls.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		UnityEngine.ThreadPriority arg0 = (UnityEngine.ThreadPriority)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetWWWThreadPriority(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		// The stub keeps no timing of its own, so how often the manager's Update runs is set
		// entirely by whatever Lua code calls it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		obj.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Release(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		obj.Release();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CleanCache(IntPtr L)
	{
		// The bool result from the manager goes back to Lua through Push.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		bool o;
		o = obj.CleanCache();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUserLogout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		obj.OnUserLogout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBundleLoadOperation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		// Slot 2 is fetched with GetNetObject and cast straight to
		// IEnumerable<IBundleLoadOperation>. This stub does no conversion from a Lua table of its
		// own.
		System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.GetBundleLoadOperation(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLoadedAsset(IntPtr L)
	{
		// Reads two strings, slot 2 then slot 3, and passes them in that order. The
		// UnityEngine.Object result goes back through Push.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.Object o;
		o = obj.GetLoadedAsset(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLoadedShader(IntPtr L)
	{
		// Has the same one-string lookup shape as GetLoadedMainAsset below, but returns a
		// UnityEngine.Shader.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Shader o;
		o = obj.GetLoadedShader(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLoadedMainAsset(IntPtr L)
	{
		// Takes one string and pushes the UnityEngine.Object the manager returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Object o;
		o = obj.GetLoadedMainAsset(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetResourceType(IntPtr L)
	{
		// Returns a CALTAVIA.Unity.ResourceType value through Push, the same call used for the
		// bool and int results above.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Unity.ResourceType o;
		o = obj.GetResourceType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadGameBootStateNeedResource(IntPtr L)
	{
		// Takes nothing beyond the receiver yet returns an IBundleLoadOperation, which a script
		// can pass on to the RegisterLoadCallback stubs.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		CALTAVIA.Unity.IBundleLoadOperation o;
		o = obj.LoadGameBootStateNeedResource();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadResidentBundles(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		obj.LoadResidentBundles();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LockGlobalObjects(IntPtr L)
	{
		// This is the only variadic stub. It does not call CheckArgsCount, so the receiver read is
		// its only fixed requirement.
		int count = LuaDLL.lua_gettop(L);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		// Every slot after the receiver becomes one array element. obj:LockGlobalObjects(a, b)
		// gives count 3, so 2 values are read starting at slot 2. With no objects, count - 1 is 0.
		UnityEngine.Object[] arg0 = LuaScriptMgr.GetParamsObject<UnityEngine.Object>(L, 2, count - 1);
		obj.LockGlobalObjects(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearLockedGlobalObjects(IntPtr L)
	{
		// Receiver only, with no result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		obj.ClearLockedGlobalObjects();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadResidentBundles(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		obj.UnloadResidentBundles();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyResourceResidue(IntPtr L)
	{
		// Receiver only, with no result. It forwards straight to the manager.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		obj.DestroyResourceResidue();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCallbackProcessor(IntPtr L)
	{
		// Receiver only, with no result. It forwards straight to the manager.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.ResourceManAsync obj = (CALTAVIA.Unity.ResourceManAsync)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.ResourceManAsync");
		obj.ClearCallbackProcessor();
		return 0;
	}

	/// <summary>
	/// A static field initializer, so it is set before GetClassType can read it. It holds the same
	/// type that Register passes to RegisterLib.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Unity.ResourceManAsync);
}
