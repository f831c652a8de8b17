/*
 * Exposes CALTAVIA.Game.AnimPreloader to Lua as FF.Game.AnimPreloader, so Lua code can start
 * animation preloads, look up heroes, and load animation actions and GFX actions. Each wrapper
 * checks the exact argument count, converts stack slots starting at 1 into C# values and calls the
 * matching static method. Only the two hero lookups push a result. PreloadAndPlay accepts each
 * callback either as a .NET delegate or as a Lua function, and for a Lua function it builds a
 * lambda that calls back into Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class FF_Game_AnimPreloaderWrap 
{
	public static void Register(System.IntPtr L) 
	{
		LuaMethod [] regs = new LuaMethod[]
		{
			new LuaMethod("PreloadAndPlay", PreloadAndPlay),
			new LuaMethod("Preload", Preload),
			new LuaMethod("GetHeroAtIndex", GetHeroAtIndex),
			new LuaMethod("GetOnlyHeroWithTypeId", GetOnlyHeroWithTypeId),
			new LuaMethod("LoadAnimActions", LoadAnimActions),
			new LuaMethod("PreloadAnimGFXAction", PreloadAnimGFXAction),
			new LuaMethod("New", _CreateFF_Game_AnimPreloader),
			new LuaMethod("GetClassType", GetClassType),
		};

		// This is registered with only a method table and no type or fields, so these entries are
		// called as plain functions with no instance in slot 1.
		LuaScriptMgr.RegisterLib(L, "FF.Game.AnimPreloader", regs);
	}
 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_AnimPreloader(System.IntPtr L)
	{
		// New always raises a Lua error, so Lua code cannot create an AnimPreloader and can reach
		// only the static functions.
		LuaDLL.luaL_error(L, "FF.Game.AnimPreloader class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) 
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadAndPlay(System.IntPtr L) 
	{
		// The nine arguments, in slot order, are an int, a context, an Action, a float, then four
		// callbacks and a boolean.
		LuaScriptMgr.CheckArgsCount(L, 9);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Anim.AnimRuntimeContext arg1 = (Anim.AnimRuntimeContext)LuaScriptMgr.GetNetObject(L, 2, typeof(Anim.AnimRuntimeContext));
		Action arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);
		
		// A callback slot that holds anything other than a Lua function is taken as an existing
		// .NET delegate, while a Lua function is wrapped in a C# lambda instead. The same pattern
		// repeats for slots 5 to 8.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg2 = (Action)LuaScriptMgr.GetNetObject(L, 3, typeof(Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The wrapper keeps the LuaFunction reference and calls it with no arguments whenever
			// the Action fires.
			arg2 = () =>
			{
				func.Call();
			};
		}

		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		Func<Anim.AnimController, string, Anim.AnimReaction> arg4 = null;
		LuaTypes funcType5 = LuaDLL.lua_type(L, 5);
		
		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			arg4 = (Func<Anim.AnimController, string, Anim.AnimReaction>)LuaScriptMgr.GetNetObject(L, 5, typeof(Func<Anim.AnimController, string, Anim.AnimReaction>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// The lambda captures L, so it pushes its arguments onto the same Lua state that made
			// this call. BeginPCall records the stack top, PCall runs the function with 2
			// arguments, PopValues collects the results, and EndPCall closes the call begun at
			// top.
			arg4 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				// Only the first returned value is used, and it must be castable to AnimReaction,
				// so the Lua function has to return one.
				return (Anim.AnimReaction)objs[0];
			};
		}

		Action<int, int> arg5 = null;
		LuaTypes funcType6 = LuaDLL.lua_type(L, 6);
		
		if (funcType6 != LuaTypes.LUA_TFUNCTION)
		{
			arg5 = (Action<int, int>)LuaScriptMgr.GetNetObject(L, 6, typeof(Action<int, int>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
			arg5 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				// Both ints are pushed with Push, while controllers in the other callbacks go
				// through PushObject.
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		Func<Anim.AnimController, Anim.AnimReaction> arg6 = null;
		LuaTypes funcType7 = LuaDLL.lua_type(L, 7);
		
		if (funcType7 != LuaTypes.LUA_TFUNCTION)
		{
			arg6 = (Func<Anim.AnimController, Anim.AnimReaction>)LuaScriptMgr.GetNetObject(L, 7, typeof(Func<Anim.AnimController, Anim.AnimReaction>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 7);
			arg6 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (Anim.AnimReaction)objs[0];
			};
		}

		Action<Anim.AnimController> arg7 = null;
		LuaTypes funcType8 = LuaDLL.lua_type(L, 8);
		
		if (funcType8 != LuaTypes.LUA_TFUNCTION)
		{
			arg7 = (Action<Anim.AnimController>)LuaScriptMgr.GetNetObject(L, 8, typeof(Action<Anim.AnimController>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 8);
			arg7 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		bool arg8 = LuaScriptMgr.GetBoolean(L, 9);
		CALTAVIA.Game.AnimPreloader.PreloadAndPlay(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Preload(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Slot 2 is fetched as a .NET object and cast to IList<IBundleLoadOperation>.
		IList<CALTAVIA.Unity.IBundleLoadOperation> arg1 = (IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.Game.AnimPreloader.Preload(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroAtIndex(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		// The Hero returned is pushed with PushObject and reported as one result.
		Client.Character.Hero o = CALTAVIA.Game.AnimPreloader.GetHeroAtIndex(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOnlyHeroWithTypeId(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Client.Character.Hero o = CALTAVIA.Game.AnimPreloader.GetOnlyHeroWithTypeId(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAnimActions(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.ConfRoleCareer arg0 = (CALTAVIA.ConfRoleCareer)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfRoleCareer));
		// Slot 2 goes through GetArrayObject, which yields a TimelineEventMetadata array, unlike
		// the IList slots that are fetched as plain objects.
		Anim.Config.TimelineEventMetadata[] arg1 = LuaScriptMgr.GetArrayObject<Anim.Config.TimelineEventMetadata>(L, 2);
		IList<Client.Stages.PreloadResourceData> arg2 = (IList<Client.Stages.PreloadResourceData>)LuaScriptMgr.GetNetObject(L, 3, typeof(IList<Client.Stages.PreloadResourceData>));
		Client.Character.Character arg3 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 4, typeof(Client.Character.Character));
		CALTAVIA.Game.AnimPreloader.LoadAnimActions(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadAnimGFXAction(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Anim.Config.AnimUnit arg0 = (Anim.Config.AnimUnit)LuaScriptMgr.GetNetObject(L, 1, typeof(Anim.Config.AnimUnit));
		IList<CALTAVIA.Unity.IBundleLoadOperation> arg1 = (IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.Game.AnimPreloader.PreloadAnimGFXAction(arg0, arg1);
		return 0;
	}
	
	static System.Type classType = typeof(CALTAVIA.Game.AnimPreloader);
}
