/*
 * Registers a Lua library named FF.Unity.AnimationBase whose functions and fields forward to an
 * AnimationBase instance or to its static ApplyCurve. Register builds the method and field tables
 * and hands them to LuaScriptMgr.RegisterLib. Each callback then reads self and arguments off the
 * Lua stack, calls the C# member, pushes any result and returns how many values it pushed. Enum
 * members such as curve and State cross into Lua as plain integers and come back through an int
 * cast. Lua cannot construct the type here, so scripts work only on instances pushed to them from
 * C#.
 */
using System;
using LuaInterface;

public class EvdeDor_AnimationBaseWrap
{
    /// <summary>
    /// Resolved once when the wrapper type is initialised and pushed unchanged by every
    /// GetClassType call.
    /// </summary>
    static Type classType = typeof(CALTAVIA.Unity.AnimationBase);

    public static void Register(IntPtr L)
    {
        // Instance callbacks expect self at stack index 1, the slot Lua's colon call syntax fills,
        // and their arguments from index 2 on. ApplyCurve is static and takes its arguments from
        // index 1.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Tick", Tick),
            new LuaMethod("HasPrevAnimation", HasPrevAnimation),
            new LuaMethod("SetPrevAnimation", SetPrevAnimation),
            new LuaMethod("SetTarget", SetTarget),
            new LuaMethod("SetDisableAfterAnim", SetDisableAfterAnim),
            new LuaMethod("SetResetToOriginalAfterAnim", SetResetToOriginalAfterAnim),
            new LuaMethod("SetSkipIfTargetDisabled", SetSkipIfTargetDisabled),
            new LuaMethod("SetSpeedFactor", SetSpeedFactor),
            new LuaMethod("AddAnimationListener", AddAnimationListener),
            new LuaMethod("Finish", Finish),
            new LuaMethod("ResetToOriginalValue", ResetToOriginalValue),
            new LuaMethod("ApplyCurve", ApplyCurve),
            new LuaMethod("New", _CreateEvdeDor_AnimationBase),
            new LuaMethod("GetClassType", GetClassType),
        };

