/*
 * Binds CALTAVIA.Bean<CALTAVIA.Game.HomeLandSceneMan> into Lua as the global table
 * FF_Bean_FF_Game_HomeLandSceneMan. Register must run on a Lua state first. After that, each
 * callback reads its arguments from the Lua stack and returns the count of values it pushed.
 */
using System;
using LuaInterface;

public class FF_Bean_FF_Game_HomeLandSceneManWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("CreateInstance", CreateInstance),
            new LuaMethod("OnInit", OnInit),
            new LuaMethod("New", _CreateFF_Bean_FF_Game_HomeLandSceneMan),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Instance has a getter but a null setter, so scripts can read it but not assign it.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "FF_Bean_FF_Game_HomeLandSceneMan", typeof(CALTAVIA.Bean<CALTAVIA.Game.HomeLandSceneMan>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Bean_FF_Game_HomeLandSceneMan(IntPtr L)
    {
        // luaL_error raises a Lua error and does not return, so New always fails and the return 0
        // only fills the signature.
        LuaDLL.luaL_error(L, "FF.Bean<FF.Game.HomeLandSceneMan> class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        LuaScriptMgr.PushObject(L, CALTAVIA.Bean<CALTAVIA.Game.HomeLandSceneMan>.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateInstance(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        CALTAVIA.Game.HomeLandSceneMan o = CALTAVIA.Bean<CALTAVIA.Game.HomeLandSceneMan>.CreateInstance();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        // A colon call puts the receiver in slot 1, which is why exactly one argument is required.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Bean<CALTAVIA.Game.HomeLandSceneMan> obj = (CALTAVIA.Bean<CALTAVIA.Game.HomeLandSceneMan>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Bean<FF.Game.HomeLandSceneMan>");
        obj.OnInit();
        return 0;
    }

    static Type classType = typeof(CALTAVIA.Bean<CALTAVIA.Game.HomeLandSceneMan>);
}
