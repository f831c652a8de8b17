/// <summary>
/// Exposes CharacterAttributeMan to Lua. Register builds a table that pairs Lua-visible names with
/// static callbacks, adds an empty field list, and passes both to LuaScriptMgr.RegisterLib under a
/// dotted Lua name, together with the class type and a CALTAVIA.Singleton type. Each callback reads
/// its arguments from the Lua stack, with slot 1 holding the instance. It converts them, calls the
/// matching C# method, pushes any result and returns the number of values pushed. RebuildNPCData
/// chooses its overload at runtime by checking argument types, while the two suffixed entries each
/// bind one overload directly.
/// </summary>
public class Client_Character_CharacterAttributeManWrap
{
	public static void Register(System.IntPtr L)
	{
		// The names here are what scripts call. "New" maps to the constructor wrapper rather than
		// a method of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetNPCLevel", GetNPCLevel),
			new LuaMethod("GetNPCMaxHP", GetNPCMaxHP),
			new LuaMethod("GetNPCAttributeData", GetNPCAttributeData),
			new LuaMethod("RebuildNPCData", RebuildNPCData),
			new LuaMethod("RebuildNPCData__CharacterBaseData_MonsterAttributeData", RebuildNPCData__CharacterBaseData_MonsterAttributeData),
			new LuaMethod("RebuildNPCData__CharacterData_MonsterAttributeData", RebuildNPCData__CharacterData_MonsterAttributeData),
			new LuaMethod("New", _CreateClient_Character_CharacterAttributeMan),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Empty, so scripts get no fields or properties of this class, only the methods above.
		LuaField[] fields = new LuaField[]
		{
		};
		
		LuaScriptMgr.RegisterLib(L, "Client.Character.CharacterAttributeMan", typeof(Client.Character.CharacterAttributeMan), regs, fields, typeof(CALTAVIA.Singleton<Client.Character.CharacterAttributeMan>));
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateClient_Character_CharacterAttributeMan(System.IntPtr L)
	{
		// lua_gettop gives the number of values Lua passed, which is the only check this
		// constructor makes.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		// Only a call with no arguments constructs an instance. New(5), for example, goes to the
		// error branch.
		if (count == 0)
		{
			Client.Character.CharacterAttributeMan obj = new Client.Character.CharacterAttributeMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Reports the bad call to Lua, naming the method, and pushes no object.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.CharacterAttributeMan.New");
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached classType field without reading any arguments, so it works with or
		// without an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNPCLevel(System.IntPtr L)
	{
		// The stack must hold exactly three values: the instance and two arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.CharacterAttributeMan obj = (Client.Character.CharacterAttributeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.CharacterAttributeMan");
		// GetNumber yields a Lua number, and the int cast truncates it toward zero, so 2.9 arrives
		// as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is converted to NormalMonsterMetadata by type.
		Metadata.NormalMonsterMetadata arg1 = (Metadata.NormalMonsterMetadata)LuaScriptMgr.GetNetObject(L, 3, typeof(Metadata.NormalMonsterMetadata));
		int o = obj.GetNPCLevel(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNPCMaxHP(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.CharacterAttributeMan obj = (Client.Character.CharacterAttributeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.CharacterAttributeMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The long result is pushed back as a single Lua number.
		long o = obj.GetNPCMaxHP(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNPCAttributeData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.CharacterAttributeMan obj = (Client.Character.CharacterAttributeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.CharacterAttributeMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		Metadata.MonsterAttributeData o = obj.GetNPCAttributeData(arg0, arg1);
		// PushObject hands Lua a reference to the returned MonsterAttributeData.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RebuildNPCData__CharacterBaseData_MonsterAttributeData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.CharacterAttributeMan obj = (Client.Character.CharacterAttributeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.CharacterAttributeMan");
		Client.Character.CharacterBaseData arg0 = (Client.Character.CharacterBaseData)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.CharacterBaseData));
		Metadata.MonsterAttributeData arg1 = (Metadata.MonsterAttributeData)LuaScriptMgr.GetNetObject(L, 3, typeof(Metadata.MonsterAttributeData));
		// The method returns nothing, so the callback pushes no value and returns 0.
		obj.RebuildNPCData(arg0, arg1);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RebuildNPCData(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		// The CharacterData test runs first, so an argument that passes both type checks gets the
		// CharacterData overload.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Client.Character.CharacterAttributeMan), typeof(Client.Character.CharacterData), typeof(Metadata.MonsterAttributeData)))
		{
			Client.Character.CharacterAttributeMan obj = (Client.Character.CharacterAttributeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.CharacterAttributeMan");
			// GetLuaObject takes no target type because CheckTypes has already validated slots 2
			// and 3.
			Client.Character.CharacterData arg0 = (Client.Character.CharacterData)LuaScriptMgr.GetLuaObject(L, 2);
			Metadata.MonsterAttributeData arg1 = (Metadata.MonsterAttributeData)LuaScriptMgr.GetLuaObject(L, 3);
			obj.RebuildNPCData(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Client.Character.CharacterAttributeMan), typeof(Client.Character.CharacterBaseData), typeof(Metadata.MonsterAttributeData)))
		{
			// Reached only when slot 2 fits CharacterBaseData but not CharacterData.
			Client.Character.CharacterAttributeMan obj = (Client.Character.CharacterAttributeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.CharacterAttributeMan");
			Client.Character.CharacterBaseData arg0 = (Client.Character.CharacterBaseData)LuaScriptMgr.GetLuaObject(L, 2);
			Metadata.MonsterAttributeData arg1 = (Metadata.MonsterAttributeData)LuaScriptMgr.GetLuaObject(L, 3);
			obj.RebuildNPCData(arg0, arg1);
			return 0;
		}
		else
		{
			// Any count other than three, or types matching neither branch, ends here.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.CharacterAttributeMan.RebuildNPCData");
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RebuildNPCData__CharacterData_MonsterAttributeData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.CharacterAttributeMan obj = (Client.Character.CharacterAttributeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.CharacterAttributeMan");
		// Unlike the dispatcher, this binds the CharacterData overload directly, with only the
		// argument count checked first.
		Client.Character.CharacterData arg0 = (Client.Character.CharacterData)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.CharacterData));
		Metadata.MonsterAttributeData arg1 = (Metadata.MonsterAttributeData)LuaScriptMgr.GetNetObject(L, 3, typeof(Metadata.MonsterAttributeData));
		obj.RebuildNPCData(arg0, arg1);
		return 0;
	}
	
	/// <summary>
	/// Computed once and shared by every GetClassType call.
	/// </summary>
	static System.Type classType = typeof(Client.Character.CharacterAttributeMan);
}
