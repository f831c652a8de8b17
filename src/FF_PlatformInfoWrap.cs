/*
 * Gives Lua access to the static device, path, version and platform-flag properties of
 * CALTAVIA.PlatformInfo under the name FF.PlatformInfo, along with two static methods. Register
 * must be called on the Lua state before scripts touch the table. Every exposed member is static.
 * Because of that, the getters never read the Lua stack and just push the current value. The two
 * methods read their arguments from slot 1 onward, with no receiver in front. Only
 * remoteClientVersion can be assigned from Lua, and New is the only way to create an instance.
 */
using System;
using LuaInterface;

public class FF_PlatformInfoWrap
{
	public static void Register(IntPtr L)
	{
		// EarlyInit and DEBUG_SetDeviceModel are static, so Lua calls them with dot syntax, and no
		// receiver is put ahead of their arguments.
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("EarlyInit", EarlyInit),
		new LuaMethod("DEBUG_SetDeviceModel", DEBUG_SetDeviceModel),
		new LuaMethod("New", _CreateFF_PlatformInfo),
		new LuaMethod("GetClassType", GetClassType),
		};
		

		// Each entry pairs a Lua property name with a getter and a setter slot. Every entry except
		// remoteClientVersion passes null as the setter, so those properties have no assignment
		// callback.
		LuaField[] fields = new LuaField[]{
		new LuaField("IP", get_IP, null),
		new LuaField("streamingAssetsPath", get_streamingAssetsPath, null),
		new LuaField("persistentDataPath", get_persistentDataPath, null),
		new LuaField("temporaryCachePath", get_temporaryCachePath, null),
		new LuaField("dataPath", get_dataPath, null),
		new LuaField("unityVersion", get_unityVersion, null),
		new LuaField("clientVersion", get_clientVersion, null),
		new LuaField("remoteClientVersion", get_remoteClientVersion, set_remoteClientVersion),
		new LuaField("originalBundleIdentifier", get_originalBundleIdentifier, null),
		new LuaField("bundleIdentifier", get_bundleIdentifier, null),
		new LuaField("operatingSystem", get_operatingSystem, null),
		new LuaField("deviceModel", get_deviceModel, null),
		new LuaField("processorCount", get_processorCount, null),
		new LuaField("systemMemorySize", get_systemMemorySize, null),
		new LuaField("graphicsDeviceName", get_graphicsDeviceName, null),
		new LuaField("graphicsDeviceVendor", get_graphicsDeviceVendor, null),
		new LuaField("IsSimulator", get_IsSimulator, null),
		new LuaField("QueryEditorSvnState", get_QueryEditorSvnState, null),
		new LuaField("Platform", get_Platform, null),
		new LuaField("PlatformString", get_PlatformString, null),
		new LuaField("PlatformBriefString", get_PlatformBriefString, null),
		new LuaField("PlatformStringServerList", get_PlatformStringServerList, null),
		new LuaField("IsStandalone", get_IsStandalone, null),
		new LuaField("IsEditor", get_IsEditor, null),
		new LuaField("IsEditorInResource", get_IsEditorInResource, null),
		new LuaField("IsBatchMode", get_IsBatchMode, null),
		new LuaField("IsCodeGen", get_IsCodeGen, null),
		new LuaField("HasMouse", get_HasMouse, null),
		new LuaField("IsMobile", get_IsMobile, null),
		new LuaField("IsDebugBuild", get_IsDebugBuild, null),
		new LuaField("IsNosdk", get_IsNosdk, null),
		new LuaField("IsLegalPackageName", get_IsLegalPackageName, null),
		};

		// The name FF.PlatformInfo is bound to the CLR type, and typeof(object) is passed as the
		// base type.
		LuaScriptMgr.RegisterLib(L, "FF.PlatformInfo", typeof(CALTAVIA.PlatformInfo), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_PlatformInfo(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which at this point is the number
		// of arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.PlatformInfo obj = new CALTAVIA.PlatformInfo();
			// The new instance is pushed to Lua as an object reference, and the 1 returned reports
			// that one result was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument at all sends the call here. For example, FF.PlatformInfo.New(1) raises
			// a Lua error and returns no object.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.PlatformInfo.New");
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
	static int get_IP(IntPtr L)
	{
		// This is a static property, so nothing is read from the stack. The property is read again
		// on each access, so Lua always sees its current value, with no copy cached here.
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_streamingAssetsPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.streamingAssetsPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_persistentDataPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.persistentDataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_temporaryCachePath(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.temporaryCachePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dataPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.dataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unityVersion(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.unityVersion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_clientVersion(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.clientVersion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_remoteClientVersion(IntPtr L)
	{
		// This getter pairs with set_remoteClientVersion below, which makes this the one property
		// Lua can both read and write.
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.remoteClientVersion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_originalBundleIdentifier(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.originalBundleIdentifier);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bundleIdentifier(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.bundleIdentifier);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_operatingSystem(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.operatingSystem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_deviceModel(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.deviceModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_processorCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.processorCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_systemMemorySize(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.systemMemorySize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_graphicsDeviceName(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.graphicsDeviceName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_graphicsDeviceVendor(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.graphicsDeviceVendor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSimulator(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsSimulator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QueryEditorSvnState(IntPtr L)
	{
		// Unlike the other getters, this one uses PushObject, the general object-pushing call, and
		// not a typed Push overload.
		LuaScriptMgr.PushObject(L, CALTAVIA.PlatformInfo.QueryEditorSvnState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Platform(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.Platform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlatformString(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.PlatformString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlatformBriefString(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.PlatformBriefString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlatformStringServerList(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.PlatformStringServerList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsStandalone(IntPtr L)
	{
		// The Is and Has flags from here down follow the same pattern: each reads a static
		// property of PlatformInfo on every access and pushes one value.
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsStandalone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEditor(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsEditor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEditorInResource(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsEditorInResource);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsBatchMode(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsBatchMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCodeGen(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsCodeGen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasMouse(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.HasMouse);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMobile(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsMobile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDebugBuild(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsDebugBuild);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNosdk(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsNosdk);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLegalPackageName(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.PlatformInfo.IsLegalPackageName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_remoteClientVersion(IntPtr L)
	{
		// On assignment, Lua passes table, key and value, so the new value is in slot 3. It is
		// read as a string and stored in the static property, so every later read from Lua or C#
		// sees it. The 0 returned means no results are pushed back.
		CALTAVIA.PlatformInfo.remoteClientVersion = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EarlyInit(IntPtr L)
	{
		// The count check expects zero arguments, because a static method has no receiver slot.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.PlatformInfo.EarlyInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DEBUG_SetDeviceModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// With no receiver, the string argument is in slot 1.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Slot 2 is fetched as a boxed TimeSpan, and the cast unboxes it back into the value type
		// before the call.
		System.TimeSpan arg1 = (System.TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(System.TimeSpan));
		CALTAVIA.PlatformInfo.DEBUG_SetDeviceModel(arg0, arg1);
		return 0;
	}
	/// <summary>
	/// Cached once per wrapper class and pushed by GetClassType, so Lua can get the CLR type of
	/// PlatformInfo.
	/// </summary>
	static Type classType = typeof(CALTAVIA.PlatformInfo);
}
