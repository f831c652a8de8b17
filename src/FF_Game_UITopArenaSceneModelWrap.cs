/*
 * Exposes the arena scene model type to Lua scripts. Register builds a table of method callbacks
 * and a table of field callbacks and hands both to LuaScriptMgr.RegisterLib under the Lua name
 * "FF.Game.UITopArenaSceneModel". Each callback reads its arguments from the Lua stack, converts
 * them to .NET or Unity types, calls the model's member, and returns how many values it pushed
 * back. Getters and setters for the per-object fields take the target object from stack slot 1.
 * The static fields ignore that slot. SetPlayer picks an overload by argument count, while the two
 * suffixed names let a script call one overload directly.
 */
using System;
using LuaInterface;

public class FF_Game_UITopArenaSceneModelWrap
{
    public static void Register(System.IntPtr L)
    {
        // Each entry maps a Lua-visible name to a callback. "New" maps to a callback that always
        // raises an error, so scripts cannot construct the model. "__eq" is the Lua equality
        // metamethod, so == between two model values runs Lua_Eq.
        LuaMethod[] regs =
        {
            new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
            new LuaMethod("LoadScene", LoadScene),
            new LuaMethod("UnloadScene", UnloadScene),
            new LuaMethod("SetOnlyOnePlayer", SetOnlyOnePlayer),
            new LuaMethod("SetPlayer", SetPlayer),
            new LuaMethod("SetPlayer__GSimpleRoleInfo_GSimpleHero_Int32", SetPlayer__GSimpleRoleInfo_GSimpleHero_Int32),
            new LuaMethod("SetPlayer__DataHero_Int32", SetPlayer__DataHero_Int32),
            new LuaMethod("New", _CreateFF_Game_UITopArenaSceneModel),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Each field pairs a getter with a setter. Instance and modelGameObject are static members
        // of the model, and cameraPosition and playerPoses belong to each object.
        LuaField[] fields =
        {
            new LuaField("cameraPosition", get_cameraPosition, set_cameraPosition),
            new LuaField("playerPoses", get_playerPoses, set_playerPoses),
            new LuaField("Instance", get_Instance, set_Instance),
            new LuaField("modelGameObject", get_modelGameObject, set_modelGameObject),
        };

        // MonoBehaviour is passed as the base type registered alongside the class.
        LuaScriptMgr.RegisterLib(L, "FF.Game.UITopArenaSceneModel", typeof(CALTAVIA.Game.UITopArenaSceneModel), regs, fields, typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_UITopArenaSceneModel(IntPtr L)
    {
        // luaL_error raises a Lua error and does not return to its caller, so the return below is
        // not reached.
        LuaDLL.luaL_error(L, "FF.Game.UITopArenaSceneModel class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the cached classType, and returning 1 tells Lua the call produced one result.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cameraPosition(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.UITopArenaSceneModel obj = (CALTAVIA.Game.UITopArenaSceneModel)o;

        // obj is null when slot 1 holds nil, and NilTargetError reports that under the field's
        // name.
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "cameraPosition");

        LuaScriptMgr.Push(L, obj.cameraPosition);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_playerPoses(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.UITopArenaSceneModel obj = (CALTAVIA.Game.UITopArenaSceneModel)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "playerPoses");

        // PushArray hands the Transform array to Lua as an array rather than as a single object.
        LuaScriptMgr.PushArray(L, obj.playerPoses);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        // The field is static, so the target in slot 1 is not read.
        LuaScriptMgr.Push(L, CALTAVIA.Game.UITopArenaSceneModel.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_modelGameObject(IntPtr L)
    {
        LuaScriptMgr.Push(L, CALTAVIA.Game.UITopArenaSceneModel.modelGameObject);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_cameraPosition(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.UITopArenaSceneModel obj = (CALTAVIA.Game.UITopArenaSceneModel)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "cameraPosition");

        // For a field assignment Lua passes the object, the key and the value, so the new value
        // sits at slot 3. GetUnityObject converts it to a Transform.
        obj.cameraPosition = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_playerPoses(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.UITopArenaSceneModel obj = (CALTAVIA.Game.UITopArenaSceneModel)o;

        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "playerPoses");

        // GetArrayObject converts the Lua value at slot 3 into a Transform array, which replaces
        // the previous array.
        obj.playerPoses = LuaScriptMgr.GetArrayObject<UnityEngine.Transform>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Instance(IntPtr L)
    {
        // Even with no target object, the value is read from slot 3, keeping the same stack layout
        // as the instance setters.
        CALTAVIA.Game.UITopArenaSceneModel.Instance = (CALTAVIA.Game.UITopArenaSceneModel)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UITopArenaSceneModel));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_modelGameObject(IntPtr L)
    {
        CALTAVIA.Game.UITopArenaSceneModel.modelGameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PreloadBeforeShow(IntPtr L)
    {
        // Exactly one argument is accepted, and any other count is rejected before conversion.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The list of bundle load operations is fetched as a plain .NET object and passed to the
        // model as it is.
        System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
        CALTAVIA.Game.UITopArenaSceneModel.PreloadBeforeShow(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadScene(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The window is read as a Unity object of type GUIWindow.
        CALTAVIA.Unity.GUIWindow arg0 = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIWindow));
        CALTAVIA.Game.UITopArenaSceneModel.LoadScene(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnloadScene(IntPtr L)
    {
        // UnloadScene takes no arguments, so any argument passed from Lua is rejected.
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.UITopArenaSceneModel.UnloadScene();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetOnlyOnePlayer(IntPtr L)
    {
        // Both arguments are .NET objects, read in order as the role info and then the hero.
        LuaScriptMgr.CheckArgsCount(L, 2);
        LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GSimpleRoleInfo));
        LANRAREL.Realm.GSimpleHero arg1 = (LANRAREL.Realm.GSimpleHero)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GSimpleHero));
        CALTAVIA.Game.UITopArenaSceneModel.SetOnlyOnePlayer(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetPlayer__GSimpleRoleInfo_GSimpleHero_Int32(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GSimpleRoleInfo));
        LANRAREL.Realm.GSimpleHero arg1 = (LANRAREL.Realm.GSimpleHero)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GSimpleHero));
        // GetNumber returns a Lua number, and the cast truncates it toward zero, so 2.7 becomes
        // slot index 2.
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
        CALTAVIA.Game.UITopArenaSceneModel.SetPlayer(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetPlayer(IntPtr L)
    {
        // The stack height is the argument count. For example, SetPlayer(hero, 1) gives 2 and
        // takes the DataHero branch, while three arguments take the role-info branch.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            CALTAVIA.Game.UITopArenaSceneModel.SetPlayer(arg0, arg1);
            return 0;
        }
        else if (count == 3)
        {
            LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GSimpleRoleInfo));
            LANRAREL.Realm.GSimpleHero arg1 = (LANRAREL.Realm.GSimpleHero)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GSimpleHero));
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
            CALTAVIA.Game.UITopArenaSceneModel.SetPlayer(arg0, arg1, arg2);
            return 0;
        }
        else
        {
            // Any count other than 2 or 3 ends here with a Lua error.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UITopArenaSceneModel.SetPlayer");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetPlayer__DataHero_Int32(IntPtr L)
    {
        // This matches the two-argument branch of SetPlayer, but the count is checked up front.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.Game.UITopArenaSceneModel.SetPlayer(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // A value that is not a Unity object becomes null through the "as" cast.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // This uses UnityEngine.Object's == operator, under which a destroyed object equals null.
        // Two values that are both null after conversion compare true.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// The type is cached once, so GetClassType can push it without looking it up again.
    /// </summary>
    static System.Type classType = typeof(CALTAVIA.Game.UITopArenaSceneModel);
}
