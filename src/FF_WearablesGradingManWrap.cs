/*
 * Exposes CALTAVIA.WearablesGradingMan to Lua scripts under the name FF.WearablesGradingMan.
 * Register gives the Lua state two tables: callable methods and property accessors, with
 * Bean<WearablesGradingMan> named as the base type. Each callback reads its arguments from the Lua
 * stack, with slot 1 holding the instance. It then calls the matching managed member, pushes any
 * result and returns the number of values it pushed. Overloaded members get a dispatcher that
 * chooses by argument count and, where needed, by argument type, plus suffixed entries that bind
 * one overload directly. The only state the wrapper keeps is the cached classType, which
 * GetClassType hands back to Lua.
 */
using System;
using LuaInterface;

public class FF_WearablesGradingManWrap
{
	/// <summary>
	/// Cached once, so GetClassType can push the same Type object on every call without another
	/// typeof lookup.
	/// </summary>
	static Type classType = typeof(CALTAVIA.WearablesGradingMan);

	/// <summary>
	/// Must run against a Lua state before any script uses FF.WearablesGradingMan, because the
	/// methods and fields only become visible through the RegisterLib call at the end.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with the static callback below. The
		// unsuffixed overloaded names (CalcEquipmentScore and others) go to dispatchers. The
		// "__Type" names let a script pick one overload directly, which skips the runtime type
		// check.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("SetEquipmentsScoreDirty", SetEquipmentsScoreDirty),
			new LuaMethod("GetEquipmentGradeSprite", GetEquipmentGradeSprite),
			new LuaMethod("GetGemGradeSprite", GetGemGradeSprite),
			new LuaMethod("GetEquipmentGradeEffect", GetEquipmentGradeEffect),
			new LuaMethod("GetGemGradeEffect", GetGemGradeEffect),
			new LuaMethod("GradeEquipmentsAndTreasures", GradeEquipmentsAndTreasures),
			new LuaMethod("GradeGems", GradeGems),
			new LuaMethod("CalcEquipmentsScore", CalcEquipmentsScore),
			new LuaMethod("CalcEquipmentScore", CalcEquipmentScore),
			new LuaMethod("CalcTreasureScore", CalcTreasureScore),
			new LuaMethod("CalcGemsScore", CalcGemsScore),
			new LuaMethod("CalcGemScore", CalcGemScore),
			new LuaMethod("Clear", Clear),
			new LuaMethod("CalcEquipmentsScore__TroopDataProvider", CalcEquipmentsScore__TroopDataProvider),
			new LuaMethod("CalcEquipmentScore__TroopDataProvider_Int32_Int32", CalcEquipmentScore__TroopDataProvider_Int32_Int32),
			new LuaMethod("CalcEquipmentScore__DataItemEquipment", CalcEquipmentScore__DataItemEquipment),
			new LuaMethod("CalcEquipmentScore__ConfItemEquipment", CalcEquipmentScore__ConfItemEquipment),
			new LuaMethod("CalcTreasureScore__TroopDataProvider_Int32_Int32", CalcTreasureScore__TroopDataProvider_Int32_Int32),
			new LuaMethod("CalcTreasureScore__DataItemTreasure", CalcTreasureScore__DataItemTreasure),
			new LuaMethod("CalcTreasureScore__ConfItemTreasure", CalcTreasureScore__ConfItemTreasure),
			new LuaMethod("CalcGemsScore__TroopDataProvider", CalcGemsScore__TroopDataProvider),
			new LuaMethod("CalcGemsScore__TroopDataProvider_Int32", CalcGemsScore__TroopDataProvider_Int32),
			new LuaMethod("CalcGemScore__TroopDataProvider_Int32_Int32", CalcGemScore__TroopDataProvider_Int32_Int32),
			new LuaMethod("CalcGemScore__DataItemGem", CalcGemScore__DataItemGem),
			new LuaMethod("CalcGemScore__ConfItemGem", CalcGemScore__ConfItemGem),
			new LuaMethod("New", _CreateFF_WearablesGradingMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry is a getter and setter pair for one property. A null setter makes the
		// property read-only from Lua, so only DebugAttributes can be assigned from script.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("DebugAttributes", get_DebugAttributes, set_DebugAttributes),
			new LuaField("SnapshotBefore", get_SnapshotBefore, null),
			new LuaField("SnapshotAfter", get_SnapshotAfter, null),
			new LuaField("TemplateHero", get_TemplateHero, null),
			new LuaField("EquipmentSlotCount", get_EquipmentSlotCount, null),
			new LuaField("TreasureSlotCount", get_TreasureSlotCount, null),
			new LuaField("GemSlotCount", get_GemSlotCount, null),
			new LuaField("LocalEquipmentsScore", get_LocalEquipmentsScore, null),
			new LuaField("LocalGemsScore", get_LocalGemsScore, null),
			new LuaField("EquipmentFactor", get_EquipmentFactor, null),
			new LuaField("GemFactor", get_GemFactor, null),
		};

