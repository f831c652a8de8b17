/*
 * Registers AnimationBase<float> with Lua and names AnimationBaseIntermediate<float> as its base
 * type. Its ResetToOriginalValue, New and GetClassType mirror the Vector2 wrapper, but every cast
 * targets the float specialisation.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes AnimationBase&lt;float&gt; under the flat name EvdeDor_AnimationBase_float; it adds
/// only ResetToOriginalValue on top of its parent.
/// </summary>
public class EvdeDor_AnimationBase_floatWrap
{
    static Type classType = typeof(CALTAVIA.Unity.AnimationBase<float>);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("ResetToOriginalValue", ResetToOriginalValue),
            new LuaMethod("New", _CreateEvdeDor_AnimationBase_float),
            new LuaMethod("GetClassType", GetClassType),
        };

        // The empty array means this registration adds no fields of its own.
        LuaField[] fields = new LuaField[]
        {
        };

        LuaScriptMgr.RegisterLib(L, "EvdeDor_AnimationBase_float", typeof(CALTAVIA.Unity.AnimationBase<float>), regs, fields, typeof(CALTAVIA.Unity.AnimationBaseIntermediate<float>));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateEvdeDor_AnimationBase_float(IntPtr L)
    {
        // Raises a Lua error in place of constructing an instance.
        LuaDLL.luaL_error(L, "FF.Unity.AnimationBase<float> class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    #region Register LuaField

    #endregion

    #region Register LuaCSFunction

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetToOriginalValue(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // A count of 1 means the call takes only self, as in anim:ResetToOriginalValue() with no
        // arguments.
        CALTAVIA.Unity.AnimationBase<float> obj = (CALTAVIA.Unity.AnimationBase<float>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase<float>");
        obj.ResetToOriginalValue();
        return 0;
    }

    #endregion
}
