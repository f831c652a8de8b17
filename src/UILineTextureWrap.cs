/*
 * Exposes UILineTexture to Lua through LuaInterface. Register builds one table of callable methods
 * and one of property accessors, then hands both to LuaScriptMgr.RegisterLib with UIBasicSprite as
 * the base type. Each callback reads its arguments from the Lua stack, with slot 1 holding the
 * target object. It pushes any results back and returns how many values it left for Lua. Register
 * must run before Lua code can use the UILineTexture name.
 */
using LuaInterface;

public class UILineTextureWrap
{
	public static void Register(System.IntPtr L)
	{
		// The strings are the names scripts call. SetData__IList_1 and SetData__Vector3Array let a
		// script pick one overload directly. SetData picks one at runtime from the argument types.
		// New maps to a callback that only raises an error.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Clear", Clear),
			new LuaMethod("SetData", SetData),
			new LuaMethod("OnFill", OnFill),
			new LuaMethod("SetData__IList_1", SetData__IList_1),
			new LuaMethod("SetData__Vector3Array", SetData__Vector3Array),
			new LuaMethod("New", _CreateUILineTexture),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter. mainTexture is given a null setter, so scripts
		// can read it but not assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mMat", get_mMat, set_mMat),
			new LuaField("poinsts", get_poinsts, set_poinsts),
			new LuaField("mainTexture", get_mainTexture, null),
			new LuaField("material", get_material, set_material),
			new LuaField("shader", get_shader, set_shader),
			new LuaField("LineWidth", get_LineWidth, set_LineWidth),
			new LuaField("XRange", get_XRange, set_XRange),
			new LuaField("YRange", get_YRange, set_YRange),
		};

