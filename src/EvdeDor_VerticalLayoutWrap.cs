/*
 * Binds CALTAVIA.Unity.VerticalLayout into Lua as FF.Unity.VerticalLayout, on top of the
 * DynamicLayoutBase binding. GetHeight and Relayout take the layout as self and forward the call
 * to it. The Orientation and minimumHeight fields convert between Lua numbers and the enum or
 * float on the C# object. Field callbacks read the target from slot 1, and setters read the new
 * value from slot 3; Register must run first, and New always raises a Lua error.
 */
using LuaInterface;

public class EvdeDor_VerticalLayoutWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("GetHeight", GetHeight),
		new LuaMethod("Relayout", Relayout),
		new LuaMethod("New", _CreateEvdeDor_VerticalLayout),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
		};
		
		LuaField[] fields = new LuaField[]{
		new LuaField("Orientation", get_Orientation, set_Orientation),
		new LuaField("minimumHeight", get_minimumHeight, set_minimumHeight),
		};
		
		LuaScriptMgr.RegisterLib(L, "FF.Unity.VerticalLayout", typeof(CALTAVIA.Unity.VerticalLayout), regs, fields, typeof(CALTAVIA.Unity.DynamicLayoutBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_VerticalLayout(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.VerticalLayout class does not have a constructor function");
		return 0;
	}

	static System.Type classType = typeof(CALTAVIA.Unity.VerticalLayout);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Orientation(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.VerticalLayout obj = (CALTAVIA.Unity.VerticalLayout)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Orientation");
		// The enum goes to Lua as its integer value, so scripts see Orientation as a plain number.
		LuaScriptMgr.Push(L, (int)obj.Orientation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_minimumHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.VerticalLayout obj = (CALTAVIA.Unity.VerticalLayout)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "minimumHeight");
		LuaScriptMgr.Push(L, obj.minimumHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Orientation(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.VerticalLayout obj = (CALTAVIA.Unity.VerticalLayout)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Orientation");
		// The Lua number is truncated toward zero before the enum cast, so 1.9 becomes 1, and that
		// integer is cast to LayoutOrientation as it is.
		obj.Orientation = (CALTAVIA.Unity.VerticalLayout.LayoutOrientation)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_minimumHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.VerticalLayout obj = (CALTAVIA.Unity.VerticalLayout)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "minimumHeight");
		// Lua numbers arrive as double and are narrowed to float, so digits beyond float precision
		// are lost.
		obj.minimumHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeight(System.IntPtr L)
	{
		// Exactly one argument is required, the layout itself, so scripts call this with self, as
		// in layout:GetHeight().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf resolves slot 1 to the layout, given the Lua class name.
		CALTAVIA.Unity.VerticalLayout obj = (CALTAVIA.Unity.VerticalLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.VerticalLayout");
		float o = obj.GetHeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Relayout(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.VerticalLayout obj = (CALTAVIA.Unity.VerticalLayout)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.VerticalLayout");
		// Relayout gives nothing back to Lua, so zero results are reported.
		obj.Relayout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;

		// As the as casts show, any two arguments that are not UnityEngine.Object become null here
		// and compare true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
