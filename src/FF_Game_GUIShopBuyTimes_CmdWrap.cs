/*
 * Exposes GUIShopBuyTimes.Cmd to Lua as FF.Game.GUIShopBuyTimes.Cmd. New builds the command from a
 * shop item id. The fields shopItemId, showXBtn and vipConstrained each have a getter and a
 * setter, so Lua can read and change them after construction. The command is a plain object, and
 * each accessor takes it from slot 1 and calls NilTargetError when it is null.
 */
using System;
using LuaInterface;

public class FF_Game_GUIShopBuyTimes_CmdWrap
{
	public static void Register(System.IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUIShopBuyTimes_Cmd),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each of the three fields is registered with both accessors, unlike the read-only fields
		// of the other wrappers.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("shopItemId", get_shopItemId, set_shopItemId),
			new LuaField("showXBtn", get_showXBtn, set_showXBtn),
			new LuaField("vipConstrained", get_vipConstrained, set_vipConstrained),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIShopBuyTimes.Cmd", typeof(CALTAVIA.Game.GUIShopBuyTimes.Cmd), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
	}

	/// <summary>
	/// Exactly one argument is accepted. It is truncated to an int id, so 30.8 builds a command for
	/// item 30. Zero, two or more arguments raise a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIShopBuyTimes_Cmd(IntPtr L)
    {
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Game.GUIShopBuyTimes.Cmd obj = new CALTAVIA.Game.GUIShopBuyTimes.Cmd(id);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{ 
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIShopBuyTimes.Cmd.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shopItemId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIShopBuyTimes.Cmd obj = (CALTAVIA.Game.GUIShopBuyTimes.Cmd)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "shopItemId");
		LuaScriptMgr.Push(L, obj.shopItemId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showXBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIShopBuyTimes.Cmd obj = (CALTAVIA.Game.GUIShopBuyTimes.Cmd)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "showXBtn");
		LuaScriptMgr.Push(L, obj.showXBtn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipConstrained(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIShopBuyTimes.Cmd obj = (CALTAVIA.Game.GUIShopBuyTimes.Cmd)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "vipConstrained");
		LuaScriptMgr.Push(L, obj.vipConstrained);
		return 1;
	}

	/// <summary>
	/// The new value comes from slot 3, since the instance occupies slot 1 and slot 2 is not used.
	/// It is truncated to int before it is stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shopItemId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIShopBuyTimes.Cmd obj = (CALTAVIA.Game.GUIShopBuyTimes.Cmd)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "shopItemId");
		obj.shopItemId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetBoolean converts slot 3 into the flag. vipConstrained is set the same way below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showXBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIShopBuyTimes.Cmd obj = (CALTAVIA.Game.GUIShopBuyTimes.Cmd)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "showXBtn");
		obj.showXBtn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vipConstrained(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIShopBuyTimes.Cmd obj = (CALTAVIA.Game.GUIShopBuyTimes.Cmd)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "vipConstrained");
		obj.vipConstrained = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	static System.Type classType = typeof(CALTAVIA.Game.GUIShopBuyTimes.Cmd);
}