		// Passing UIBasicSprite as the base type lets lookups that miss here fall back to that
		// type's registered members.
		LuaScriptMgr.RegisterLib(L, "UILineTexture", typeof(UILineTexture), regs, fields, typeof(UIBasicSprite));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUILineTexture(System.IntPtr L)
	{
		// Scripts cannot create instances: calling UILineTexture.New always raises a Lua error.
		LuaDLL.luaL_error(L, "UILineTexture class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached System.Type held in classType at the end of this class, so scripts get
		// the type object rather than an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mMat(System.IntPtr L)
	{
		// Every getter follows this pattern. Slot 1 is the object being indexed. A null there,
		// such as a script indexing a nil value, raises a named error through NilTargetError
		// before the property is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UILineTexture obj = (UILineTexture)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "mMat");
		LuaScriptMgr.Push(L, obj.mMat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_poinsts(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UILineTexture obj = (UILineTexture)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "poinsts");
		// poinsts is a List<Vector3>, so it goes through PushList instead of the plain Push used
		// for the other getters.
		LuaScriptMgr.PushList(L, obj.poinsts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mainTexture(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UILineTexture obj = (UILineTexture)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "mainTexture");
		LuaScriptMgr.Push(L, obj.mainTexture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_material(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UILineTexture obj = (UILineTexture)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "material");
		LuaScriptMgr.Push(L, obj.material);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shader(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UILineTexture obj = (UILineTexture)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "shader");
		LuaScriptMgr.Push(L, obj.shader);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LineWidth(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UILineTexture obj = (UILineTexture)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LineWidth");
		LuaScriptMgr.Push(L, obj.LineWidth);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_XRange(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UILineTexture obj = (UILineTexture)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "XRange");
        LuaScriptMgr.Push(L, obj.XRange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_YRange(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UILineTexture obj = (UILineTexture)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "YRange");
        LuaScriptMgr.Push(L, obj.YRange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mMat(System.IntPtr L)
    {
        // Setters follow the assignment layout of table, key and value. They therefore read the
        // new value from slot 3, not slot 2.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UILineTexture obj = (UILineTexture)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "mMat");
        obj.mMat = (UnityEngine.Material)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Material));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_poinsts(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UILineTexture obj = (UILineTexture)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "poinsts");
        // The value in slot 3 must convert to a List<Vector3>. GetNetObject is asked for exactly
        // that type before the cast.
        obj.poinsts = (System.Collections.Generic.List<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.Vector3>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_material(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UILineTexture obj = (UILineTexture)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "material");
        obj.material = (UnityEngine.Material)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Material));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_shader(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UILineTexture obj = (UILineTexture)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "shader");
        obj.shader = (UnityEngine.Shader)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Shader));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_LineWidth(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UILineTexture obj = (UILineTexture)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "LineWidth");
        // GetNumber yields a double, which is narrowed to float here. For example, 0.1 becomes the
        // nearest float, 0.1f.
        obj.LineWidth = (System.Single)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_XRange(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UILineTexture obj = (UILineTexture)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "XRange");
        // XRange and YRange take the same double-to-float narrowing as LineWidth.
        obj.XRange = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_YRange(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UILineTexture obj = (UILineTexture)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "YRange");
        obj.YRange = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		// Method callbacks take self from slot 1 through GetUnityObjectSelf, not through the
		// GetLuaObject plus null check used by the property accessors. Clear takes no arguments
		// beyond self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UILineTexture obj = (UILineTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UILineTexture");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData__IList_1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UILineTexture obj = (UILineTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UILineTexture");
		// Slot 2 must hold a .NET object that converts to IList<Vector3>; a plain Lua table is not
		// converted here.
		System.Collections.Generic.IList<UnityEngine.Vector3> arg0 = (System.Collections.Generic.IList<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<UnityEngine.Vector3>));
		obj.SetData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData(System.IntPtr L)
	{
		// The count includes self, so a call such as line:SetData(pts) gives 2.
		int count = LuaDLL.lua_gettop(L);

		// The table-array form is tested first. A Lua table of vectors takes this branch and is
		// copied into a Vector3[] by GetArrayObject. A wrapped List<Vector3> fails this check and
		// falls through to the IList branch.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UILineTexture), typeof(LuaInterface.LuaTable[])))
		{
			UILineTexture obj = (UILineTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UILineTexture");
			UnityEngine.Vector3[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Vector3>(L, 2);
			obj.SetData(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UILineTexture), typeof(System.Collections.Generic.IList<UnityEngine.Vector3>)))
		{
			UILineTexture obj = (UILineTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UILineTexture");
			// CheckTypes has already confirmed slot 2 is an IList<Vector3>, so the object is
			// fetched and cast directly.
			System.Collections.Generic.IList<UnityEngine.Vector3> arg0 = (System.Collections.Generic.IList<UnityEngine.Vector3>)LuaScriptMgr.GetLuaObject(L, 2);
			obj.SetData(arg0);
			return 0;
		}

		// Reached when the count is not 2 or neither type check matches, for example a call with
		// no points at all.
		LuaDLL.luaL_error(L, "invalid arguments to method: UILineTexture.SetData");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData__Vector3Array(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UILineTexture obj = (UILineTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UILineTexture");
		// Unlike SetData, this entry skips the type check and always treats slot 2 as a Lua array
		// of Vector3.
		UnityEngine.Vector3[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Vector3>(L, 2);
		obj.SetData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFill(System.IntPtr L)
	{
		// Exactly four values are expected: self, then a BetterList of Vector3, one of Vector2 and
		// one of Color32. They are passed to OnFill unchanged and in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UILineTexture obj = (UILineTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UILineTexture");
		BetterList<UnityEngine.Vector3> arg0 = (BetterList<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 2, typeof(BetterList<UnityEngine.Vector3>));
		BetterList<UnityEngine.Vector2> arg1 = (BetterList<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 3, typeof(BetterList<UnityEngine.Vector2>));
		BetterList<UnityEngine.Color32> arg2 = (BetterList<UnityEngine.Color32>)LuaScriptMgr.GetNetObject(L, 4, typeof(BetterList<UnityEngine.Color32>));
		obj.OnFill(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null. Two such values
		// therefore compare equal. The == here is UnityEngine.Object's operator, so a destroyed
		// object also equals null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = (obj1 == obj2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /// <summary>
    /// Set once when the type initializes and returned by GetClassType.
    /// </summary>
    static System.Type classType = typeof(UILineTexture);
}
