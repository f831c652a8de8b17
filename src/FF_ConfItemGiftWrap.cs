/*
 * Exposes CALTAVIA.ConfItemGift objects to Lua scripts under the name FF.ConfItemGift. Register
 * builds a table of two callable methods and fourteen named fields, each field paired with a
 * getter and a setter, and hands them to LuaScriptMgr.RegisterLib. Every accessor has the same
 * shape. It fetches the target object from stack slot 1 and checks it for null. A getter then
 * pushes one field value and returns 1, while a setter reads the new value from slot 3, assigns it
 * and returns 0. The callbacks are private and referenced only in Register, so scripts reach them
 * only after Register has run on that Lua state.
 */
using System;
using LuaInterface;

public class FF_ConfItemGiftWrap
{
	public static void Register(IntPtr L)
	{
		// Script-callable functions. New constructs an instance and GetClassType returns the CLR
		// Type. The strings here are the keys Lua code uses to call them.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfItemGift),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Each entry binds a Lua-visible name to its getter and setter. The names match the C#
		// member names one for one, and both accessors of a pair pass that same string to
		// NilTargetError.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("gift_type", get_gift_type, set_gift_type),
			new LuaField("isRecommend", get_isRecommend, set_isRecommend),
			new LuaField("req_level", get_req_level, set_req_level),
			new LuaField("req_vip_level", get_req_vip_level, set_req_vip_level),
			new LuaField("recommend_batch_count", get_recommend_batch_count, set_recommend_batch_count),
			new LuaField("batch_stop_condition", get_batch_stop_condition, set_batch_stop_condition),
			new LuaField("contained_items", get_contained_items, set_contained_items),
			new LuaField("isShowMaxNum", get_isShowMaxNum, set_isShowMaxNum),
			new LuaField("intervalTime", get_intervalTime, set_intervalTime),
			new LuaField("serviceOpenDay", get_serviceOpenDay, set_serviceOpenDay),
			new LuaField("roleLevel", get_roleLevel, set_roleLevel),
			new LuaField("dungeonId", get_dungeonId, set_dungeonId),
			new LuaField("stationaryOpentime", get_stationaryOpentime, set_stationaryOpentime),
			new LuaField("shieldPreview", get_shieldPreview, set_shieldPreview),
		};
		// Registration ties both tables to the Lua name FF.ConfItemGift and the wrapped type, with
		// CALTAVIA.ConfItem given as the last type argument.
		LuaScriptMgr.RegisterLib(L, "FF.ConfItemGift", typeof(CALTAVIA.ConfItemGift), methods, fields, typeof(CALTAVIA.ConfItem));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemGift(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack, and New accepts only the
		// zero-argument form. FF.ConfItemGift.New() succeeds, while New(5), or a colon call that
		// passes the table itself, reaches the error branch.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			CALTAVIA.ConfItemGift obj = new CALTAVIA.ConfItemGift();
			// The new object is pushed as the single result, matching the return of 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemGift.New");
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type held in classType. The returned 1 tells Lua that one value was
		// pushed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gift_type(IntPtr L)
	{
		// Slot 1 holds the object whose field is read. A null value passes the cast unchanged and
		// is caught by the check below, while a non-null object of another type makes the cast
		// throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "gift_type");
		// The enum is pushed as its integer value, so Lua sees a number rather than a named
		// constant; set_gift_type reverses this conversion.
		LuaScriptMgr.Push(L, (int)obj.gift_type);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isRecommend(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isRecommend");
		LuaScriptMgr.Push(L, obj.isRecommend);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_req_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "req_level");
		LuaScriptMgr.Push(L, obj.req_level);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_req_vip_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "req_vip_level");
		LuaScriptMgr.Push(L, obj.req_vip_level);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_recommend_batch_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "recommend_batch_count");
		LuaScriptMgr.Push(L, obj.recommend_batch_count);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_batch_stop_condition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "batch_stop_condition");
		// PushObject is used instead of Push here, because the field holds a BatchStopCondition
		// rather than a number or boolean.
		LuaScriptMgr.PushObject(L, obj.batch_stop_condition);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_contained_items(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "contained_items");
		// The array goes out through PushArray, and set_contained_items reads it back with
		// GetArrayObject.
		LuaScriptMgr.PushArray(L, obj.contained_items);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isShowMaxNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isShowMaxNum");
		LuaScriptMgr.Push(L, obj.isShowMaxNum);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_intervalTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "intervalTime");
		// intervalTime is a SerializableTimeSpan and goes through PushValue, the same call used
		// for the DateTime field stationaryOpentime.
		LuaScriptMgr.PushValue(L, obj.intervalTime);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serviceOpenDay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serviceOpenDay");
		LuaScriptMgr.Push(L, obj.serviceOpenDay);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roleLevel");
		LuaScriptMgr.Push(L, obj.roleLevel);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dungeonId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dungeonId");
		LuaScriptMgr.Push(L, obj.dungeonId);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_stationaryOpentime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "stationaryOpentime");
		LuaScriptMgr.PushValue(L, obj.stationaryOpentime);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shieldPreview(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "shieldPreview");
		LuaScriptMgr.Push(L, obj.shieldPreview);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gift_type(IntPtr L)
	{
		// Setters take the target from slot 1 and the new value from slot 3; slot 2 is never read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "gift_type");
		// The int cast truncates the Lua number toward zero, and the result is then cast to
		// GiftType with no range check. So 3.7 becomes 3, and an integer that matches no named
		// GiftType member is still stored.
		obj.gift_type = (CALTAVIA.ConfItemGift.GiftType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isRecommend(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isRecommend");
		// GetBoolean converts slot 3 into the bool stored in isRecommend.
		obj.isRecommend = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_req_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "req_level");
		// The int cast drops any fractional part: a Lua value of 12.9 stores 12, and -1.5 stores
		// -1. The other int setters below convert the same way.
		obj.req_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_req_vip_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "req_vip_level");
		obj.req_vip_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_recommend_batch_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "recommend_batch_count");
		obj.recommend_batch_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_batch_stop_condition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "batch_stop_condition");
		// GetNetObject is given BatchStopCondition as the expected type for slot 3, and its result
		// is cast to that type before assignment.
		obj.batch_stop_condition = (CALTAVIA.ConfItemGift.BatchStopCondition)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfItemGift.BatchStopCondition));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_contained_items(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "contained_items");
		// The field is reassigned to whatever GiftContainedItem array GetArrayObject returns for
		// slot 3, replacing the previous reference as a whole.
		obj.contained_items = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfItemGift.GiftContainedItem>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isShowMaxNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isShowMaxNum");
		obj.isShowMaxNum = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_intervalTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "intervalTime");
		// GetNetObject fetches slot 3 against the SerializableTimeSpan type, and the cast converts
		// the returned object before it is stored.
		obj.intervalTime = (CALTAVIA.SerializableTimeSpan)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.SerializableTimeSpan));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serviceOpenDay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "serviceOpenDay");
		obj.serviceOpenDay = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roleLevel");
		obj.roleLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dungeonId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dungeonId");
		obj.dungeonId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_stationaryOpentime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "stationaryOpentime");
		// DateTime is a value type, so this cast unboxes. If GetNetObject yields null, the cast
		// throws NullReferenceException rather than storing a default date.
		obj.stationaryOpentime = (System.DateTime)LuaScriptMgr.GetNetObject(L, 3, typeof(System.DateTime));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shieldPreview(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemGift obj = (CALTAVIA.ConfItemGift)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "shieldPreview");
		obj.shieldPreview = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	/// <summary>
	/// Read by GetClassType. C# runs this static initializer before the field is first used, so
	/// GetClassType never pushes an unset value.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfItemGift);
}
