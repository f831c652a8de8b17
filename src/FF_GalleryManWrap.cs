/*
 * Registers CALTAVIA.GalleryMan with Lua as FF.GalleryMan, with a parameterless constructor, a
 * class-type query and a set of instance methods. Each method wrapper checks the argument count
 * and pulls the GalleryMan instance from the first stack slot. It then converts the remaining Lua
 * values to int or bool and forwards them to the same-named C# method. Only TotalGalleryPoint
 * hands a value back to Lua; the others return zero results.
 */
using LuaInterface;

public class FF_GalleryManWrap 
{
	public static void Register(System.IntPtr L) 
	{
		// The strings here are the names Lua code must use, and they are matched separately from
		// the C# method names.
		LuaMethod [] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("TotalGalleryPoint", TotalGalleryPoint),
			new LuaMethod("OnGalleryGotFrommBonus", OnGalleryGotFrommBonus),
			new LuaMethod("SetCanCheckActive", SetCanCheckActive),
			new LuaMethod("SyncTotalGalleryPoint", SyncTotalGalleryPoint),
			new LuaMethod("OnDungeonOver", OnDungeonOver),
			new LuaMethod("OnHeroChanged", OnHeroChanged),
			new LuaMethod("OnEidolonChanged", OnEidolonChanged),
			new LuaMethod("OnFashionhanged", OnFashionhanged),
			new LuaMethod("New", _CreateFF_GalleryMan),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[0]; 

		// Bean<GalleryMan> is passed as the base type and no fields are exposed, so only the
		// listed methods are registered here.
		LuaScriptMgr.RegisterLib(L, "FF.GalleryMan", typeof(CALTAVIA.GalleryMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.GalleryMan>));
	}
 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_GalleryMan(System.IntPtr L) 
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 0)
		{
			CALTAVIA.GalleryMan obj = new CALTAVIA.GalleryMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.GalleryMan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) 
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(System.IntPtr L) 
	{
		// The count includes the instance itself in slot 1, so a count of 1 means a colon call
		// with no further arguments, such as gallery:OnInit().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads the instance from slot 1 and is given the Lua class name.
		CALTAVIA.GalleryMan obj = (CALTAVIA.GalleryMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.GalleryMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TotalGalleryPoint(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.GalleryMan obj = (CALTAVIA.GalleryMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.GalleryMan");
		// The int result is pushed back, and the 1 returned tells Lua that one value came back.
		int o = obj.TotalGalleryPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGalleryGotFrommBonus(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.GalleryMan obj = (CALTAVIA.GalleryMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.GalleryMan");
		// Lua numbers are truncated to int, so 2.5 becomes 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnGalleryGotFrommBonus(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCanCheckActive(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.GalleryMan obj = (CALTAVIA.GalleryMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.GalleryMan");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetCanCheckActive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncTotalGalleryPoint(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.GalleryMan obj = (CALTAVIA.GalleryMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.GalleryMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SyncTotalGalleryPoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDungeonOver(System.IntPtr L) 
	{
		// There are four slots: the instance, two integers and a boolean, read in that order and
		// passed by position to OnDungeonOver.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.GalleryMan obj = (CALTAVIA.GalleryMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.GalleryMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.OnDungeonOver(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnHeroChanged(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.GalleryMan obj = (CALTAVIA.GalleryMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.GalleryMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnHeroChanged(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEidolonChanged(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.GalleryMan obj = (CALTAVIA.GalleryMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.GalleryMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnEidolonChanged(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFashionhanged(System.IntPtr L) 
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.GalleryMan obj = (CALTAVIA.GalleryMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.GalleryMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnFashionhanged(arg0);
		return 0;
	}
	
	/// <summary>
	/// GetClassType reads classType so that Lua can get the System.Type of GalleryMan.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.GalleryMan);
}
