/*
 * Exposes CALTAVIA.DataRemotePlayerTroop to Lua as "FF.DataRemotePlayerTroop", registered with
 * CALTAVIA.DataRemotePlayer as its base type rather than object. Register passes a one-argument
 * constructor, a type query and eleven field accessors to LuaScriptMgr.RegisterLib. Each accessor
 * reads its target from stack index 1; getters push one value and return 1, while setters read the
 * new value from index 3 and return 0. Values cross as booleans, numbers, strings, a PlayerId and
 * an array of DataSimpleHeroInfo, each converted by a matching LuaScriptMgr call.
 */
using System;
using LuaInterface;

public class FF_DataRemotePlayerTroopWrap
{
	/// <summary>
	/// Lists eleven fields of DataRemotePlayerTroop; the DataRemotePlayer type passed last to
	/// RegisterLib is this wrapper's only link to that base. Any added entry needs the matching
	/// array length raised with it.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regsArray = new LuaMethod[2];
		LuaField[] fieldArray = new LuaField[11];
		regsArray[0] = new LuaMethod("New", _CreateFF_DataRemotePlayerTroop);
		regsArray[1] = new LuaMethod("GetClassType", GetClassType);
		fieldArray[0] = new LuaField("HasXedServer", get_HasXedServer, set_HasXedServer);
		fieldArray[1] = new LuaField("FactionId", get_FactionId, set_FactionId);
		fieldArray[2] = new LuaField("EidolonId", get_EidolonId, set_EidolonId);
		fieldArray[3] = new LuaField("PetId", get_PetId, set_PetId);
		// Heroes is the one array-valued field: its getter uses PushArray and its setter
		// GetArrayObject, unlike the scalar fields.
		fieldArray[4] = new LuaField("Heroes", get_Heroes, set_Heroes);
		fieldArray[5] = new LuaField("Married", get_Married, set_Married);
		fieldArray[6] = new LuaField("MarriedMate", get_MarriedMate, set_MarriedMate);
		fieldArray[7] = new LuaField("MarriedMateName", get_MarriedMateName, set_MarriedMateName);
		fieldArray[8] = new LuaField("MarriedRank", get_MarriedRank, set_MarriedRank);
		fieldArray[9] = new LuaField("MarryRingExp", get_MarryRingExp, set_MarryRingExp);
		fieldArray[10] = new LuaField("MarriedMateRingExp", get_MarriedMateRingExp, set_MarriedMateRingExp);
		LuaScriptMgr.RegisterLib(L, "FF.DataRemotePlayerTroop", typeof(CALTAVIA.DataRemotePlayerTroop), regsArray, fieldArray, typeof(CALTAVIA.DataRemotePlayer));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_DataRemotePlayerTroop(IntPtr L)
	{
		// The constructor needs exactly one argument; New() or New(a, b) falls to the error
		// branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The single argument at index 1 is converted by GetPlayerId and passed to the
			// constructor, so every troop created from Lua starts from a PlayerId.
			CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
			CALTAVIA.DataRemotePlayerTroop obj = new CALTAVIA.DataRemotePlayerTroop(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataRemotePlayerTroop.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the DataRemotePlayerTroop type held in classType, not the DataRemotePlayer base
		// type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HasXedServer(IntPtr L)
	{
		// Index 1 holds the troop; a non-null object of another type makes the explicit cast throw
		// InvalidCastException, while a null result takes the NilTargetError path.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "HasXedServer");

		// HasXedServer is pushed as a boolean and read back by its setter with GetBoolean.
		LuaScriptMgr.Push(L, obj.HasXedServer);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FactionId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FactionId");

		LuaScriptMgr.Push(L, obj.FactionId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EidolonId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "EidolonId");

		LuaScriptMgr.Push(L, obj.EidolonId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PetId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "PetId");

		LuaScriptMgr.Push(L, obj.PetId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Heroes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Heroes");

		// PushArray is used because Heroes is an array; the return of 1 counts the pushed array as
		// one result.
		LuaScriptMgr.PushArray(L, obj.Heroes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Married(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Married");

		LuaScriptMgr.Push(L, obj.Married);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MarriedMate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarriedMate");

		// MarriedMate is a PlayerId; set_MarriedMate reads it back with GetPlayerId, the same
		// converter the constructor uses.
		LuaScriptMgr.Push(L, obj.MarriedMate);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MarriedMateName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarriedMateName");

		LuaScriptMgr.Push(L, obj.MarriedMateName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MarriedRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarriedRank");

		// MarriedRank, MarryRingExp and MarriedMateRingExp are pushed as numbers and written back
		// through (int) casts of GetNumber.
		LuaScriptMgr.Push(L, obj.MarriedRank);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MarryRingExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarryRingExp");

		LuaScriptMgr.Push(L, obj.MarryRingExp);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MarriedMateRingExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarriedMateRingExp");

		LuaScriptMgr.Push(L, obj.MarriedMateRingExp);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HasXedServer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "HasXedServer");

		// Like every setter here, this skips stack index 2 and takes the new value from index 3,
		// matching an object, key, value order.
		obj.HasXedServer = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FactionId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FactionId");

		// FactionId uses GetLong, so unlike EidolonId and PetId it is not narrowed through an int
		// cast.
		obj.FactionId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EidolonId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "EidolonId");

		// If GetNumber yields 12.0, EidolonId becomes 12; a fractional 12.5 would also store 12,
		// because the int conversion drops the fraction.
		obj.EidolonId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PetId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "PetId");

		obj.PetId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Heroes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Heroes");

		// GetArrayObject converts the value at index 3 into a DataSimpleHeroInfo array that
		// replaces Heroes as a whole; nothing here merges it with the previous array.
		obj.Heroes = LuaScriptMgr.GetArrayObject<CALTAVIA.DataSimpleHeroInfo>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Married(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Married");

		// Married and MarriedMate are set through separate calls; this wrapper keeps no link
		// between them, so Lua code changes each on its own.
		obj.Married = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MarriedMate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarriedMate");

		obj.MarriedMate = LuaScriptMgr.GetPlayerId(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MarriedMateName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarriedMateName");

		// MarriedMateName is stored independently of MarriedMate, so keeping the name and the id
		// in step is left to the caller.
		obj.MarriedMateName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MarriedRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarriedRank");

		obj.MarriedRank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MarryRingExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarryRingExp");

		// MarryRingExp and MarriedMateRingExp are separate values; setting one leaves the other
		// unchanged.
		obj.MarryRingExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MarriedMateRingExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRemotePlayerTroop obj = (CALTAVIA.DataRemotePlayerTroop)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MarriedMateRingExp");

		obj.MarriedMateRingExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Read only by GetClassType, and initialized before that first read, so its position after the
	/// methods does not affect behaviour.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DataRemotePlayerTroop);
}
