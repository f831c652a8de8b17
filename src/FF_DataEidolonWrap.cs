/*
 * Exposes the CALTAVIA.DataEidolon class to Lua scripts under the library name FF.DataEidolon, so
 * scripts can construct instances, read and write its properties, and call its methods. Register
 * builds two tables, one of method callbacks and one of property getters and setters, and hands
 * both to LuaScriptMgr.RegisterLib; it has to run before any script touches FF.DataEidolon. Every
 * callback follows one protocol: it reads its arguments from the Lua stack behind L, calls the C#
 * object, pushes any results and returns how many it pushed. The only state the class keeps itself
 * is the cached classType.
 */
using System;
using LuaInterface;

public class FF_DataEidolonWrap
{
	/// <summary>
	/// Builds the name-to-callback tables in place and registers them in one call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Script-visible method names mapped to their wrappers. "New" goes to the constructor
		// wrapper rather than to a method of the object, and "GetClassType" hands back the
		// System.Type instead of calling the instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Unlock", Unlock),
			new LuaMethod("Upgrade", Upgrade),
			new LuaMethod("BuildCoupleSkillChain", BuildCoupleSkillChain),
			new LuaMethod("GetCoupleSkillAtLevel", GetCoupleSkillAtLevel),
			new LuaMethod("TryApplyNextCoupleSkill", TryApplyNextCoupleSkill),
			new LuaMethod("GetConditionValues", GetConditionValues),
			new LuaMethod("New", _CreateFF_DataEidolon),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Each entry pairs a getter with an optional setter. A null setter means no write path is
		// registered for that name. Only Uuid, Active, EidolonWhoUnlocksMe, EidolonUnlockedByMe
		// and Couple get setters here; everything else is read-only from scripts.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ID", get_ID, null),
			new LuaField("Uuid", get_Uuid, set_Uuid),
			new LuaField("Active", get_Active, set_Active),
			new LuaField("EidolonWhoUnlocksMe", get_EidolonWhoUnlocksMe, set_EidolonWhoUnlocksMe),
			new LuaField("EidolonUnlockedByMe", get_EidolonUnlockedByMe, set_EidolonUnlockedByMe),
			new LuaField("Couple", get_Couple, set_Couple),
			new LuaField("MaxLevel", get_MaxLevel, null),
			new LuaField("Level", get_Level, null),
			new LuaField("StarStep", get_StarStep, null),
			new LuaField("CoinsSpentOnThis", get_CoinsSpentOnThis, null),
			new LuaField("ActivationCosts", get_ActivationCosts, null),
			new LuaField("SummonsAttributeBuff", get_SummonsAttributeBuff, null),
			new LuaField("PrevSetPacks", get_PrevSetPacks, null),
			new LuaField("CurrentSetPacks", get_CurrentSetPacks, null),
			new LuaField("NextSetPacks", get_NextSetPacks, null),
			new LuaField("TotalActivatedSetPacks", get_TotalActivatedSetPacks, null),
			new LuaField("CurrentCoupleSkill", get_CurrentCoupleSkill, null),
			new LuaField("NextCoupleSkill", get_NextCoupleSkill, null),
			new LuaField("Conf", get_Conf, null),
			new LuaField("Name", get_Name, null),
			new LuaField("NameWithColor", get_NameWithColor, null),
			new LuaField("Desc", get_Desc, null),
			new LuaField("Icon", get_Icon, null),
			new LuaField("IconFramePath", get_IconFramePath, null),
			new LuaField("Model", get_Model, null),
			new LuaField("StarMapSprite", get_StarMapSprite, null),
			new LuaField("StarMapAlphaMask", get_StarMapAlphaMask, null),
			new LuaField("LevelNeededToUnlockNext", get_LevelNeededToUnlockNext, null),
			new LuaField("Unlocked", get_Unlocked, null),
			new LuaField("CanUnlock", get_CanUnlock, null),
			new LuaField("CanUpgrade", get_CanUpgrade, null),
			new LuaField("HasObjectiveCondition", get_HasObjectiveCondition, null),
			new LuaField("HasChainCondition", get_HasChainCondition, null),
			new LuaField("IsObjectiveConditionMet", get_IsObjectiveConditionMet, null),
			new LuaField("IsChainConditionMet", get_IsChainConditionMet, null),
			new LuaField("HasResourcesToUpgrade", get_HasResourcesToUpgrade, null),
			new LuaField("IsLevelMax", get_IsLevelMax, null),
			new LuaField("IsStarMax", get_IsStarMax, null),
			new LuaField("CanUnlockNext", get_CanUnlockNext, null),
		};

		// Publishes both tables under the dotted name, bound to the DataEidolon type, with
		// typeof(object) passed as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.DataEidolon", typeof(CALTAVIA.DataEidolon), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute lets ahead-of-time compiled Mono builds expose this static method as a native
	/// callback for the Lua runtime. Like every callback in this class, it takes the lua_State
	/// pointer and returns the number of values it left on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DataEidolon(IntPtr L)
	{
		// lua_gettop returns how many arguments the script passed, counting explicit nils. The
		// constructor accepts exactly one shape, so the count alone picks the path.
		int count = LuaDLL.lua_gettop(L);

		// The five arguments are read positionally as int, long, bool, int, int. For example,
		// FF.DataEidolon.New(7, 900000000123, true, 2, 0) produces DataEidolon(7, 900000000123,
		// true, 2, 0).
		if (count == 5)
		{
			// Lua numbers arrive as doubles, and the cast to int truncates toward zero, so 3.9
			// becomes 3 and -1.5 becomes -1. The same applies to slots 4 and 5.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			// The second slot is read through GetLong, so it is taken as a 64-bit integer rather
			// than being cut down to int like the other numeric slots.
			long arg1 = LuaScriptMgr.GetLong(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			CALTAVIA.DataEidolon obj = new CALTAVIA.DataEidolon(arg0, arg1, arg2, arg3, arg4);
			// PushObject hands the new instance to Lua as an object reference. Returning 1 tells
			// Lua that one result, the new object, is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other argument count, for example four or six, ends in a Lua error that names
			// FF.DataEidolon.New, and nothing is pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataEidolon.New");
			return 0;
		}
	}

	/// <summary>
	/// Computed once when the class initializes and reused by every GetClassType call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DataEidolon);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself, not an instance, as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// Every getter below follows the same steps. Stack slot 1 holds the object whose property
		// is read. The cast yields null for a nil slot and throws InvalidCastException for an
		// object of another type. NilTargetError reports the property name when the target is
		// null. Only after that check is the property read and pushed as one result.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ID");
		// Number, bool and string properties go through Push. Reference-typed properties further
		// down use PushObject, and array properties use PushArray.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Uuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Uuid");
		LuaScriptMgr.Push(L, obj.Uuid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Active(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Active");
		LuaScriptMgr.Push(L, obj.Active);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonWhoUnlocksMe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EidolonWhoUnlocksMe");
		// The linked eidolon is a DataEidolon reference, so PushObject is used. Scripts receive
		// the same kind of wrapped object that New returns.
		LuaScriptMgr.PushObject(L, obj.EidolonWhoUnlocksMe);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonUnlockedByMe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EidolonUnlockedByMe");
		LuaScriptMgr.PushObject(L, obj.EidolonUnlockedByMe);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Couple(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Couple");
		// Couple is a DataEidolonCouple reference and is pushed through PushObject like the other
		// linked objects.
		LuaScriptMgr.PushObject(L, obj.Couple);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MaxLevel");
		LuaScriptMgr.Push(L, obj.MaxLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Level");
		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StarStep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StarStep");
		LuaScriptMgr.Push(L, obj.StarStep);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CoinsSpentOnThis(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CoinsSpentOnThis");
		LuaScriptMgr.Push(L, obj.CoinsSpentOnThis);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivationCosts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ActivationCosts");
		// Array-valued properties go through PushArray, which converts the whole array into a
		// Lua-side value. The same path serves SummonsAttributeBuff and the four set-pack arrays
		// that follow.
		LuaScriptMgr.PushArray(L, obj.ActivationCosts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SummonsAttributeBuff(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SummonsAttributeBuff");
		LuaScriptMgr.PushArray(L, obj.SummonsAttributeBuff);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PrevSetPacks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PrevSetPacks");
		LuaScriptMgr.PushArray(L, obj.PrevSetPacks);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentSetPacks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CurrentSetPacks");
		LuaScriptMgr.PushArray(L, obj.CurrentSetPacks);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NextSetPacks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NextSetPacks");
		LuaScriptMgr.PushArray(L, obj.NextSetPacks);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalActivatedSetPacks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TotalActivatedSetPacks");
		LuaScriptMgr.PushArray(L, obj.TotalActivatedSetPacks);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentCoupleSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CurrentCoupleSkill");
		// CurrentCoupleSkill and NextCoupleSkill below are both pushed as objects. The two reads
		// are independent calls, so the script sees each property's value at the time it reads it.
		LuaScriptMgr.PushObject(L, obj.CurrentCoupleSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NextCoupleSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NextCoupleSkill");
		LuaScriptMgr.PushObject(L, obj.NextCoupleSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Conf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Conf");
		// Conf is pushed as an object reference through PushObject, like the other non-primitive
		// properties.
		LuaScriptMgr.PushObject(L, obj.Conf);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Name");
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameWithColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NameWithColor");
		LuaScriptMgr.Push(L, obj.NameWithColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Desc");
		LuaScriptMgr.Push(L, obj.Desc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Icon");
		LuaScriptMgr.Push(L, obj.Icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IconFramePath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IconFramePath");
		LuaScriptMgr.Push(L, obj.IconFramePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Model(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Model");
		LuaScriptMgr.Push(L, obj.Model);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StarMapSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StarMapSprite");
		LuaScriptMgr.Push(L, obj.StarMapSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StarMapAlphaMask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StarMapAlphaMask");
		LuaScriptMgr.Push(L, obj.StarMapAlphaMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LevelNeededToUnlockNext(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LevelNeededToUnlockNext");
		LuaScriptMgr.Push(L, obj.LevelNeededToUnlockNext);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Unlocked(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Unlocked");
		// The state and condition flags from here to CanUnlockNext are each a single bool read. No
		// value is computed in this wrapper; each getter reports whatever the property returns at
		// that moment.
		LuaScriptMgr.Push(L, obj.Unlocked);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanUnlock(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CanUnlock");
		LuaScriptMgr.Push(L, obj.CanUnlock);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanUpgrade(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CanUpgrade");
		LuaScriptMgr.Push(L, obj.CanUpgrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasObjectiveCondition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasObjectiveCondition");
		LuaScriptMgr.Push(L, obj.HasObjectiveCondition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasChainCondition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasChainCondition");
		LuaScriptMgr.Push(L, obj.HasChainCondition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsObjectiveConditionMet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsObjectiveConditionMet");
		LuaScriptMgr.Push(L, obj.IsObjectiveConditionMet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsChainConditionMet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsChainConditionMet");
		LuaScriptMgr.Push(L, obj.IsChainConditionMet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasResourcesToUpgrade(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasResourcesToUpgrade");
		LuaScriptMgr.Push(L, obj.HasResourcesToUpgrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLevelMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsLevelMax");
		LuaScriptMgr.Push(L, obj.IsLevelMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsStarMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsStarMax");
		LuaScriptMgr.Push(L, obj.IsStarMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanUnlockNext(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CanUnlockNext");
		LuaScriptMgr.Push(L, obj.CanUnlockNext);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Uuid(IntPtr L)
	{
		// Setters are invoked for an assignment such as obj.Uuid = v. Lua passes the object, the
		// key and the value, so the object sits in slot 1, the key in slot 2 (ignored here) and
		// the new value in slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Uuid");
		// The value in slot 3 is read as a 64-bit integer, matching how New reads its second
		// argument.
		obj.Uuid = LuaScriptMgr.GetLong(L, 3);
		// Returning 0 pushes nothing, because an assignment produces no result in Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Active(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Active");
		// Slot 3 is read with GetBoolean to match the bool property.
		obj.Active = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EidolonWhoUnlocksMe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EidolonWhoUnlocksMe");
		// GetNetObject fetches slot 3 with DataEidolon as the expected type, and the result is
		// cast before it is stored. EidolonUnlockedByMe below is read and stored the same way.
		obj.EidolonWhoUnlocksMe = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataEidolon));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EidolonUnlockedByMe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EidolonUnlockedByMe");
		obj.EidolonUnlockedByMe = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataEidolon));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Couple(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Couple");
		// Same pattern as the eidolon links, except the expected and cast type is
		// DataEidolonCouple.
		obj.Couple = (CALTAVIA.DataEidolonCouple)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataEidolonCouple));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unlock(IntPtr L)
	{
		// The argument count includes the object itself, so 2 means self plus one argument. The
		// colon call obj:Unlock(id) supplies self automatically; any other count is rejected
		// before self is fetched.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf fetches the receiver from slot 1 under the registered library name, so
		// the callback acts on the instance the script called through.
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataEidolon");
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		// Slot 2 is passed on as a 64-bit integer. The method returns nothing, so the wrapper
		// pushes no results.
		obj.Unlock(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Upgrade(IntPtr L)
	{
		// Only the receiver is accepted, so a script calls obj:Upgrade() with no extra arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataEidolon");
		obj.Upgrade();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BuildCoupleSkillChain(IntPtr L)
	{
		// Takes no arguments beyond the receiver and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataEidolon");
		obj.BuildCoupleSkillChain();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCoupleSkillAtLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataEidolon");
		// The level arrives as a double and is truncated toward zero, so 4.8 asks for level 4. The
		// int result is then pushed as the single return value.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetCoupleSkillAtLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryApplyNextCoupleSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataEidolon");
		// The bool outcome is pushed so the script can branch on it, for example if
		// obj:TryApplyNextCoupleSkill() then ... end.
		bool o = obj.TryApplyNextCoupleSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConditionValues(IntPtr L)
	{
		// Five stack slots are required: the receiver plus one per out parameter, even though
		// slots 2 to 5 are never read. A script therefore has to pass four placeholder values, as
		// in obj:GetConditionValues(nil, nil, nil, nil); explicit nils count toward the total.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.DataEidolon obj = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataEidolon");
		CALTAVIA.ObjectiveConditionType arg0;
		int arg1;
		int arg2;
		int arg3;
		// The out variables are filled only by this call. Their values reach the script solely
		// through the four pushes that follow.
		obj.GetConditionValues(out arg0, out arg1, out arg2, out arg3);
		// Casting to Enum selects the Push overload that takes an Enum, so the condition type is
		// pushed through that overload rather than as an ObjectiveConditionType value.
		LuaScriptMgr.Push(L, (Enum)arg0);
		LuaScriptMgr.Push(L, arg1);
		LuaScriptMgr.Push(L, arg2);
		LuaScriptMgr.Push(L, arg3);
		// Four results come back in out-parameter order, so local kind, a, b, c =
		// obj:GetConditionValues(0, 0, 0, 0) assigns the condition type first and the three ints
		// after it.
		return 4;
	}
}
