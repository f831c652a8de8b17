/*
 * Gives Lua read and write access to CALTAVIA.Game.FactionReinforceInfos as the library
 * "FF.Game.FactionReinforceInfos". Register pairs each of ten fields with a getter and a setter,
 * and adds a constructor and GetClassType. Getters take the target object from stack slot 1 and
 * push the field's value. Setters take the target from slot 1 and the new value from slot 3, then
 * convert that value to the field's C# type. Every accessor calls NilTargetError with the field
 * name when the target is null.
 */
using System;
using LuaInterface;

public class FF_Game_FactionReinforceInfosWrap
{
	/// <summary>
	/// regs holds only the constructor and GetClassType; all access to members goes through the
	/// field accessors.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_FactionReinforceInfos),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field here has both a getter and a setter, so Lua can read and assign each of
		// them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("fightPower", get_fightPower, set_fightPower),
			new LuaField("todayBattleState", get_todayBattleState, set_todayBattleState),
			new LuaField("teamLeader", get_teamLeader, set_teamLeader),
			new LuaField("playerInfo", get_playerInfo, set_playerInfo),
			new LuaField("playerId", get_playerId, set_playerId),
			new LuaField("playerName", get_playerName, set_playerName),
			new LuaField("playerTitleName", get_playerTitleName, set_playerTitleName),
			new LuaField("playerTitleSprite", get_playerTitleSprite, set_playerTitleSprite),
			new LuaField("rankInFaction", get_rankInFaction, set_rankInFaction),
			new LuaField("isReadyToHired", get_isReadyToHired, set_isReadyToHired),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.FactionReinforceInfos", typeof(CALTAVIA.Game.FactionReinforceInfos), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Lua constructor; it builds the instance from a single DataFactionMember argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_FactionReinforceInfos(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any other argument count, including none, goes to the error branch.
		if (count == 1)
		{
			// GetNetObject is given both the slot and the expected type, so the argument has to be
			// a wrapped DataFactionMember.
			CALTAVIA.DataFactionMember arg0 = (CALTAVIA.DataFactionMember)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataFactionMember));
			CALTAVIA.Game.FactionReinforceInfos obj = new CALTAVIA.Game.FactionReinforceInfos(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error, so the return 0 is never reached in practice.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.FactionReinforceInfos.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getters receive the target object in slot 1 and cast it to FactionReinforceInfos before
	/// reading the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		// When the target is null, NilTargetError reports the field name, so the Lua error shows
		// which member was read.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "fightPower");

		// Push is used for plain values such as numbers and strings.
		LuaScriptMgr.Push(L, obj.fightPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_todayBattleState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "todayBattleState");

		LuaScriptMgr.Push(L, obj.todayBattleState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_teamLeader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "teamLeader");

		// PushObject is used for this object-valued field, unlike the Push calls that the
		// plain-value getters use.
		LuaScriptMgr.PushObject(L, obj.teamLeader);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerInfo");

		// Uses the same PushObject path as teamLeader, for the player info object.
		LuaScriptMgr.PushObject(L, obj.playerInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerId");

		LuaScriptMgr.Push(L, obj.playerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerName");

		LuaScriptMgr.Push(L, obj.playerName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerTitleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerTitleName");

		LuaScriptMgr.Push(L, obj.playerTitleName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerTitleSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerTitleSprite");

		LuaScriptMgr.Push(L, obj.playerTitleSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rankInFaction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rankInFaction");

		// rankInFaction is an int and reaches Lua as a number.
		LuaScriptMgr.Push(L, obj.rankInFaction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isReadyToHired(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isReadyToHired");

		// The flag reaches Lua as a boolean.
		LuaScriptMgr.Push(L, obj.isReadyToHired);
		return 1;
	}

	/// <summary>
	/// Setters use the __newindex argument layout: slot 1 is the target, slot 2 the field name, and
	/// slot 3 the value being assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		// Same null-target check as the getters, naming the field being assigned.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "fightPower");

		// GetLong converts the Lua value to a 64-bit integer; the playerId setter uses the same
		// conversion.
		obj.fightPower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_todayBattleState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "todayBattleState");

		// Stored as a string, like the name and title fields below.
		obj.todayBattleState = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_teamLeader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "teamLeader");

		// GetNetObject with CALTAVIA.DataHero expects the assigned value to be a wrapped hero
		// object.
		obj.teamLeader = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerInfo");

		// Same typed read as teamLeader, but expecting a Client.PlayerInfo.
		obj.playerInfo = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.PlayerInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerId");

		obj.playerId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerName");

		// GetString reads slot 3 as the new name.
		obj.playerName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerTitleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerTitleName");

		obj.playerTitleName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerTitleSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerTitleSprite");

		obj.playerTitleSprite = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rankInFaction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rankInFaction");

		// The Lua number is truncated toward zero, so assigning 3.7 stores 3.
		obj.rankInFaction = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isReadyToHired(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.FactionReinforceInfos obj = (CALTAVIA.Game.FactionReinforceInfos)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isReadyToHired");

		// GetBoolean converts slot 3 into the C# bool stored in isReadyToHired.
		obj.isReadyToHired = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Set once by the static initializer and returned to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.FactionReinforceInfos);
}
