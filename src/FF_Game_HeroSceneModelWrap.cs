/*
 * Exposes the HeroSceneModel component to Lua. Register hands LuaScriptMgr a table of C# callbacks
 * and a table of field accessors under one library name. Each callback reads its arguments off the
 * Lua stack, converts them to .NET types and forwards them to a static method or field of the
 * model. Instance getters and setters take their target object from stack slot 1, while the static
 * fields and all scene calls read no target. Lua functions passed as callbacks are wrapped in
 * delegates that call back into the same Lua state, and the effect-player wrappers are remembered
 * in two lists so removal can pass the exact delegate that was added.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Static holder for the bindings with no per-instance state; its only static state is classType
/// and the two effect-callback lists near the end.
/// </summary>
public class FF_Game_HeroSceneModelWrap
{
	/// <summary>
	/// Runs against one Lua state and must do so before any script uses the library name;
	/// MonoBehaviour is passed to RegisterLib as the base type along with the methods and fields.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry maps a Lua-visible name to a callback. The plain AddDragEvent and ShowHero
		// entries pick an overload by argument count, and the double-underscore entries bind one
		// overload each so a script can choose it directly. New and __eq also travel in this
		// table.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SwitchToTroop", SwitchToTroop),
			new LuaMethod("SwitchToHero", SwitchToHero),
			new LuaMethod("SwitchToEidolon", SwitchToEidolon),
			new LuaMethod("SwitchToSecondLoginEidolon", SwitchToSecondLoginEidolon),
			new LuaMethod("SwitchToBox", SwitchToBox),
			new LuaMethod("SwitchToCenter", SwitchToCenter),
			new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
			new LuaMethod("PreloadBoxBeforeShow", PreloadBoxBeforeShow),
			new LuaMethod("LoadScene", LoadScene),
			new LuaMethod("UnloadScene", UnloadScene),
			new LuaMethod("AddDragEvent", AddDragEvent),
			new LuaMethod("DelDragEvent", DelDragEvent),
			new LuaMethod("AddClickEvent", AddClickEvent),
			new LuaMethod("DelClickEvent", DelClickEvent),
			new LuaMethod("ShowHero", ShowHero),
			new LuaMethod("ShowMonster", ShowMonster),
			new LuaMethod("HideHero", HideHero),
			new LuaMethod("ShowEidolon", ShowEidolon),
			new LuaMethod("HideEidolon", HideEidolon),
			new LuaMethod("ShowPet", ShowPet),
			new LuaMethod("PlayAction", PlayAction),
			new LuaMethod("HidePet", HidePet),
			new LuaMethod("ShowBox", ShowBox),
			new LuaMethod("HideBox", HideBox),
			new LuaMethod("SetPlayHeroSelectionSound", SetPlayHeroSelectionSound),
			new LuaMethod("SetPlayHeroSelectionAction", SetPlayHeroSelectionAction),
			new LuaMethod("ShowGfx", ShowGfx),
			new LuaMethod("HideGfx", HideGfx),
			new LuaMethod("ShowEidolonGfx", ShowEidolonGfx),
			new LuaMethod("HideEidolonGfx", HideEidolonGfx),
			new LuaMethod("PlayFadeIn", PlayFadeIn),
			new LuaMethod("SetVisibility", SetVisibility),
			new LuaMethod("AddEffectPlayerCallback", AddEffectPlayerCallback),
			new LuaMethod("DelEffectPlayerCallback", DelEffectPlayerCallback),
			new LuaMethod("PlayEffectSequence", PlayEffectSequence),
			new LuaMethod("AddDragEvent__Collider", AddDragEvent__Collider),
			new LuaMethod("AddDragEvent__Collider_Action_2", AddDragEvent__Collider_Action_2),
			new LuaMethod("ShowHero__DataHero_Boolean_Boolean", ShowHero__DataHero_Boolean_Boolean),
			new LuaMethod("ShowHero__RemotePlayerDataHero", ShowHero__RemotePlayerDataHero),
			new LuaMethod("New", _CreateFF_Game_HeroSceneModel),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter. IsEffectSequencePlaying and isHeroInTroop pass
		// null as the setter, so Lua scripts have no setter for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("playerParam", get_playerParam, set_playerParam),
			new LuaField("heroModel", get_heroModel, set_heroModel),
			new LuaField("eidolonModel", get_eidolonModel, set_eidolonModel),
			new LuaField("boxModel", get_boxModel, set_boxModel),
			new LuaField("heroCameraTransform", get_heroCameraTransform, set_heroCameraTransform),
			new LuaField("troopCameraTransform", get_troopCameraTransform, set_troopCameraTransform),
			new LuaField("centerCameraTransform", get_centerCameraTransform, set_centerCameraTransform),
			new LuaField("eidolonCameraTransform", get_eidolonCameraTransform, set_eidolonCameraTransform),
			new LuaField("boxCameraTransform", get_boxCameraTransform, set_boxCameraTransform),
			new LuaField("secondLoginEidolonCameraTransform", get_secondLoginEidolonCameraTransform, set_secondLoginEidolonCameraTransform),
			new LuaField("awardSpecialEffects", get_awardSpecialEffects, set_awardSpecialEffects),
			new LuaField("Instance", get_Instance, set_Instance),
			new LuaField("IsEffectSequencePlaying", get_IsEffectSequencePlaying, null),
			new LuaField("isHeroInTroop", get_isHeroInTroop, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.HeroSceneModel", typeof(CALTAVIA.Game.HeroSceneModel), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_HeroSceneModel(System.IntPtr L)
	{
		// Scripts can't construct the component: calling New only raises a Lua error. Instance is
		// the static field this wrapper exposes for reaching an existing one.
		LuaDLL.luaL_error(L, "FF.Game.HeroSceneModel class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is the static field declared near the end; returning 1 tells Lua that one
		// result was pushed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerParam(IntPtr L)
	{
		// Slot 1 holds the object whose field is read. A non-null value of some other type makes
		// the cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		// A null target goes to NilTargetError with the field name, so the reported error says
		// which field was being read.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerParam");

		// This is the only getter in the file that uses PushObject instead of Push.
		LuaScriptMgr.PushObject(L, obj.playerParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroModel(IntPtr L)
	{
		// This getter and the instance getters after it repeat the same steps: target from slot 1,
		// null check naming the field, one value pushed.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroModel");

		LuaScriptMgr.Push(L, obj.heroModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eidolonModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "eidolonModel");

		LuaScriptMgr.Push(L, obj.eidolonModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_boxModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "boxModel");

		LuaScriptMgr.Push(L, obj.boxModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroCameraTransform(IntPtr L)
	{
		// The camera transforms are read as UnityEngine.Transform references. Each switch mode has
		// its own field, and scripts can read or replace any of them independently.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroCameraTransform");

		LuaScriptMgr.Push(L, obj.heroCameraTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_troopCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "troopCameraTransform");

		LuaScriptMgr.Push(L, obj.troopCameraTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_centerCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "centerCameraTransform");

		LuaScriptMgr.Push(L, obj.centerCameraTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eidolonCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "eidolonCameraTransform");

		LuaScriptMgr.Push(L, obj.eidolonCameraTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_boxCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "boxCameraTransform");

		LuaScriptMgr.Push(L, obj.boxCameraTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_secondLoginEidolonCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "secondLoginEidolonCameraTransform");

		LuaScriptMgr.Push(L, obj.secondLoginEidolonCameraTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_awardSpecialEffects(IntPtr L)
	{
		// awardSpecialEffects is a GameObject and is pushed like the component fields.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "awardSpecialEffects");

		LuaScriptMgr.Push(L, obj.awardSpecialEffects);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so no target is read from the stack and a script can get it without
		// holding any object.
		LuaScriptMgr.Push(L, CALTAVIA.Game.HeroSceneModel.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEffectSequencePlaying(IntPtr L)
	{
		// Also static and read-only from Lua: Register gives it no setter.
		LuaScriptMgr.Push(L, CALTAVIA.Game.HeroSceneModel.IsEffectSequencePlaying);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isHeroInTroop(IntPtr L)
	{
		// Static and read-only, like IsEffectSequencePlaying; the current value is pushed on every
		// read.
		LuaScriptMgr.Push(L, CALTAVIA.Game.HeroSceneModel.isHeroInTroop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerParam(IntPtr L)
	{
		// Setters take the target from slot 1 and the new value from slot 3; slot 2 is not read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerParam");

		// PlayerParam is fetched with GetNetObject, while the Unity-typed fields below use
		// GetUnityObject. Returning 0 means no value is left for Lua.
		obj.playerParam = (CALTAVIA.Game.HeroSceneModel.PlayerParam)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.HeroSceneModel.PlayerParam));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroModel");

		// The expected type is passed to GetUnityObject so the value is checked against
		// GUIHeroModel before the cast.
		obj.heroModel = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIHeroModel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eidolonModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "eidolonModel");

		obj.eidolonModel = (CALTAVIA.Game.GUIEidolonModel)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIEidolonModel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_boxModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "boxModel");

		obj.boxModel = (CALTAVIA.Game.GUIBoxModel)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIBoxModel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroCameraTransform");

		// The camera setters all follow this form, each with UnityEngine.Transform as the expected
		// type.
		obj.heroCameraTransform = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_troopCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "troopCameraTransform");

		obj.troopCameraTransform = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_centerCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "centerCameraTransform");

		obj.centerCameraTransform = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eidolonCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "eidolonCameraTransform");

		obj.eidolonCameraTransform = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_boxCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "boxCameraTransform");

		obj.boxCameraTransform = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_secondLoginEidolonCameraTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "secondLoginEidolonCameraTransform");

		obj.secondLoginEidolonCameraTransform = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_awardSpecialEffects(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.HeroSceneModel obj = (CALTAVIA.Game.HeroSceneModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "awardSpecialEffects");

		obj.awardSpecialEffects = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		// This static setter does no target check and reads only slot 3. Assigning it replaces the
		// shared Instance for every later reader, from C# or Lua.
		CALTAVIA.Game.HeroSceneModel.Instance = (CALTAVIA.Game.HeroSceneModel)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.HeroSceneModel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchToTroop(IntPtr L)
	{
		// The scene calls are static, so Lua calls them with dot syntax. Colon syntax would add a
		// self argument and change the count that CheckArgsCount checks against zero.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.SwitchToTroop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchToHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.SwitchToHero();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchToEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.SwitchToEidolon();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchToSecondLoginEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.SwitchToSecondLoginEidolon();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchToBox(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.SwitchToBox();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchToCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.SwitchToCenter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBeforeShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is read as a .NET IList of bundle load operations, and slot 2 as the scene
		// situation enum.
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		// Lua numbers arrive as double and are truncated toward zero before becoming the enum, so
		// 2.9 selects the value 2. Any int converts, whether or not it is a named member.
		CALTAVIA.UISceneModelSituation arg1 = (CALTAVIA.UISceneModelSituation)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroSceneModel.PreloadBeforeShow(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBoxBeforeShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unlike PreloadBeforeShow, this asks for the concrete List type, and its second argument
		// is a string rather than an enum.
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Game.HeroSceneModel.PreloadBoxBeforeShow(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The window comes from slot 1 as a Unity object of type GUIWindow.
		CALTAVIA.Unity.GUIWindow arg0 = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIWindow));
		CALTAVIA.Game.HeroSceneModel.LoadScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.UnloadScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragEvent__Collider(IntPtr L)
	{
		// Explicit one-argument overload: only a collider, with no drag callback.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		CALTAVIA.Game.HeroSceneModel.AddDragEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragEvent(IntPtr L)
	{
		// lua_gettop gives the argument count, which picks the overload. A count of 1 means
		// collider only, 2 adds a drag callback, and anything else raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
			CALTAVIA.Game.HeroSceneModel.AddDragEvent(arg0);
			return 0;
		}
		else if (count == 2)
		{
			UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
			System.Action<CALTAVIA.Game.GUIEidolonModel, UnityEngine.Vector2> arg1 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			// A Lua function is wrapped in a new delegate. Any other value is fetched as a .NET
			// delegate of exactly Action<GUIEidolonModel, Vector2>.
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<CALTAVIA.Game.GUIEidolonModel, UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<CALTAVIA.Game.GUIEidolonModel, UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The wrapper captures L and the LuaFunction. On each call, BeginPCall returns a
				// stack mark, the model and the Vector2 are pushed, PCall runs with 2 arguments,
				// and EndPCall receives the same mark.
				arg1 = (param0,param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			// No reference to the wrapper is kept here, unlike the effect-player callbacks;
			// DelDragEvent is keyed on the collider alone.
			CALTAVIA.Game.HeroSceneModel.AddDragEvent(arg0, arg1);
			return 0;
		}
		else
		{
			// Reached for counts other than 1 or 2, for example a call with three arguments.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.HeroSceneModel.AddDragEvent");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragEvent__Collider_Action_2(IntPtr L)
	{
		// Explicit two-argument overload; the callback is wrapped exactly as in the
		// count-dispatched AddDragEvent.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		System.Action<CALTAVIA.Game.GUIEidolonModel, UnityEngine.Vector2> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<CALTAVIA.Game.GUIEidolonModel, UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<CALTAVIA.Game.GUIEidolonModel, UnityEngine.Vector2>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		CALTAVIA.Game.HeroSceneModel.AddDragEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelDragEvent(IntPtr L)
	{
		// Removal takes only the collider, so no delegate has to be matched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		CALTAVIA.Game.HeroSceneModel.DelDragEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClickEvent(IntPtr L)
	{
		// Exactly two arguments: a collider and a callback that takes a GUIEidolonModel.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		System.Action<CALTAVIA.Game.GUIEidolonModel> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<CALTAVIA.Game.GUIEidolonModel>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<CALTAVIA.Game.GUIEidolonModel>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// One-parameter wrapper: the model is pushed and PCall runs with 1 argument.
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		CALTAVIA.Game.HeroSceneModel.AddClickEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelClickEvent(IntPtr L)
	{
		// Like DelDragEvent, this is keyed on the collider alone.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		CALTAVIA.Game.HeroSceneModel.DelClickEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHero__DataHero_Boolean_Boolean(IntPtr L)
	{
		// Explicit form of the three-argument ShowHero, taking a DataHero followed by two
		// booleans.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Game.HeroSceneModel.ShowHero(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHero(IntPtr L)
	{
		// The argument count picks the overload: 1 reads a RemotePlayerDataHero, and 3 reads a
		// DataHero and two booleans. A count of 2, for instance, falls to the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.RemotePlayerDataHero arg0 = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.RemotePlayerDataHero));
			CALTAVIA.Game.HeroSceneModel.ShowHero(arg0);
			return 0;
		}
		else if (count == 3)
		{
			CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			CALTAVIA.Game.HeroSceneModel.ShowHero(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.HeroSceneModel.ShowHero");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowMonster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The number is truncated to an int, so 12.7 becomes 12.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.HeroSceneModel.ShowMonster(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHero__RemotePlayerDataHero(IntPtr L)
	{
		// Explicit one-argument ShowHero for a RemotePlayerDataHero.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RemotePlayerDataHero arg0 = (CALTAVIA.RemotePlayerDataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.RemotePlayerDataHero));
		CALTAVIA.Game.HeroSceneModel.ShowHero(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.HideHero();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is the eidolon data object and slot 2 a boolean flag.
		CALTAVIA.DataEidolon arg0 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataEidolon));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Game.HeroSceneModel.ShowEidolon(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.HideEidolon();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowPet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both numbers are truncated toward zero independently before the call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroSceneModel.ShowPet(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The action is passed by name as a Lua string.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.HeroSceneModel.PlayAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HidePet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.HidePet();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBox(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.HeroSceneModel.ShowBox(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideBox(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.HideBox();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayHeroSelectionSound(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// This and SetPlayHeroSelectionAction each take a single boolean and set one setting per
		// call.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.HeroSceneModel.SetPlayHeroSelectionSound(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayHeroSelectionAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.HeroSceneModel.SetPlayHeroSelectionAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowGfx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same number-to-enum conversion as in PreloadBeforeShow: truncated to int, then cast with
		// no range check.
		CALTAVIA.GfxEffectType arg0 = (CALTAVIA.GfxEffectType)(int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.HeroSceneModel.ShowGfx(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideGfx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.GfxEffectType arg0 = (CALTAVIA.GfxEffectType)(int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.HeroSceneModel.HideGfx(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowEidolonGfx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The eidolon effect calls use the same GfxEffectType enum as the hero ones.
		CALTAVIA.GfxEffectType arg0 = (CALTAVIA.GfxEffectType)(int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.HeroSceneModel.ShowEidolonGfx(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideEidolonGfx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.GfxEffectType arg0 = (CALTAVIA.GfxEffectType)(int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.HeroSceneModel.HideEidolonGfx(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayFadeIn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroSceneModel.PlayFadeIn();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVisibility(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The double from Lua is narrowed to float and may lose precision beyond about seven
		// significant digits.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.HeroSceneModel.SetVisibility(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEffectPlayerCallback(IntPtr L)
	{
		// Slot 1 is a progress callback taking float, int and int, and slot 2 is a finish callback
		// with no parameters. Each can independently be a Lua function or a .NET delegate.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Action<float, int, int> arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 1);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action<float, int, int>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Action<float, int, int>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
			// The progress wrapper pushes all three values and runs PCall with 3 arguments between
			// the same BeginPCall and EndPCall mark.
			arg0 = (param0,param1,param2) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				func.PCall(top, 3);
				func.EndPCall(top);
			};
			// Only wrappers built from Lua functions are recorded, paired with the LuaFunction
			// they call. A .NET delegate passed in needs no record, because the caller can pass
			// that same instance to DelEffectPlayerCallback.
			effectProgressCallbacks.Add(new KeyValuePair<LuaFunction, Delegate>(func, arg0));
		}

		System.Action arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// The finish wrapper calls the Lua function with no arguments through Call instead of
			// the BeginPCall sequence.
			arg1 = () =>
			{
				func.Call();
			};
			// Recorded in the finish list so a later removal with the same Lua function can
			// recover this exact delegate.
			effectFinishCallbacks.Add(new KeyValuePair<LuaFunction, Delegate>(func, arg1));
		}

		// Both delegates, recorded or not, are handed to the model in one call.
		CALTAVIA.Game.HeroSceneModel.AddEffectPlayerCallback(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelEffectPlayerCallback(IntPtr L)
	{
		// Mirrors AddEffectPlayerCallback argument for argument, so the same pair of values is
		// expected to remove what was added.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Action<float, int, int> arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 1);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action<float, int, int>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Action<float, int, int>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
			// A fresh wrapper is built first as a fallback. It is a new closure, and .NET delegate
			// equality compares the target object, so it is not equal to the wrapper created when
			// adding.
			arg0 = (param0,param1,param2) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				func.PCall(top, 3);
				func.EndPCall(top);
			};
			// Looks up the delegate stored for this LuaFunction and removes its entry. When found,
			// the model receives the exact instance it was given; otherwise the fresh wrapper is
			// passed.
			Delegate cached0 = TakeEffectCallback(effectProgressCallbacks, func);
			if (cached0 != null) arg0 = (System.Action<float, int, int>)cached0;
		}

		System.Action arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = () =>
			{
				func.Call();
			};
			// The same lookup against the finish list. Each list is searched separately, so the
			// progress and finish functions are matched on their own.
			Delegate cached1 = TakeEffectCallback(effectFinishCallbacks, func);
			if (cached1 != null) arg1 = (System.Action)cached1;
		}

		// The model receives both delegates together, mirroring the add call.
		CALTAVIA.Game.HeroSceneModel.DelEffectPlayerCallback(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayEffectSequence(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Slot 1 is truncated to an int and slot 2 goes through int into the Target enum, the same
		// way as the other enum arguments.
		CALTAVIA.Game.HeroSceneModel.Target arg1 = (CALTAVIA.Game.HeroSceneModel.Target)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroSceneModel.PlayEffectSequence(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Registered as __eq, so Lua's == on two wrapped values arrives here with both operands on
		// the stack.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn any value that isn't a UnityEngine.Object into null, so two such
		// values compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's == operator is used, and it also treats a destroyed object as equal
		// to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushed by GetClassType so scripts can get the wrapped System.Type.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.HeroSceneModel);

	// Delegates built for Lua functions passed to AddEffectPlayerCallback, so that
	// DelEffectPlayerCallback can hand back the same delegate instances.
	static List<KeyValuePair<LuaFunction, Delegate>> effectProgressCallbacks = new List<KeyValuePair<LuaFunction, Delegate>>();
	/// <summary>
	/// Finish wrappers are stored the same way, keyed by the LuaFunction each one calls with no
	/// arguments.
	/// </summary>
	static List<KeyValuePair<LuaFunction, Delegate>> effectFinishCallbacks = new List<KeyValuePair<LuaFunction, Delegate>>();

	/// <summary>
	/// Returns and removes the newest entry whose key equals func, or null if there is none.
	/// Scanning backward keeps indices valid after RemoveAt and removes entries last in, first out.
	/// Example: with entries (f,A), (g,B), (f,C), taking f returns C and leaves (f,A), (g,B); a
	/// second take returns A.
	/// </summary>
	private static Delegate TakeEffectCallback(List<KeyValuePair<LuaFunction, Delegate>> cache, LuaFunction func)
	{
		for (int i = cache.Count - 1; i >= 0; i--)
		{
			// LuaFunction.Equals alone decides the match; the stored delegate is not compared.
			if (cache[i].Key.Equals(func))
			{
				Delegate d = cache[i].Value;
				// Removing the entry means each recorded Add is consumed by one removal, so
				// registering one function twice needs two removals.
				cache.RemoveAt(i);
				return d;
			}
		}

		// Null tells the caller to keep the fresh wrapper it built as a fallback.
		return null;
	}
}
