/*
 * Registers the Vector2 specialisation of AnimationBase with Lua. It names
 * AnimationBaseIntermediate<Vector2> as the base type, so members not listed here are left to that
 * parent's registration.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes AnimationBase&lt;Vector2&gt; under the flat name EvdeDor_AnimationBase_Vector2, since
/// the generic brackets cannot appear in a Lua library name.
/// </summary>
public class EvdeDor_AnimationBase_Vector2Wrap
{
    static Type classType = typeof(CALTAVIA.Unity.AnimationBase<UnityEngine.Vector2>);

    public static void Register(IntPtr L)
    {
        // Only ResetToOriginalValue is bound at this level, next to the usual New and GetClassType
        // entries.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("ResetToOriginalValue", ResetToOriginalValue),
            new LuaMethod("New", _CreateEvdeDor_AnimationBase_Vector2),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
        };

        LuaScriptMgr.RegisterLib(L, "EvdeDor_AnimationBase_Vector2", typeof(CALTAVIA.Unity.AnimationBase<UnityEngine.Vector2>), regs, fields, typeof(CALTAVIA.Unity.AnimationBaseIntermediate<UnityEngine.Vector2>));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateEvdeDor_AnimationBase_Vector2(IntPtr L)
    {
        // New raises a Lua error, so Lua cannot create this specialisation.
        LuaDLL.luaL_error(L, "FF.Unity.AnimationBase<Vector2> class does not have a constructor function");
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
        // self must be an AnimationBase<Vector2>; an AnimationBase<float> at index 1 does not
        // satisfy this cast, because the two closed generic types are distinct.
        CALTAVIA.Unity.AnimationBase<UnityEngine.Vector2> obj = (CALTAVIA.Unity.AnimationBase<UnityEngine.Vector2>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase<Vector2>");
        obj.ResetToOriginalValue();
        return 0;
    }

    #endregion
}
