/*
 * Registers CALTAVIA.Game.AnimationPosition with Lua as FF.Game.AnimationPosition, deriving from
 * AnimationBase<float>, with no fields and only a constructor plus a class-type query. New chooses
 * between two six-argument constructor overloads by checking the Lua argument types.
 */
using LuaInterface;

public class FF_Game_AnimationPositionWrap 
{
	public static void Register(System.IntPtr L) 
	{
		LuaMethod [] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_AnimationPosition),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[0]; 

		LuaScriptMgr.RegisterLib(L, "FF.Game.AnimationPosition", typeof(CALTAVIA.Game.AnimationPosition), regs, fields, typeof(CALTAVIA.Unity.AnimationBase<float>));
	}
 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_AnimationPosition(System.IntPtr L) 
	{
		int count = LuaDLL.lua_gettop(L);

		// The IAnimationTarget overload is tried first, so an argument that passes both type
		// checks takes this branch. Slots 2 and 3 are Lua tables read as Vector3 positions.
		if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Unity.IAnimationTarget), typeof(LuaTable), typeof(LuaTable), typeof(float), typeof(float), typeof(CALTAVIA.Unity.Curve)))
		{
			CALTAVIA.Unity.IAnimationTarget arg0 = (CALTAVIA.Unity.IAnimationTarget)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Unity.IAnimationTarget));
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			// The curve arrives as a Lua number and is cast to Curve, so Lua must pass its numeric
			// value.
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)LuaScriptMgr.GetNumber(L, 6);
			CALTAVIA.Game.AnimationPosition obj = new CALTAVIA.Game.AnimationPosition(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(LuaTable), typeof(LuaTable), typeof(float), typeof(float), typeof(CALTAVIA.Unity.Curve)))
		{
			// The Transform is fetched with GetUnityObject rather than GetNetObject, because it is
			// a Unity object.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			CALTAVIA.Unity.Curve arg5 = (CALTAVIA.Unity.Curve)LuaScriptMgr.GetNumber(L, 6);
			CALTAVIA.Game.AnimationPosition obj = new CALTAVIA.Game.AnimationPosition(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other count or mix of types, such as five arguments, raises a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.AnimationPosition.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) 
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	static System.Type classType = typeof(CALTAVIA.Game.AnimationPosition);
}
