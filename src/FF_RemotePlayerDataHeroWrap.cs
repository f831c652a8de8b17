/*
 * Exposes CALTAVIA.RemotePlayerDataHero to Lua scripts. Register builds a method table and a
 * property table and passes both to LuaScriptMgr.RegisterLib under the name
 * FF.RemotePlayerDataHero. Every callback follows the Lua C-function contract: it reads its inputs
 * from the stack behind L and returns how many values it pushed back. Property getters and setters
 * fetch the target from stack slot 1 and check it for null. The Set methods first check the
 * argument count, then fetch self through GetNetObjectSelf before converting the remaining slots.
 * The only state kept between calls is the classType field that GetClassType pushes.
 */
using System;
using LuaInterface;

public class FF_RemotePlayerDataHeroWrap
{
	/// <summary>
	/// Must run on a Lua state before scripts can reach FF.RemotePlayerDataHero. The name strings
	/// in both tables are what Lua code sees, so renaming a C# callback is harmless but changing a
	/// string changes the script-facing API.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with the callback that runs when a script calls it.
		// New and GetClassType are wrapper helpers rather than instance methods of
		// RemotePlayerDataHero.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetPlayerID", SetPlayerID),
			new LuaMethod("SetMainHeroFlag", SetMainHeroFlag),
			new LuaMethod("SetFightPower", SetFightPower),
			new LuaMethod("SetPotentialScore", SetPotentialScore),
			new LuaMethod("SetCaptainGrade", SetCaptainGrade),
			new LuaMethod("SetCaptainSkill", SetCaptainSkill),
			new LuaMethod("SetRobotAttributes", SetRobotAttributes),
			new LuaMethod("SetRemotePlayerRealAttributeValue", SetRemotePlayerRealAttributeValue),
			new LuaMethod("SetAttributeTestFlag", SetAttributeTestFlag),
			new LuaMethod("New", _CreateFF_RemotePlayerDataHero),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Entries with a null setter, such as FightPower, have no write callback here. Only
		// ChangeNpcId, HeroName and PlayerName get setters.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ChangeNpcId", get_ChangeNpcId, set_ChangeNpcId),
			new LuaField("HeroName", get_HeroName, set_HeroName),
			new LuaField("PlayerName", get_PlayerName, set_PlayerName),
			new LuaField("CaptainGrade", get_CaptainGrade, null),
			new LuaField("NameWithColor", get_NameWithColor, null),
			new LuaField("Name", get_Name, null),
			new LuaField("OwnerName", get_OwnerName, null),
			new LuaField("UseRealAttribute", get_UseRealAttribute, null),
			new LuaField("IsMainHero", get_IsMainHero, null),
			new LuaField("IsLocal", get_IsLocal, null),
			new LuaField("OwnerId", get_OwnerId, null),
			new LuaField("FightPower", get_FightPower, null),
			new LuaField("PotentialScore", get_PotentialScore, null),
		};

		// The last argument passes CALTAVIA.DataHero as the base type alongside the wrapped type.
		LuaScriptMgr.RegisterLib(L, "FF.RemotePlayerDataHero", typeof(CALTAVIA.RemotePlayerDataHero), regs, fields, typeof(CALTAVIA.DataHero));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_RemotePlayerDataHero(IntPtr L)
	{
		// The overload is chosen purely by how many values are on the stack. One value means a
		// PlayerId, two mean a long plus an int, and any other count raises a Lua error. For
		// example, New(42, 3) takes the second branch with arg0 = 42 and arg1 = 3.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
			CALTAVIA.RemotePlayerDataHero obj = new CALTAVIA.RemotePlayerDataHero(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			// A fractional Lua number is truncated by the int cast, so 3.7 arrives as 3.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.RemotePlayerDataHero obj = new CALTAVIA.RemotePlayerDataHero(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any count other than one or two, including zero, lands here.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.RemotePlayerDataHero.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type held in classType, so scripts receive the C# type object rather
		// than an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeNpcId(IntPtr L)
	{
		// Getters take the instance from slot 1, the object Lua indexed. If that slot holds a
		// different .NET type, the cast throws InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		// A null target goes to NilTargetError with the property name, the same string registered
		// in the field table.
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ChangeNpcId");
		}

		// Returns 1 because exactly one value, the property, is left for Lua.
		LuaScriptMgr.Push(L, obj.ChangeNpcId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HeroName");
		}

		LuaScriptMgr.Push(L, obj.HeroName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PlayerName");
		}

		LuaScriptMgr.Push(L, obj.PlayerName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CaptainGrade(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CaptainGrade");
		}

		LuaScriptMgr.Push(L, obj.CaptainGrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameWithColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "NameWithColor");
		}

		LuaScriptMgr.Push(L, obj.NameWithColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Name");
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OwnerName");
		}

		LuaScriptMgr.Push(L, obj.OwnerName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseRealAttribute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "UseRealAttribute");
		}

		LuaScriptMgr.Push(L, obj.UseRealAttribute);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMainHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsMainHero");
		}

		LuaScriptMgr.Push(L, obj.IsMainHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLocal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsLocal");
		}

		LuaScriptMgr.Push(L, obj.IsLocal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OwnerId");
		}

		LuaScriptMgr.Push(L, obj.OwnerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FightPower");
		}

		LuaScriptMgr.Push(L, obj.FightPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PotentialScore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PotentialScore");
		}

		LuaScriptMgr.Push(L, obj.PotentialScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChangeNpcId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ChangeNpcId");
		}

		// Setters read the new value from slot 3 because a Lua assignment passes the object, then
		// the key, then the value; slot 2 holds the field name. Returning 0 reflects that an
		// assignment yields nothing to Lua.
		obj.ChangeNpcId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HeroName");
		}

		// The string is stored exactly as GetString returns it; no trimming or length check
		// happens here.
		obj.HeroName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayerName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PlayerName");
		}

		obj.PlayerName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerID(IntPtr L)
	{

		// The expected count includes self, so 2 means the object plus one argument.
		// hero:SetPlayerID(id) satisfies it, while hero.SetPlayerID(id) without the colon passes
		// only one value and fails the check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unlike the property callbacks, methods fetch self through GetNetObjectSelf with the Lua
		// class name instead of GetLuaObject plus a null check.
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerDataHero");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		obj.SetPlayerID(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMainHeroFlag(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerDataHero");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetMainHeroFlag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFightPower(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerDataHero");
		// Fight power is read as a long, so values beyond the int range pass through without the
		// int truncation used for grades and ids.
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.SetFightPower(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPotentialScore(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerDataHero");
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.SetPotentialScore(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCaptainGrade(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerDataHero");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCaptainGrade(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCaptainSkill(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerDataHero");
		// The skill list is fetched as a .NET List<int> object from slot 2 rather than read
		// element by element from the stack.
		System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		obj.SetCaptainSkill(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRobotAttributes(IntPtr L)
	{


		// SetRobotAttributes takes no arguments, so the count of 1 is self alone.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerDataHero");
		obj.SetRobotAttributes();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRemotePlayerRealAttributeValue(IntPtr L)
	{

		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerDataHero");
		// The number is cast straight to the RealAttributeType enum. C# accepts values with no
		// named member, so 99 would arrive as an unnamed RealAttributeType.
		CALTAVIA.RealAttributeType arg0 = (CALTAVIA.RealAttributeType)LuaScriptMgr.GetNumber(L, 2);
		// The double cast keeps the full Lua number, fractions included, unlike the int
		// conversions used for grades.
		double arg1 = (double)LuaScriptMgr.GetNumber(L, 3);
		obj.SetRemotePlayerRealAttributeValue(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAttributeTestFlag(IntPtr L)
	{


		// As with SetRobotAttributes, a count of 1 means only self is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RemotePlayerDataHero obj = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerDataHero");
		obj.SetAttributeTestFlag();
		return 0;
	}

	/// <summary>
	/// Initialised before any static member of the wrapper runs, so GetClassType never pushes null.
	/// </summary>
	static Type classType = typeof(CALTAVIA.RemotePlayerDataHero);
}
