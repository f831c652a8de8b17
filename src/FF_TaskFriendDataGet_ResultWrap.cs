/*
 * Gives Lua scripts read and write access to ten fields of CALTAVIA.TaskFriendDataGet.Result, plus
 * a no-argument constructor and a type query. Register must run on a Lua state before scripts use
 * the FF.TaskFriendDataGet.Result name. Each getter takes the target object from stack index 1 and
 * pushes one field value. Each setter takes the object from index 1 and the new value from index
 * 3, writes the value into the field without checks and pushes nothing.
 */
using LuaInterface;

public class FF_TaskFriendDataGet_ResultWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_TaskFriendDataGet_Result),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Every field has both a getter and a setter, so scripts can assign all of them; the
		// string given to each LuaField is the name scripts use.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("lastSendFreeFlowerTime", get_lastSendFreeFlowerTime, set_lastSendFreeFlowerTime),
			new LuaField("flowerSendConfId", get_flowerSendConfId, set_flowerSendConfId),
			new LuaField("flowerReceivedTotal", get_flowerReceivedTotal, set_flowerReceivedTotal),
			new LuaField("flowerReceivedWeekly", get_flowerReceivedWeekly, set_flowerReceivedWeekly),
			new LuaField("flowerSentTotal", get_flowerSentTotal, set_flowerSentTotal),
			new LuaField("flowerSentWeekly", get_flowerSentWeekly, set_flowerSentWeekly),
			new LuaField("flowerHistories", get_flowerHistories, set_flowerHistories),
			new LuaField("giftClosenessWeek", get_giftClosenessWeek, set_giftClosenessWeek),
			new LuaField("giftClosenessTotal", get_giftClosenessTotal, set_giftClosenessTotal),
			new LuaField("giftHistories", get_giftHistories, set_giftHistories),
		};
		// Unlike the singleton wrappers, which register under underscore names, this type is
		// registered under a dotted name, with object as its base type.
		LuaScriptMgr.RegisterLib(L, "FF.TaskFriendDataGet.Result", typeof(CALTAVIA.TaskFriendDataGet.Result), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_TaskFriendDataGet_Result(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs; the Result then holds whatever its own
		// parameterless constructor sets.
		if (count == 0)
		{
			CALTAVIA.TaskFriendDataGet.Result obj = new CALTAVIA.TaskFriendDataGet.Result();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument count other than zero raises a Lua error naming the New method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.TaskFriendDataGet.Result.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastSendFreeFlowerTime(System.IntPtr L)
	{
		// Index 1 holds the Result that the script indexed; a non-nil object of another type fails
		// the cast below with InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		// A nil target is reported through NilTargetError with the field name, so the script's
		// error names the field it tried to read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastSendFreeFlowerTime");
		LuaScriptMgr.Push(L, obj.lastSendFreeFlowerTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flowerSendConfId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerSendConfId");
		LuaScriptMgr.Push(L, obj.flowerSendConfId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flowerReceivedTotal(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerReceivedTotal");
		LuaScriptMgr.Push(L, obj.flowerReceivedTotal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flowerReceivedWeekly(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerReceivedWeekly");
		LuaScriptMgr.Push(L, obj.flowerReceivedWeekly);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flowerSentTotal(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerSentTotal");
		LuaScriptMgr.Push(L, obj.flowerSentTotal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flowerSentWeekly(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerSentWeekly");
		LuaScriptMgr.Push(L, obj.flowerSentWeekly);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flowerHistories(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerHistories");
		// PushList is used here and in get_giftHistories, the two List-typed fields; every other
		// getter uses Push.
		LuaScriptMgr.PushList(L, obj.flowerHistories);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_giftClosenessWeek(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "giftClosenessWeek");
		LuaScriptMgr.Push(L, obj.giftClosenessWeek);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_giftClosenessTotal(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "giftClosenessTotal");
		LuaScriptMgr.Push(L, obj.giftClosenessTotal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_giftHistories(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "giftHistories");
		LuaScriptMgr.PushList(L, obj.giftHistories);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastSendFreeFlowerTime(System.IntPtr L)
	{
		// Setters follow the Lua assignment order: index 1 is the target object, index 2 the field
		// name and index 3 the value being assigned, which is why the value is read from index 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastSendFreeFlowerTime");
		// GetLong reads this value as a 64-bit integer, unlike the int fields below, so a value
		// such as 3000000000 is not forced into Int32 range.
		obj.lastSendFreeFlowerTime = LuaScriptMgr.GetLong(L, 3);
		// Returns 0 because an assignment leaves no result for the script.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flowerSendConfId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerSendConfId");
		// The Lua number is cast to int, truncating toward zero: 7.8 stores 7 and -7.8 stores -7.
		// Every int setter in this file uses the same cast.
		obj.flowerSendConfId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flowerReceivedTotal(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerReceivedTotal");
		// The value is stored as given; nothing checks that it is non-negative or that it agrees
		// with flowerReceivedWeekly.
		obj.flowerReceivedTotal = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flowerReceivedWeekly(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerReceivedWeekly");
		obj.flowerReceivedWeekly = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flowerSentTotal(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerSentTotal");
		// Each setter writes only its own field, so a script that updates a sent count must set
		// flowerSentTotal and flowerSentWeekly separately.
		obj.flowerSentTotal = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flowerSentWeekly(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerSentWeekly");
		obj.flowerSentWeekly = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flowerHistories(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "flowerHistories");
		// The result of GetNetObject is cast to the list type before it is stored; a returned
		// object of a different type would make that cast throw InvalidCastException.
		obj.flowerHistories = (System.Collections.Generic.List<LANRAREL.Realm.GFlowerHistory>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GFlowerHistory>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_giftClosenessWeek(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "giftClosenessWeek");
		// giftClosenessWeek and giftClosenessTotal are set independently of each other, like the
		// flower counters.
		obj.giftClosenessWeek = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_giftClosenessTotal(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "giftClosenessTotal");
		obj.giftClosenessTotal = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_giftHistories(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskFriendDataGet.Result obj = (CALTAVIA.TaskFriendDataGet.Result)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "giftHistories");
		// Follows the same pattern as set_flowerHistories, with
		// List<LANRAREL.Realm.GGiftReceiveHistory> as the type expected at index 3.
		obj.giftHistories = (System.Collections.Generic.List<LANRAREL.Realm.GGiftReceiveHistory>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GGiftReceiveHistory>));
		return 0;
	}

	/// <summary>
	/// Cached once when this wrapper type is initialised, and pushed by GetClassType.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.TaskFriendDataGet.Result);
}