		// The last argument names Bean<WearablesGradingMan> as the base type, so members
		// registered for that type are presumably reachable from FF.WearablesGradingMan too.
		LuaScriptMgr.RegisterLib(L, "FF.WearablesGradingMan", typeof(CALTAVIA.WearablesGradingMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.WearablesGradingMan>));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as a native callback. Ahead-of-time compiled
	/// Unity builds need this to hand it to the Lua runtime as a function pointer. Every callback
	/// in this class carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_WearablesGradingMan(IntPtr L)
	{
		// lua_gettop returns how many values the script passed. Calling
		// FF.WearablesGradingMan.New() gives 0.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is exposed, so any argument at all is rejected.
		if (count == 0)
		{
			CALTAVIA.WearablesGradingMan obj = new CALTAVIA.WearablesGradingMan();
			// PushObject wraps the new managed instance as Lua userdata. The return of 1 tells Lua
			// that one value, the new object, is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message. The return 0 is there only
			// because the method must return an int.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.WearablesGradingMan.New");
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
	static int get_DebugAttributes(IntPtr L)
	{
		// For property access, slot 1 holds the object the script indexed. GetLuaObject reads it
		// without a type check, and the cast on the next line fails if the value is some other
		// type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		// A nil target (for example, the property read on the class table instead of an instance)
		// is reported under the property name, so the script error names the property that was
		// read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DebugAttributes");

		// DebugAttributes goes through Push, not PushObject, because it is assigned from
		// GetBoolean in set_DebugAttributes and so is a plain bool, not a managed object.
		LuaScriptMgr.Push(L, obj.DebugAttributes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SnapshotBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "SnapshotBefore");

		// PushObject wraps the value as userdata, so Lua gets a handle to the object that
		// SnapshotBefore returns.
		LuaScriptMgr.PushObject(L, obj.SnapshotBefore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SnapshotAfter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "SnapshotAfter");

		// Same pattern as SnapshotBefore: the object is passed to Lua through PushObject.
		LuaScriptMgr.PushObject(L, obj.SnapshotAfter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TemplateHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "TemplateHero");

		// TemplateHero is also pushed through PushObject, as a handle to the managed object.
		LuaScriptMgr.PushObject(L, obj.TemplateHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipmentSlotCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "EquipmentSlotCount");

		// The slot counts and the score and factor values that follow use Push, not PushObject, so
		// they arrive in Lua as plain values.
		LuaScriptMgr.Push(L, obj.EquipmentSlotCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TreasureSlotCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "TreasureSlotCount");

		// Read-only from Lua, as are the other slot counts, since the field table gives them no
		// setter.
		LuaScriptMgr.Push(L, obj.TreasureSlotCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GemSlotCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "GemSlotCount");

		// Same as the other slot counts.
		LuaScriptMgr.Push(L, obj.GemSlotCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LocalEquipmentsScore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "LocalEquipmentsScore");

		// Pushes whatever value LocalEquipmentsScore returns at the moment of the read. Nothing is
		// stored in the wrapper.
		LuaScriptMgr.Push(L, obj.LocalEquipmentsScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LocalGemsScore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "LocalGemsScore");

		// Read-only from Lua, like LocalEquipmentsScore.
		LuaScriptMgr.Push(L, obj.LocalGemsScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipmentFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "EquipmentFactor");

		// Read-only from Lua, since its field entry has no setter.
		LuaScriptMgr.Push(L, obj.EquipmentFactor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GemFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "GemFactor");

		// Read-only from Lua, like EquipmentFactor.
		LuaScriptMgr.Push(L, obj.GemFactor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DebugAttributes(IntPtr L)
	{
		// Like the getters, the target instance is in slot 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.WearablesGradingMan obj = (CALTAVIA.WearablesGradingMan)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "DebugAttributes");

		// For an assignment such as obj.DebugAttributes = true, slot 2 holds the property name and
		// slot 3 holds the new value. That is why the value is read from index 3.
		obj.DebugAttributes = LuaScriptMgr.GetBoolean(L, 3);
		// Returns 0 because an assignment gives no value back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// CheckArgsCount demands exactly one argument, the instance. That means the script must
		// call it with colon syntax, obj:OnInit(), or pass the object explicitly.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads slot 1 as the instance. The name it is given is used when the
		// slot does not hold a usable object.
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		self.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEquipmentsScoreDirty(IntPtr L)
	{
		// Takes only the instance. The call pushes nothing, hence the return of 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		self.SetEquipmentsScoreDirty();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentGradeSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// Lua numbers arrive as doubles, and the cast truncates toward zero, so 2.7 from a script
		// becomes 2.
		Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		string o = self.GetEquipmentGradeSprite(arg0);
		// The returned string is pushed as one Lua value, hence the return of 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGemGradeSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// Same conversion as in GetEquipmentGradeSprite: a fractional number is truncated before
		// the call.
		Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		string o = self.GetGemGradeSprite(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentGradeEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		// The result is a string, pushed back to Lua like the sprite names.
		string o = self.GetEquipmentGradeEffect(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGemGradeEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		// Same shape as GetEquipmentGradeEffect, but for the gem variant.
		string o = self.GetGemGradeEffect(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GradeEquipmentsAndTreasures(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// The number from slot 2 is truncated to an int. The int grade that comes back is pushed
		// as a Lua number.
		Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		Int32 o = self.GradeEquipmentsAndTreasures(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GradeGems(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// Same pattern as GradeEquipmentsAndTreasures: one int in, one int out.
		Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		Int32 o = self.GradeGems(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcEquipmentsScore(IntPtr L)
	{
		// The overload is chosen by argument count alone. With the instance counted, 1 selects the
		// parameterless overload and 2 selects the TroopDataProvider overload.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			Int32 o = self.CalcEquipmentsScore();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			// Here GetNetObject converts slot 2 with the expected type, because the count branch
			// did not check the type.
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
			Int32 o = self.CalcEquipmentsScore(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other count, such as 0 or 3, ends up here.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.WearablesGradingMan.CalcEquipmentsScore");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcEquipmentsScore__TroopDataProvider(IntPtr L)
	{
		// This binds the TroopDataProvider overload directly, with the same argument handling as
		// the count 2 branch of CalcEquipmentsScore.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
		Int32 o = self.CalcEquipmentsScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcEquipmentScore__TroopDataProvider_Int32_Int32(IntPtr L)
	{
		// Exactly four arguments: the instance, the provider and two integers, each of which is
		// truncated from a Lua number.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
		Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
		Int32 arg2 = (Int32)LuaScriptMgr.GetNumber(L, 4);
		Int32 o = self.CalcEquipmentScore(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcEquipmentScore(IntPtr L)
	{
		// Two overloads share the count of 2, so for that count the type of the argument decides.
		// With 4 arguments, the type is not checked before the conversion.
		int count = LuaDLL.lua_gettop(L);

		// ConfItemEquipment is tested first. A value that passes both checks would therefore take
		// this branch and never reach the DataItemEquipment one.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.WearablesGradingMan), typeof(CALTAVIA.ConfItemEquipment)))
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			// GetLuaObject is enough here because CheckTypes has already confirmed the argument
			// type.
			CALTAVIA.ConfItemEquipment arg0 = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetLuaObject(L, 2);
			Int32 o = self.CalcEquipmentScore(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.WearablesGradingMan), typeof(CALTAVIA.DataItemEquipment)))
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetLuaObject(L, 2);
			Int32 o = self.CalcEquipmentScore(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
			Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
			Int32 arg2 = (Int32)LuaScriptMgr.GetNumber(L, 4);
			Int32 o = self.CalcEquipmentScore(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// This is reached when the count is 2 but neither item type matched, and also for any
			// count other than 2 or 4.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.WearablesGradingMan.CalcEquipmentScore");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcEquipmentScore__DataItemEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// Unlike the dispatcher, this direct binding does no CheckTypes, so GetNetObject converts
		// slot 2 with the type it expects.
		CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemEquipment));
		Int32 o = self.CalcEquipmentScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcEquipmentScore__ConfItemEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// Same as the DataItemEquipment binding, but for the configuration item overload.
		CALTAVIA.ConfItemEquipment arg0 = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemEquipment));
		Int32 o = self.CalcEquipmentScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcTreasureScore__TroopDataProvider_Int32_Int32(IntPtr L)
	{
		// Mirrors CalcEquipmentScore__TroopDataProvider_Int32_Int32 but calls the treasure
		// overload.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
		Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
		Int32 arg2 = (Int32)LuaScriptMgr.GetNumber(L, 4);
		Int32 o = self.CalcTreasureScore(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcTreasureScore(IntPtr L)
	{
		// Uses the same dispatch rules as CalcEquipmentScore: for two arguments the type of slot 2
		// decides, and four arguments select the provider overload.
		int count = LuaDLL.lua_gettop(L);

		// ConfItemTreasure is checked before DataItemTreasure, which settles the order if a value
		// matches both.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.WearablesGradingMan), typeof(CALTAVIA.ConfItemTreasure)))
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.ConfItemTreasure arg0 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetLuaObject(L, 2);
			Int32 o = self.CalcTreasureScore(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.WearablesGradingMan), typeof(CALTAVIA.DataItemTreasure)))
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetLuaObject(L, 2);
			Int32 o = self.CalcTreasureScore(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
			Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
			Int32 arg2 = (Int32)LuaScriptMgr.GetNumber(L, 4);
			Int32 o = self.CalcTreasureScore(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// This error covers a two-argument call whose second value is neither treasure type,
			// and any count other than 2 or 4.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.WearablesGradingMan.CalcTreasureScore");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcTreasureScore__DataItemTreasure(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// A direct binding with no prior type check, so GetNetObject carries the expected type.
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemTreasure));
		Int32 o = self.CalcTreasureScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcTreasureScore__ConfItemTreasure(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// Same as CalcTreasureScore__DataItemTreasure, for the configuration treasure type.
		CALTAVIA.ConfItemTreasure arg0 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemTreasure));
		Int32 o = self.CalcTreasureScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcGemsScore(IntPtr L)
	{
		// Three overloads with distinct arity, so the count alone picks one. The instance alone
		// (1), plus a provider (2), or plus a provider and an int (3).
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			Int32 o = self.CalcGemsScore();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
			Int32 o = self.CalcGemsScore(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
			// The third slot is truncated to an int before the call, so a script passing 1.9 gets
			// the overload called with 1.
			Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
			Int32 o = self.CalcGemsScore(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached for a count of 0 or more than 3.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.WearablesGradingMan.CalcGemsScore");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcGemsScore__TroopDataProvider(IntPtr L)
	{
		// Direct binding of the provider-only overload, the same as the count 2 branch of
		// CalcGemsScore.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
		Int32 o = self.CalcGemsScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcGemsScore__TroopDataProvider_Int32(IntPtr L)
	{
		// Direct binding of the provider plus int overload, the same as the count 3 branch of
		// CalcGemsScore.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
		Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
		Int32 o = self.CalcGemsScore(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcGemScore__TroopDataProvider_Int32_Int32(IntPtr L)
	{
		// Mirrors the equipment and treasure four-argument bindings, but calls the gem overload.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
		Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
		Int32 arg2 = (Int32)LuaScriptMgr.GetNumber(L, 4);
		Int32 o = self.CalcGemScore(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcGemScore(IntPtr L)
	{
		// Follows the same dispatch rules as CalcEquipmentScore and CalcTreasureScore, with the
		// gem item types.
		int count = LuaDLL.lua_gettop(L);

		// ConfItemGem is tested before DataItemGem, so this branch wins if a value would satisfy
		// both checks.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.WearablesGradingMan), typeof(CALTAVIA.ConfItemGem)))
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.ConfItemGem arg0 = (CALTAVIA.ConfItemGem)LuaScriptMgr.GetLuaObject(L, 2);
			Int32 o = self.CalcGemScore(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.WearablesGradingMan), typeof(CALTAVIA.DataItemGem)))
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.DataItemGem arg0 = (CALTAVIA.DataItemGem)LuaScriptMgr.GetLuaObject(L, 2);
			Int32 o = self.CalcGemScore(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
			CALTAVIA.TroopDataProvider arg0 = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
			Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
			Int32 arg2 = (Int32)LuaScriptMgr.GetNumber(L, 4);
			Int32 o = self.CalcGemScore(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Covers a two-argument call with an unrecognized item type, and every count other
			// than 2 or 4.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.WearablesGradingMan.CalcGemScore");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcGemScore__DataItemGem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// A direct binding, so the type check happens inside GetNetObject instead of through
		// CheckTypes.
		CALTAVIA.DataItemGem arg0 = (CALTAVIA.DataItemGem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemGem));
		Int32 o = self.CalcGemScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalcGemScore__ConfItemGem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		// Same as CalcGemScore__DataItemGem, for the configuration gem type.
		CALTAVIA.ConfItemGem arg0 = (CALTAVIA.ConfItemGem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemGem));
		Int32 o = self.CalcGemScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Takes only the instance and pushes nothing back, so the callback returns 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.WearablesGradingMan self = (CALTAVIA.WearablesGradingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.WearablesGradingMan");
		self.Clear();
		return 0;
	}
}
