/*
 * Binds CALTAVIA.Unity.UITransformStatus into Lua as FF.Unity.UITransformStatus, on top of the
 * UIStatus<TransformStatus> binding, with no fields of its own. Register must run on a Lua state
 * before scripts can look up the .NET type or compare instances; creating an instance from Lua is
 * refused.
 */
using LuaInterface;

public class EvdeDor_UITransformStatusWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("New", _CreateEvdeDor_UITransformStatus),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
		};
		
		LuaField[] fields = new LuaField[]{
		};
		
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UITransformStatus", typeof(CALTAVIA.Unity.UITransformStatus), regs, fields, typeof(CALTAVIA.Unity.UIStatus<CALTAVIA.Unity.UITransformStatus.TransformStatus>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UITransformStatus(System.IntPtr L)
	{
		// Calling New from Lua raises a Lua error naming the class, so instances can only come
		// from the C# side.
		LuaDLL.luaL_error(L, "FF.Unity.UITransformStatus class does not have a constructor function");
		return 0;
	}

	static System.Type classType = typeof(CALTAVIA.Unity.UITransformStatus);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;

		// Arguments that are not UnityEngine.Object become null through the as casts, so two such
		// values compare true; Unity's overloaded == also treats a destroyed object as equal to
		// null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
