#if (UNITY_ANDROID || UNITY_IOS) && !NOT_USE_XLUA
using System;
#endif

using LuaInterface;

using System;
using System;
public class FF_Game_VipUIToolWrap
{
	public static void Register(System.IntPtr L)
	{
LuaMethod[] regs = new LuaMethod[]
{
	new LuaMethod("OpenVIPChargeView", OpenVIPChargeView),
	new LuaMethod("OpenVipPrevilegeView", OpenVipPrevilegeView),
	new LuaMethod("OpenChargeFirst", OpenChargeFirst),
	new LuaMethod("OpenChargeGiftbagDetailMain", OpenChargeGiftbagDetailMain),
	new LuaMethod("New", _CreateFF_Game_VipUITool),
	new LuaMethod("GetClassType", GetClassType),
};

		LuaScriptMgr.RegisterLib(L, "FF.Game.VipUITool", regs);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_VipUITool(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.VipUITool class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.VipUITool);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenVIPChargeView(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.VipUITool.OpenVIPChargeView();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenVipPrevilegeView(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.VipUITool.OpenVipPrevilegeView(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenChargeFirst(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.VipUITool.OpenChargeFirst();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenChargeGiftbagDetailMain(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfChargeGiftBag arg0 = (CALTAVIA.ConfChargeGiftBag)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfChargeGiftBag));
		CALTAVIA.Game.VipUITool.OpenChargeGiftbagDetailMain(arg0);
		return 0;
	}
}
