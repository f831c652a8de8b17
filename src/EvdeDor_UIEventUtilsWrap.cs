/// <summary>
/// Exposes the static event-binding and collider helpers of CALTAVIA.Unity.UIEventUtils to Lua as
/// the library FF.Unity.UIEventUtils. Register must run against a Lua state before any script call
/// can reach the callbacks below, because it pairs every Lua-visible name with one of them. Most
/// plain names go to dispatchers that count the Lua arguments, test their types in a fixed order
/// and forward to the first matching C# overload. Suffixed names such as OnClick__Component_Action
/// bind one overload directly and skip those tests. When a script passes a Lua function where C#
/// expects a delegate, the wrapper builds a delegate that calls back into Lua each time
/// UIEventUtils invokes it.
/// </summary>
public class EvdeDor_UIEventUtilsWrap
{
	/// <summary>
	/// Builds the name-to-callback table and hands it to LuaScriptMgr.RegisterLib together with the
	/// wrapped type. The string in each entry is exactly what Lua code calls, so renaming an entry
	/// changes the script-facing API even though the C# method keeps its name. Most C# overloads
	/// can be reached two ways: through a dispatcher name, where the overload is picked from the
	/// argument types, and through its suffixed name. For example, the GameObject plus LuaFunction
	/// overload of OnClick is reached both by OnClick and by OnClick__GameObject_LuaFunction.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// A suffix names the target (Component, GameObject or ComponentArray), the extra argument
		// (ModuleName or Boolean) and the callback kind (Action or LuaFunction). A trailing digit
		// gives the number of delegate type arguments: _1 is Action<bool>, Action<Vector2> or
		// Action<GameObject>, and _2 is Action<GameObject, bool>. New maps to the constructor
		// wrapper, and GetClassType returns the wrapped System.Type.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ForwardAll", ForwardAll),
			new LuaMethod("ResetOnClick", ResetOnClick),
			new LuaMethod("ResetOnPress", ResetOnPress),
			new LuaMethod("ResetOnDrag", ResetOnDrag),
			new LuaMethod("ResetOnSelect", ResetOnSelect),
			new LuaMethod("OnClick", OnClick),
			new LuaMethod("OnSubmit", OnSubmit),
			new LuaMethod("OnPress", OnPress),
			new LuaMethod("OnHardPress", OnHardPress),
			new LuaMethod("OnSelect", OnSelect),
			new LuaMethod("OnRelease", OnRelease),
			new LuaMethod("OnDrag", OnDrag),
			new LuaMethod("OnDrop", OnDrop),
			new LuaMethod("OnAccessLimitedClick", OnAccessLimitedClick),
			new LuaMethod("SetColliderEnabled", SetColliderEnabled),
			new LuaMethod("EnableCollider", EnableCollider),
			new LuaMethod("DisableCollider", DisableCollider),
			new LuaMethod("ResetOnClick__Component", ResetOnClick__Component),
			new LuaMethod("ResetOnClick__GameObject", ResetOnClick__GameObject),
			new LuaMethod("ResetOnPress__Component", ResetOnPress__Component),
			new LuaMethod("ResetOnPress__GameObject", ResetOnPress__GameObject),
			new LuaMethod("OnClick__Component_Action", OnClick__Component_Action),
			new LuaMethod("OnClick__GameObject_Action", OnClick__GameObject_Action),
			new LuaMethod("OnClick__Component_LuaFunction", OnClick__Component_LuaFunction),
			new LuaMethod("OnClick__GameObject_LuaFunction", OnClick__GameObject_LuaFunction),
			new LuaMethod("OnSubmit__GameObject_Action", OnSubmit__GameObject_Action),
			new LuaMethod("OnSubmit__Component_Action", OnSubmit__Component_Action),
			new LuaMethod("OnPress__ComponentArray_Action", OnPress__ComponentArray_Action),
			new LuaMethod("OnHardPress__GameObject_Action", OnHardPress__GameObject_Action),
			new LuaMethod("OnHardPress__Component_Action", OnHardPress__Component_Action),
			new LuaMethod("OnSelect__Component_Action_2", OnSelect__Component_Action_2),
			new LuaMethod("OnSelect__GameObject_Action_2", OnSelect__GameObject_Action_2),
			new LuaMethod("OnPress__Component_Action", OnPress__Component_Action),
			new LuaMethod("OnPress__GameObject_Action", OnPress__GameObject_Action),
			new LuaMethod("OnPress__Component_LuaFunction", OnPress__Component_LuaFunction),
			new LuaMethod("OnRelease__Component_Action", OnRelease__Component_Action),
			new LuaMethod("OnRelease__Component_LuaFunction", OnRelease__Component_LuaFunction),
			new LuaMethod("OnRelease__GameObject_LuaFunction", OnRelease__GameObject_LuaFunction),
			new LuaMethod("OnRelease__GameObject_Action", OnRelease__GameObject_Action),
			new LuaMethod("OnPress__Component_Action_1", OnPress__Component_Action_1),
			new LuaMethod("OnPress__GameObject_Action_1", OnPress__GameObject_Action_1),
			new LuaMethod("OnPress__GameObject_LuaFunction", OnPress__GameObject_LuaFunction),
			new LuaMethod("OnDrag__GameObject_Action_1", OnDrag__GameObject_Action_1),
			new LuaMethod("OnDrag__GameObject_LuaFunction", OnDrag__GameObject_LuaFunction),
			new LuaMethod("OnDrag__Component_Action_1", OnDrag__Component_Action_1),
			new LuaMethod("OnDrag__Component_LuaFunction", OnDrag__Component_LuaFunction),
			new LuaMethod("OnDrop__Component_Action_1", OnDrop__Component_Action_1),
			new LuaMethod("OnDrop__GameObject_Action_1", OnDrop__GameObject_Action_1),
			new LuaMethod("OnDrop__Component_LuaFunction", OnDrop__Component_LuaFunction),
			new LuaMethod("OnDrop__GameObject_LuaFunction", OnDrop__GameObject_LuaFunction),
			new LuaMethod("OnAccessLimitedClick__Component_ModuleName_Action", OnAccessLimitedClick__Component_ModuleName_Action),
			new LuaMethod("OnAccessLimitedClick__GameObject_ModuleName_Action", OnAccessLimitedClick__GameObject_ModuleName_Action),
			new LuaMethod("OnAccessLimitedClick__GameObject_ModuleName_LuaFunction", OnAccessLimitedClick__GameObject_ModuleName_LuaFunction),
			new LuaMethod("SetColliderEnabled__Component_Boolean", SetColliderEnabled__Component_Boolean),
			new LuaMethod("SetColliderEnabled__GameObject_Boolean", SetColliderEnabled__GameObject_Boolean),
			new LuaMethod("EnableCollider__Component", EnableCollider__Component),
			new LuaMethod("EnableCollider__GameObject", EnableCollider__GameObject),
			new LuaMethod("DisableCollider__Component", DisableCollider__Component),
			new LuaMethod("DisableCollider__GameObject", DisableCollider__GameObject),
			new LuaMethod("New", _CreateEvdeDor_UIEventUtils),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No fields or properties of UIEventUtils are exposed to Lua. The table is still created
		// and passed because RegisterLib takes it as a parameter.
		LuaField[] fields = new LuaField[]
		{
		};

