#if (UNITY_ANDROID || UNITY_IOS) && !NOT_USE_XLUA
using System;
#endif

using LuaInterface;

using System;
using System;
public class FF_Game_WorshipToolWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("BroadCastMonumnetChange", BroadCastMonumnetChange),
			new LuaMethod("GetTopOnePlayerInfo", GetTopOnePlayerInfo),
			new LuaMethod("OpenWorship", OpenWorship),
			new LuaMethod("New", _CreateFF_Game_WorshipTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnRecvMonumentList", get_OnRecvMonumentList, set_OnRecvMonumentList),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.WorshipTool", typeof(CALTAVIA.Game.WorshipTool), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_WorshipTool(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.WorshipTool class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.WorshipTool);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRecvMonumentList(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.Game.WorshipTool.OnRecvMonumentList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRecvMonumentList(System.IntPtr L)
	{
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 CALTAVIA.Game.WorshipTool.OnRecvMonumentList = (CALTAVIA.FFAction<CALTAVIA.RankingType,Client.PlayerInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.RankingType,Client.PlayerInfo>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			CALTAVIA.Game.WorshipTool.OnRecvMonumentList = (CALTAVIA.RankingType param0, Client.PlayerInfo param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastMonumnetChange(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)(int)LuaScriptMgr.GetNumber(L, 1);
		Client.PlayerInfo arg1 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.PlayerInfo));
		CALTAVIA.Game.WorshipTool.BroadCastMonumnetChange(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTopOnePlayerInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)(int)LuaScriptMgr.GetNumber(L, 1);
		Client.PlayerInfo o = CALTAVIA.Game.WorshipTool.GetTopOnePlayerInfo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenWorship(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RankingType arg0 = (CALTAVIA.RankingType)(int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.WorshipTool.OpenWorship(arg0);
		return 0;
	}
}
