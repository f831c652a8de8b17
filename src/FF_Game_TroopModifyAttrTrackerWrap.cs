/*
 * Binds CALTAVIA.Game.TroopModifyAttrTracker into Lua so scripts can create it, call its methods
 * and read or write its fields under the Lua name "FF.Game.TroopModifyAttrTracker". Register
 * builds a method table and a field table and hands both to LuaScriptMgr.RegisterLib. Each
 * callback takes the Lua state, reads its arguments from the Lua stack by 1-based slot, converts
 * them to C# types, calls the tracker, pushes any result and returns how many values it pushed.
 * Instance callbacks find the tracker in slot 1. Field setters take the new value from slot 3. The
 * static TroopAssistResonance has no self, so its arguments start at slot 1.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and one cached Type; it keeps no per-tracker state, so every call
/// works on whichever tracker Lua passes in.
/// </summary>
public class FF_Game_TroopModifyAttrTrackerWrap
{
	/// <summary>
	/// Until this runs against a Lua state, no Lua code in that state can reach the tracker by its
	/// Lua name, because this is the only place the names are bound to callbacks.
	/// </summary>
	public static void Register(IntPtr L)
	{
        // Each entry pairs the name Lua code uses with the static callback below; "New" maps to
        // the constructor wrapper rather than to a tracker method.
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("Init", Init),
			new LuaMethod("Save", Save),
			new LuaMethod("SaveAssist", SaveAssist),
			new LuaMethod("SaveGradings", SaveGradings),
			new LuaMethod("Clear", Clear),
			new LuaMethod("AddAllFlyLables", AddAllFlyLables),
			new LuaMethod("AddRelationChange", AddRelationChange),
			new LuaMethod("AddHeroBaseAttrChange", AddHeroBaseAttrChange),
			new LuaMethod("AddBaseAttrChange", AddBaseAttrChange),
			new LuaMethod("TroopAssistResonance", TroopAssistResonance),
			new LuaMethod("AddGradingChange", AddGradingChange),
			new LuaMethod("New", _CreateFF_Game_TroopModifyAttrTracker),
			new LuaMethod("GetClassType", GetClassType),
        };

        // Getter and setter pairs for the tracker's fields. The last four pass null as setter, so
        // Lua can read them but has no setter to assign them.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("heroIndex", get_heroIndex, set_heroIndex),
            new LuaField("heroInfos", get_heroInfos, set_heroInfos),
            new LuaField("equipInfos", get_equipInfos, set_equipInfos),
            new LuaField("treasureInfos", get_treasureInfos, set_treasureInfos),
            new LuaField("gemInfos", get_gemInfos, set_gemInfos),
            new LuaField("assistInfos", get_assistInfos, set_assistInfos),
            new LuaField("gradingInfos", get_gradingInfos, set_gradingInfos),
            new LuaField("heroRelations", get_heroRelations, set_heroRelations),
			new LuaField("lastCheckEquipResonance", get_lastCheckEquipResonance, set_lastCheckEquipResonance),
			new LuaField("lastCheckGemResonance", get_lastCheckGemResonance, set_lastCheckGemResonance),
			new LuaField("lastCheckAssistResonance", get_lastCheckAssistResonance, set_lastCheckAssistResonance),
			new LuaField("gemSuitActivedIds", get_gemSuitActivedIds, set_gemSuitActivedIds),
			new LuaField("equipSuitActivedIds", get_equipSuitActivedIds, set_equipSuitActivedIds),
            new LuaField("AttackAttributeType", get_AttackAttributeType, null),
            new LuaField("DefendAttributeType", get_DefendAttributeType, null),
            new LuaField("HpAttributeType", get_HpAttributeType, null),
            new LuaField("HeroCountPerTroop", get_HeroCountPerTroop, null),
		};

		// Binds the Lua library name to the C# type with both tables; typeof(object) is passed as
		// the base type.
		LuaScriptMgr.RegisterLib(L, "FF.Game.TroopModifyAttrTracker", typeof(CALTAVIA.Game.TroopModifyAttrTracker), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_TroopModifyAttrTracker(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which on entry to the callback is
		// the number of arguments Lua passed.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Game.TroopModifyAttrTracker obj = new CALTAVIA.Game.TroopModifyAttrTracker();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TroopModifyAttrTracker.New");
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
	static int get_heroIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        // A cast of a null reference yields null rather than throwing, so a nil self gets past
        // this line and is caught by the check below.
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		// NilTargetError is given the field name, so the error tells which access had no target
		// object.
		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "heroIndex");
		// heroIndex is pushed with Push as a plain value, while the object-typed fields below go
		// through PushObject.
		LuaScriptMgr.Push(L, obj.heroIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "heroInfos");
		// PushObject hands Lua a reference to the tracker's own heroInfos object.
		LuaScriptMgr.PushObject(L, obj.heroInfos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "equipInfos");
		LuaScriptMgr.PushObject(L, obj.equipInfos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_treasureInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "treasureInfos");
		LuaScriptMgr.PushObject(L, obj.treasureInfos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gemInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "gemInfos");
		LuaScriptMgr.PushObject(L, obj.gemInfos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_assistInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "assistInfos");
		LuaScriptMgr.PushObject(L, obj.assistInfos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gradingInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "gradingInfos");
		LuaScriptMgr.PushObject(L, obj.gradingInfos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int get_heroRelations(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "heroRelations");
		// heroRelations is pushed with PushArray; the setter reads it back as an array of integer
		// lists.
		LuaScriptMgr.PushArray(L, obj.heroRelations);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int get_lastCheckEquipResonance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "lastCheckEquipResonance");
		// The three lastCheck flags are bools and are pushed as Lua booleans.
		LuaScriptMgr.Push(L, obj.lastCheckEquipResonance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int get_lastCheckGemResonance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "lastCheckGemResonance");
		LuaScriptMgr.Push(L, obj.lastCheckGemResonance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int get_lastCheckAssistResonance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "lastCheckAssistResonance");
		LuaScriptMgr.Push(L, obj.lastCheckAssistResonance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int get_gemSuitActivedIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "gemSuitActivedIds");
		// The two suit id lists go out through PushList.
		LuaScriptMgr.PushList(L, obj.gemSuitActivedIds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int get_equipSuitActivedIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "equipSuitActivedIds");
		LuaScriptMgr.PushList(L, obj.equipSuitActivedIds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackAttributeType(IntPtr L)
	{
        LuaScriptMgr.Push(L, CALTAVIA.Game.TroopModifyAttrTracker.AttackAttributeType);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefendAttributeType(IntPtr L)
	{
        LuaScriptMgr.Push(L, CALTAVIA.Game.TroopModifyAttrTracker.DefendAttributeType);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HpAttributeType(IntPtr L)
	{
        LuaScriptMgr.Push(L, CALTAVIA.Game.TroopModifyAttrTracker.HpAttributeType);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroCountPerTroop(IntPtr L)
	{
        LuaScriptMgr.Push(L, CALTAVIA.Game.TroopModifyAttrTracker.HeroCountPerTroop);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;
        
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "heroIndex");
        // Lua numbers arrive as doubles and the int cast truncates toward zero, so assigning 2.9
        // stores 2 and assigning -1.5 stores -1.
        obj.heroIndex = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}  
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;
        
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "heroInfos");
        // GetNetObject is given the expected type, so the value in slot 3 is read as that type
        // before it replaces the tracker's heroInfos reference.
        obj.heroInfos = (CALTAVIA.Game.TroopModifyAttrTracker.HeroOldInfos)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.TroopModifyAttrTracker.HeroOldInfos));
        return 0;
	}  
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;
        
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "equipInfos");
        obj.equipInfos = (CALTAVIA.Game.TroopModifyAttrTracker.EquipmentOldInfos)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.TroopModifyAttrTracker.EquipmentOldInfos));
        return 0;
	}  
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_treasureInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;
        
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "treasureInfos");
        // treasureInfos is read with the same EquipmentOldInfos type as equipInfos.
        obj.treasureInfos = (CALTAVIA.Game.TroopModifyAttrTracker.EquipmentOldInfos)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.TroopModifyAttrTracker.EquipmentOldInfos));
        return 0;
	}  
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gemInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;
        
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "gemInfos");
        obj.gemInfos = (CALTAVIA.Game.TroopModifyAttrTracker.GemOldInfos)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.TroopModifyAttrTracker.GemOldInfos));
        return 0;
	}  
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_assistInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;
        
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "assistInfos");
        obj.assistInfos = (CALTAVIA.Game.TroopModifyAttrTracker.AssistOldInfos)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.TroopModifyAttrTracker.AssistOldInfos));
        return 0;
	}  
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gradingInfos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;
        
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "gradingInfos");
        obj.gradingInfos = (CALTAVIA.Game.TroopModifyAttrTracker.GradingOldInfos)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.TroopModifyAttrTracker.GradingOldInfos));
        return 0;
	}  
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroRelations(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;
        
        if (obj == null)
            LuaScriptMgr.NilTargetError(L, "heroRelations");
        // GetArrayObject turns the value in slot 3 into an array whose elements are List<int>,
        // matching the PushArray in get_heroRelations.
        obj.heroRelations = LuaScriptMgr.GetArrayObject<System.Collections.Generic.List<System.Int32>>(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int set_lastCheckEquipResonance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "lastCheckEquipResonance");
        // GetBoolean reads slot 3 as a bool; the other two flag setters below work the same way.
        obj.lastCheckEquipResonance = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int set_lastCheckGemResonance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "lastCheckGemResonance");
        obj.lastCheckGemResonance = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int set_lastCheckAssistResonance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "lastCheckAssistResonance");
        obj.lastCheckAssistResonance = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int set_gemSuitActivedIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "gemSuitActivedIds");
		// Slot 3 is read with GetNetObject as a List<int> object and stored as the tracker's list
		// reference.
		obj.gemSuitActivedIds = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]	
	static int set_equipSuitActivedIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)o;

		if (obj == null)
            LuaScriptMgr.NilTargetError(L, "equipSuitActivedIds");
		obj.equipSuitActivedIds = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
        return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Save(IntPtr L)
	{
		// Two slots: self plus the int argument for Save, truncated from the Lua number.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.Save(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveAssist(IntPtr L)
	{
		// SaveAssist takes only self, so the count is 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		obj.SaveAssist();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveGradings(IntPtr L)
	{
		// Same shape as Save: self plus one int passed to SaveGradings.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SaveGradings(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Clear takes only self and pushes nothing, so the wrapper returns 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAllFlyLables(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		// The window in slot 2 is read with GetUnityObject and the GUIFlyAttrWnd type, not with
		// GetNetObject.
		CALTAVIA.Unity.GUIFlyAttrWnd arg0 = (CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.GUIFlyAttrWnd));
		CALTAVIA.Game.TroopModifyAttrTracker.ChangeType o = obj.AddAllFlyLables(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddRelationChange(IntPtr L)
	{
		// Four slots: self, the window, an int and a ChangeType.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		CALTAVIA.Unity.GUIFlyAttrWnd arg0 = (CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.GUIFlyAttrWnd));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The enum arrives as a Lua number and is cast straight to ChangeType, so Lua passes the
		// enum's numeric value; a value with no named member still casts without error.
		CALTAVIA.Game.TroopModifyAttrTracker.ChangeType arg2 = (CALTAVIA.Game.TroopModifyAttrTracker.ChangeType)LuaScriptMgr.GetNumber(L, 4);
		obj.AddRelationChange(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddHeroBaseAttrChange(IntPtr L)
	{
		// Three slots: self, the window and one int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		CALTAVIA.Unity.GUIFlyAttrWnd arg0 = (CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.GUIFlyAttrWnd));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.AddHeroBaseAttrChange(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBaseAttrChange(IntPtr L)
	{
		// Six slots: self, the window, two 64-bit integers, a string and an int, in that order.
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		CALTAVIA.Unity.GUIFlyAttrWnd arg0 = (CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.GUIFlyAttrWnd));
		// GetLong reads the two 64-bit arguments; the int argument in slot 6 goes through
		// GetNumber and a cast like the other int arguments in this file.
		long arg1 = LuaScriptMgr.GetLong(L, 3);
		long arg2 = LuaScriptMgr.GetLong(L, 4);
		// Slot 5 is read as a Lua string with GetLuaString.
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.AddBaseAttrChange(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TroopAssistResonance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.GUIFlyAttrWnd arg0 = (CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIFlyAttrWnd));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The bool result is pushed back as a Lua boolean and the wrapper returns 1.
		bool o = CALTAVIA.Game.TroopModifyAttrTracker.TroopAssistResonance(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddGradingChange(IntPtr L)
	{
		// Three slots: self, the window and an int passed to AddGradingChange.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.TroopModifyAttrTracker obj = (CALTAVIA.Game.TroopModifyAttrTracker)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TroopModifyAttrTracker");
		CALTAVIA.Unity.GUIFlyAttrWnd arg0 = (CALTAVIA.Unity.GUIFlyAttrWnd)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Unity.GUIFlyAttrWnd));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.AddGradingChange(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Set once when the class initializes; GetClassType pushes this same Type object on every
	/// call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.TroopModifyAttrTracker);
}
