/*
 * Exposes CALTAVIA.EidolonMan to Lua scripts as the library FF.EidolonMan. Register builds a table
 * of callable functions and a table of field accessors, then hands both to
 * LuaScriptMgr.RegisterLib with the managed type. Each method wrapper checks the argument count,
 * reads the target instance from stack slot 1 and any further arguments from later slots, calls
 * the matching instance member, and pushes at most one result. Field getters push a delegate,
 * array, object or plain value. The six callback fields also have setters that take either a
 * managed delegate or a Lua function, which is wrapped in a closure.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no per-instance state; every member is static and works only on the Lua state pointer it
/// is given, apart from the cached classType.
/// </summary>
public class FF_EidolonManWrap
{
	/// <summary>
	/// The strings in regs and fields are the names Lua code uses, so renaming one changes the
	/// script-visible API even if the C# function it points to stays the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// New and GetClassType sit in the same table as the instance methods, but neither reads a
		// target instance from slot 1.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", new LuaCSFunction(OnInit)),
			new LuaMethod("GetAll", new LuaCSFunction(GetAll)),
			new LuaMethod("GetAllCouples", new LuaCSFunction(GetAllCouples)),
			new LuaMethod("GetEidolonNameById", new LuaCSFunction(GetEidolonNameById)),
			new LuaMethod("GetEidolonById", new LuaCSFunction(GetEidolonById)),
			new LuaMethod("GetEidolonByUuid", new LuaCSFunction(GetEidolonByUuid)),
			new LuaMethod("GetEidolonLevelSum", new LuaCSFunction(GetEidolonLevelSum)),
			new LuaMethod("GetAdventStageId", new LuaCSFunction(GetAdventStageId)),
			new LuaMethod("GetEidolonAttrPacks", new LuaCSFunction(GetEidolonAttrPacks)),
			new LuaMethod("GetEidolonCoupleAttrPackGroups", new LuaCSFunction(GetEidolonCoupleAttrPackGroups)),
			new LuaMethod("IsEidonlonUnlockById", new LuaCSFunction(IsEidonlonUnlockById)),
			new LuaMethod("ConsumeAdventProgressChange", new LuaCSFunction(ConsumeAdventProgressChange)),
			new LuaMethod("GetAttributeValue", new LuaCSFunction(GetAttributeValue)),
			new LuaMethod("GetCoupleSkill", new LuaCSFunction(GetCoupleSkill)),
			new LuaMethod("UnlockEidolonAsGoods", new LuaCSFunction(UnlockEidolonAsGoods)),
			new LuaMethod("Activate", new LuaCSFunction(Activate)),
			new LuaMethod("Upgrade", new LuaCSFunction(Upgrade)),
			new LuaMethod("Summon", new LuaCSFunction(Summon)),
			new LuaMethod("SummonByConditions", new LuaCSFunction(SummonByConditions)),
			new LuaMethod("ActivateCouple", new LuaCSFunction(ActivateCouple)),
			new LuaMethod("LevelupCouple", new LuaCSFunction(LevelupCouple)),
			new LuaMethod("New", _CreateFF_EidolonMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only the first six entries supply a setter. The rest pass null, so only a read accessor
		// is registered for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("EidolonAdvent", get_EidolonAdvent, set_EidolonAdvent),
			new LuaField("EidolonActivated", get_EidolonActivated, set_EidolonActivated),
			new LuaField("EidolonUnlocked", get_EidolonUnlocked, set_EidolonUnlocked),
			new LuaField("EidolonUpgrade", get_EidolonUpgrade, set_EidolonUpgrade),
			new LuaField("EidolonCoupleActivated", get_EidolonCoupleActivated, set_EidolonCoupleActivated),
			new LuaField("EidolonCoupleLevelup", get_EidolonCoupleLevelup, set_EidolonCoupleLevelup),
			new LuaField("ActivatedAttrSets", get_ActivatedAttrSets, null),
			new LuaField("ActiveEidolon", get_ActiveEidolon, null),
			new LuaField("DefaultEidolon", get_DefaultEidolon, null),
			new LuaField("ActiveEidolonId", get_ActiveEidolonId, null),
			new LuaField("ActiveEidolonLevel", get_ActiveEidolonLevel, null),
			new LuaField("ActiveEidolonCoupleLevel", get_ActiveEidolonCoupleLevel, null),
			new LuaField("DefaultCouple", get_DefaultCouple, null),
			new LuaField("EidolonCount", get_EidolonCount, null),
			new LuaField("OperablesCount", get_OperablesCount, null),
			new LuaField("OperableEidolonsCount", get_OperableEidolonsCount, null),
			new LuaField("OperableCouplesCount", get_OperableCouplesCount, null),
			new LuaField("TotalCoinsSpent", get_TotalCoinsSpent, null),
			new LuaField("HasAdventProgressed", get_HasAdventProgressed, null),
			new LuaField("AdventProgress", get_AdventProgress, null),
			new LuaField("IsAdventInProgress", get_IsAdventInProgress, null),
			new LuaField("IsAdventFullProgress", get_IsAdventFullProgress, null),
			new LuaField("IsAdventEidolonLocked", get_IsAdventEidolonLocked, null),
		};

		// The last argument gives Bean<EidolonMan> to RegisterLib as a second type alongside
		// EidolonMan itself.
		LuaScriptMgr.RegisterLib(L, "FF.EidolonMan", typeof(CALTAVIA.EidolonMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.EidolonMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_EidolonMan(IntPtr L)
	{
		// lua_gettop returns how many values are on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments is accepted. For example, FF.EidolonMan.New() creates one
		// instance, while FF.EidolonMan.New(1) goes to the error branch.
		if (count == 0)
		{
			CALTAVIA.EidolonMan obj = new CALTAVIA.EidolonMan();
			// PushObject places the new managed instance on the Lua stack. The return value 1
			// tells Lua that one result was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message. The return value 0 would mean
			// no results.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.EidolonMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Computed once when the class is initialised and reused by GetClassType on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.EidolonMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type of EidolonMan itself rather than any instance of it.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonAdvent(IntPtr L)
	{
		// Slot 1 holds the target object. The direct cast throws InvalidCastException if that slot
		// wraps a different managed type; a nil target gives null and reaches the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			// Reports an error naming the field, so script authors can see which access hit a nil
			// target.
			LuaScriptMgr.NilTargetError(L, "EidolonAdvent");
		}

		// The cast to Delegate selects the delegate overload of Push, so the stored callback
		// reaches Lua as a callable value.
		LuaScriptMgr.Push(L, (Delegate)obj.EidolonAdvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonActivated(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonActivated");
		}

		// Uses the same pattern as get_EidolonAdvent, here for the callback that takes a
		// DataEidolon.
		LuaScriptMgr.Push(L, (Delegate)obj.EidolonActivated);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonUnlocked(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonUnlocked");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.EidolonUnlocked);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonUpgrade(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonUpgrade");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.EidolonUpgrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonCoupleActivated(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonCoupleActivated");
		}

		// Couple callbacks take a DataEidolonCouple rather than a DataEidolon, but they are pushed
		// the same way.
		LuaScriptMgr.Push(L, (Delegate)obj.EidolonCoupleActivated);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonCoupleLevelup(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonCoupleLevelup");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.EidolonCoupleLevelup);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivatedAttrSets(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ActivatedAttrSets");
		}

		// PushArray turns the ActivatedAttrSets array into a Lua value instead of pushing it as
		// one opaque object.
		LuaScriptMgr.PushArray(L, obj.ActivatedAttrSets);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveEidolon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ActiveEidolon");
		}

		// Reference-typed properties such as ActiveEidolon and DefaultEidolon go through
		// PushObject, while numeric and boolean properties use Push.
		LuaScriptMgr.PushObject(L, obj.ActiveEidolon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultEidolon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "DefaultEidolon");
		}

		LuaScriptMgr.PushObject(L, obj.DefaultEidolon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveEidolonId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ActiveEidolonId");
		}

		// Value-typed properties are read fresh on every access, so Lua always sees the current
		// value rather than a value cached at registration.
		LuaScriptMgr.Push(L, obj.ActiveEidolonId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveEidolonLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ActiveEidolonLevel");
		}

		LuaScriptMgr.Push(L, obj.ActiveEidolonLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveEidolonCoupleLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ActiveEidolonCoupleLevel");
		}

		LuaScriptMgr.Push(L, obj.ActiveEidolonCoupleLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultCouple(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "DefaultCouple");
		}

		LuaScriptMgr.PushObject(L, obj.DefaultCouple);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonCount");
		}

		// Each count getter simply reports what the instance property returns. No counting happens
		// in this wrapper.
		LuaScriptMgr.Push(L, obj.EidolonCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OperablesCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OperablesCount");
		}

		LuaScriptMgr.Push(L, obj.OperablesCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OperableEidolonsCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OperableEidolonsCount");
		}

		LuaScriptMgr.Push(L, obj.OperableEidolonsCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OperableCouplesCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OperableCouplesCount");
		}

		LuaScriptMgr.Push(L, obj.OperableCouplesCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalCoinsSpent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "TotalCoinsSpent");
		}

		LuaScriptMgr.Push(L, obj.TotalCoinsSpent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasAdventProgressed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HasAdventProgressed");
		}

		// HasAdventProgressed, AdventProgress and the IsAdvent flags are read-only here.
		// ConsumeAdventProgressChange is the only registered member in this file that acts on the
		// advent state.
		LuaScriptMgr.Push(L, obj.HasAdventProgressed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AdventProgress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "AdventProgress");
		}

		LuaScriptMgr.Push(L, obj.AdventProgress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsAdventInProgress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsAdventInProgress");
		}

		LuaScriptMgr.Push(L, obj.IsAdventInProgress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsAdventFullProgress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsAdventFullProgress");
		}

		LuaScriptMgr.Push(L, obj.IsAdventFullProgress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsAdventEidolonLocked(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsAdventEidolonLocked");
		}

		LuaScriptMgr.Push(L, obj.IsAdventEidolonLocked);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EidolonAdvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonAdvent");
		}

		// A Lua field assignment arrives as (target, key, value), so the new value is in slot 3
		// and the key in slot 2 is not used.
		LuaTypes type = LuaDLL.lua_type(L, 3);

		// Any value that is not a Lua function, such as a wrapped managed FFAction, is fetched
		// with GetNetObject and cast. A Lua function takes the else branch and is wrapped instead.
		if (type != LuaTypes.LUA_TFUNCTION)
		{
			 obj.EidolonAdvent = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{	
			// ToLuaFunction keeps a reference to the Lua function so that the closure can call it
			// later, after this setter has returned.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Plain assignment replaces any handler already stored in EidolonAdvent rather than
			// adding to it. The closure calls the Lua function with no arguments.
			obj.EidolonAdvent = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EidolonActivated(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonActivated");
		}

		LuaTypes type = LuaDLL.lua_type(L, 3);

		if (type != LuaTypes.LUA_TFUNCTION)
		{
			 // A non-function value must convert to FFAction<DataEidolon>. A value of any other
			 // managed type makes the cast throw.
			 obj.EidolonActivated = (CALTAVIA.FFAction<CALTAVIA.DataEidolon>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.DataEidolon>));
		}
		else
		{	
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures L from the setter call, so the callback always runs on that Lua
			// state whenever the instance later invokes it.
			obj.EidolonActivated = (param0) =>
			{
				// BeginPCall records the stack top before the argument is pushed. PCall(top, 1)
				// then calls with exactly one argument, param0, and EndPCall(top) restores the
				// stack to the recorded level.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EidolonUnlocked(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonUnlocked");
		}

		LuaTypes type = LuaDLL.lua_type(L, 3);

		if (type != LuaTypes.LUA_TFUNCTION)
		{
			 // Uses the same two-way conversion as EidolonActivated: a managed delegate is cast,
			 // and a Lua function is wrapped.
			 obj.EidolonUnlocked = (CALTAVIA.FFAction<CALTAVIA.DataEidolon>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.DataEidolon>));
		}
		else
		{	
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.EidolonUnlocked = (param0) =>
			{
				int top = func.BeginPCall();
				// The DataEidolon passed by the instance is pushed as a wrapped object, so the Lua
				// handler receives a reference to it.
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EidolonUpgrade(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonUpgrade");
		}

		LuaTypes type = LuaDLL.lua_type(L, 3);

		if (type != LuaTypes.LUA_TFUNCTION)
		{
			 obj.EidolonUpgrade = (CALTAVIA.FFAction<CALTAVIA.DataEidolon>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.DataEidolon>));
		}
		else
		{	
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Assigning again replaces the previous upgrade handler, for managed and Lua values
			// alike.
			obj.EidolonUpgrade = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EidolonCoupleActivated(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonCoupleActivated");
		}

		LuaTypes type = LuaDLL.lua_type(L, 3);

		if (type != LuaTypes.LUA_TFUNCTION)
		{
			 // Couple callbacks expect FFAction<DataEidolonCouple>. A managed delegate typed for
			 // DataEidolon fails this cast.
			 obj.EidolonCoupleActivated = (CALTAVIA.FFAction<CALTAVIA.DataEidolonCouple>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.DataEidolonCouple>));
		}
		else
		{	
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.EidolonCoupleActivated = (param0) =>
			{
				int top = func.BeginPCall();
				// The couple object is the single argument handed to the Lua handler.
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EidolonCoupleLevelup(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EidolonCoupleLevelup");
		}

		LuaTypes type = LuaDLL.lua_type(L, 3);

		if (type != LuaTypes.LUA_TFUNCTION)
		{
			 obj.EidolonCoupleLevelup = (CALTAVIA.FFAction<CALTAVIA.DataEidolonCouple>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.DataEidolonCouple>));
		}
		else
		{	
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Replaces the level-up handler for couples using the same begin, push, call, end
			// sequence as the other one-argument setters.
			obj.EidolonCoupleLevelup = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// CheckArgsCount requires exactly this many stack values, counting self. For example,
		// obj:OnInit() passes one value, and obj:OnInit(5) passes two and fails the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads slot 1 as the target, using the registered library name for its
		// type check.
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		CALTAVIA.TempList<CALTAVIA.DataEidolon> o = obj.GetAll();
		// PushList converts the returned TempList into a Lua value, so the script receives the
		// list contents rather than a handle to the managed list.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllCouples(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		CALTAVIA.TempList<CALTAVIA.DataEidolonCouple> o = obj.GetAllCouples();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEidolonNameById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// Lua numbers arrive as doubles, and the int cast truncates toward zero. For example, 7.9
		// becomes id 7 and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetEidolonNameById(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEidolonById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataEidolon o = obj.GetEidolonById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEidolonByUuid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// The uuid is read with GetLong, a different accessor from the GetNumber plus int cast
		// used for ids, so it is read as a 64-bit integer.
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.DataEidolon o = obj.GetEidolonByUuid(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEidolonLevelSum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// Takes no argument besides self. The sum comes straight from the instance.
		int o = obj.GetEidolonLevelSum();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAdventStageId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// The single numeric argument is truncated to int in the same way as the ids above before
		// it is passed on.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetAdventStageId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEidolonAttrPacks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		CALTAVIA.TempList<CALTAVIA.ConfCommonAttrSetPack> o = obj.GetEidolonAttrPacks();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEidolonCoupleAttrPackGroups(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// Each list element is itself an array of ConfCommonAttrSetPack, and PushList receives the
		// whole list.
		CALTAVIA.TempList<CALTAVIA.ConfCommonAttrSetPack[]> o = obj.GetEidolonCoupleAttrPackGroups();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEidonlonUnlockById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The result is pushed as a Lua boolean.
		bool o = obj.IsEidonlonUnlockById(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConsumeAdventProgressChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// Returns 0 because nothing is pushed. A Lua caller gets no value back from this call.
		obj.ConsumeAdventProgressChange();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttributeValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// The number goes from double to int to the enum. An enum cast does not check whether the
		// value is defined, so a number with no named member still reaches GetAttributeValue as
		// that raw value.
		CALTAVIA.RealAttributeType arg0 = (CALTAVIA.RealAttributeType)(int)LuaScriptMgr.GetNumber(L, 2);
		double o = obj.GetAttributeValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCoupleSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// Slots 2 and 3 map to the first and second parameters in that order. For example,
		// obj:GetCoupleSkill(4, 2) calls GetCoupleSkill(4, 2).
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetCoupleSkill(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnlockEidolonAsGoods(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// The int comes from slot 2 and the long from slot 3. The long goes through GetLong, while
		// the int is truncated from a double.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		long arg1 = LuaScriptMgr.GetLong(L, 3);
		// Nothing is pushed back, so the unlock's effect is visible to Lua only through later
		// reads.
		obj.UnlockEidolonAsGoods(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Activate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		// Slot 2 must hold a wrapped DataEidolon. GetNetObject is given that type for the
		// conversion, and the result is cast to it.
		CALTAVIA.DataEidolon arg0 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataEidolon));
		CALTAVIA.NetworkTask o = obj.Activate(arg0);
		// The NetworkTask returned by the instance is pushed as a wrapped object, so Lua receives
		// the same task the instance returned.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Upgrade(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		CALTAVIA.DataEidolon arg0 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataEidolon));
		// Same argument handling as Activate. Only the instance member called differs.
		CALTAVIA.NetworkTask o = obj.Upgrade(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Summon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		CALTAVIA.DataEidolon arg0 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataEidolon));
		// Summon takes a DataEidolon object, while SummonByConditions below takes a truncated int
		// instead.
		CALTAVIA.NetworkTask o = obj.Summon(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SummonByConditions(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int argument is passed to SummonByConditions unchanged after truncation.
		CALTAVIA.NetworkTask o = obj.SummonByConditions(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ActivateCouple(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Couple operations take a numeric argument rather than a DataEidolonCouple object.
		CALTAVIA.NetworkTask o = obj.ActivateCouple(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LevelupCouple(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EidolonMan obj = (CALTAVIA.EidolonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EidolonMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// As with ActivateCouple, the resulting NetworkTask is the only value returned to Lua.
		CALTAVIA.NetworkTask o = obj.LevelupCouple(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
