#if (UNITY_ANDROID || UNITY_IOS) && !NOT_USE_XLUA
using System;
#endif

using LuaInterface;

using System;
using System.Collections.Generic;
public class FF_HeroFashionManWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("IsEquipped", IsEquipped),
			new LuaMethod("AddFashion", AddFashion),
			new LuaMethod("GetFashion", GetFashion),
			new LuaMethod("GetSuiteByIndex", GetSuiteByIndex),
			new LuaMethod("HasOwned", HasOwned),
			new LuaMethod("IsStrengthenable", IsStrengthenable),
			new LuaMethod("ClearAllFashionCachedSkillData", ClearAllFashionCachedSkillData),
			new LuaMethod("CommitEquip", CommitEquip),
			new LuaMethod("CommitReborn", CommitReborn),
			new LuaMethod("CommitStrengthen", CommitStrengthen),
			new LuaMethod("OnGCostOrBonusResult", OnGCostOrBonusResult),
			new LuaMethod("New", _CreateFF_HeroFashionMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnEquipDone", get_OnEquipDone, set_OnEquipDone),
			new LuaField("OnRebornDone", get_OnRebornDone, set_OnRebornDone),
			new LuaField("OnStrengthenDone", get_OnStrengthenDone, set_OnStrengthenDone),
			new LuaField("OnNewSuiteActived", get_OnNewSuiteActived, set_OnNewSuiteActived),
			new LuaField("EquippedId", get_EquippedId, null),
			new LuaField("EquippedFashion", get_EquippedFashion, null),
			new LuaField("IsEquipping", get_IsEquipping, null),
			new LuaField("AllFashions", get_AllFashions, null),
			new LuaField("AllSuites", get_AllSuites, null),
			new LuaField("StrengthenableCount", get_StrengthenableCount, null),
			new LuaField("NumOfIndicator", get_NumOfIndicator, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.HeroFashionMan", typeof(CALTAVIA.HeroFashionMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.HeroFashionMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_HeroFashionMan(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.HeroFashionMan obj = new CALTAVIA.HeroFashionMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.HeroFashionMan.New");
		}

		return 0;
	}

	static Type classType = typeof(CALTAVIA.HeroFashionMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnEquipDone(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnEquipDone");
		}

		LuaScriptMgr.Push(L, obj.OnEquipDone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRebornDone(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnRebornDone");
		}

		LuaScriptMgr.Push(L, obj.OnRebornDone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnStrengthenDone(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnStrengthenDone");
		}

		LuaScriptMgr.Push(L, obj.OnStrengthenDone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnNewSuiteActived(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnNewSuiteActived");
		}

		LuaScriptMgr.Push(L, obj.OnNewSuiteActived);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquippedId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EquippedId");
		}

		LuaScriptMgr.Push(L, obj.EquippedId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquippedFashion(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EquippedFashion");
		}

		LuaScriptMgr.PushObject(L, obj.EquippedFashion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEquipping(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsEquipping");
		}

		LuaScriptMgr.Push(L, obj.IsEquipping);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllFashions(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "AllFashions");
		}

		LuaScriptMgr.PushList(L, obj.AllFashions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllSuites(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "AllSuites");
		}

		LuaScriptMgr.PushList(L, obj.AllSuites);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StrengthenableCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "StrengthenableCount");
		}

		LuaScriptMgr.Push(L, obj.StrengthenableCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NumOfIndicator(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "NumOfIndicator");
		}

		LuaScriptMgr.Push(L, obj.NumOfIndicator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnEquipDone(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnEquipDone");
		}

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnEquipDone = (CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnEquipDone = (CALTAVIA.HeroFashionMan.CallbackArgs param0) =>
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
	static int set_OnRebornDone(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnRebornDone");
		}

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnRebornDone = (CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRebornDone = (CALTAVIA.HeroFashionMan.CallbackArgs param0) =>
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
	static int set_OnStrengthenDone(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnStrengthenDone");
		}

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnStrengthenDone = (CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnStrengthenDone = (CALTAVIA.HeroFashionMan.CallbackArgs param0) =>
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
	static int set_OnNewSuiteActived(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnNewSuiteActived");
		}

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnNewSuiteActived = (CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnNewSuiteActived = (CALTAVIA.HeroFashionMan.CallbackArgs param0) =>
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
	static int OnInit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquipped(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsEquipped(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFashion(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		CALTAVIA.DataHeroFashion arg0 = (CALTAVIA.DataHeroFashion)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHeroFashion));
		obj.AddFashion(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFashion(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHeroFashion o = obj.GetFashion(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSuiteByIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHeroFashionGallery o = obj.GetSuiteByIndex(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasOwned(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.HasOwned(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsStrengthenable(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsStrengthenable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAllFashionCachedSkillData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		obj.ClearAllFashionCachedSkillData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitEquip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CommitEquip(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitReborn(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CommitReborn(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitStrengthen(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CommitStrengthen(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGCostOrBonusResult(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroFashionMan obj = (CALTAVIA.HeroFashionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroFashionMan");
		System.Collections.Generic.List<LANRAREL.Realm.GHeroFashion> arg0 = (List<LANRAREL.Realm.GHeroFashion>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<LANRAREL.Realm.GHeroFashion>));
		obj.OnGCostOrBonusResult(arg0);
		return 0;
	}
}