        // State, Duration and Delay are registered with a null setter, so this wrapper gives Lua
        // no way to assign them. Each other field pairs a getter that reads self at index 1 with a
        // setter that reads the new value at index 3.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("ignoreTimeScale", get_ignoreTimeScale, set_ignoreTimeScale),
            new LuaField("target", get_target, set_target),
            new LuaField("originDuration", get_originDuration, set_originDuration),
            new LuaField("originDelay", get_originDelay, set_originDelay),
            new LuaField("curve", get_curve, set_curve),
            new LuaField("State", get_State, null),
            new LuaField("Duration", get_Duration, null),
            new LuaField("Delay", get_Delay, null),
        };

        // typeof(object) is passed as the base type, so no other registered library is named as
        // this one's parent.
        LuaScriptMgr.RegisterLib(L, "FF.Unity.AnimationBase", typeof(CALTAVIA.Unity.AnimationBase), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateEvdeDor_AnimationBase(IntPtr L)
    {
        // New reports an error to Lua in place of constructing an object.
        LuaDLL.luaL_error(L, "FF.Unity.AnimationBase class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    #region Register LuaField

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ignoreTimeScale(IntPtr L)
    {
        // Getters receive the object at index 1. A nil target is reported by field name before the
        // member is read, and returning 1 tells Lua that one result was pushed.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "ignoreTimeScale");
        LuaScriptMgr.Push(L, self.ignoreTimeScale);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_target(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "target");
        // target goes through PushObject, the object-reference overload, unlike the numeric and
        // boolean fields, which use Push.
        LuaScriptMgr.PushObject(L, self.target);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_originDuration(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "originDuration");
        LuaScriptMgr.Push(L, self.originDuration);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_originDelay(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "originDelay");
        LuaScriptMgr.Push(L, self.originDelay);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_curve(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "curve");
        // The enum is pushed as its underlying int, so Lua sees curve as a number, not a name.
        LuaScriptMgr.Push(L, (int)self.curve);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_State(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "State");
        // State is also pushed as an int, and because it has no setter, Lua can only read it.
        LuaScriptMgr.Push(L, (int)self.State);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Duration(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "Duration");
        LuaScriptMgr.Push(L, self.Duration);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Delay(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "Delay");
        LuaScriptMgr.Push(L, self.Delay);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ignoreTimeScale(IntPtr L)
    {
        // Setters run on field assignment, where the stack holds self, the field name and the new
        // value, so the value is read from index 3.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "ignoreTimeScale");
        self.ignoreTimeScale = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_target(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "target");
        self.target = (CALTAVIA.Unity.IAnimationTarget)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.IAnimationTarget));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_originDuration(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "originDuration");
        // Lua numbers arrive as double and are narrowed to float, so precision beyond float is
        // dropped; 0.1 is stored as the nearest float value.
        self.originDuration = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_originDelay(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "originDelay");
        self.originDelay = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_curve(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.AnimationBase self = (CALTAVIA.Unity.AnimationBase)o;
        if (self == null) LuaScriptMgr.NilTargetError(L, "curve");
        // The number is truncated toward zero before the enum cast, so assigning 2.9 stores
        // (Curve)2. A C# enum cast takes any int, so the value is stored as given.
        self.curve = (CALTAVIA.Unity.Curve)(int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    #endregion

    #region Register LuaCSFunction

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Tick(IntPtr L)
    {
        // CheckArgsCount counts self, so Tick takes no arguments beyond the instance.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        obj.Tick();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HasPrevAnimation(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        // The bool result is pushed, and returning 1 tells Lua how many values it receives.
        bool o = obj.HasPrevAnimation();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetPrevAnimation(IntPtr L)
    {
        // Three slots are read in order: self at 1, the previous animation at 2 and resetValue at
        // 3.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        CALTAVIA.Unity.AnimationBase anim = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.AnimationBase));
        bool resetValue = LuaScriptMgr.GetBoolean(L, 3);
        obj.SetPrevAnimation(anim, resetValue);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetTarget(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        CALTAVIA.Unity.IAnimationTarget target = (CALTAVIA.Unity.IAnimationTarget)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IAnimationTarget));
        // Whatever SetTarget returns is pushed back, so when it returns an animation, Lua can
        // chain further setter calls on that result.
        CALTAVIA.Unity.AnimationBase o = obj.SetTarget(target);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetDisableAfterAnim(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        bool disable = LuaScriptMgr.GetBoolean(L, 2);
        bool disableWithParents = LuaScriptMgr.GetBoolean(L, 3);
        // Both flags are required; the count check of 3 rejects a call that passes only disable.
        CALTAVIA.Unity.AnimationBase o = obj.SetDisableAfterAnim(disable, disableWithParents);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetResetToOriginalAfterAnim(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        bool reset = LuaScriptMgr.GetBoolean(L, 2);
        bool resetWithParents = LuaScriptMgr.GetBoolean(L, 3);
        CALTAVIA.Unity.AnimationBase o = obj.SetResetToOriginalAfterAnim(reset, resetWithParents);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSkipIfTargetDisabled(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        bool skip = LuaScriptMgr.GetBoolean(L, 2);
        bool skipWithParents = LuaScriptMgr.GetBoolean(L, 3);
        CALTAVIA.Unity.AnimationBase o = obj.SetSkipIfTargetDisabled(skip, skipWithParents);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSpeedFactor(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        float speed = (float)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.Unity.AnimationBase o = obj.SetSpeedFactor(speed);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddAnimationListener(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        // listener is fetched from index 2 as a .NET object of type AnimationEventListener.
        CALTAVIA.Unity.AnimationEventListener listener = (CALTAVIA.Unity.AnimationEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.AnimationEventListener));
        obj.AddAnimationListener(listener);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Finish(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        obj.Finish();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetToOriginalValue(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Unity.AnimationBase obj = (CALTAVIA.Unity.AnimationBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.AnimationBase");
        obj.ResetToOriginalValue();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ApplyCurve(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // ApplyCurve is static, so no self is read and Lua calls it with dot syntax as
        // ApplyCurve(curve, t), with both arguments starting at index 1. curve is truncated to int
        // before the enum cast, as in set_curve.
        CALTAVIA.Unity.Curve curve = (CALTAVIA.Unity.Curve)(int)LuaScriptMgr.GetNumber(L, 1);
        float t = (float)LuaScriptMgr.GetNumber(L, 2);
        float o = CALTAVIA.Unity.AnimationBase.ApplyCurve(curve, t);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    #endregion
}