		// The Lua library name FF.Unity.UIEventUtils differs from the C# namespace CALTAVIA.Unity,
		// and every dispatcher error message uses the Lua name so script authors see the name they
		// called. typeof(object) is passed as the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIEventUtils", typeof(CALTAVIA.Unity.UIEventUtils), methods, fields, typeof(object));
	}

	/// <summary>
	/// Constructor entry behind Lua's New. MonoPInvokeCallback marks the method as a callback that
	/// native Lua may call through a function pointer, which ahead-of-time compiled Mono targets
	/// need for static methods handed to native code; every entry point below carries the same
	/// attribute.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateEvdeDor_UIEventUtils(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments the Lua caller passed, because each call from
		// Lua gets its own stack with the first argument at index 1.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the parameterless form is supported. New(x), or any other call with one or more
		// arguments, falls to the error branch.
		if (count == 0)
		{
			CALTAVIA.Unity.UIEventUtils obj = new CALTAVIA.Unity.UIEventUtils();
			// The new instance is pushed onto the caller's stack; returning 1 tells Lua that this
			// single pushed value is the call's result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message, so the script sees a runtime
			// error from New rather than a nil result.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.New");
			return 0;
		}
	}

	/// <summary>
	/// Returns the cached System.Type of the wrapped class as the single result. classType is a
	/// static field whose initializer runs before the field is first read, so the value is set by
	/// the time Lua calls this.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Has one C# overload and so no dispatcher: exactly two arguments are required, both are read
	/// as GameObjects, and they are passed in stack order, argument 1 first, to
	/// UIEventUtils.ForwardAll. It returns 0, so the Lua call yields no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ForwardAll(System.IntPtr L)
	{
		// CheckArgsCount enforces the argument count up front. The type of each value is left to
		// GetUnityObject, which receives the expected type for each index.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.UIEventUtils.ForwardAll(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for ResetOnClick(Component). Unlike the ResetOnClick dispatcher, it does not
	/// try GameObject first; argument 1 is read with GetUnityObject against Component and nothing
	/// else is attempted.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetOnClick__Component(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		CALTAVIA.Unity.UIEventUtils.ResetOnClick(arg0);
		return 0;
	}

	/// <summary>
	/// Dispatcher for ResetOnClick that picks the GameObject or Component overload at run time. The
	/// GameObject test runs first, so any value that CheckTypes accepts for both types is handled
	/// by the GameObject overload. A count other than 1 skips both tests and goes straight to the
	/// error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetOnClick(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			// Once CheckTypes has matched, GetLuaObject fetches the value without a type argument,
			// and the cast narrows it to the type that was just tested.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.UIEventUtils.ResetOnClick(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.UIEventUtils.ResetOnClick(arg0);
			return 0;
		}
		else
		{
			// Reached for ResetOnClick() with no arguments, ResetOnClick(obj, extra) with two, or
			// a single value that neither type test accepts.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.ResetOnClick");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for the GameObject overload of ResetOnClick, with the same one-argument count
	/// check as its Component counterpart.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetOnClick__GameObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.UIEventUtils.ResetOnClick(arg0);
		return 0;
	}

	/// <summary>
	/// Direct binding for ResetOnPress(Component). Argument 1 is read against Component without the
	/// GameObject test that the dispatcher performs first.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetOnPress__Component(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		CALTAVIA.Unity.UIEventUtils.ResetOnPress(arg0);
		return 0;
	}

	/// <summary>
	/// Same two-branch shape as the ResetOnClick dispatcher, applied to press handlers. GameObject
	/// is tested before Component, and a count other than 1 raises an error naming ResetOnPress.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetOnPress(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			// Forwarded to the GameObject overload of ResetOnPress. In this dispatcher the branch
			// order decides the overload; the direct wrappers below decide it by name.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.UIEventUtils.ResetOnPress(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.UIEventUtils.ResetOnPress(arg0);
			return 0;
		}
		else
		{
			// Raised when the call has no arguments, more than one, or a value that neither check
			// accepts.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.ResetOnPress");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for the GameObject overload of ResetOnPress, read with GetUnityObject against
	/// GameObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetOnPress__GameObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.UIEventUtils.ResetOnPress(arg0);
		return 0;
	}

	/// <summary>
	/// Registered under the plain name ResetOnDrag but backed by a single Component overload, so
	/// there is no dispatcher. A GameObject argument is not redirected to another overload; it is
	/// read with GetUnityObject against Component like any other value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetOnDrag(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		CALTAVIA.Unity.UIEventUtils.ResetOnDrag(arg0);
		return 0;
	}

	/// <summary>
	/// Like ResetOnDrag, ResetOnSelect has only a Component form. Lua callers must pass a
	/// component, not a GameObject, since no GameObject branch exists.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetOnSelect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		CALTAVIA.Unity.UIEventUtils.ResetOnSelect(arg0);
		return 0;
	}

	/// <summary>
	/// Binds OnClick(Component, Action). The second argument can be either a Lua function or a
	/// value that already holds a System.Action, and the two are converted differently below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnClick__Component_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		System.Action arg1 = null;
		// lua_type reads the raw Lua type at index 2. This separates a script function, which
		// needs wrapping, from any other value, which is converted as an existing delegate.
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			// Values other than Lua functions, such as a delegate pushed earlier from C#, are
			// converted with GetNetObject against System.Action.
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			// The closure captures this LuaFunction reference, so it outlives the current call.
			// Each time UIEventUtils invokes the Action, the Lua function is called with no
			// arguments.
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		// The Action built above is handed over here. From this point, when and how often it runs
		// is decided by UIEventUtils.
		CALTAVIA.Unity.UIEventUtils.OnClick(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// OnClick dispatcher with four overloads: the target is a Component or a GameObject, and the
	/// callback is a LuaFunction or an Action. Both LuaFunction branches are tested before either
	/// Action branch. So when CheckTypes accepts argument 2 as a LuaFunction, the Lua function is
	/// passed unwrapped and the wrapping code in the Action branches is not reached.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnClick(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			// ToLuaFunction converts argument 2 after CheckTypes has matched it, while the direct
			// wrappers use GetLuaFunction for the same position.
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnClick(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnClick(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Action)))
		{
			// Component plus Action branch. It is reached only when neither LuaFunction test
			// matched.
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// Inside dispatchers, a callback that is not a Lua function is read with
				// GetLuaObject and cast, whereas the direct wrappers use GetNetObject with the
				// delegate type.
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnClick(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Action)))
		{
			// GameObject plus Action branch, tested last. It builds the same parameterless wrapper
			// as the Component branch above.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnClick(arg0, arg1);
			return 0;
		}
		else
		{
			// Reached for any count other than 2, or when none of the four type combinations
			// matches.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.OnClick");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for OnClick(GameObject, Action), using the same callback conversion as
	/// OnClick__Component_Action.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnClick__GameObject_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnClick(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Passes the Lua function itself to the LuaFunction overload, with no C# delegate around it.
	/// This wrapper does not decide when the function runs or what it receives.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnClick__Component_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnClick(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// GameObject counterpart of OnClick__Component_LuaFunction. GetLuaFunction reads argument 2
	/// directly, without inspecting lua_type first.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnClick__GameObject_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnClick(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for OnSubmit(GameObject, Action). A Lua function is wrapped as a
	/// parameterless Action, and any other value is converted with GetNetObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSubmit__GameObject_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action arg1 = null;
		// Checking the raw type at index 2 is what allows both script functions and existing
		// delegates to be accepted at the same argument position.
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnSubmit(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// OnSubmit dispatcher with two Action overloads, Component tested first. There is no
	/// LuaFunction branch, so a Lua function that passes the check reaches UIEventUtils only inside
	/// a wrapping Action.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSubmit(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Action)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnSubmit(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Action)))
		{
			// GameObject target branch. It runs only if argument 1 did not pass the Component
			// check above.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnSubmit(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised for any count other than 2, or when neither target type matches.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.OnSubmit");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for OnSubmit(Component, Action), the Component form of
	/// OnSubmit__GameObject_Action.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSubmit__Component_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnSubmit(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds OnPress on an array of components with one parameterless callback.
	/// GetArrayObject&lt;Component&gt; reads argument 1 as a Component[], and a single delegate is
	/// built and passed together with the whole array.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPress__ComponentArray_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// An array read is used here instead of GetUnityObject because argument 1 is a Lua-side
		// collection rather than a single Unity object.
		UnityEngine.Component[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Component>(L, 1);
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// OnPress dispatcher with seven branches, tested in this order: Action&lt;bool&gt; on
	/// Component, then on GameObject; LuaFunction on GameObject, then on Component; then the
	/// parameterless Action on Component[], Component and GameObject. Because the
	/// Action&lt;bool&gt; branches come first, a callback that CheckTypes accepts as
	/// Action&lt;bool&gt; is bound there and receives the bool, even if it would also pass one of
	/// the later checks.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPress(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Action<bool>)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action<bool> arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<bool>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The wrapper forwards the bool to Lua. BeginPCall returns the current stack top,
				// the value is pushed, PCall runs the function with 1 argument, and EndPCall(top)
				// restores the stack to the recorded top. The count given to PCall must equal the
				// number of values pushed.
				arg1 = new System.Action<bool>((param0) =>
				{
					int top = func.BeginPCall();
					// L is the state of the call that registered the handler. The closure captures
					// it and pushes onto it every time the press event fires.
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Action<bool>)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action<bool> arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<bool>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action<bool>((param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			// GameObject plus LuaFunction branch. It is reached only if argument 2 did not pass
			// either Action<bool> check.
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component[]), typeof(System.Action)))
		{
			// The Component[] branch sits before the single Component and GameObject Action
			// branches. An array argument is therefore matched here before a single-object test is
			// tried.
			UnityEngine.Component[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Component>(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// This wrapper and the two below take no parameters, so a Lua function bound
				// through them is called without the bool that the Action<bool> branches deliver.
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Action)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Action)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised when the count is not 2 or none of the seven combinations matches.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.OnPress");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for OnHardPress(GameObject, Action). The callback is parameterless whether it
	/// arrives as a Lua function or as an existing delegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnHardPress__GameObject_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnHardPress(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// OnHardPress dispatcher with two Action overloads, Component tested before GameObject. Unlike
	/// OnPress, it has no bool-taking and no LuaFunction variant, so a Lua function that passes the
	/// check is wrapped as a parameterless Action.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnHardPress(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Action)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnHardPress(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Action)))
		{
			// GameObject target branch, with the same wrapping as the Component branch above.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnHardPress(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised for any count other than 2, or when neither target type matches.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.OnHardPress");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for OnHardPress(Component, Action).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnHardPress__Component_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnHardPress(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds OnSelect(Component, Action&lt;GameObject, bool&gt;); the _2 suffix marks the
	/// two-parameter delegate. The select callback receives a GameObject and a bool.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSelect__Component_Action_2(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		System.Action<UnityEngine.GameObject, bool> arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<UnityEngine.GameObject, bool>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.GameObject, bool>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Both event values are pushed in parameter order, so the Lua function is called as
			// f(go, flag). PCall is given 2 to match the two pushes.
			arg1 = new System.Action<UnityEngine.GameObject, bool>((param0, param1) =>
			{
				int top = func.BeginPCall();
				// The cast makes C# choose the UnityEngine.Object overload of Push for the
				// GameObject at compile time.
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnSelect(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// OnSelect dispatcher. GameObject is tested before Component here, the reverse of the OnSubmit
	/// and OnHardPress dispatchers. Both branches build the same two-argument wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSelect(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Action<UnityEngine.GameObject, bool>)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action<UnityEngine.GameObject, bool> arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<UnityEngine.GameObject, bool>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The same two-value wrapper as in the direct bindings: it records the top, pushes
				// the GameObject and then the bool, and calls with 2 arguments.
				arg1 = new System.Action<UnityEngine.GameObject, bool>((param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnSelect(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Action<UnityEngine.GameObject, bool>)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action<UnityEngine.GameObject, bool> arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<UnityEngine.GameObject, bool>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action<UnityEngine.GameObject, bool>((param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnSelect(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised for any count other than 2, or when neither target type matches together with
			// the two-parameter delegate type.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.OnSelect");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for OnSelect(GameObject, Action&lt;GameObject, bool&gt;). It differs from the
	/// Component form only in how argument 1 is read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSelect__GameObject_Action_2(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action<UnityEngine.GameObject, bool> arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<UnityEngine.GameObject, bool>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.GameObject, bool>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action<UnityEngine.GameObject, bool>((param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnSelect(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Parameterless-Action form of OnPress for a Component. Compare OnPress__Component_Action_1,
	/// which delivers the press bool to the callback.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPress__Component_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Parameterless-Action form of OnPress for a GameObject. A Lua function bound here is called
	/// with no arguments.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPress__GameObject_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Passes the Lua function unwrapped to the Component plus LuaFunction overload of OnPress.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPress__Component_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for OnRelease(Component, Action) with the usual split between a Lua function
	/// and an existing delegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnRelease__Component_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnRelease(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// OnRelease dispatcher, tested in this order: GameObject plus LuaFunction, GameObject plus
	/// Action, Component plus Action, Component plus LuaFunction. For a Component target the Action
	/// branch comes before the LuaFunction branch, the opposite of the GameObject order. So a Lua
	/// function on a Component goes to the Action branch whenever CheckTypes accepts it there.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnRelease(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnRelease(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Action)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnRelease(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Action)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnRelease(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(LuaInterface.LuaFunction)))
		{
			// Component plus LuaFunction branch. It is reached only when argument 2 failed the
			// Component plus Action check just above.
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnRelease(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised for any count other than 2, or when none of the four combinations matches.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.OnRelease");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for OnRelease(Component, LuaFunction). This is the way to reach that overload
	/// without depending on the dispatcher's branch order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnRelease__Component_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnRelease(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for OnRelease(GameObject, LuaFunction).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnRelease__GameObject_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnRelease(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for OnRelease(GameObject, Action).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnRelease__GameObject_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnRelease(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds OnPress(Component, Action&lt;bool&gt;). A Lua function is wrapped so that it receives
	/// the bool that UIEventUtils passes to the delegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPress__Component_Action_1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		System.Action<bool> arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<bool>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<bool>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Worked example: if UIEventUtils invokes the delegate with true, the wrapper pushes
			// true, PCall runs the function with one argument, and Lua sees f(true). EndPCall then
			// returns the stack to the saved top.
			arg1 = new System.Action<bool>((param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// GameObject form of OnPress with an Action&lt;bool&gt; callback, using the same one-argument
	/// wrapper as the Component form.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPress__GameObject_Action_1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action<bool> arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<bool>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<bool>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action<bool>((param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Passes the Lua function unwrapped to the GameObject plus LuaFunction overload of OnPress.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPress__GameObject_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnPress(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds OnDrag(GameObject, Action&lt;Vector2&gt;). The drag callback receives one
	/// UnityEngine.Vector2 value per invocation.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag__GameObject_Action_1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action<UnityEngine.Vector2> arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.Vector2>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// The Vector2 is pushed as the only argument, and PCall(top, 1) matches that single
			// push.
			arg1 = new System.Action<UnityEngine.Vector2>((param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnDrag(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// OnDrag dispatcher. The Component branches are tested before the GameObject branches, and for
	/// each target the Action&lt;Vector2&gt; check comes before the LuaFunction check. So a Lua
	/// function that passes the Action&lt;Vector2&gt; check is wrapped and receives the Vector2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Action<UnityEngine.Vector2>)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action<UnityEngine.Vector2> arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<UnityEngine.Vector2>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action<UnityEngine.Vector2>((param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnDrag(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			// Component plus LuaFunction branch. It is reached only if the Action<Vector2> check
			// on the same target failed.
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnDrag(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Action<UnityEngine.Vector2>)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action<UnityEngine.Vector2> arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<UnityEngine.Vector2>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action<UnityEngine.Vector2>((param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnDrag(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnDrag(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised for any count other than 2, or when none of the four combinations matches.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.OnDrag");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for OnDrag(GameObject, LuaFunction); the function is passed unwrapped.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag__GameObject_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnDrag(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for OnDrag(Component, Action&lt;Vector2&gt;), with the same
	/// Vector2-forwarding wrapper as the GameObject form.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag__Component_Action_1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		System.Action<UnityEngine.Vector2> arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.Vector2>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action<UnityEngine.Vector2>((param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnDrag(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for OnDrag(Component, LuaFunction).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag__Component_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnDrag(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds OnDrop(Component, Action&lt;GameObject&gt;). The drop callback receives one
	/// GameObject, which is pushed through the UnityEngine.Object overload of Push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrop__Component_Action_1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		System.Action<UnityEngine.GameObject> arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Same one-argument wrapper pattern as for drag, but the value is a GameObject. The
			// cast at the push selects the overload used for Unity objects.
			arg1 = new System.Action<UnityEngine.GameObject>((param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnDrop(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// OnDrop dispatcher. Both LuaFunction branches are tested before both Action&lt;GameObject&gt;
	/// branches, and Component comes before GameObject within each pair.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrop(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnDrop(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			CALTAVIA.Unity.UIEventUtils.OnDrop(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Action<UnityEngine.GameObject>)))
		{
			// Component plus Action<GameObject> branch. It is reached only when argument 2 did not
			// pass either LuaFunction check.
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action<UnityEngine.GameObject> arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action<UnityEngine.GameObject>((param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnDrop(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Action<UnityEngine.GameObject>)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Action<UnityEngine.GameObject> arg1 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg1 = new System.Action<UnityEngine.GameObject>((param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnDrop(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised for any count other than 2, or when none of the four combinations matches.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.OnDrop");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for OnDrop(GameObject, Action&lt;GameObject&gt;).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrop__GameObject_Action_1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action<UnityEngine.GameObject> arg1 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = new System.Action<UnityEngine.GameObject>((param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnDrop(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for OnDrop(Component, LuaFunction); the function is handed over unwrapped.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrop__Component_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnDrop(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for OnDrop(GameObject, LuaFunction).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrop__GameObject_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIEventUtils.OnDrop(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds OnAccessLimitedClick(Component, ModuleName, Action), which takes three arguments. The
	/// callback is at index 3 rather than 2, so the type test and the function read both use index
	/// 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnAccessLimitedClick__Component_ModuleName_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		// Argument 2 is read as a number and cast to the ModuleName enum. An enum cast does not
		// limit the value to declared members, so a Lua value of 3 becomes (ModuleName)3 whether
		// or not any member has that value.
		CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
		System.Action arg2 = null;
		// Index 3 is where the callback sits in this three-argument form. Using 2 would test the
		// module number instead.
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 3);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg2 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg2 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnAccessLimitedClick(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// OnAccessLimitedClick dispatcher, tested in this order: GameObject plus LuaFunction,
	/// GameObject plus Action, Component plus Action. There is no Component plus LuaFunction
	/// overload, so with a Component target a Lua function can reach only the Component Action
	/// branch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnAccessLimitedClick(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// CheckTypes is given typeof(ModuleName) for argument 2, but the value is still read with
		// GetNumber, so the enum arrives from Lua as a number.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(CALTAVIA.ModuleName), typeof(LuaInterface.LuaFunction)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
			LuaInterface.LuaFunction arg2 = LuaScriptMgr.ToLuaFunction(L, 3);
			CALTAVIA.Unity.UIEventUtils.OnAccessLimitedClick(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(CALTAVIA.ModuleName), typeof(System.Action)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
			System.Action arg2 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (System.Action)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg2 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnAccessLimitedClick(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(CALTAVIA.ModuleName), typeof(System.Action)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
			System.Action arg2 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (System.Action)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg2 = new System.Action(() =>
				{
					func.Call();
				});
			}

			CALTAVIA.Unity.UIEventUtils.OnAccessLimitedClick(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Raised for any count other than 3, or when none of the three combinations matches.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.OnAccessLimitedClick");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for OnAccessLimitedClick(GameObject, ModuleName, Action), using the same
	/// number-to-enum cast and index-3 callback handling as the Component form.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnAccessLimitedClick__GameObject_ModuleName_Action(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
		System.Action arg2 = null;
		LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 3);

		if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg2 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg2 = new System.Action(() =>
			{
				func.Call();
			});
		}

		CALTAVIA.Unity.UIEventUtils.OnAccessLimitedClick(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Direct binding for OnAccessLimitedClick(GameObject, ModuleName, LuaFunction). The function
	/// at index 3 is passed unwrapped.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnAccessLimitedClick__GameObject_ModuleName_LuaFunction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
		LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		CALTAVIA.Unity.UIEventUtils.OnAccessLimitedClick(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Direct binding for SetColliderEnabled(Component, bool). The flag is read with GetBoolean,
	/// whereas the dispatcher uses lua_toboolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetColliderEnabled__Component_Boolean(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIEventUtils.SetColliderEnabled(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// SetColliderEnabled dispatcher, with GameObject tested before Component.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetColliderEnabled(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(bool)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			// lua_toboolean applies Lua truthiness, where only nil and false give false; here it
			// runs only after CheckTypes has accepted argument 2 as bool.
			bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIEventUtils.SetColliderEnabled(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(bool)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIEventUtils.SetColliderEnabled(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised for any count other than 2, or when neither target type matches together with
			// bool.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.SetColliderEnabled");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for SetColliderEnabled(GameObject, bool).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetColliderEnabled__GameObject_Boolean(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIEventUtils.SetColliderEnabled(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct binding for EnableCollider(Component).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EnableCollider__Component(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		CALTAVIA.Unity.UIEventUtils.EnableCollider(arg0);
		return 0;
	}

	/// <summary>
	/// EnableCollider dispatcher, with GameObject tested before Component and exactly one argument
	/// required.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EnableCollider(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.UIEventUtils.EnableCollider(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.UIEventUtils.EnableCollider(arg0);
			return 0;
		}
		else
		{
			// Raised for no arguments, more than one, or a value that neither check accepts.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.EnableCollider");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for EnableCollider(GameObject).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EnableCollider__GameObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.UIEventUtils.EnableCollider(arg0);
		return 0;
	}

	/// <summary>
	/// Direct binding for DisableCollider(Component).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DisableCollider__Component(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		CALTAVIA.Unity.UIEventUtils.DisableCollider(arg0);
		return 0;
	}

	/// <summary>
	/// DisableCollider dispatcher, the mirror of EnableCollider: one argument, GameObject tested
	/// first, then Component.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DisableCollider(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.UIEventUtils.DisableCollider(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Unity.UIEventUtils.DisableCollider(arg0);
			return 0;
		}
		else
		{
			// Raised for no arguments, more than one, or a value that neither check accepts.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIEventUtils.DisableCollider");
			return 0;
		}
	}

	/// <summary>
	/// Direct binding for DisableCollider(GameObject).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DisableCollider__GameObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Unity.UIEventUtils.DisableCollider(arg0);
		return 0;
	}

	/// <summary>
	/// Cached System.Type returned by GetClassType. It names the same type that Register passes to
	/// RegisterLib.
	/// </summary>
	private static System.Type classType = typeof(CALTAVIA.Unity.UIEventUtils);
}
