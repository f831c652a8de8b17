/*
 * Exposes CALTAVIA.DataItemEquipment to Lua as the library FF.DataItemEquipment, with
 * CALTAVIA.DataItem given as its base type. Register must run against a Lua state before scripts
 * can use the library. It hands LuaScriptMgr.RegisterLib a method table (a zero-argument
 * constructor and a type query) and a field table that pairs each exposed property name with a
 * getter and, for StarCount and AlchemyLevel only, a setter. Every callback reads its target from
 * the Lua stack, forwards to the matching C# property, and returns how many values it left on the
 * stack for Lua.
 */
using System;
using LuaInterface;

public class FF_DataItemEquipmentWrap
{	
	/// <summary>
	/// Cached System.Type of the wrapped class, set once when this wrapper type initializes and
	/// returned unchanged by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DataItemEquipment);

	/// <summary>
	/// Binds C# callbacks to Lua-visible name strings, so renaming a string changes the API that
	/// scripts see without touching the C# side.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Callable methods: New and GetClassType, each bound to a static callback below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_DataItemEquipment),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField is a name, a getter and a setter; 21 of the 23 entries pass null as the
		// setter, and only StarCount and AlchemyLevel have one.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ShowNameWithColor", get_ShowNameWithColor, null),
			new LuaField("EquipmentConf", get_EquipmentConf, null),
			new LuaField("EquipmentExtra", get_EquipmentExtra, null),
			new LuaField("HasRefined", get_HasRefined, null),
			new LuaField("HasStrengthened", get_HasStrengthened, null),
			new LuaField("HasAlchemied", get_HasAlchemied, null),
			new LuaField("HasLiftedStars", get_HasLiftedStars, null),
			new LuaField("StrengthenLevel", get_StrengthenLevel, null),
			new LuaField("RefineLevel", get_RefineLevel, null),
			new LuaField("RefineCount", get_RefineCount, null),
			new LuaField("RefineExp", get_RefineExp, null),
			new LuaField("ReachingMaxRefineLv", get_ReachingMaxRefineLv, null),
			new LuaField("ReachingMaxStarCount", get_ReachingMaxStarCount, null),
			new LuaField("CanRefine", get_CanRefine, null),
			new LuaField("CanAlchemy", get_CanAlchemy, null),
			new LuaField("MaxAlchemy", get_MaxAlchemy, null),
			new LuaField("SumMoney", get_SumMoney, null),
			new LuaField("SumCash", get_SumCash, null),
			new LuaField("SumRefineStoneCost", get_SumRefineStoneCost, null),
			new LuaField("StarCount", get_StarCount, set_StarCount),
			new LuaField("AlchemyLevel", get_AlchemyLevel, set_AlchemyLevel),
			new LuaField("MaxAlchemyLevel", get_MaxAlchemyLevel, null),
			new LuaField("TotalAttrCount", get_TotalAttrCount, null),
		};

		// The last argument names CALTAVIA.DataItem as the base type, the same base used by the
		// Prop and Treasure wrappers.
		LuaScriptMgr.RegisterLib(L, "FF.DataItemEquipment", typeof(CALTAVIA.DataItemEquipment), regs, fields, typeof(CALTAVIA.DataItem));
	}

	/// <summary>
	/// Lua entry for FF.DataItemEquipment.New; only a call with no arguments builds an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DataItemEquipment(IntPtr L)
	{
		// lua_gettop gives the number of values on this call's stack, which is the argument count:
		// New() sees 0 and New(x) sees 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.DataItemEquipment obj = new CALTAVIA.DataItemEquipment();
			// The fresh instance goes through PushObject so Lua receives this C# object; returning
			// 1 tells Lua that one result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message, so any argument at all, even a
			// single nil, is rejected.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataItemEquipment.New");
		}

		// Zero results are reported on the error path.
		return 0;
	}

	/// <summary>
	/// Pushes the cached classType so scripts can get the System.Type without needing an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every get_ callback in this class: stack slot 1 holds the indexed object,
	/// the first value Lua passes to an index lookup; the property is read directly and exactly one
	/// value is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowNameWithColor(IntPtr L)
	{
		// GetLuaObject turns stack slot 1 back into a C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast: null passes through to the check below, while a non-null object of
		// another type throws InvalidCastException here.
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		// A null target is reported under the field's name, so the Lua error points at the
		// property being read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShowNameWithColor");
		// Push is used for most properties here; EquipmentConf and EquipmentExtra go through
		// PushObject instead.
		LuaScriptMgr.Push(L, obj.ShowNameWithColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipmentConf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EquipmentConf");
		// PushObject hands Lua whatever the property returns at the moment of the read; this
		// wrapper keeps no cached copy.
		LuaScriptMgr.PushObject(L, obj.EquipmentConf);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipmentExtra(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EquipmentExtra");
		LuaScriptMgr.PushObject(L, obj.EquipmentExtra);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasRefined(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasRefined");
		LuaScriptMgr.Push(L, obj.HasRefined);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasStrengthened(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasStrengthened");
		LuaScriptMgr.Push(L, obj.HasStrengthened);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasAlchemied(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasAlchemied");
		LuaScriptMgr.Push(L, obj.HasAlchemied);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasLiftedStars(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasLiftedStars");
		LuaScriptMgr.Push(L, obj.HasLiftedStars);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StrengthenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StrengthenLevel");
		LuaScriptMgr.Push(L, obj.StrengthenLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefineLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RefineLevel");
		LuaScriptMgr.Push(L, obj.RefineLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefineCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RefineCount");
		LuaScriptMgr.Push(L, obj.RefineCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefineExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RefineExp");
		LuaScriptMgr.Push(L, obj.RefineExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReachingMaxRefineLv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ReachingMaxRefineLv");
		LuaScriptMgr.Push(L, obj.ReachingMaxRefineLv);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReachingMaxStarCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ReachingMaxStarCount");
		LuaScriptMgr.Push(L, obj.ReachingMaxStarCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanRefine(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CanRefine");
		LuaScriptMgr.Push(L, obj.CanRefine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanAlchemy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CanAlchemy");
		LuaScriptMgr.Push(L, obj.CanAlchemy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxAlchemy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MaxAlchemy");
		LuaScriptMgr.Push(L, obj.MaxAlchemy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SumMoney(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SumMoney");
		LuaScriptMgr.Push(L, obj.SumMoney);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SumCash(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SumCash");
		LuaScriptMgr.Push(L, obj.SumCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SumRefineStoneCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SumRefineStoneCost");
		LuaScriptMgr.Push(L, obj.SumRefineStoneCost);
		return 1;
	}

	/// <summary>
	/// StarCount and AlchemyLevel are the only fields with both this getter and a setter further
	/// down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StarCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StarCount");
		LuaScriptMgr.Push(L, obj.StarCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AlchemyLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AlchemyLevel");
		LuaScriptMgr.Push(L, obj.AlchemyLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxAlchemyLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MaxAlchemyLevel");
		LuaScriptMgr.Push(L, obj.MaxAlchemyLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalAttrCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TotalAttrCount");
		LuaScriptMgr.Push(L, obj.TotalAttrCount);
		return 1;
	}

	/// <summary>
	/// Setter pattern: for an assignment obj.StarCount = v, Lua passes the object in slot 1, the
	/// field name in slot 2 and the new value in slot 3; no value is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StarCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StarCount");
		// GetNumber yields a double, and the (int) cast truncates toward zero: 4.9 becomes 4 and
		// -1.7 becomes -1.
		obj.StarCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same slot layout as set_StarCount: the object is in slot 1 and the assigned value in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AlchemyLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemEquipment obj = (CALTAVIA.DataItemEquipment)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AlchemyLevel");
		// The value is truncated to int here too, so 2.5 is stored as 2.
		obj.AlchemyLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
