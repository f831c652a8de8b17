/*
 * Makes four static page-opening methods of CALTAVIA.Game.TaskUITool callable from Lua as
 * FF.Game.TaskUITool. Each callback checks its exact argument count, forwards to the static method
 * and pushes nothing back. New raises an error because no constructor is exposed.
 */
using System;
using LuaInterface;

public class FF_Game_TaskUIToolWrap {
	static Type classType = typeof(CALTAVIA.Game.TaskUITool);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("OpenTaskPage", OpenTaskPage),
			new LuaMethod("OpenDailyPageForGUIAchievement", OpenDailyPageForGUIAchievement),
			new LuaMethod("OpenAchievementPageForGUIAchievement", OpenAchievementPageForGUIAchievement),
			new LuaMethod("OpenThreeTeamRoom", OpenThreeTeamRoom),
			new LuaMethod("New", _CreateFF_Game_TaskUITool),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.TaskUITool", regs);
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_TaskUITool(IntPtr L) {
		LuaDLL.luaL_error(L, "FF.Game.TaskUITool class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenTaskPage(IntPtr L) {

        // The expected count is 0, matching the parameterless static method;
        // OpenAchievementPageForGUIAchievement and OpenThreeTeamRoom use the same check.
        LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.TaskUITool.OpenTaskPage();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenDailyPageForGUIAchievement(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument is truncated toward zero before the call, so passing 2.9 forwards 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.TaskUITool.OpenDailyPageForGUIAchievement(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenAchievementPageForGUIAchievement(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.TaskUITool.OpenAchievementPageForGUIAchievement();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenThreeTeamRoom(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.TaskUITool.OpenThreeTeamRoom();
		return 0;
	}
}
