/*
 * Exposes CALTAVIA.LuaAttributeMessage to Lua as the library "FF.LuaAttributeMessage" by turning
 * Lua stack slots into C# arguments, calling the matching instance or static method, and pushing
 * any result back. Register builds a table of method entries and a table of field accessors and
 * hands both to LuaScriptMgr.RegisterLib. Each callback returns the number of values it pushed: 1
 * for getters and NewInst, 0 for setters and void methods. Instance methods expect the target
 * object in slot 1. Several names pick an overload from the argument count and, for some counts,
 * from CheckTypes tests tried in a fixed order. The other names bind one overload and check for
 * one exact count.
 */
using LuaInterface;

public class FF_LuaAttributeMessageWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script uses FF.LuaAttributeMessage, because the
	/// name and all of its entries only exist once RegisterLib has run.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each overloaded C# method is bound twice. The short name (NewInst, LuaAddAttribute,
		// LuaSetAttribute, LuaAddAttributes) chooses the overload at call time. The long names,
		// with their parameter types appended, each bind one fixed overload. A script that already
		// knows its argument shape can use a long name and skip the count and type tests.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("NewInst", NewInst),
			new LuaMethod("SelectHeroes", SelectHeroes),
			new LuaMethod("FillCurrentAttributes", FillCurrentAttributes),
			new LuaMethod("LuaAddAttribute", LuaAddAttribute),
			new LuaMethod("LuaSetAttribute", LuaSetAttribute),
			new LuaMethod("LuaAddAttributes", LuaAddAttributes),
			new LuaMethod("LuaSetAttributes", LuaSetAttributes),
			new LuaMethod("NewInst__Int32_Int32", NewInst__Int32_Int32),
			new LuaMethod("NewInst__Int32_Int32_Object", NewInst__Int32_Int32_Object),
			new LuaMethod("LuaAddAttribute__IDictionary_2_AttributeType_Double", LuaAddAttribute__IDictionary_2_AttributeType_Double),
			new LuaMethod("LuaAddAttribute__IDictionary_2_AttributeType_Double_Int32", LuaAddAttribute__IDictionary_2_AttributeType_Double_Int32),
			new LuaMethod("LuaAddAttribute__IDictionary_2_AttributeType_Double_Int32_Double", LuaAddAttribute__IDictionary_2_AttributeType_Double_Int32_Double),
			new LuaMethod("LuaSetAttribute__IDictionary_2_AttributeType_Double", LuaSetAttribute__IDictionary_2_AttributeType_Double),
			new LuaMethod("LuaAddAttribute__IDictionary_2_ConfAttribute", LuaAddAttribute__IDictionary_2_ConfAttribute),
			new LuaMethod("LuaAddAttribute__IDictionary_2_ConfAttribute_Int32", LuaAddAttribute__IDictionary_2_ConfAttribute_Int32),
			new LuaMethod("LuaAddAttribute__IDictionary_2_ConfAttribute_Int32_Double", LuaAddAttribute__IDictionary_2_ConfAttribute_Int32_Double),
			new LuaMethod("LuaSetAttribute__IDictionary_2_ConfAttribute", LuaSetAttribute__IDictionary_2_ConfAttribute),
			new LuaMethod("LuaAddAttributes__IDictionary_2_ConfAttributeArray", LuaAddAttributes__IDictionary_2_ConfAttributeArray),
			new LuaMethod("LuaAddAttributes__IDictionary_2_ConfAttributeArray_Int32", LuaAddAttributes__IDictionary_2_ConfAttributeArray_Int32),
			new LuaMethod("LuaAddAttributes__IDictionary_2_ConfAttributeArray_Int32_Double", LuaAddAttributes__IDictionary_2_ConfAttributeArray_Int32_Double),
			new LuaMethod("LuaAddAttributes__IDictionary_2_ConfAttributeSet_Int32", LuaAddAttributes__IDictionary_2_ConfAttributeSet_Int32),
			new LuaMethod("LuaAddAttributes__IDictionary_2_ConfAttributeSet_Int32_Double", LuaAddAttributes__IDictionary_2_ConfAttributeSet_Int32_Double),
			new LuaMethod("LuaAddAttributes__IDictionary_2_Int32_Int32", LuaAddAttributes__IDictionary_2_Int32_Int32),
			new LuaMethod("LuaAddAttributes__IDictionary_2_Int32_Int32_Double", LuaAddAttributes__IDictionary_2_Int32_Int32_Double),
			new LuaMethod("LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPack", LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPack),
			new LuaMethod("LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPack_Double", LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPack_Double),
			new LuaMethod("LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPackArray", LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPackArray),
			new LuaMethod("LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPackArray_Double", LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPackArray_Double),
			new LuaMethod("LuaAddAttributes__IDictionary_2_IList_1", LuaAddAttributes__IDictionary_2_IList_1),
			new LuaMethod("New", _CreateFF_LuaAttributeMessage),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible field name with a getter and a setter callback. Extra has
		// a null setter, so scripts can read it but are given no C# path to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("References", get_References, set_References),
			new LuaField("Extra", get_Extra, null),
			new LuaField("TroopIndex", get_TroopIndex, set_TroopIndex),
		};

		// The last argument names CALTAVIA.AttributeMessage next to the wrapped
		// CALTAVIA.LuaAttributeMessage. The library name passed here is the same string the
		// instance callbacks give GetNetObjectSelf, so the two must be renamed together.
		LuaScriptMgr.RegisterLib(L, "FF.LuaAttributeMessage", typeof(CALTAVIA.LuaAttributeMessage), regs, fields, typeof(CALTAVIA.AttributeMessage));
	}

	/// <summary>
	/// Registered as "New" so that calling New from Lua fails with a clear message. Scripts get
	/// instances through NewInst.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_LuaAttributeMessage(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.LuaAttributeMessage class does not have a constructor function");
		// Pushes no results. The call reaches this line only if luaL_error hands control back.
		return 0;
	}

	/// <summary>
	/// Cached once per type load, so GetClassType does not have to evaluate typeof on every call.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.LuaAttributeMessage);

	/// <summary>
	/// Gives scripts the System.Type of the wrapped class as one return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Property getter for References. The object it reads from comes from slot 1, and the value is
	/// returned as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_References(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)o;
		// A nil or missing slot-1 value gives a null self here, and NilTargetError reports it
		// under the field name.
		if (self == null)
			LuaScriptMgr.NilTargetError (L, "References");
		// Pushed through PushVarObject. set_References reads the value back with the matching
		// GetVarObject, so the value goes in and out through the same var-object route.
		LuaScriptMgr.PushVarObject (L, self.References);
		return 1;
	}

	/// <summary>
	/// Getter for the read-only Extra field. It follows the same pattern as get_References but
	/// pushes with the plain Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Extra(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)o;
		if (self == null)
			LuaScriptMgr.NilTargetError (L, "Extra");
		LuaScriptMgr.Push(L,self.Extra);
		return 1;
	}

	/// <summary>
	/// Getter for TroopIndex. The Int32 value goes through Push and reaches Lua as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)o;
		if (self == null)
			LuaScriptMgr.NilTargetError (L, "TroopIndex");
		LuaScriptMgr.Push(L,self.TroopIndex);
		return 1;
	}

	/// <summary>
	/// Setter for References. The target comes from slot 1 and the new value from slot 3, so slot 2
	/// is never read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_References(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)o;
		if (self == null)
			LuaScriptMgr.NilTargetError (L, "References");
		// GetVarObject takes any Lua value as a plain object, so no type check happens before the
		// assignment.
		self.References = LuaScriptMgr.GetVarObject (L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for TroopIndex. As in set_References, the target is in slot 1 and the value in slot
	/// 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TroopIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)o;
		if (self == null)
			LuaScriptMgr.NilTargetError (L, "TroopIndex");
		// The double from Lua is cast to Int32, which truncates toward zero. For example, 3.9
		// stores 3 and -3.9 stores -3.
		self.TroopIndex = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Fixed binding of the static two-integer NewInst. There is no self, so both stack slots are
	/// arguments, and the new instance is pushed as the only result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInst__Int32_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.LuaAttributeMessage o = CALTAVIA.LuaAttributeMessage.NewInst(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Static factory dispatcher. lua_gettop gives the number of arguments because no self is
	/// present. Two arguments pick the two-integer overload, three pick the one with an extra
	/// object, and any other count is an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInst(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			// Both integers are truncated from Lua numbers. A call NewInst(5.7, 2) passes 5 and 2.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.LuaAttributeMessage o = CALTAVIA.LuaAttributeMessage.NewInst(arg0,arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			// The third argument is taken as an untyped object through GetVarObject, so any Lua
			// value is accepted here.
			object arg2 = LuaScriptMgr.GetVarObject(L, 3);
			CALTAVIA.LuaAttributeMessage o = CALTAVIA.LuaAttributeMessage.NewInst(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Reached for zero, one, or four or more arguments. The message names the short Lua
			// method so the script author can find the call.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LuaAttributeMessage.NewInst");
		}

		return 0;
	}

	/// <summary>
	/// Fixed binding of the three-argument static NewInst. Its argument handling matches the
	/// count-3 branch of NewInst.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewInst__Int32_Int32_Object(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		CALTAVIA.LuaAttributeMessage o = CALTAVIA.LuaAttributeMessage.NewInst(arg0,arg1,arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Instance call with no return value. CheckArgsCount is given 2 because slot 1 holds the
	/// LuaAttributeMessage itself and slot 2 holds the hero list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectHeroes(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		// GetNetObject is given the exact generic interface type. The result is then cast, so a
		// value of the wrong type would fail at this cast or inside GetNetObject.
		System.Collections.Generic.IList<CALTAVIA.DataHero> arg0 = (System.Collections.Generic.IList<CALTAVIA.DataHero>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<CALTAVIA.DataHero>));
		self.SelectHeroes(arg0);
		return 0;
	}

	/// <summary>
	/// Instance call taking one IDictionary&lt;AttributeType, double&gt;. Together with self, that
	/// makes two stack slots, and no value is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillCurrentAttributes(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		self.FillCurrentAttributes(arg0);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttribute(dictionary, AttributeType, double). Its four slots are
	/// self, dictionary, attribute type number and double value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttribute__IDictionary_2_AttributeType_Double(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		// The Lua number is truncated to int and then cast to the enum. For example, 4.0 becomes
		// (AttributeType)4. C# enum casts accept any int, so a number with no named member still
		// passes through.
		CALTAVIA.AttributeType arg1 = (CALTAVIA.AttributeType)(int)LuaScriptMgr.GetNumber(L, 3);
		System.Double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
		self.LuaAddAttribute(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Dispatcher for every LuaAddAttribute overload. It tests branches from top to bottom and runs
	/// the first match, so when two signatures share a count, the one listed first wins any input
	/// that passes both type checks. Counts 3 and 6 each have a single overload and are matched on
	/// count alone.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttribute(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			// Count 3 maps only to the ConfAttribute overload. No CheckTypes runs, so a
			// wrong-typed slot 3 fails later in GetNetObject or in the cast.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
			CALTAVIA.ConfAttribute arg1 = (CALTAVIA.ConfAttribute)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfAttribute));
			self.LuaAddAttribute(arg0,arg1);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfAttribute), typeof(System.Int32)))
		{
			// Runs when four slots pass the ConfAttribute-then-Int32 check. Because CheckTypes
			// already checked every slot, the arguments are fetched with GetLuaObject and
			// lua_tonumber and not checked again.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfAttribute arg1 = (CALTAVIA.ConfAttribute)LuaScriptMgr.GetLuaObject(L, 3);
			// lua_tonumber is cast directly to int, so 2.5 becomes 2.
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			self.LuaAddAttribute(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.AttributeType), typeof(System.Double)))
		{
			// Tried only after the ConfAttribute/Int32 branch has failed. An input that passes
			// both checks therefore reaches the ConfAttribute overload.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.AttributeType arg1 = (CALTAVIA.AttributeType)(int)LuaScriptMgr.GetNumber(L, 3);
			System.Double arg2 = (double)LuaDLL.lua_tonumber(L, 4);
			self.LuaAddAttribute(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.AttributeType), typeof(System.Double), typeof(System.Int32)))
		{
			// First of two five-slot shapes: AttributeType, double, Int32. It is tried before the
			// ConfAttribute, Int32, double shape below, and only passing the type check keeps it
			// from taking inputs meant for that shape.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.AttributeType arg1 = (CALTAVIA.AttributeType)(int)LuaScriptMgr.GetNumber(L, 3);
			System.Double arg2 = (double)LuaDLL.lua_tonumber(L, 4);
			System.Int32 arg3 = (int)LuaDLL.lua_tonumber(L, 5);
			self.LuaAddAttribute(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfAttribute), typeof(System.Int32), typeof(System.Double)))
		{
			// Second five-slot shape, used only when the AttributeType/double/Int32 check fails.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfAttribute arg1 = (CALTAVIA.ConfAttribute)LuaScriptMgr.GetLuaObject(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			System.Double arg3 = (double)LuaDLL.lua_tonumber(L, 5);
			self.LuaAddAttribute(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (count == 6)
		{
			// Six slots match only the five-parameter AttributeType overload, so no CheckTypes
			// runs. The values are read with GetNetObject and GetNumber as in the fixed-arity
			// wrappers.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
			CALTAVIA.AttributeType arg1 = (CALTAVIA.AttributeType)(int)LuaScriptMgr.GetNumber(L, 3);
			System.Double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
			System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			System.Double arg4 = (double)LuaScriptMgr.GetNumber(L, 6);
			self.LuaAddAttribute(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		else
		{
			// Counts outside 3 to 6, and counts of 4 or 5 where neither typed branch matched, end
			// up here.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LuaAttributeMessage.LuaAddAttribute");
		}

		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttribute(dictionary, AttributeType, double, Int32). CheckArgsCount
	/// is given 5, self included.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttribute__IDictionary_2_AttributeType_Double_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		// Converted the same way as in the other AttributeType wrappers: truncate to int, then
		// cast to the enum.
		CALTAVIA.AttributeType arg1 = (CALTAVIA.AttributeType)(int)LuaScriptMgr.GetNumber(L, 3);
		System.Double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
		System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		self.LuaAddAttribute(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// Fixed binding of the longest LuaAddAttribute overload. Its six slots are self, dictionary,
	/// attribute type, double, Int32 and a final double.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttribute__IDictionary_2_AttributeType_Double_Int32_Double(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.AttributeType arg1 = (CALTAVIA.AttributeType)(int)LuaScriptMgr.GetNumber(L, 3);
		System.Double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
		System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		System.Double arg4 = (double)LuaScriptMgr.GetNumber(L, 6);
		self.LuaAddAttribute(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaSetAttribute(dictionary, AttributeType, double). Its slot layout matches
	/// LuaAddAttribute__IDictionary_2_AttributeType_Double and differs only in the method it calls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSetAttribute__IDictionary_2_AttributeType_Double(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.AttributeType arg1 = (CALTAVIA.AttributeType)(int)LuaScriptMgr.GetNumber(L, 3);
		System.Double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
		self.LuaSetAttribute(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Dispatcher for LuaSetAttribute. It checks only the count: 3 means the ConfAttribute overload
	/// and 4 means AttributeType plus double. No CheckTypes runs, so a mismatched argument fails at
	/// its fetch or cast and is not rerouted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSetAttribute(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			// Three slots: self, the dictionary and one ConfAttribute. They are fetched with
			// GetNetObject using each expected type.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
			CALTAVIA.ConfAttribute arg1 = (CALTAVIA.ConfAttribute)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfAttribute));
			self.LuaSetAttribute(arg0,arg1);
			return 0;
		}
		else if (count == 4)
		{
			// Four slots: the attribute number in slot 3 is truncated and cast to AttributeType,
			// and slot 4 is read as a double.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
			CALTAVIA.AttributeType arg1 = (CALTAVIA.AttributeType)(int)LuaScriptMgr.GetNumber(L, 3);
			System.Double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
			self.LuaSetAttribute(arg0,arg1,arg2);
			return 0;
		}
		else
		{
			// Any count other than 3 or 4 gets this error.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LuaAttributeMessage.LuaSetAttribute");
		}

		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttribute(dictionary, ConfAttribute). It is equivalent to the count-3
	/// branch of the LuaAddAttribute dispatcher.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttribute__IDictionary_2_ConfAttribute(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfAttribute arg1 = (CALTAVIA.ConfAttribute)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfAttribute));
		self.LuaAddAttribute(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttribute(dictionary, ConfAttribute, Int32). The Int32 comes from
	/// slot 4 and is truncated from the Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttribute__IDictionary_2_ConfAttribute_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfAttribute arg1 = (CALTAVIA.ConfAttribute)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfAttribute));
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		self.LuaAddAttribute(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttribute(dictionary, ConfAttribute, Int32, double). It reads five
	/// slots and converts the last two as numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttribute__IDictionary_2_ConfAttribute_Int32_Double(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfAttribute arg1 = (CALTAVIA.ConfAttribute)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfAttribute));
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		System.Double arg3 = (double)LuaScriptMgr.GetNumber(L, 5);
		self.LuaAddAttribute(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaSetAttribute(dictionary, ConfAttribute). It is equivalent to the count-3
	/// branch of LuaSetAttribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSetAttribute__IDictionary_2_ConfAttribute(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfAttribute arg1 = (CALTAVIA.ConfAttribute)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfAttribute));
		self.LuaSetAttribute(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttributes(dictionary, ConfAttribute[]). It is the only fixed wrapper
	/// in this group that reads slot 3 as an array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_ConfAttributeArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		// GetArrayObject turns slot 3 into a typed ConfAttribute array.
		CALTAVIA.ConfAttribute[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfAttribute>(L, 3);
		self.LuaAddAttributes(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Dispatcher for every LuaAddAttributes overload: twelve typed branches in all, four for count
	/// 3, five for count 4 and three for count 5. Unlike LuaAddAttribute, every branch runs
	/// CheckTypes, so a call that passes none of the checks for its count gets the error. When
	/// several checks could pass, the earlier branch runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfCommonAttrSetPack)))
		{
			// Single ConfCommonAttrSetPack form. It is tested before the array and list forms of
			// the same count.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfCommonAttrSetPack arg1 = (CALTAVIA.ConfCommonAttrSetPack)LuaScriptMgr.GetLuaObject(L, 3);
			self.LuaAddAttributes(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfCommonAttrSetPack[])))
		{
			// Array of ConfCommonAttrSetPack. The array is built with GetArrayObject, not fetched
			// as one object.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfCommonAttrSetPack[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 3);
			self.LuaAddAttributes(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfAttribute[])))
		{
			// ConfAttribute array form. It is checked after both pack forms, so it runs only if
			// slot 3 passes neither pack check.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfAttribute[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfAttribute>(L, 3);
			self.LuaAddAttributes(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(System.Collections.Generic.IList<CALTAVIA.ConfCommonAttrSetPack>)))
		{
			// IList<ConfCommonAttrSetPack> form, the last three-slot option. A list that also
			// passes one of the earlier checks goes to that earlier overload.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			System.Collections.Generic.IList<CALTAVIA.ConfCommonAttrSetPack> arg1 = (System.Collections.Generic.IList<CALTAVIA.ConfCommonAttrSetPack>)LuaScriptMgr.GetLuaObject(L, 3);
			self.LuaAddAttributes(arg0,arg1);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfCommonAttrSetPack), typeof(System.Double)))
		{
			// Single pack plus a double multiplier-like number. The double is read straight from
			// slot 4 with lua_tonumber, with no truncation.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfCommonAttrSetPack arg1 = (CALTAVIA.ConfCommonAttrSetPack)LuaScriptMgr.GetLuaObject(L, 3);
			System.Double arg2 = (double)LuaDLL.lua_tonumber(L, 4);
			self.LuaAddAttributes(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfCommonAttrSetPack[]), typeof(System.Double)))
		{
			// Pack array plus a double, tested only after the single-pack four-slot check fails.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfCommonAttrSetPack[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 3);
			System.Double arg2 = (double)LuaDLL.lua_tonumber(L, 4);
			self.LuaAddAttributes(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfAttributeSet), typeof(System.Int32)))
		{
			// ConfAttributeSet plus an Int32. Slot 4 is truncated, so 3.7 passes 3.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfAttributeSet arg1 = (CALTAVIA.ConfAttributeSet)LuaScriptMgr.GetLuaObject(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			self.LuaAddAttributes(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(System.Int32), typeof(System.Int32)))
		{
			// Two Int32 values after the dictionary. If slot 3 fails the pack, pack-array and
			// ConfAttributeSet checks but passes the Int32 check, the call lands here. For
			// example, (self, dict, 10.9, 2) passes 10 and 2.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			self.LuaAddAttributes(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfAttribute[]), typeof(System.Int32)))
		{
			// ConfAttribute array plus Int32, the last four-slot option before the error.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfAttribute[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfAttribute>(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			self.LuaAddAttributes(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfAttribute[]), typeof(System.Int32), typeof(System.Double)))
		{
			// ConfAttribute array, Int32 and double. It is the first of the three five-slot
			// shapes.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfAttribute[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfAttribute>(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			System.Double arg3 = (double)LuaDLL.lua_tonumber(L, 5);
			self.LuaAddAttributes(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(System.Int32), typeof(System.Int32), typeof(System.Double)))
		{
			// Two Int32 values and a double. Both integers are truncated and the double is passed
			// as is.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			System.Double arg3 = (double)LuaDLL.lua_tonumber(L, 5);
			self.LuaAddAttributes(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.LuaAttributeMessage), typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>), typeof(CALTAVIA.ConfAttributeSet), typeof(System.Int32), typeof(System.Double)))
		{
			// ConfAttributeSet, Int32 and double, the last five-slot option.
			CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.ConfAttributeSet arg1 = (CALTAVIA.ConfAttributeSet)LuaScriptMgr.GetLuaObject(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			System.Double arg3 = (double)LuaDLL.lua_tonumber(L, 5);
			self.LuaAddAttributes(arg0,arg1,arg2,arg3);
			return 0;
		}
		else
		{
			// Reached for counts other than 3, 4 or 5, or when every branch for the given count
			// failed its CheckTypes test.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LuaAttributeMessage.LuaAddAttributes");
		}

		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttributes(dictionary, ConfAttribute[], Int32). The array is built
	/// from slot 3 and the integer is truncated from slot 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_ConfAttributeArray_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfAttribute[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfAttribute>(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		self.LuaAddAttributes(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttributes(dictionary, ConfAttribute[], Int32, double). It reads five
	/// slots in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_ConfAttributeArray_Int32_Double(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfAttribute[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfAttribute>(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		System.Double arg3 = (double)LuaScriptMgr.GetNumber(L, 5);
		self.LuaAddAttributes(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// LuaSetAttributes has one binding, taking only a ConfAttribute array. It therefore checks for
	/// exactly three slots and has no dispatcher.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSetAttributes(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfAttribute[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfAttribute>(L, 3);
		self.LuaSetAttributes(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttributes(dictionary, ConfAttributeSet, Int32). The set is fetched
	/// with GetNetObject and the expected type, not as an array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_ConfAttributeSet_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfAttributeSet arg1 = (CALTAVIA.ConfAttributeSet)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfAttributeSet));
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		self.LuaAddAttributes(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttributes(dictionary, ConfAttributeSet, Int32, double). It is the
	/// five-slot counterpart of the wrapper above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_ConfAttributeSet_Int32_Double(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfAttributeSet arg1 = (CALTAVIA.ConfAttributeSet)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfAttributeSet));
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		System.Double arg3 = (double)LuaScriptMgr.GetNumber(L, 5);
		self.LuaAddAttributes(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttributes(dictionary, Int32, Int32). Slots 3 and 4 are each
	/// truncated, so (dict, 7, 1.99) passes 7 and 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_Int32_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		self.LuaAddAttributes(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttributes(dictionary, Int32, Int32, double). The last slot stays a
	/// double.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_Int32_Int32_Double(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		System.Double arg3 = (double)LuaScriptMgr.GetNumber(L, 5);
		self.LuaAddAttributes(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttributes(dictionary, ConfCommonAttrSetPack). It is used when a
	/// script wants the single-pack overload without the dispatcher's ordered checks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfCommonAttrSetPack arg1 = (CALTAVIA.ConfCommonAttrSetPack)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfCommonAttrSetPack));
		self.LuaAddAttributes(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Fixed binding of LuaAddAttributes(dictionary, ConfCommonAttrSetPack, double). It reads four
	/// slots.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPack_Double(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfCommonAttrSetPack arg1 = (CALTAVIA.ConfCommonAttrSetPack)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfCommonAttrSetPack));
		System.Double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
		self.LuaAddAttributes(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Fixed binding of the ConfCommonAttrSetPack array overload. The array is built from slot 3
	/// with GetArrayObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPackArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfCommonAttrSetPack[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 3);
		self.LuaAddAttributes(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Fixed binding of the pack-array-plus-double overload. The double comes from slot 4 without
	/// truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_ConfCommonAttrSetPackArray_Double(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		CALTAVIA.ConfCommonAttrSetPack[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCommonAttrSetPack>(L, 3);
		System.Double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
		self.LuaAddAttributes(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Fixed binding of the IList&lt;ConfCommonAttrSetPack&gt; overload. Scripts holding a list can
	/// call it directly, without the dispatcher first testing the pack and array forms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaAddAttributes__IDictionary_2_IList_1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LuaAttributeMessage self = (CALTAVIA.LuaAttributeMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LuaAttributeMessage");
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> arg0 = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		// Fetched with GetNetObject using the generic list interface type, then cast. No
		// element-by-element conversion is done here, unlike the GetArrayObject paths.
		System.Collections.Generic.IList<CALTAVIA.ConfCommonAttrSetPack> arg1 = (System.Collections.Generic.IList<CALTAVIA.ConfCommonAttrSetPack>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IList<CALTAVIA.ConfCommonAttrSetPack>));
		self.LuaAddAttributes(arg0,arg1);
		return 0;
	}
}
