/*
 * Exposes the LANRAREL.Realm.GCostOrBonusResult class to Lua scripts through LuaInterface.
 * Register builds a method table and a field table and hands both to LuaScriptMgr.RegisterLib
 * under a dotted name. Each field gets a pair of static callbacks: the getter reads the target
 * from stack slot 1 and pushes one value, and the setter reads the new value from slot 3 and
 * pushes nothing. New builds an empty instance only when called with no arguments, and GetDataType
 * and AppendTo forward to the instance's own methods. GetClassType pushes the shared static
 * classType.
 */
using System;
using LuaInterface;

/// <summary>
/// The class holds only static members. Each callback takes the raw Lua state pointer, talks to Lua
/// only through the Lua stack, and returns how many values it pushed, as a Lua C function must.
/// </summary>
public class LANRAREL_Realm_GCostOrBonusResultWrap
{
	/// <summary>
	/// Lua scripts can reach the type under the name given to RegisterLib only after this has run.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The Lua-visible name on the left maps to the callback on the right. New maps to the
		// constructor wrapper, so Lua calls GCostOrBonusResult.New() rather than a C# constructor
		// name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GCostOrBonusResult),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each exposed member has one entry here. Its string is the key Lua uses, and it matches
		// both the C# member name and the name passed to NilTargetError in that member's getter
		// and setter. Adding a member needs an entry here plus a getter and a setter below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("hint_type", get_hint_type, set_hint_type),
			new LuaField("bags", get_bags, set_bags),
			new LuaField("money", get_money, set_money),
			new LuaField("exp", get_exp, set_exp),
			new LuaField("ringExp", get_ringExp, set_ringExp),
			new LuaField("closeness", get_closeness, set_closeness),
			new LuaField("cash", get_cash, set_cash),
			new LuaField("heros", get_heros, set_heros),
			new LuaField("herofashions", get_herofashions, set_herofashions),
			new LuaField("eidolons", get_eidolons, set_eidolons),
			new LuaField("bonuses", get_bonuses, set_bonuses),
			new LuaField("currentValues", get_currentValues, set_currentValues),
			new LuaField("effectResults", get_effectResults, set_effectResults),
			new LuaField("captains", get_captains, set_captains),
			new LuaField("titles", get_titles, set_titles),
			new LuaField("captainPlaneMap", get_captainPlaneMap, set_captainPlaneMap),
		};

		// The dotted string is the Lua path the type is published under. MarshalData is handed
		// over as a second type, after the class type and the two tables.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GCostOrBonusResult", typeof(LANRAREL.Realm.GCostOrBonusResult), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GCostOrBonusResult(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack, so New() gives 0 and New(x) gives
		// 1.
		int count = LuaDLL.lua_gettop(L);

		// Only the no-argument form is supported. For example, New(5) has a count of 1 and takes
		// the error branch.
		if (count == 0)
		{
			LANRAREL.Realm.GCostOrBonusResult obj = new LANRAREL.Realm.GCostOrBonusResult();
			// The pushed object becomes the single return value; returning 1 tells Lua how many
			// results to take from the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// The message names the Lua-side method, so a script author can see which call was
			// rejected.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GCostOrBonusResult.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Every call pushes the same Type and ignores any arguments.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hint_type(IntPtr L)
	{
		// Slot 1 holds the Lua value the field was read from; GetLuaObject maps it back to a C#
		// object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A null reference passes this cast and is handled by the check below. An object of some
		// other C# type makes the cast throw InvalidCastException.
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		// A nil target is reported with the field name, so the error points at the member that was
		// accessed.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "hint_type");

		// Returning 1 matches the one value pushed; every getter below follows this same shape.
		LuaScriptMgr.Push(L, obj.hint_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bags(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bags");

		// List members go through PushList rather than Push. The same path is used by bags, heros,
		// herofashions, eidolons, bonuses, currentValues, effectResults, captains and titles.
		LuaScriptMgr.PushList(L, obj.bags);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "money");

		// money, exp and ringExp are pushed with Push here and written back through GetLong in
		// their setters.
		LuaScriptMgr.Push(L, obj.money);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_exp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "exp");

		LuaScriptMgr.Push(L, obj.exp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ringExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ringExp");

		LuaScriptMgr.Push(L, obj.ringExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeness(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "closeness");

		// closeness is a single GClosenessChange object rather than a list or a number, so it uses
		// PushObject, as New does.
		LuaScriptMgr.PushObject(L, obj.closeness);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cash(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cash");

		// cash is written back in set_cash through the same truncating number conversion as
		// hint_type.
		LuaScriptMgr.Push(L, obj.cash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heros(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heros");

		LuaScriptMgr.PushList(L, obj.heros);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_herofashions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "herofashions");

		LuaScriptMgr.PushList(L, obj.herofashions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eidolons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "eidolons");

		LuaScriptMgr.PushList(L, obj.eidolons);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bonuses(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bonuses");

		LuaScriptMgr.PushList(L, obj.bonuses);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentValues(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "currentValues");

		LuaScriptMgr.PushList(L, obj.currentValues);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effectResults(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "effectResults");

		LuaScriptMgr.PushList(L, obj.effectResults);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captains(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "captains");

		LuaScriptMgr.PushList(L, obj.captains);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "titles");

		LuaScriptMgr.PushList(L, obj.titles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captainPlaneMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "captainPlaneMap");

		// captainPlaneMap is the only dictionary member, so it alone goes through PushDictionary;
		// set_captainPlaneMap types it as Dictionary<int,int>.
		LuaScriptMgr.PushDictionary(L, obj.captainPlaneMap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hint_type(IntPtr L)
	{
		// A setter finds the target in slot 1 and the assigned value in slot 3. Under the usual
		// Lua __newindex argument order, slot 2 holds the field name, which these setters do not
		// read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "hint_type");

		// GetNumber yields a double, and the cast truncates toward zero. Assigning 2.9 from Lua
		// stores 2, and -2.9 stores -2.
		obj.hint_type = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returning 0 pushes nothing back, since an assignment in Lua takes no result.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bags(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bags");

		// The assignment replaces the list reference as a whole; items are not merged into the old
		// list. A null result from GetNetObject passes the cast and is stored as is.
		obj.bags = (System.Collections.Generic.List<LANRAREL.Realm.GRoleBagItemChange>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GRoleBagItemChange>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "money");

		// money, exp and ringExp are all set through GetLong, unlike the int-cast GetNumber path
		// that hint_type and cash use.
		obj.money = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_exp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "exp");

		obj.exp = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ringExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ringExp");

		obj.ringExp = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeness(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "closeness");

		// closeness is read as a single GClosenessChange, the counterpart of the PushObject call
		// in get_closeness.
		obj.closeness = (LANRAREL.Realm.GClosenessChange)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GClosenessChange));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cash(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cash");

		// This uses the same truncation as set_hint_type, so 7.5 becomes 7.
		obj.cash = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heros(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heros");

		// As with bags, the whole heros list reference is replaced, and the requested List<GHero>
		// type must match for the cast to succeed.
		obj.heros = (System.Collections.Generic.List<LANRAREL.Realm.GHero>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GHero>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_herofashions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "herofashions");

		obj.herofashions = (System.Collections.Generic.List<LANRAREL.Realm.GHeroFashion>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GHeroFashion>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eidolons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "eidolons");

		obj.eidolons = (System.Collections.Generic.List<LANRAREL.Realm.GEidolon>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GEidolon>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bonuses(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bonuses");

		obj.bonuses = (System.Collections.Generic.List<LANRAREL.Realm.GSpecificalBonus>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GSpecificalBonus>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currentValues(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "currentValues");

		obj.currentValues = (System.Collections.Generic.List<LANRAREL.Realm.GCurrentValue>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GCurrentValue>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effectResults(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "effectResults");

		obj.effectResults = (System.Collections.Generic.List<LANRAREL.Realm.GEffectResult>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GEffectResult>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captains(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "captains");

		obj.captains = (System.Collections.Generic.List<LANRAREL.Realm.GCaptain>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GCaptain>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "titles");

		obj.titles = (System.Collections.Generic.List<LANRAREL.Realm.GTitle>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GTitle>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captainPlaneMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "captainPlaneMap");

		// The cast throws if GetNetObject yields something other than Dictionary<int,int>; a null
		// result is stored as is. The old map is replaced, not merged.
		obj.captainPlaneMap = (System.Collections.Generic.Dictionary<System.Int32,System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,System.Int32>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// Exactly one argument, the instance, is accepted, so Lua calls this with colon syntax:
		// obj:GetDataType().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the field callbacks, this gets the instance from GetNetObjectSelf with the type
		// name, not from GetLuaObject followed by a null check.
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GCostOrBonusResult");
		Int32 o = obj.GetDataType();
		// The Int32 returned by the instance method becomes the single Lua result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Two arguments are required, the instance in slot 1 and a StringBuilder in slot 2, so the
		// Lua form is obj:AppendTo(sb).
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GCostOrBonusResult obj = (LANRAREL.Realm.GCostOrBonusResult)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GCostOrBonusResult");
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		// The builder returned by the instance method is pushed back with PushObject as the single
		// result.
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// This is set once, when the class is first initialized, and GetClassType reads it on every
	/// call.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GCostOrBonusResult);
}
