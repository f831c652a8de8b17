/*
 * Exposes CALTAVIA.Unity.SequenceAnimation to Lua as FF.Unity.SequenceAnimation, with only a
 * constructor and GetClassType, and with MultiAnimation as its base type. The constructor takes a
 * variable number of AnimationBase arguments from the stack and passes them on as one array.
 */
using LuaInterface;

public class EvdeDor_SequenceAnimationWrap
{
 	public static void Register(System.IntPtr L)
	{    
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateEvdeDor_SequenceAnimation),
            new LuaMethod("GetClassType", GetClassType),
		};
        
        LuaField[] fields = new LuaField[0];
        
        LuaScriptMgr.RegisterLib(L, "FF.Unity.SequenceAnimation", typeof(CALTAVIA.Unity.SequenceAnimation), regs, fields, typeof(CALTAVIA.Unity.MultiAnimation));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_SequenceAnimation(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Every stack value from position 1 to count must be an AnimationBase; a single mismatch
		// rejects the whole call.
		if (LuaScriptMgr.CheckParamsType(L, typeof(CALTAVIA.Unity.AnimationBase), 1, count))
		{
			CALTAVIA.Unity.AnimationBase[] objs = LuaScriptMgr.GetParamsObject<CALTAVIA.Unity.AnimationBase>(L, 1, count);
			// The array holds the arguments from stack positions 1 through count.
			CALTAVIA.Unity.SequenceAnimation obj = new CALTAVIA.Unity.SequenceAnimation(objs);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.SequenceAnimation.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Returned to Lua by GetClassType.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Unity.SequenceAnimation);
}
