/*
 * Exposes GUIHeroModel, a GUI view that shows and animates a hero model, to Lua scripts under the
 * name FF.Game.GUIHeroModel. Register passes a table of static method callbacks and a table of
 * field accessors to LuaScriptMgr.RegisterLib. After that, each Lua method call or field access
 * lands in one of these static functions. Each one reads its arguments off the Lua stack at L,
 * converts them to C# values, calls the matching member on the GUIHeroModel at index 1 and pushes
 * any result back, returning how many values it left for Lua. Overloaded C# methods are reachable
 * two ways: through one plain name that picks an overload at run time by argument count and type,
 * or through suffixed names that each bind to a single overload with a fixed argument count.
 */
using System;
using LuaInterface;

public class FF_Game_GUIHeroModelWrap
{
	/// <summary>
	/// Registers the binding on the Lua state L. This class keeps no per-object state, so the same
	/// static callbacks serve every GUIHeroModel. The object a call acts on comes from the stack at
	/// call time.
	/// </summary>
	public static void Register(IntPtr L)
	{
        // Lua-visible method names mapped to callbacks. ShowHero and PlayAction map to dispatchers
        // that inspect their arguments. Each name with a double underscore and a type list, such
        // as ShowHero__Int32_Boolean, reaches exactly one C# overload and refuses any other
        // argument count. New maps to a callback that only raises an error, __eq supplies Lua's
        // equality metamethod, and GetClassType returns the reflected type.
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("ShowHero", ShowHero),
            new LuaMethod("OnHide", OnHide),
            new LuaMethod("OnBeforeDestroy", OnBeforeDestroy),
            new LuaMethod("OnRefresh", OnRefresh),
            new LuaMethod("Destroy", Destroy),
            new LuaMethod("ShowOriginPlayer", ShowOriginPlayer),
            new LuaMethod("ShowRemoteMainHero", ShowRemoteMainHero),
            new LuaMethod("SetWeaponVisible", SetWeaponVisible),
            new LuaMethod("OnDragModel", OnDragModel),
            new LuaMethod("AddDragEvent", AddDragEvent),
            new LuaMethod("DelDragEvent", DelDragEvent),
            new LuaMethod("PlaySelectionActionAndSound", PlaySelectionActionAndSound),
            new LuaMethod("ShowGfx", ShowGfx),
            new LuaMethod("HideGfx", HideGfx),
            new LuaMethod("SetLayer", SetLayer),
            new LuaMethod("IsHeroValidate", IsHeroValidate),
            new LuaMethod("Silhouette", Silhouette),
            new LuaMethod("ResetMaterial", ResetMaterial),
            new LuaMethod("PlayIdleAction", PlayIdleAction),
            new LuaMethod("PlayAction", PlayAction),
            new LuaMethod("IsPlayingAction", IsPlayingAction),
            new LuaMethod("SetPosition", SetPosition),
            new LuaMethod("SetRotation", SetRotation),
            new LuaMethod("SetRenderToTexturePosition", SetRenderToTexturePosition),
            new LuaMethod("SetRenderToTextureScale", SetRenderToTextureScale),
            new LuaMethod("SetRenderToTextureCameraFOV", SetRenderToTextureCameraFOV),
            new LuaMethod("ShowHero__DataHero_Boolean", ShowHero__DataHero_Boolean),
            new LuaMethod("ShowHero__DataHero_Boolean_Boolean", ShowHero__DataHero_Boolean_Boolean),
            new LuaMethod("ShowHero__DataHero_Boolean_Boolean_Boolean", ShowHero__DataHero_Boolean_Boolean_Boolean),
            new LuaMethod("ShowHero__Int32_Int32_Boolean", ShowHero__Int32_Int32_Boolean),
            new LuaMethod("ShowHero__Int32_Boolean", ShowHero__Int32_Boolean),
            new LuaMethod("ShowHero__PlayerInfo_Boolean", ShowHero__PlayerInfo_Boolean),
            new LuaMethod("PlayAction__String_Boolean", PlayAction__String_Boolean),
            new LuaMethod("PlayAction__CharacterActionType", PlayAction__CharacterActionType),
            new LuaMethod("PlayAction__Action", PlayAction__Action),
            new LuaMethod("New", _CreateFF_Game_GUIHeroModel),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Field accessors as name, getter, setter. Root and DemoPlayer pass null as the setter, so
        // they have no setter callback here. The other ten fields have both a getter and a setter.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("renderToTexture", get_renderToTexture, set_renderToTexture),
            new LuaField("fighPower", get_fighPower, set_fighPower),
            new LuaField("switchSymbol", get_switchSymbol, set_switchSymbol),
            new LuaField("modelBtn", get_modelBtn, set_modelBtn),
            new LuaField("quality_bg_3", get_quality_bg_3, set_quality_bg_3),
            new LuaField("hero_name", get_hero_name, set_hero_name),
            new LuaField("hero_star", get_hero_star, set_hero_star),
            new LuaField("inTroop", get_inTroop, set_inTroop),
            new LuaField("PlaySelectionAction", get_PlaySelectionAction, set_PlaySelectionAction),
            new LuaField("PlaySelectionSound", get_PlaySelectionSound, set_PlaySelectionSound),
            new LuaField("Root", get_Root, null),
            new LuaField("DemoPlayer", get_DemoPlayer, null),
        };

