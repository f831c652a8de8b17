/*
 * Exposes the static factory methods of AttributeMessageSpawner to Lua as
 * FF.AttributeMessageSpawner; each returns a newly built attribute message object. Several
 * factories have two C# overloads: one takes a single data item, the other a TroopDataProvider and
 * two integers. The unsuffixed Lua name for such a factory picks the overload from the number of
 * arguments on the stack. Names with a double-underscore suffix bind one overload and require its
 * exact argument count. Every callback pushes one result and returns 1, or raises a Lua error when
 * the arguments do not fit.
 */
using System;
using LuaInterface;

public class FF_AttributeMessageSpawnerWrap
{
	/// <summary>
	/// GetClassType returns this to Lua; the wrapper holds no other static state.
	/// </summary>
	static Type classType = typeof(CALTAVIA.AttributeMessageSpawner);

	public static void Register(IntPtr L)
	{
		// Lua names are case-sensitive, so NewInstEquipmentAlchemyAttributeMEssage is a separate
		// function from NewInstEquipmentAlchemyAttributeMessage. The first takes one equipment
		// item; the second takes a provider and two integers.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("NewInstEquipmentBasicAttributeMessage", NewInstEquipmentBasicAttributeMessage),
			new LuaMethod("NewInstEquipmentStrengthenAttributeMessage", NewInstEquipmentStrengthenAttributeMessage),
			new LuaMethod("NewInstEquipmentRefineAttributeMessage", NewInstEquipmentRefineAttributeMessage),
			new LuaMethod("NewInstEquipmentAlchemyAttributeMessage", NewInstEquipmentAlchemyAttributeMessage),
			new LuaMethod("NewInstTreasureStrengthenAttributeMessage", NewInstTreasureStrengthenAttributeMessage),
			new LuaMethod("NewInstTreasureRefineAttributeMessage", NewInstTreasureRefineAttributeMessage),
			new LuaMethod("NewInstGemLevelAttributeMessage", NewInstGemLevelAttributeMessage),
			new LuaMethod("NewInstEquipmentSuitAttributeMessage", NewInstEquipmentSuitAttributeMessage),
			new LuaMethod("NewInstGemSuitAttributeMessage", NewInstGemSuitAttributeMessage),
			new LuaMethod("NewInstEquipmentAlchemyAttributeMEssage", NewInstEquipmentAlchemyAttributeMEssage),
			new LuaMethod("NewInstEquipmentBasicAttributeMessage__TroopDataProvider_Int32_Int32", NewInstEquipmentBasicAttributeMessage__TroopDataProvider_Int32_Int32),
			new LuaMethod("NewInstEquipmentStrengthenAttributeMessage__TroopDataProvider_Int32_Int32", NewInstEquipmentStrengthenAttributeMessage__TroopDataProvider_Int32_Int32),
			new LuaMethod("NewInstEquipmentRefineAttributeMessage__TroopDataProvider_Int32_Int32", NewInstEquipmentRefineAttributeMessage__TroopDataProvider_Int32_Int32),
			new LuaMethod("NewInstTreasureStrengthenAttributeMessage__TroopDataProvider_Int32_Int32", NewInstTreasureStrengthenAttributeMessage__TroopDataProvider_Int32_Int32),
			new LuaMethod("NewInstTreasureRefineAttributeMessage__TroopDataProvider_Int32_Int32", NewInstTreasureRefineAttributeMessage__TroopDataProvider_Int32_Int32),
			new LuaMethod("NewInstGemLevelAttributeMessage__TroopDataProvider_Int32_Int32", NewInstGemLevelAttributeMessage__TroopDataProvider_Int32_Int32),
			new LuaMethod("NewInstEquipmentBasicAttributeMessage__DataItemEquipment", NewInstEquipmentBasicAttributeMessage__DataItemEquipment),
			new LuaMethod("NewInstEquipmentStrengthenAttributeMessage__DataItemEquipment", NewInstEquipmentStrengthenAttributeMessage__DataItemEquipment),
			new LuaMethod("NewInstEquipmentRefineAttributeMessage__DataItemEquipment", NewInstEquipmentRefineAttributeMessage__DataItemEquipment),
			new LuaMethod("NewInstTreasureStrengthenAttributeMessage__DataItemTreasure", NewInstTreasureStrengthenAttributeMessage__DataItemTreasure),
			new LuaMethod("NewInstTreasureRefineAttributeMessage__DataItemTreasure", NewInstTreasureRefineAttributeMessage__DataItemTreasure),
			new LuaMethod("NewInstGemLevelAttributeMessage__DataItemGem", NewInstGemLevelAttributeMessage__DataItemGem),
			new LuaMethod("New", _CreateFF_AttributeMessageSpawner),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only the method table is passed, with no field accessors and no base type. Every entry
		// is called as a plain function on FF.AttributeMessageSpawner, without an object.
		LuaScriptMgr.RegisterLib(L, "FF.AttributeMessageSpawner", regs);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_AttributeMessageSpawner(IntPtr L)
	{
		// New always raises a Lua error. Lua code therefore gets message objects only from the
		// factory functions and never holds a spawner instance.
		LuaDLL.luaL_error(L, "FF.AttributeMessageSpawner class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the AttributeMessageSpawner Type as one value. This works without any instance,
		// since New never produces one.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentBasicAttributeMessage__TroopDataProvider_Int32_Int32(IntPtr L)
	{
		// Exactly three arguments are read: the provider from slot 1 and two numbers from slots 2
		// and 3, each truncated to int. For example, Lua values 4.9 and 2 reach the factory as 4
		// and 2.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The single pushed message is the one return value the Lua caller receives.
		CALTAVIA.EquipmentBasicAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentBasicAttributeMessage(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentBasicAttributeMessage(IntPtr L)
	{
		// The overload is chosen by argument count alone. For example,
		// NewInstEquipmentBasicAttributeMessage(item) has count 1 and takes the DataItemEquipment
		// branch, while (provider, 3, 7) has count 3 and takes the TroopDataProvider branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// Slot 1 is read as a DataItemEquipment. The count test does not look at the
			// argument's type, so a provider passed alone still lands in this branch.
			CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
			CALTAVIA.EquipmentBasicAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentBasicAttributeMessage(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// In the three-argument branch, slot 1 is read as a TroopDataProvider and slots 2 and
			// 3 as numbers, each cast to int.
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.EquipmentBasicAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentBasicAttributeMessage(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Counts other than 1 and 3, such as 0 or 2, fall through to this Lua error naming the
			// Lua function.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.AttributeMessageSpawner.NewInstEquipmentBasicAttributeMessage");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentStrengthenAttributeMessage__TroopDataProvider_Int32_Int32(IntPtr L)
	{
		// This entry is fixed to the provider-and-two-integers overload. A single equipment item
		// passed here fails the argument count check instead of switching overloads.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.EquipmentStrengthenAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentStrengthenAttributeMessage(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentStrengthenAttributeMessage(IntPtr L)
	{
		// Dispatch follows the basic equipment entry. One argument selects the equipment item
		// overload, three select the provider overload, and any other count errors.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
			CALTAVIA.EquipmentStrengthenAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentStrengthenAttributeMessage(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.EquipmentStrengthenAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentStrengthenAttributeMessage(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.AttributeMessageSpawner.NewInstEquipmentStrengthenAttributeMessage");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentRefineAttributeMessage__TroopDataProvider_Int32_Int32(IntPtr L)
	{
		// Bound to the three-argument refine overload. Fractional numbers in slots 2 and 3 are
		// truncated toward zero before the call, so -0.5 becomes 0.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.EquipmentRefineAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentRefineAttributeMessage(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentRefineAttributeMessage(IntPtr L)
	{
		// With one equipment item, the refine overload taking DataItemEquipment runs. With three
		// arguments, the TroopDataProvider overload runs.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
			CALTAVIA.EquipmentRefineAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentRefineAttributeMessage(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.EquipmentRefineAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentRefineAttributeMessage(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// The error text names the refine function, so a wrong argument count can be traced to
			// this entry.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.AttributeMessageSpawner.NewInstEquipmentRefineAttributeMessage");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentAlchemyAttributeMessage(IntPtr L)
	{
		// Despite the unsuffixed name, this entry has no count dispatch and requires exactly three
		// arguments. The one-item equipment form is reachable only as
		// NewInstEquipmentAlchemyAttributeMEssage.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.EquipmentAlchemyAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentAlchemyAttributeMessage(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstTreasureStrengthenAttributeMessage__TroopDataProvider_Int32_Int32(IntPtr L)
	{
		// Treasure variant of the provider overload. The two integers are passed in stack order:
		// slot 2, then slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.TreasureStrengthenAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstTreasureStrengthenAttributeMessage(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstTreasureStrengthenAttributeMessage(IntPtr L)
	{
		// A count of 1 expects a DataItemTreasure rather than an equipment item. A count of 3
		// expects the provider and two numbers.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
			CALTAVIA.TreasureStrengthenAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstTreasureStrengthenAttributeMessage(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.TreasureStrengthenAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstTreasureStrengthenAttributeMessage(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.AttributeMessageSpawner.NewInstTreasureStrengthenAttributeMessage");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstTreasureRefineAttributeMessage__TroopDataProvider_Int32_Int32(IntPtr L)
	{
		// Requires three arguments. CheckArgsCount checks the count before any slot is read, so a
		// call with the provider alone is caught there.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.TreasureRefineAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstTreasureRefineAttributeMessage(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstTreasureRefineAttributeMessage(IntPtr L)
	{
		// Count 1 reads a DataItemTreasure for the refine overload, and count 3 reads the provider
		// form. Any other count raises the named error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
			CALTAVIA.TreasureRefineAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstTreasureRefineAttributeMessage(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.TreasureRefineAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstTreasureRefineAttributeMessage(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.AttributeMessageSpawner.NewInstTreasureRefineAttributeMessage");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstGemLevelAttributeMessage__TroopDataProvider_Int32_Int32(IntPtr L)
	{
		// Gem level variant taking a provider and two integers. For example, (provider, 1, 6)
		// calls the factory with 1 and 6.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.GemLevelAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstGemLevelAttributeMessage(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstGemLevelAttributeMessage(IntPtr L)
	{
		// A count of 1 expects a DataItemGem and a count of 3 expects the provider form, following
		// the equipment and treasure dispatchers.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.DataItemGem arg0 = (CALTAVIA.DataItemGem)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemGem));
			CALTAVIA.GemLevelAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstGemLevelAttributeMessage(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.GemLevelAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstGemLevelAttributeMessage(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.AttributeMessageSpawner.NewInstGemLevelAttributeMessage");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentSuitAttributeMessage(IntPtr L)
	{
		// Suit messages have only one overload, taking the provider and a single number. Exactly
		// two arguments are required, and slot 3 is never read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.EquipmentSuitAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentSuitAttributeMessage(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstGemSuitAttributeMessage(IntPtr L)
	{
		// Gem suit uses the same two-argument shape. A call such as (provider, 2) passes 2, and
		// (provider, 2.8) also passes 2 after truncation.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.TroopDataProvider));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.GemSuitAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstGemSuitAttributeMessage(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentBasicAttributeMessage__DataItemEquipment(IntPtr L)
	{
		// Pins the single-item overload: exactly one argument, read as a DataItemEquipment. A
		// three-argument call errors here instead of switching overloads.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
		CALTAVIA.EquipmentBasicAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentBasicAttributeMessage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentStrengthenAttributeMessage__DataItemEquipment(IntPtr L)
	{
		// Single equipment item form of the strengthen factory, with the same one-argument check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
		CALTAVIA.EquipmentStrengthenAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentStrengthenAttributeMessage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentRefineAttributeMessage__DataItemEquipment(IntPtr L)
	{
		// Single equipment item form of the refine factory.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
		CALTAVIA.EquipmentRefineAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentRefineAttributeMessage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstEquipmentAlchemyAttributeMEssage(IntPtr L)
	{
		// This is the only Lua entry for the one-item alchemy overload. The Lua name and the C#
		// method it calls share the MEssage spelling.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
		CALTAVIA.EquipmentAlchemyAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstEquipmentAlchemyAttributeMEssage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstTreasureStrengthenAttributeMessage__DataItemTreasure(IntPtr L)
	{
		// Single treasure item form of the strengthen factory. The argument must be a
		// DataItemTreasure, not an equipment item.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.TreasureStrengthenAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstTreasureStrengthenAttributeMessage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstTreasureRefineAttributeMessage__DataItemTreasure(IntPtr L)
	{
		// Single treasure item form of the refine factory.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemTreasure));
		CALTAVIA.TreasureRefineAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstTreasureRefineAttributeMessage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInstGemLevelAttributeMessage__DataItemGem(IntPtr L)
	{
		// Single gem item form of the gem level factory, the last of the pinned one-argument
		// entries.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemGem arg0 = (CALTAVIA.DataItemGem)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemGem));
		CALTAVIA.GemLevelAttributeMessage o = CALTAVIA.AttributeMessageSpawner.NewInstGemLevelAttributeMessage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
