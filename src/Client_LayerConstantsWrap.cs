/*
 * Exposes the layer and layer-mask values of Client.LayerConstants to Lua as a read-only library.
 * Register builds two tables, one of callable methods and one of named fields, and hands both to
 * LuaScriptMgr.RegisterLib under the name "Client.LayerConstants". Each field getter is a native
 * Lua callback: it pushes exactly one value onto the Lua stack and returns 1, the count of results
 * Lua should take. No state is shared between calls apart from the cached class type, so the
 * getters can be called in any order once Register has run.
 */
using System;
using LuaInterface;

/// <summary>
/// Only static members are declared here, so the wrapper is never instantiated. Lua code reaches it
/// only through the callbacks passed to Register.
/// </summary>
public class Client_LayerConstantsWrap
{
    /// <summary>
    /// Computed once when the class is first used. GetClassType pushes this same Type object on
    /// every call.
    /// </summary>
    static Type classType = typeof(Client.LayerConstants);

    /// <summary>
    /// Must be called once per Lua state, before any script reads Client.LayerConstants, or the
    /// table and its fields will not exist in that state.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // The strings are the keys Lua scripts call, so renaming a C# callback does not change the
        // Lua name, but editing a string here does.
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("New", _CreateClient_LayerConstants),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each entry maps a Lua key to its getter and passes null as the setter, so Lua is given
        // no way to assign these values. Adding a constant takes two edits: an entry here and a
        // matching getter below. Lua scripts must spell each key exactly as written in these
        // strings.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("DontChangeLayer", get_DontChangeLayer, null),
            new LuaField("WaterLayer", get_WaterLayer, null),
            new LuaField("UILayer", get_UILayer, null),
            new LuaField("SceneLayer", get_SceneLayer, null),
            new LuaField("OnlyCastSceneLayer", get_OnlyCastSceneLayer, null),
            new LuaField("GroundLayer", get_GroundLayer, null),
            new LuaField("WallForCameraAndUnitLayer", get_WallForCameraAndUnitLayer, null),
            new LuaField("IgnoreSubCasterLayer", get_IgnoreSubCasterLayer, null),
            new LuaField("OnlyCastSubCasterLayer", get_OnlyCastSubCasterLayer, null),
            new LuaField("BGLayer", get_BGLayer, null),
            new LuaField("HeroLayer", get_HeroLayer, null),
            new LuaField("MonsterLayer", get_MonsterLayer, null),
            new LuaField("DynamicObjectLayer", get_DynamicObjectLayer, null),
            new LuaField("NPCLayer", get_NPCLayer, null),
            new LuaField("SelectableUnitLayer", get_SelectableUnitLayer, null),
            new LuaField("IgnoreDynamicObjectMonster", get_IgnoreDynamicObjectMonster, null),
            new LuaField("MainHeroLayer", get_MainHeroLayer, null),
            new LuaField("UIModelLayer", get_UIModelLayer, null),
            new LuaField("UIOverlayLayer", get_UIOverlayLayer, null),
            new LuaField("GFXLayer", get_GFXLayer, null),
            new LuaField("UISpecialLayer", get_UISpecialLayer, null),
            new LuaField("MonsterLayerMask", get_MonsterLayerMask, null),
            new LuaField("NPCLayerMask", get_NPCLayerMask, null),
            new LuaField("SceneLayerMask", get_SceneLayerMask, null),
            new LuaField("DynamicObjectLayerMask", get_DynamicObjectLayerMask, null),
            new LuaField("GroundLayerMask", get_GroundLayerMask, null),
            new LuaField("WaterLayerMask", get_WaterLayerMask, null),
            new LuaField("OnlyCastSceneLayerMask", get_OnlyCastSceneLayerMask, null),
            new LuaField("SelectableUnitLayerMask", get_SelectableUnitLayerMask, null),
            new LuaField("WallForCameraAndUnitLayerMask", get_WallForCameraAndUnitLayerMask, null),
            new LuaField("IgnoreSubCasterLayerMask", get_IgnoreSubCasterLayerMask, null),
            new LuaField("OnlyCastSubCasterLayerMask", get_OnlyCastSubCasterLayerMask, null),
            new LuaField("BGLayerMask", get_BGLayerMask, null),
            new LuaField("GFXLayerMask", get_GFXLayerMask, null),
            new LuaField("SceneAndGroundLayerMask", get_SceneAndGroundLayerMask, null),
            new LuaField("MainHeroLayerMask", get_MainHeroLayerMask, null),
            new LuaField("UIOverlayLayerMask", get_UIOverlayLayerMask, null),
            new LuaField("UIModelLayerMask", get_UIModelLayerMask, null),
            new LuaField("UISpecialLayerMask", get_UISpecialLayerMask, null),
            new LuaField("UILayerMask", get_UILayerMask, null),
            new LuaField("HeroLayerMask", get_HeroLayerMask, null),
            new LuaField("EnemyLayerMask", get_EnemyLayerMask, null),
            new LuaField("StageUnitLayerMask", get_StageUnitLayerMask, null),
            new LuaField("AutoMoveDectectLayerMask", get_AutoMoveDectectLayerMask, null),
            new LuaField("StopSubCasterLayerMask", get_StopSubCasterLayerMask, null),
        };

        // Registers everything in one step under a dotted name, so scripts see the values as
        // Client.LayerConstants.X. The Type argument ties the Lua table to the C# class that
        // GetClassType reports.
        LuaScriptMgr.RegisterLib(L, "Client.LayerConstants", typeof(Client.LayerConstants), methods, fields, null);
    }

	/// <summary>
	/// This attribute lets the static method be passed to native Lua as a C function pointer under
	/// ahead-of-time compilation. Every callback in this class carries it for that reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateClient_LayerConstants(IntPtr L)
    {
        // Lua's New entry raises a script error instead of constructing anything, because the
        // class is only a holder of static values. A script that calls Client.LayerConstants.New()
        // gets this message as its error.
        LuaDLL.luaL_error(L, "Client.LayerConstants class does not have a constructor function");
        // Reports zero results to Lua for the case where control comes back from the error call.
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the cached Type rather than calling typeof again, so every script gets the same
        // object.
        LuaScriptMgr.Push(L, classType);
        // One value was pushed, so Lua receives exactly one return value.
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DontChangeLayer(IntPtr L)
    {
        // Unlike the other getters, this one pushes the literal -1 rather than reading a member of
        // Client.LayerConstants. Changing DontChangeLayer on the C# side will not change what Lua
        // sees here.
        LuaScriptMgr.Push(L, -1);
        // Under the Lua C-function convention, the return value is the number of values left on
        // the stack for the caller, here the single pushed value.
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WaterLayer(IntPtr L)
    {
        // Reads the C# value on each call and pushes it through the LuaScriptMgr.Push overload
        // chosen by that value's static type. Lua therefore receives whatever numeric form that
        // overload produces.
        LuaScriptMgr.Push(L, Client.LayerConstants.WaterLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UILayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.UILayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.SceneLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnlyCastSceneLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.OnlyCastSceneLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GroundLayer(IntPtr L)
    {
        // Like every getter here, it ignores any arguments on the Lua stack and never checks the
        // caller, so calling it with extra arguments has no effect.
        LuaScriptMgr.Push(L, Client.LayerConstants.GroundLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WallForCameraAndUnitLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.WallForCameraAndUnitLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreSubCasterLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.IgnoreSubCasterLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnlyCastSubCasterLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.OnlyCastSubCasterLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BGLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.BGLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.HeroLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterLayer(IntPtr L)
    {
        // Lua gets its own copy of the pushed value, so a script that alters the result does not
        // change Client.LayerConstants.MonsterLayer.
        LuaScriptMgr.Push(L, Client.LayerConstants.MonsterLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DynamicObjectLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.DynamicObjectLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NPCLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.NPCLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectableUnitLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.SelectableUnitLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreDynamicObjectMonster(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.IgnoreDynamicObjectMonster);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainHeroLayer(IntPtr L)
    {
        // Each getter is named get_ plus its Lua key. Only the LuaField entry in Register links
        // the two, so a getter that is not listed there cannot be reached from Lua.
        LuaScriptMgr.Push(L, Client.LayerConstants.MainHeroLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIModelLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.UIModelLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIOverlayLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.UIOverlayLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GFXLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.GFXLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UISpecialLayer(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.UISpecialLayer);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterLayerMask(IntPtr L)
    {
        // The mask getters from here on follow the same pattern as the layer getters, each pushing
        // the matching ...LayerMask member without combining or shifting anything in this wrapper.
        LuaScriptMgr.Push(L, Client.LayerConstants.MonsterLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NPCLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.NPCLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.SceneLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DynamicObjectLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.DynamicObjectLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GroundLayerMask(IntPtr L)
    {
        // Whatever bits GroundLayerMask holds on the C# side are passed to Lua unchanged. Any
        // bitwise combining of masks is left to the script.
        LuaScriptMgr.Push(L, Client.LayerConstants.GroundLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WaterLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.WaterLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnlyCastSceneLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.OnlyCastSceneLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectableUnitLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.SelectableUnitLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WallForCameraAndUnitLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.WallForCameraAndUnitLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreSubCasterLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.IgnoreSubCasterLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnlyCastSubCasterLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.OnlyCastSubCasterLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BGLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.BGLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GFXLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.GFXLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneAndGroundLayerMask(IntPtr L)
    {
        // The name suggests a combined mask, but this wrapper only forwards the value already
        // stored in SceneAndGroundLayerMask and computes nothing itself.
        LuaScriptMgr.Push(L, Client.LayerConstants.SceneAndGroundLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainHeroLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.MainHeroLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIOverlayLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.UIOverlayLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIModelLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.UIModelLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UISpecialLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.UISpecialLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UILayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.UILayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroLayerMask(IntPtr L)
    {
        // Returning 1 after a single Push keeps the Lua stack balanced. Pushing a second value
        // without changing the return count would leave that value unused on the stack.
        LuaScriptMgr.Push(L, Client.LayerConstants.HeroLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.EnemyLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StageUnitLayerMask(IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.LayerConstants.StageUnitLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoMoveDectectLayerMask(IntPtr L)
    {
        // The Lua key is the literal string "AutoMoveDectectLayerMask" from Register. A script
        // must use that exact spelling, because Lua field lookup is case- and spelling-sensitive.
        LuaScriptMgr.Push(L, Client.LayerConstants.AutoMoveDectectLayerMask);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StopSubCasterLayerMask(IntPtr L)
    {
        // Last of the registered getters. To add a new constant, place its getter here and add its
        // LuaField entry in Register.
        LuaScriptMgr.Push(L, Client.LayerConstants.StopSubCasterLayerMask);
        return 1;
    }

}
