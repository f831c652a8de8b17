/*
 * Exposes CALTAVIA.Unity.UIGradientLabel to Lua under the name FF.Unity.UIGradientLabel, with
 * static callbacks that read arguments off the Lua stack, call into the component and push results
 * back. Register must run first, since it ties every callback below to a Lua name in one call.
 * Field access goes through getter/setter pairs, and each one begins by recovering the target
 * object from stack slot 1.
 */
using System;
using LuaInterface;

public class EvdeDor_UIGradientLabelWrap
{
	/// <summary>
	/// Builds the method and field tables and hands both to RegisterLib, passing UILabel as the
	/// base type of the registered class.
	/// </summary>
	public static void Register(IntPtr L) {
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("OnFill", OnFill),
			new LuaMethod("New", _CreateEvdeDor_UIGradientLabel),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a Lua field name with its getter and its setter.
		LuaField[] fields = new LuaField[] {
			new LuaField("colorUpLeft", get_colorUpLeft, set_colorUpLeft),
			new LuaField("colorUpRight", get_colorUpRight, set_colorUpRight),
			new LuaField("colorDownLeft", get_colorDownLeft, set_colorDownLeft),
			new LuaField("colorDownRight", get_colorDownRight, set_colorDownRight),
			new LuaField("Gradient", get_Gradient, set_Gradient),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIGradientLabel", typeof(CALTAVIA.Unity.UIGradientLabel), methods, fields, typeof(UILabel));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIGradientLabel(IntPtr L) {
		// luaL_error does not return in standard Lua, so Lua code calling New always ends in an
		// error and the return 0 only satisfies the C# signature.
		LuaDLL.luaL_error(L, "FF.Unity.UIGradientLabel class does not have a constructor function");
		return 0;
	}

    /// <summary>
    /// Held once so that GetClassType can push the same Type every call.
    /// </summary>
    static Type classType = typeof(CALTAVIA.Unity.UIGradientLabel);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	#region getset

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_colorUpLeft(IntPtr L) {
		// Slot 1 holds the object being indexed; the direct cast throws InvalidCastException if it
		// is some other type, while a null passes the cast and reaches the nil check.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "colorUpLeft");
        LuaScriptMgr.Push(L, self.colorUpLeft);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_colorUpRight(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "colorUpRight");
        LuaScriptMgr.Push(L, self.colorUpRight);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_colorDownLeft(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "colorDownLeft");
        LuaScriptMgr.Push(L, self.colorDownLeft);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_colorDownRight(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "colorDownRight");
        LuaScriptMgr.Push(L, self.colorDownRight);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Gradient(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "Gradient");
        // Uses PushObject rather than Push because GradientParams is passed to Lua as a general
        // object.
        LuaScriptMgr.PushObject(L, self.Gradient);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_colorUpLeft(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "colorUpLeft");
        // Under Lua's __newindex convention the stack holds object, key and new value, so the
        // value sits in slot 3 and the key in slot 2 is not read.
        self.colorUpLeft = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_colorUpRight(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "colorUpRight");
        self.colorUpRight = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_colorDownLeft(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "colorDownLeft");
        self.colorDownLeft = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_colorDownRight(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "colorDownRight");
        self.colorDownRight = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Gradient(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Unity.UIGradientLabel self = (CALTAVIA.Unity.UIGradientLabel)o;
		if (self == null) LuaScriptMgr.NilTargetError(L, "Gradient");
        // GetNetObject is asked for a GradientParams from slot 3, and the result is cast before it
        // is assigned.
        self.Gradient = (CALTAVIA.Unity.UIGradientLabel.GradientParams)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UIGradientLabel.GradientParams));
		return 0;
	}

	#endregion

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFill(IntPtr L) {
		// Needs exactly four arguments: the label itself, then the vertex, UV and color lists that
		// OnFill fills.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Unity.UIGradientLabel obj = (CALTAVIA.Unity.UIGradientLabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIGradientLabel");
		BetterList<UnityEngine.Vector3> arg0 = (BetterList<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 2, typeof(BetterList<UnityEngine.Vector3>));
		BetterList<UnityEngine.Vector2> arg1 = (BetterList<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 3, typeof(BetterList<UnityEngine.Vector2>));
		BetterList<UnityEngine.Color32> arg2 = (BetterList<UnityEngine.Color32>)LuaScriptMgr.GetNetObject(L, 4, typeof(BetterList<UnityEngine.Color32>));
		// Pushes nothing, so the Lua call returns no values.
		obj.OnFill(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any argument that is not a UnityEngine.Object into null, so two such
		// arguments compare equal here.
		UnityEngine.Object a1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object a2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both sides are typed UnityEngine.Object, so Unity's overloaded equality applies, which
		// also treats a destroyed object as equal to null.
		bool o = a1 == a2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
