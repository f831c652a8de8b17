/// <summary>
/// Exposes the UI manager CALTAVIA.Unity.UIMan to Lua scripts through static callbacks. Register
/// builds name-to-callback tables for methods and fields and publishes them under "FF.Unity.UIMan".
/// Each callback reads arguments from the Lua stack, converts them to .NET values, calls the
/// matching UIMan member and pushes any results back. The int it returns is the number of results
/// pushed. Instance callbacks take the manager from slot 1, so their own arguments start at slot 2.
/// NavigateShow and NavigateHide have dispatchers that choose an overload at run time by slot count
/// and CheckTypes, and also have one registration per overload that binds a signature directly. The
/// only state kept here is the cached classType.
/// </summary>
public class EvdeDor_UIManWrap
{
    /// <summary>
    /// Must run against a Lua state before any script can reach the manager. It fills the method
    /// and field tables and passes both to LuaScriptMgr.RegisterLib. RegisterLib receives
    /// CALTAVIA.Unity.UIMan as the wrapped type and CALTAVIA.Bean&lt;UIMan&gt; as the base type.
    /// </summary>
    public static void Register(System.IntPtr L) {
        // Each entry pairs a Lua-visible name with a static callback. NavigateShow and
        // NavigateHide appear once as a dispatching callback that probes the arguments. They
        // appear again once per overload, under a name that spells out the parameter types, so a
        // script that knows its signature skips the probing. "New" maps to the constructor
        // callback, not to a UIMan method.
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("SetRoot", new LuaInterface.LuaCSFunction(SetRoot)),
            new LuaMethod("GetRoot", new LuaInterface.LuaCSFunction(GetRoot)),
            new LuaMethod("SetIPhoneXSimulatorVisible", new LuaInterface.LuaCSFunction(SetIPhoneXSimulatorVisible)),
            new LuaMethod("GetIPhoneXSimulatorVisible", new LuaInterface.LuaCSFunction(GetIPhoneXSimulatorVisible)),
            new LuaMethod("InitWithBootConfig", new LuaInterface.LuaCSFunction(InitWithBootConfig)),
            new LuaMethod("Init", new LuaInterface.LuaCSFunction(Init)),
            new LuaMethod("OnUserLogout", new LuaInterface.LuaCSFunction(OnUserLogout)),
            new LuaMethod("DestroyResourceResidue", new LuaInterface.LuaCSFunction(DestroyResourceResidue)),
            new LuaMethod("CreateNodeListener", new LuaInterface.LuaCSFunction(CreateNodeListener)),
            new LuaMethod("NavigateShow", new LuaInterface.LuaCSFunction(NavigateShow)),
            new LuaMethod("NavigateHide", new LuaInterface.LuaCSFunction(NavigateHide)),
            new LuaMethod("NavigateHideAll", new LuaInterface.LuaCSFunction(NavigateHideAll)),
            new LuaMethod("NavigateShowOrUpdate", new LuaInterface.LuaCSFunction(NavigateShowOrUpdate)),
            new LuaMethod("EndShowOrUpdate", new LuaInterface.LuaCSFunction(EndShowOrUpdate)),
            new LuaMethod("HideWindowTemporarily", new LuaInterface.LuaCSFunction(HideWindowTemporarily)),
            new LuaMethod("UpdateCmd", new LuaInterface.LuaCSFunction(UpdateCmd)),
            new LuaMethod("GetWindow", new LuaInterface.LuaCSFunction(GetWindow)),
            new LuaMethod("GetConfCmd", new LuaInterface.LuaCSFunction(GetConfCmd)),
            new LuaMethod("GetConfWindow", new LuaInterface.LuaCSFunction(GetConfWindow)),
            new LuaMethod("GetCmdActivity", new LuaInterface.LuaCSFunction(GetCmdActivity)),
            new LuaMethod("Tick", new LuaInterface.LuaCSFunction(Tick)),
            new LuaMethod("ResetLockBack", new LuaInterface.LuaCSFunction(ResetLockBack)),
            new LuaMethod("ResetConsoleCollider", new LuaInterface.LuaCSFunction(ResetConsoleCollider)),
            new LuaMethod("SetupDarkenBack", new LuaInterface.LuaCSFunction(SetupDarkenBack)),
            new LuaMethod("SetUILocked", new LuaInterface.LuaCSFunction(SetUILocked)),
            new LuaMethod("SetConsoleLocked", new LuaInterface.LuaCSFunction(SetConsoleLocked)),
            new LuaMethod("DarkenScreen", new LuaInterface.LuaCSFunction(DarkenScreen)),
            new LuaMethod("DoSomethingWithLock", new LuaInterface.LuaCSFunction(DoSomethingWithLock)),
            new LuaMethod("ClearLoadingLock", new LuaInterface.LuaCSFunction(ClearLoadingLock)),
            new LuaMethod("NavigateShow__CmdBase_UINodeEventListener_Boolean_Vector3_Boolean", new LuaInterface.LuaCSFunction(NavigateShow__CmdBase_UINodeEventListener_Boolean_Vector3_Boolean)),
            new LuaMethod("NavigateShow__Int32_CmdBase_LuaTable_Boolean", new LuaInterface.LuaCSFunction(NavigateShow__Int32_CmdBase_LuaTable_Boolean)),
            new LuaMethod("NavigateShow__Int32_LuaTable_Boolean", new LuaInterface.LuaCSFunction(NavigateShow__Int32_LuaTable_Boolean)),
            new LuaMethod("NavigateShow__Int32_LuaTable_UINodeEventListener_Boolean", new LuaInterface.LuaCSFunction(NavigateShow__Int32_LuaTable_UINodeEventListener_Boolean)),
            new LuaMethod("NavigateShow__Int32_LuaTable_LuaTable_Boolean", new LuaInterface.LuaCSFunction(NavigateShow__Int32_LuaTable_LuaTable_Boolean)),
            new LuaMethod("NavigateHide__CmdID_Object_Boolean", new LuaInterface.LuaCSFunction(NavigateHide__CmdID_Object_Boolean)),
            new LuaMethod("NavigateHide__CmdBase_Object_Boolean", new LuaInterface.LuaCSFunction(NavigateHide__CmdBase_Object_Boolean)),
            new LuaMethod("NavigateHide__Int32_Object_Boolean", new LuaInterface.LuaCSFunction(NavigateHide__Int32_Object_Boolean)),
            new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateEvdeDor_UIMan)),
            new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
        };

        // Each field entry gives a getter and a setter callback. IsUILocked gets a null setter, so
        // scripts can read it but have no write path through this wrapper.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("architectureMan", new LuaInterface.LuaCSFunction(get_architectureMan), new LuaInterface.LuaCSFunction(set_architectureMan)),
            new LuaField("depthMan", new LuaInterface.LuaCSFunction(get_depthMan), new LuaInterface.LuaCSFunction(set_depthMan)),
            new LuaField("loadingMan", new LuaInterface.LuaCSFunction(get_loadingMan), new LuaInterface.LuaCSFunction(set_loadingMan)),
            new LuaField("animationMan", new LuaInterface.LuaCSFunction(get_animationMan), new LuaInterface.LuaCSFunction(set_animationMan)),
            new LuaField("IsUILocked", new LuaInterface.LuaCSFunction(get_IsUILocked), null),
            new LuaField("FpsVisible", new LuaInterface.LuaCSFunction(get_FpsVisible), new LuaInterface.LuaCSFunction(set_FpsVisible)),
            new LuaField("PerformanceVisible", new LuaInterface.LuaCSFunction(get_PerformanceVisible), new LuaInterface.LuaCSFunction(set_PerformanceVisible)),
        };

        LuaScriptMgr.RegisterLib(L, "FF.Unity.UIMan", typeof(CALTAVIA.Unity.UIMan), methods, fields, typeof(CALTAVIA.Bean<CALTAVIA.Unity.UIMan>));
    }

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateEvdeDor_UIMan(System.IntPtr L) {
        int count = LuaInterface.LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            CALTAVIA.Unity.UIMan obj = new CALTAVIA.Unity.UIMan();
            // PushObject hands the new instance to Lua as a reference. The 1 that follows tells
            // Lua one result was left on the stack, the same convention every callback in this
            // class follows.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIMan.New");
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetClassType(System.IntPtr L) {
        // Pushes the static classType field, which holds typeof(CALTAVIA.Unity.UIMan), so scripts
        // can get the .NET Type of the manager.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_architectureMan(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "architectureMan");
        // The sub-manager reference goes back as a .NET object through PushObject. The value-type
        // fields further down use the typed Push overloads instead.
        LuaScriptMgr.PushObject(L, obj.architectureMan);
        return 1;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_depthMan(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "depthMan");
        LuaScriptMgr.PushObject(L, obj.depthMan);
        return 1;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_loadingMan(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "loadingMan");
        LuaScriptMgr.PushObject(L, obj.loadingMan);
        return 1;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_animationMan(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "animationMan");
        LuaScriptMgr.PushObject(L, obj.animationMan);
        return 1;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsUILocked(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "IsUILocked");
        LuaScriptMgr.Push(L, obj.IsUILocked);
        return 1;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_FpsVisible(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "FpsVisible");
        LuaScriptMgr.Push(L, obj.FpsVisible);
        return 1;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_PerformanceVisible(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "PerformanceVisible");
        LuaScriptMgr.Push(L, obj.PerformanceVisible);
        return 1;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_architectureMan(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "architectureMan");
        obj.architectureMan = (CALTAVIA.Unity.UIArchitectureMan)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIArchitectureMan));
        return 0;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_depthMan(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "depthMan");
        obj.depthMan = (CALTAVIA.Unity.UIDepthMan)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIDepthMan));
        return 0;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_loadingMan(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "loadingMan");
        obj.loadingMan = (CALTAVIA.Unity.UILoadingMan)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UILoadingMan));
        return 0;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_animationMan(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "animationMan");
        obj.animationMan = (CALTAVIA.Unity.UIAnimationMan)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIAnimationMan));
        return 0;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_FpsVisible(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "FpsVisible");
        obj.FpsVisible = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_PerformanceVisible(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "PerformanceVisible");
        obj.PerformanceVisible = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetRoot(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.GUIRoot arg0 = (CALTAVIA.Unity.GUIRoot)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIRoot));
        CALTAVIA.Unity.UIMan.SetRoot(arg0);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetRoot(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Instance callbacks from here on fetch the manager from slot 1 with GetNetObjectSelf,
        // passing the registered library name. Because the self slot is counted, CheckArgsCount(L,
        // 1) means "no arguments besides the manager".
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.Unity.GUIRoot o = obj.GetRoot();
        // Casting to UnityEngine.Object makes the compiler pick the UnityEngine.Object overload of
        // Push for the root.
        LuaScriptMgr.Push(L, (UnityEngine.Object)o);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetIPhoneXSimulatorVisible(System.IntPtr L) {
        // Takes four slots: the manager, then three booleans in slots 2, 3 and 4, passed
        // positionally to SetIPhoneXSimulatorVisible in that order.
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.SetIPhoneXSimulatorVisible(arg0, arg1, arg2);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetIPhoneXSimulatorVisible(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        bool arg0;
        bool arg1;
        bool arg2;
        // The three out parameters come back to Lua as three separate results, pushed in parameter
        // order, so the first out value is the first result. The return of 3 matches the three
        // pushes.
        obj.GetIPhoneXSimulatorVisible(out arg0, out arg1, out arg2);
        LuaScriptMgr.Push(L, arg0);
        LuaScriptMgr.Push(L, arg1);
        LuaScriptMgr.Push(L, arg2);
        return 3;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int InitWithBootConfig(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        System.Action arg0 = null;
        // The Lua type of slot 2 decides how the System.Action is built. A Lua function is wrapped
        // in a closure. Any other value is converted as a .NET System.Action.
        LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

        if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
        {
            arg0 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
        }
        else
        {
            LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
            // The closure captures the LuaFunction, so the script function stays reachable for as
            // long as UIMan keeps this delegate.
            arg0 = () =>
            {
                // The Lua function is called with no arguments, and any values it returns are
                // discarded.
                func.Call();
            };
        }

        obj.InitWithBootConfig(arg0);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int Init(System.IntPtr L) {
        // Only the manager is passed. InitWithBootConfig is the variant that also takes an action.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        obj.Init();
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int OnUserLogout(System.IntPtr L) {
        // Like Init, DestroyResourceResidue, NavigateHideAll and the other single-slot callbacks,
        // this forwards straight to the same-named method on the manager in slot 1.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        obj.OnUserLogout();
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int DestroyResourceResidue(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        obj.DestroyResourceResidue();
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int CreateNodeListener(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
        CALTAVIA.Unity.UINodeEventListener o = obj.CreateNodeListener(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateShow__CmdBase_UINodeEventListener_Boolean_Vector3_Boolean(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 6);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.Unity.CmdBase arg0 = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.CmdBase));
        CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
        bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
        obj.NavigateShow(arg0, arg1, arg2, arg3, arg4);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateShow(System.IntPtr L) {
        int count = LuaInterface.LuaDLL.lua_gettop(L);

        if (count == 4)
        {
            CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
            // The number is cast to int, which drops any fraction. For example, an id of 12.9
            // arrives as 12 and -1.5 as -1. Every numeric id in this class is converted this way.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            LuaInterface.LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
            bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
            obj.NavigateShow(arg0, arg1, arg2);
            return 0;
        }
        else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIMan), typeof(int), typeof(LuaInterface.LuaTable), typeof(CALTAVIA.Unity.UINodeEventListener), typeof(bool)))
        {
            // Reached when slots 1 to 5 pass CheckTypes as (UIMan, int, LuaTable,
            // UINodeEventListener, bool). Branch order matters: the listener form is tried first,
            // then the table-table form, then the CmdBase form. A call whose arguments satisfy
            // more than one type list takes the earliest matching branch.
            CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
            System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
            LuaInterface.LuaTable arg1 = LuaScriptMgr.ToLuaTable(L, 3);
            // GetLuaObject fetches slot 4 without a target type. The direct cast relies on the
            // CheckTypes test that selected this branch.
            CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetLuaObject(L, 4);
            bool arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 5);
            obj.NavigateShow(arg0, arg1, arg2, arg3);
            return 0;
        }
        else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIMan), typeof(int), typeof(LuaInterface.LuaTable), typeof(LuaInterface.LuaTable), typeof(bool)))
        {
            // Covers five slots where slot 4 is a second Lua table instead of a listener. Both
            // tables go to the (int, LuaTable, LuaTable, bool) overload.
            CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
            System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
            LuaInterface.LuaTable arg1 = LuaScriptMgr.ToLuaTable(L, 3);
            LuaInterface.LuaTable arg2 = LuaScriptMgr.ToLuaTable(L, 4);
            bool arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 5);
            obj.NavigateShow(arg0, arg1, arg2, arg3);
            return 0;
        }
        else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIMan), typeof(int), typeof(CALTAVIA.Unity.CmdBase), typeof(LuaInterface.LuaTable), typeof(bool)))
        {
            // Here slot 3 carries a CmdBase instead of a table. This branch is tried only after
            // the two table-in-slot-3 forms fail their checks.
            CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
            System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
            CALTAVIA.Unity.CmdBase arg1 = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetLuaObject(L, 3);
            LuaInterface.LuaTable arg2 = LuaScriptMgr.ToLuaTable(L, 4);
            bool arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 5);
            obj.NavigateShow(arg0, arg1, arg2, arg3);
            return 0;
        }
        else if (count == 6)
        {
            // Six slots always select the (CmdBase, listener, bool, Vector3, bool) overload. No
            // type check is made, so mismatched slots are handled by the Get* conversion helpers
            // rather than by the error branch below.
            CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
            CALTAVIA.Unity.CmdBase arg0 = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.CmdBase));
            CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
            bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
            UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            obj.NavigateShow(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }
        else
        {
            // Ends here for any other slot count, and for a five-slot call that matches none of
            // the three type lists.
            LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIMan.NavigateShow");
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateShow__Int32_CmdBase_LuaTable_Boolean(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 5);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.Unity.CmdBase arg1 = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.CmdBase));
        LuaInterface.LuaTable arg2 = LuaScriptMgr.GetLuaTable(L, 4);
        bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
        obj.NavigateShow(arg0, arg1, arg2, arg3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateShow__Int32_LuaTable_Boolean(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaInterface.LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.NavigateShow(arg0, arg1, arg2);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateShow__Int32_LuaTable_UINodeEventListener_Boolean(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 5);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaInterface.LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
        CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.Unity.UINodeEventListener));
        bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
        obj.NavigateShow(arg0, arg1, arg2, arg3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateShow__Int32_LuaTable_LuaTable_Boolean(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 5);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaInterface.LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
        LuaInterface.LuaTable arg2 = LuaScriptMgr.GetLuaTable(L, 4);
        bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
        obj.NavigateShow(arg0, arg1, arg2, arg3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateHide__CmdID_Object_Boolean(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)LuaScriptMgr.GetNumber(L, 2);
        // GetVarObject accepts any Lua value in slot 3 and passes it on as a plain object, so the
        // third parameter is not restricted to one type.
        object arg1 = LuaScriptMgr.GetVarObject(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.NavigateHide(arg0, arg1, arg2);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateHide(System.IntPtr L) {
        int count = LuaInterface.LuaDLL.lua_gettop(L);

        if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIMan), typeof(int), typeof(object), typeof(bool)))
        {
            CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
            System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
            object arg1 = LuaScriptMgr.GetVarObject(L, 3);
            bool arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
            obj.NavigateHide(arg0, arg1, arg2);
            return 0;
        }
        else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIMan), typeof(CALTAVIA.Unity.CmdBase), typeof(object), typeof(bool)))
        {
            CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
            // The direct cast on GetLuaObject relies on the CmdBase check that selected this
            // branch.
            CALTAVIA.Unity.CmdBase arg0 = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetLuaObject(L, 2);
            object arg1 = LuaScriptMgr.GetVarObject(L, 3);
            bool arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
            obj.NavigateHide(arg0, arg1, arg2);
            return 0;
        }
        else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.UIMan), typeof(CALTAVIA.CmdID), typeof(object), typeof(bool)))
        {
            CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
            CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)LuaScriptMgr.GetNumber(L, 2);
            object arg1 = LuaScriptMgr.GetVarObject(L, 3);
            bool arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
            obj.NavigateHide(arg0, arg1, arg2);
            return 0;
        }
        else
        {
            // Raised for a four-slot call whose slot 2 fits none of the three types, and for any
            // other slot count.
            LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIMan.NavigateHide");
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateHide__CmdBase_Object_Boolean(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.Unity.CmdBase arg0 = (CALTAVIA.Unity.CmdBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.CmdBase));
        object arg1 = LuaScriptMgr.GetVarObject(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.NavigateHide(arg0, arg1, arg2);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateHide__Int32_Object_Boolean(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        object arg1 = LuaScriptMgr.GetVarObject(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.NavigateHide(arg0, arg1, arg2);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateHideAll(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        obj.NavigateHideAll();
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int NavigateShowOrUpdate(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 6);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaInterface.LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
        LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
        LuaInterface.LuaTable arg3 = LuaScriptMgr.GetLuaTable(L, 5);
        bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
        obj.NavigateShowOrUpdate(arg0, arg1, arg2, arg3, arg4);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int EndShowOrUpdate(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)LuaScriptMgr.GetNumber(L, 2);
        obj.EndShowOrUpdate(arg0);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int HideWindowTemporarily(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)LuaScriptMgr.GetNumber(L, 2);
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        System.IDisposable o = obj.HideWindowTemporarily(arg0, arg1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int UpdateCmd(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
        obj.UpdateCmd(arg0, arg1);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetWindow(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.WindowID arg0 = (CALTAVIA.WindowID)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.Unity.GUIWindow o = obj.GetWindow(arg0);
        LuaScriptMgr.Push(L, (UnityEngine.Object)o);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetConfCmd(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.ConfCmd o = obj.GetConfCmd(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetConfWindow(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.WindowID arg0 = (CALTAVIA.WindowID)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.ConfWindow o = obj.GetConfWindow(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetCmdActivity(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)LuaScriptMgr.GetNumber(L, 2);
        bool o = obj.GetCmdActivity(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int Tick(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        obj.Tick();
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int ResetLockBack(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.ResetLockBack(arg0, arg1);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int ResetConsoleCollider(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The single numeric argument is cast to int before ResetConsoleCollider receives it.
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.ResetConsoleCollider(arg0);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetupDarkenBack(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        obj.SetupDarkenBack();
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetUILocked(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        string arg1 = LuaScriptMgr.GetLuaString(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.SetUILocked(arg0, arg1, arg2);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetConsoleLocked(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.SetConsoleLocked(arg0);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int DarkenScreen(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.DarkenScreen(arg0);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int DoSomethingWithLock(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        CALTAVIA.Unity.UIWaitingLock.Reason arg0 = (CALTAVIA.Unity.UIWaitingLock.Reason)LuaScriptMgr.GetNumber(L, 2);
        System.Action arg1 = null;
        LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

        if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
        {
            arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
        }
        else
        {
            LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            // As in InitWithBootConfig, the closure keeps the captured LuaFunction alive and calls
            // it with no arguments, ignoring any results.
            arg1 = () =>
            {
                func.Call();
            };
        }

        obj.DoSomethingWithLock(arg0, arg1);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int ClearLoadingLock(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.UIMan obj = (CALTAVIA.Unity.UIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.UIMan");
        obj.ClearLoadingLock();
        return 0;
    }

    /// <summary>
    /// Type cached for GetClassType. It is set once by this initializer, and nothing in this class
    /// assigns it again.
    /// </summary>
    static System.Type classType = typeof(CALTAVIA.Unity.UIMan);
}