		// Binds both tables under the dotted Lua name FF.Game.GUIHeroModel. Lua code refers to the
		// type by that name, and the error strings in the callbacks below repeat it, so a rename
		// has to change every one of those strings too.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIHeroModel", typeof(CALTAVIA.Game.GUIHeroModel), methods, fields, typeof(CALTAVIA.Unity.GUIView));
	}

    /// <summary>
    /// Backs New. The attribute lets a static method be handed to native Lua as a callback in
    /// ahead-of-time builds, and every callback below carries it for the same reason. Lua code
    /// cannot construct this type: instances have to come from C#, and calling New raises a Lua
    /// error with this message.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_GUIHeroModel(IntPtr L)
    {
        LuaDLL.luaL_error(L, "FF.Game.GUIHeroModel class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the static classType field, so every call returns the same Type object and no
		// instance is needed on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// Getter for renderToTexture. In every getter the object being indexed from Lua is at stack
    /// index 1. The getter pushes the field's current value and reports one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_renderToTexture(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        // The object is cast to GUIHeroModel. When the lookup yields null, NilTargetError reports
        // it and names the field.
        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "renderToTexture");

        LuaScriptMgr.Push(L, o.renderToTexture);
        return 1;
    }

    /// <summary>
    /// Getter for fighPower, a UILabel. It follows the same pattern as renderToTexture: self from
    /// index 1, null check, push, one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_fighPower(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "fighPower");

        LuaScriptMgr.Push(L, o.fighPower);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_switchSymbol(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "switchSymbol");

        LuaScriptMgr.Push(L, o.switchSymbol);
        return 1;
    }

    /// <summary>
    /// modelBtn is a Collider. The getters differ only in the field they read and the name passed
    /// to NilTargetError, and in each one that name equals the Lua field name registered above.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_modelBtn(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "modelBtn");

        LuaScriptMgr.Push(L, o.modelBtn);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_quality_bg_3(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "quality_bg_3");

        LuaScriptMgr.Push(L, o.quality_bg_3);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_hero_name(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "hero_name");

        LuaScriptMgr.Push(L, o.hero_name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_hero_star(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "hero_star");

        LuaScriptMgr.Push(L, o.hero_star);
        return 1;
    }

    /// <summary>
    /// inTroop is the first of three bool fields. It is pushed through the same Push call as the
    /// component fields.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_inTroop(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "inTroop");

        LuaScriptMgr.Push(L, o.inTroop);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlaySelectionAction(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "PlaySelectionAction");

        LuaScriptMgr.Push(L, o.PlaySelectionAction);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlaySelectionSound(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "PlaySelectionSound");

        LuaScriptMgr.Push(L, o.PlaySelectionSound);
        return 1;
    }

    /// <summary>
    /// Root has only this getter, because Register gives it no setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Root(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "Root");

        LuaScriptMgr.Push(L, o.Root);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DemoPlayer(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "DemoPlayer");
        
        // DemoPlayer is the one getter that pushes with PushObject; every other getter uses Push.
        LuaScriptMgr.PushObject(L, o.DemoPlayer);
        return 1;
    }

    /// <summary>
    /// Setter for renderToTexture. A setter is called with the object at index 1, the field name at
    /// index 2 and the new value at index 3, the order a __newindex handler receives them. That is
    /// why every setter reads the value from index 3 and not from index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_renderToTexture(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "renderToTexture");

        // GetUnityObject is asked for a UIRenderToTexture, and the result is cast to that type
        // before it is stored. Setters return 0 because they push nothing.
        o.renderToTexture = (CALTAVIA.Game.UIRenderToTexture)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UIRenderToTexture));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_fighPower(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "fighPower");

        // fighPower and hero_name both take a UILabel, quality_bg_3 a UISprite, and hero_star a
        // UITransformStatus. Each setter reads the value with the type of its own field.
        o.fighPower = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_switchSymbol(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "switchSymbol");

        // switchSymbol takes a plain GameObject, read with typeof(GameObject) so the lookup
        // matches the field's type.
        o.switchSymbol = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_modelBtn(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "modelBtn");

        o.modelBtn = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_quality_bg_3(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "quality_bg_3");

        o.quality_bg_3 = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_hero_name(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "hero_name");

        o.hero_name = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_hero_star(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "hero_star");

        o.hero_star = (CALTAVIA.Unity.UITransformStatus)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.UITransformStatus));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_inTroop(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "inTroop");

        // inTroop and the two selection flags are bools, read with GetBoolean from index 3 rather
        // than as Unity objects.
        o.inTroop = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PlaySelectionAction(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "PlaySelectionAction");

        o.PlaySelectionAction = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PlaySelectionSound(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        CALTAVIA.Game.GUIHeroModel o = (CALTAVIA.Game.GUIHeroModel)obj;
        if (o == null) LuaScriptMgr.NilTargetError(L, "PlaySelectionSound");

        o.PlaySelectionSound = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    /// <summary>
    /// Bound to ShowHero__DataHero_Boolean, which takes self, a DataHero and a bool. Unlike the
    /// ShowHero dispatcher, it does not test types to choose an overload. CheckArgsCount fixes the
    /// count, and each slot is read as the one type expected there.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowHero__DataHero_Boolean(IntPtr L)
    {
        // The count includes self at index 1. For example, hero:ShowHero__DataHero_Boolean(data,
        // true) puts three values on the stack: hero, data and true.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        // GetNetObject is given the DataHero type to read index 2 against.
        CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        // The C# overload is chosen at compile time from arg0's static type, so this call always
        // reaches ShowHero(DataHero, bool).
        obj.ShowHero(arg0, arg1);
        return 0;
    }

    /// <summary>
    /// Lua entry point for the plain name ShowHero. It chooses among six C# overloads by the number
    /// of stack values and, for three or four values, by the types they hold. Branches are tried
    /// top to bottom and the first match wins, so the order of the tests decides which overload a
    /// value fitting several patterns reaches.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowHero(IntPtr L)
    {
        // lua_gettop gives the number of values on the stack, self included. Example:
        // hero:ShowHero(12, 3, false) leaves four values, so only the count == 4 branches are
        // candidates. The Int32, Int32, Boolean test comes first, so the DataHero, bool, bool
        // branch is tried only if that test fails.
        int count = LuaDLL.lua_gettop(L);

        // CheckTypes checks the values from index 1 onward, self included, against the listed
        // types. The PlayerInfo pattern is tested before the Int32 and DataHero patterns that
        // share the count of three.
        if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroModel), typeof(Client.PlayerInfo), typeof(bool)))
        {
            CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
            Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetLuaObject(L, 2);
            // After CheckTypes has matched, the branches read with raw lua_ calls instead of the
            // GetBoolean and GetNumber readers used by the suffixed bindings. lua_toboolean treats
            // every value other than nil and false as true.
            bool arg1 = LuaDLL.lua_toboolean(L, 3);
            obj.ShowHero(arg0, arg1);
            return 0;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroModel), typeof(System.Int32), typeof(System.Boolean)))
        {
            CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
            // lua_tonumber returns a double, and the cast to int drops the fraction toward zero.
            // So 7.9 becomes 7 and -7.9 becomes -7.
            int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
            bool arg1 = LuaDLL.lua_toboolean(L, 3);
            obj.ShowHero(arg0, arg1);
            return 0;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroModel), typeof(CALTAVIA.DataHero), typeof(bool)))
        {
            CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
            // This branch reads the hero with GetLuaObject and a cast, while the suffixed binding
            // uses GetNetObject with the DataHero type.
            CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetLuaObject(L, 2);
            bool arg1 = LuaDLL.lua_toboolean(L, 3);
            obj.ShowHero(arg0, arg1);
            return 0;
        }
        else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroModel), typeof(System.Int32), typeof(System.Int32), typeof(System.Boolean)))
        {
            CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
            // Both integers go through the same double-to-int truncation as the two-argument Int32
            // case.
            int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
            int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
            bool arg2 = LuaDLL.lua_toboolean(L, 4);
            obj.ShowHero(arg0, arg1, arg2);
            return 0;
        }
        else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroModel), typeof(CALTAVIA.DataHero), typeof(bool), typeof(bool)))
        {
            CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
            CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetLuaObject(L, 2);
            bool arg1 = LuaDLL.lua_toboolean(L, 3);
            bool arg2 = LuaDLL.lua_toboolean(L, 4);

            obj.ShowHero(arg0, arg1, arg2);
            return 0;
        }

        else if (count == 5)
        {
            // Five values are not type-tested before reading, because only one overload takes that
            // many. This branch uses the typed readers GetNetObject and GetBoolean rather than raw
            // lua_ calls.
            CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
            CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
            bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
            bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
            bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
            obj.ShowHero(arg0, arg1, arg2,arg3);
            return 0;
        }


		// Reached for any count other than 3, 4 or 5, and for three or four values that match none
		// of the tested patterns. The message names the Lua method.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIHeroModel.ShowHero");
        
		return 0;
    }


    /// <summary>
    /// Fixed four-value form that reaches ShowHero(DataHero, bool, bool) with no dispatch.
    /// CheckArgsCount refuses any other count.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowHero__DataHero_Boolean_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.ShowHero(arg0, arg1, arg2);
        return 0;
    }

    /// <summary>
    /// Fixed five-value form. It reads the same slots in the same way as the count == 5 branch of
    /// the dispatcher.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowHero__DataHero_Boolean_Boolean_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 5);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
        obj.ShowHero(arg0, arg1, arg2, arg3);
        return 0;
    }

    /// <summary>
    /// Fixed form for two integers and a bool. GetNumber yields a double that the int cast
    /// truncates, and this code applies no range check to either number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowHero__Int32_Int32_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.ShowHero(arg0, arg1, arg2);
        return 0;
    }

    /// <summary>
    /// Fixed form for an integer and a bool. It reaches ShowHero(int, bool), the same overload as
    /// the dispatcher's three-value Int32 branch.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowHero__Int32_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.ShowHero(arg0, arg1);
        return 0;
    }

    /// <summary>
    /// OnHide, OnBeforeDestroy, OnRefresh and Destroy each take only self, so CheckArgsCount(L, 1)
    /// allows no further arguments. Each forwards the call and pushes nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnHide(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        obj.OnHide();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnBeforeDestroy(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        obj.OnBeforeDestroy();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnRefresh(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        obj.OnRefresh();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Destroy(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        obj.Destroy();
        return 0;
    }

    /// <summary>
    /// Fixed form for a PlayerInfo and a bool, matching the dispatcher's first three-value branch.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowHero__PlayerInfo_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.PlayerInfo));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.ShowHero(arg0, arg1);
        return 0;
    }

    /// <summary>
    /// Reads the same PlayerInfo and bool pair as ShowHero__PlayerInfo_Boolean, but calls
    /// ShowOriginPlayer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowOriginPlayer(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.PlayerInfo));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.ShowOriginPlayer(arg0, arg1);
        return 0;
    }

    /// <summary>
    /// Takes two objects in a fixed order, a PlayerInfo at index 2 and a DataHero at index 3, and
    /// passes them on in that order.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowRemoteMainHero(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.PlayerInfo));
        CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
        obj.ShowRemoteMainHero(arg0, arg1);
        return 0;
    }

    /// <summary>
    /// Forwards one bool, read with GetBoolean from index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetWeaponVisible(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.SetWeaponVisible(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnDragModel(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        // The Vector2 is built by GetVector2 from index 2 and passed on unchanged. This binding
        // applies no scaling of its own.
        UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
        obj.OnDragModel(arg0);
        return 0;
    }

    /// <summary>
    /// AddDragEvent and DelDragEvent both read a Collider from index 2 as a Unity object of that
    /// type and pass it straight on. This binding keeps no record of which colliders were added.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddDragEvent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider));
        obj.AddDragEvent(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DelDragEvent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider));
        obj.DelDragEvent(arg0);
        return 0;
    }

    /// <summary>
    /// Takes nothing beyond self and forwards to PlaySelectionActionAndSound.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlaySelectionActionAndSound(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        obj.PlaySelectionActionAndSound();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowGfx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        // The effect arrives as a Lua number and is cast from double to GfxEffectType. The
        // fraction is dropped, and C# enum casts accept values that name no member, so 2.5 becomes
        // 2 whether or not 2 is defined.
        CALTAVIA.GfxEffectType arg0 = (CALTAVIA.GfxEffectType)LuaScriptMgr.GetNumber(L, 2);
        obj.ShowGfx(arg0);
        return 0;
    }

    /// <summary>
    /// HideGfx reads its effect the same way as ShowGfx, so the same number refers to the same
    /// effect in both calls.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HideGfx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        CALTAVIA.GfxEffectType arg0 = (CALTAVIA.GfxEffectType)LuaScriptMgr.GetNumber(L, 2);
        obj.HideGfx(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLayer(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        // The layer is a Lua number truncated to int and passed on with no range check here.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.SetLayer(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsHeroValidate(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        // The bool from IsHeroValidate is pushed, and the callback reports one result, so Lua gets
        // a single return value.
        bool o = obj.IsHeroValidate();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Silhouette and ResetMaterial are both self-only calls. This binding does not track which of
    /// them ran last.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Silhouette(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        obj.Silhouette();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetMaterial(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        obj.ResetMaterial();
        return 0;
    }

    /// <summary>
    /// PlayIdleAction takes only self.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayIdleAction(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        obj.PlayIdleAction();
        return 0;
    }

    /// <summary>
    /// Fixed form of PlayAction for an action name and a bool. GetLuaString reads the name from
    /// index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayAction__String_Boolean(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.PlayAction(arg0, arg1);
        return 0;
    }

    /// <summary>
    /// Lua entry point for the plain name PlayAction, choosing among three C# overloads. With two
    /// values (self plus one), CheckTypes picks the DemoHero.Action overload or the
    /// CharacterActionType overload, tested in that order. With three values, the call always goes
    /// to the string and bool overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayAction(IntPtr L)
    {
        // Example: hero:PlayAction('idle', true) leaves three values and goes straight to the
        // string branch, while hero:PlayAction(3) leaves two and is type-tested.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroModel), typeof(Client.Character.DemoHero.Action)))
        {
            CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
            // The number is first truncated to int and then cast to the enum, so 4.6 becomes
            // member value 4. Nothing checks that the value is a defined member.
            Client.Character.DemoHero.Action arg0 = (Client.Character.DemoHero.Action)(int)LuaScriptMgr.GetNumber(L, 2);
            obj.PlayAction(arg0);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIHeroModel), typeof(Client.Character.CharacterActionType)))
        {
            CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
            // Reads the value the same way as the Action branch, but casts the int to
            // CharacterActionType. This branch is tried only if the Action test fails.
            Client.Character.CharacterActionType arg0 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 2);
            obj.PlayAction(arg0);
            return 0;
        }
        else if (count == 3)
        {
            // Three values are not type-tested; GetLuaString and GetBoolean read the name and the
            // flag directly.
            CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
            obj.PlayAction(arg0, arg1);
            return 0;
        }
        else
        {
            // Raised for any count other than 2 or 3, and for two values that match neither enum
            // pattern.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIHeroModel.PlayAction");
        }

		return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsPlayingAction(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        // Reads an action name from index 2, and the bool returned by IsPlayingAction becomes the
        // single return value.
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        bool o = obj.IsPlayingAction(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Fixed form that reaches PlayAction(CharacterActionType). As in the dispatcher, the number
    /// goes through an int cast before the enum cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayAction__CharacterActionType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        Client.Character.CharacterActionType arg0 = (Client.Character.CharacterActionType)(int)LuaScriptMgr.GetNumber(L, 2);
        obj.PlayAction(arg0);
        return 0;
    }

    /// <summary>
    /// Fixed form that reaches PlayAction(DemoHero.Action), reading its argument the same way.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayAction__Action(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        Client.Character.DemoHero.Action arg0 = (Client.Character.DemoHero.Action)(int)LuaScriptMgr.GetNumber(L, 2);
        obj.PlayAction(arg0);
        return 0;
    }

    /// <summary>
    /// SetPosition and SetRotation each take one Vector3, read by GetVector3 from index 2.
    /// SetRotation receives it as a Vector3, not as a quaternion.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetPosition(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
        obj.SetPosition(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetRotation(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
        obj.SetRotation(arg0);
        return 0;
    }

    /// <summary>
    /// SetRenderToTexturePosition and SetRenderToTextureScale also take one Vector3 each, read from
    /// index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetRenderToTexturePosition(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
        obj.SetRenderToTexturePosition(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetRenderToTextureScale(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
        obj.SetRenderToTextureScale(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetRenderToTextureCameraFOV(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.Game.GUIHeroModel obj = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroModel");
        // The field of view is read as a double and narrowed to float. Digits beyond about seven
        // significant figures can be lost, but ordinary angles such as 30 or 45.5 stay exact.
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        obj.SetRenderToTextureCameraFOV(arg0);
        return 0;
    }

    /// <summary>
    /// Backs Lua's __eq for values of this type. Both sides are read with GetLuaObject and
    /// converted with as, so any value that is not a UnityEngine.Object becomes null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // This == is UnityEngine.Object's overloaded operator, under which a destroyed object
        // compares equal to null. If both sides became null the result is true; otherwise the two
        // objects are compared.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }

	/// <summary>
	/// The Type returned by GetClassType. It is set once when the class is initialised, and no code
	/// here reassigns it.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.GUIHeroModel);
}
