/*
 * Exposes CALTAVIA.Fight.CharacterView to Lua scripts as the library "FF.Fight.CharacterView",
 * with one static callback for each method, property getter and property setter. Register must run
 * on a Lua state before scripts there can call New or any member. Each callback reads its
 * arguments from the Lua stack, with the CharacterView instance at index 1, converts them to C#
 * types, calls the matching CharacterView member and pushes any result back. An overloaded member
 * gets a dispatching entry under its plain name, plus one entry per overload under a type-suffixed
 * name that checks only the argument count.
 */
using LuaInterface;

/// <summary>
/// Holds only static Lua callbacks and the cached classType; it keeps no state per view, so every
/// call works on the instance the script passes in.
/// </summary>
public class FF_Fight_CharacterViewWrap
{
	/// <summary>
	/// Builds the Lua-visible method and property tables for the Lua state L and registers them.
	/// The strings in regs and fields are the keys Lua code uses. Renaming an entry here changes
	/// the script API even when the C# member keeps its old name.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Plain names such as InitParam, LoadModel and SetModelProperty point to callbacks that
		// choose an overload from the argument count or the argument types. Suffixed names such as
		// LoadModel__String_Single let a script call one overload directly. "New" maps to the
		// constructor callback.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetSimpleTransform", GetSimpleTransform),
			new LuaMethod("InitParam", InitParam),
			new LuaMethod("SetStandAction", SetStandAction),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("UnloadAll", UnloadAll),
			new LuaMethod("UnloadNormalView", UnloadNormalView),
			new LuaMethod("SetStageUnit", SetStageUnit),
			new LuaMethod("Tick", Tick),
			new LuaMethod("Load", Load),
			new LuaMethod("LoadModel", LoadModel),
			new LuaMethod("LoadChildModel", LoadChildModel),
			new LuaMethod("LoadWeapon", LoadWeapon),
			new LuaMethod("StartTransform", StartTransform),
			new LuaMethod("StopTransform", StopTransform),
			new LuaMethod("GetBunldeLoadOperation", GetBunldeLoadOperation),
			new LuaMethod("SetModelLayer", SetModelLayer),
			new LuaMethod("SetCollider", SetCollider),
			new LuaMethod("SetRootName", SetRootName),
			new LuaMethod("GetPosition", GetPosition),
			new LuaMethod("SetGFXActionSpeed", SetGFXActionSpeed),
			new LuaMethod("GetModel", GetModel),
			new LuaMethod("PlayGFX", PlayGFX),
			new LuaMethod("PlaySFX", PlaySFX),
			new LuaMethod("StopSFX", StopSFX),
			new LuaMethod("SetSFXRTPCValue", SetSFXRTPCValue),
			new LuaMethod("SetStatue", SetStatue),
			new LuaMethod("IsShowFootGfx", IsShowFootGfx),
			new LuaMethod("ChangeFootGfx", ChangeFootGfx),
			new LuaMethod("LoadFootGfx", LoadFootGfx),
			new LuaMethod("UnloadFootGfx", UnloadFootGfx),
			new LuaMethod("LoadGfxAction", LoadGfxAction),
			new LuaMethod("UnloadAllActions", UnloadAllActions),
			new LuaMethod("StopAction", StopAction),
			new LuaMethod("CanStopCurrentAction", CanStopCurrentAction),
			new LuaMethod("IsPlayingAction", IsPlayingAction),
			new LuaMethod("GetGFXActionLength", GetGFXActionLength),
			new LuaMethod("PlayGFXAction", PlayGFXAction),
			new LuaMethod("PlayGFXActionWithStartTime", PlayGFXActionWithStartTime),
			new LuaMethod("PlayNoGfxActionWithStartTime", PlayNoGfxActionWithStartTime),
			new LuaMethod("Pose", Pose),
			new LuaMethod("GetBonePostion", GetBonePostion),
			new LuaMethod("GetBoneTransformObject", GetBoneTransformObject),
			new LuaMethod("SetActionTimeScale", SetActionTimeScale),
			new LuaMethod("GetBoneLocalPosition", GetBoneLocalPosition),
			new LuaMethod("SetModelShader", SetModelShader),
			new LuaMethod("SetModelProperty", SetModelProperty),
			new LuaMethod("ResetShader", ResetShader),
			new LuaMethod("IsVisibleByAnyCamera", IsVisibleByAnyCamera),
			new LuaMethod("_ShowShell", _ShowShell),
			new LuaMethod("_HideShell", _HideShell),
			new LuaMethod("OnPauseTick", OnPauseTick),
			new LuaMethod("OnResumeTick", OnResumeTick),
			new LuaMethod("_SetModelMainTexture", _SetModelMainTexture),
			new LuaMethod("_ResetModelLayer", _ResetModelLayer),
			new LuaMethod("_SetModelRimColor", _SetModelRimColor),
			new LuaMethod("_SetModelRimPower", _SetModelRimPower),
			new LuaMethod("_SetModelRimSize", _SetModelRimSize),
			new LuaMethod("_ResetModelMainTexture", _ResetModelMainTexture),
			new LuaMethod("_ResetModelRimColor", _ResetModelRimColor),
			new LuaMethod("_ResetModelRimPower", _ResetModelRimPower),
			new LuaMethod("_ResetModelRimSize", _ResetModelRimSize),
			new LuaMethod("_ResetModelShader", _ResetModelShader),
			new LuaMethod("_FireDissolve", _FireDissolve),
			new LuaMethod("_ThunderDissolve", _ThunderDissolve),
			new LuaMethod("_PoisonDissolve", _PoisonDissolve),
			new LuaMethod("Silhouette", Silhouette),
			new LuaMethod("ReleasePool", ReleasePool),
			new LuaMethod("EnableAction", EnableAction),
			new LuaMethod("InitParam__Character", InitParam__Character),
			new LuaMethod("InitParam__String_Int32_Single_GfxEffectType", InitParam__String_Int32_Single_GfxEffectType),
			new LuaMethod("LoadModel__ModelInfo", LoadModel__ModelInfo),
			new LuaMethod("LoadModel__String_Single", LoadModel__String_Single),
			new LuaMethod("SetModelProperty__String_Single", SetModelProperty__String_Single),
			new LuaMethod("SetModelProperty__String_Color", SetModelProperty__String_Color),
			new LuaMethod("SetModelProperty__String_FFColor", SetModelProperty__String_FFColor),
			new LuaMethod("SetModelProperty__String_Vector4", SetModelProperty__String_Vector4),
			new LuaMethod("SetModelProperty__String_String", SetModelProperty__String_String),
			new LuaMethod("New", _CreateFF_Fight_CharacterView),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each property entry pairs a getter and a setter. A null getter makes the property
		// write-only from Lua (Selectable, Visible, Render). A null setter makes it read-only
		// (CurModel, Root, transform).
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Tag", get_Tag, set_Tag),
			new LuaField("OnModelLoaded", get_OnModelLoaded, set_OnModelLoaded),
			new LuaField("AutoStand", get_AutoStand, set_AutoStand),
			new LuaField("UsePrefabPool", get_UsePrefabPool, set_UsePrefabPool),
			new LuaField("CurModel", get_CurModel, null),
			new LuaField("Selectable", null, set_Selectable),
			new LuaField("WeaponVisible", get_WeaponVisible, set_WeaponVisible),
			new LuaField("Scale", get_Scale, set_Scale),
			new LuaField("Visible", null, set_Visible),
			new LuaField("Render", null, set_Render),
			new LuaField("Root", get_Root, null),
			new LuaField("transform", get_transform, null),
		};

		// The library is registered with typeof(object) as its base type. Every instance callback
		// below passes this same library name to GetNetObjectSelf when it fetches the instance
		// from the stack.
		LuaScriptMgr.RegisterLib(L, "FF.Fight.CharacterView", typeof(CALTAVIA.Fight.CharacterView), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua code calls back into as a
	/// LuaCSFunction. Under Mono ahead-of-time compilation, such reverse callbacks need the
	/// attribute. The int each callback returns is the number of values it left on the Lua stack
	/// for the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Fight_CharacterView(System.IntPtr L)
	{
		// The constructor needs exactly two Lua arguments: a number for the tag and a string.
		// Calls with any other count, including extra trailing arguments, go to the error branch
		// and construct nothing.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			// The int cast truncates the Lua number toward zero before it is reinterpreted as a
			// ResourceGameObjectTag, so 3.9 becomes tag value 3. The wrapper does not reject
			// numbers that have no named enum member.
			Unique.ResourceGameObjectTag arg0 = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			CALTAVIA.Fight.CharacterView obj = new CALTAVIA.Fight.CharacterView(arg0,arg1);
			// The new view goes to Lua as userdata. Returning 1 tells Lua that one result, the
			// object, is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument count other than two is reported as a Lua error that names
			// FF.Fight.CharacterView.New.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Fight.CharacterView.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached classType field declared at the end of the class, which is the same
		// type handed to RegisterLib.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Tag(System.IntPtr L)
	{
		// A property getter receives the instance at stack index 1. GetLuaObject does no type
		// check. The explicit cast yields null for a nil instance and throws InvalidCastException
		// when the object is not a CharacterView.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		// A nil instance is reported through NilTargetError with the property name, so the
		// script's error message shows which field access failed.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Tag");
		// The tag enum is pushed as its underlying int. This matches set_Tag and the constructor,
		// which both read the tag back from a Lua number.
		LuaScriptMgr.Push(L, (int)obj.Tag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnModelLoaded(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnModelLoaded");
		// The cast to System.Delegate selects the delegate overload of Push for the stored
		// FFAction.
		LuaScriptMgr.Push(L, (System.Delegate)obj.OnModelLoaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoStand(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AutoStand");
		LuaScriptMgr.Push(L, obj.AutoStand);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UsePrefabPool(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UsePrefabPool");
		LuaScriptMgr.Push(L, obj.UsePrefabPool);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurModel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CurModel");
		// CurModel is pushed with PushObject, so Lua receives it as userdata wrapping the C#
		// object.
		LuaScriptMgr.PushObject(L, obj.CurModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponVisible(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "WeaponVisible");
		LuaScriptMgr.Push(L, obj.WeaponVisible);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Scale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Scale");
		// Scale is pushed as a number. Scripts that read it after setting it see the
		// float-narrowed value stored by set_Scale.
		LuaScriptMgr.Push(L, obj.Scale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Root(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Root");
		// The cast to UnityEngine.Object selects the Unity-object overload of Push for Root.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.Root);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_transform(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "transform");
		// This uses the same UnityEngine.Object cast as get_Root, here for the view's transform.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.transform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Tag(System.IntPtr L)
	{
		// A setter is called with the instance at index 1, the property name at index 2 and the
		// new value at index 3. That is why every setter reads its value from index 3 and none
		// from index 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Tag");
		// The number-to-enum conversion here matches the constructor, so assigning 2.5 stores tag
		// 2.
		obj.Tag = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnModelLoaded(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnModelLoaded");
		// The Lua type of the assigned value decides how it becomes a CALTAVIA.FFAction.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 // Any value that is not a Lua function is fetched as a .NET object of type FFAction
			 // and cast, for example a delegate created on the C# side.
			 obj.OnModelLoaded = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// A Lua function is first converted to a LuaFunction so that C# can call it later.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The lambda captures func, so the delegate keeps the LuaFunction object for as long
			// as the view holds OnModelLoaded. The call passes no arguments and discards whatever
			// the script function returns. The assignment replaces any earlier handler instead of
			// adding to it.
			obj.OnModelLoaded = () =>
			{
				func.Call();
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoStand(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AutoStand");
		// GetBoolean reads index 3 as a bool. AutoStand, UsePrefabPool, Selectable, WeaponVisible,
		// Visible and Render all take their values this way.
		obj.AutoStand = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UsePrefabPool(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UsePrefabPool");
		obj.UsePrefabPool = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Selectable(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Selectable");
		obj.Selectable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeaponVisible(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "WeaponVisible");
		obj.WeaponVisible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Scale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Scale");
		// Lua numbers are doubles, and the float cast narrows them. For example, 0.1 is stored as
		// the nearest float, so reading Scale back does not return the exact double the script
		// assigned.
		obj.Scale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Visible(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Visible");
		// Visible and Render have no getter entry, so scripts cannot read the current state back
		// through this wrapper and must track it themselves.
		obj.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Render(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Render");
		obj.Render = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSimpleTransform(System.IntPtr L)
	{
		// Instance-method callbacks first check the exact argument count, and that count includes
		// the instance at index 1. A method with no parameters therefore expects 1, and a call
		// with dot syntax that omits the instance fails this check. GetNetObjectSelf then fetches
		// the instance under the library name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		Unique.ITransformObject o = obj.GetSimpleTransform();
		// The ITransformObject returned by GetSimpleTransform is pushed as userdata. Returning 1
		// reports that single result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitParam__Character(System.IntPtr L)
	{
		// This explicit overload takes a Client.Character.Character. The count of 2 covers the
		// instance and the character.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		obj.InitParam(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitParam(System.IntPtr L)
	{
		// The overload is chosen only from the argument count: 2 calls the Character overload and
		// 5 calls the string, int, float, GfxEffectType overload. Argument types are not examined
		// before the branch is picked, so any two-argument call takes the Character path.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
			Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
			obj.InitParam(arg0);
			return 0;
		}
		else if (count == 5)
		{
			CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The int cast truncates toward zero, so 4.8 becomes 4 and -1.5 becomes -1.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			// GfxEffectType arrives as a Lua number and goes through the same truncate-then-cast
			// step as the tag enum.
			CALTAVIA.GfxEffectType arg3 = (CALTAVIA.GfxEffectType)(int)LuaScriptMgr.GetNumber(L, 5);
			obj.InitParam(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			// Argument counts other than 2 or 5 are reported as a Lua error that names InitParam.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Fight.CharacterView.InitParam");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitParam__String_Int32_Single_GfxEffectType(System.IntPtr L)
	{
		// This matches the five-argument branch of InitParam but skips count dispatch. It still
		// rejects any count other than five.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.GfxEffectType arg3 = (CALTAVIA.GfxEffectType)(int)LuaScriptMgr.GetNumber(L, 5);
		obj.InitParam(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStandAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The action name is passed to CharacterView.SetStandAction unchanged.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetStandAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.Destroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadAll(System.IntPtr L)
	{
		// UnloadAll, UnloadNormalView and Destroy each take only the instance and forward to the
		// member of the same name. The wrapper adds no ordering between them.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.UnloadAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadNormalView(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.UnloadNormalView();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStageUnit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The stage unit must be a Unique.StageUnits.TransformableStageUnit object fetched from
		// index 2.
		Unique.StageUnits.TransformableStageUnit arg0 = (Unique.StageUnits.TransformableStageUnit)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.StageUnits.TransformableStageUnit));
		obj.SetStageUnit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tick(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The Lua number is narrowed to float and forwarded. The wrapper does not clamp or check
		// it, so zero or negative values reach CharacterView.Tick unchanged.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Tick(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The skin must be a Client.Character.DataCharacterSkin object passed from the C# side.
		Client.Character.DataCharacterSkin arg0 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.DataCharacterSkin));
		obj.Load(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadModel__ModelInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		CALTAVIA.ModelInfo arg0 = (CALTAVIA.ModelInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ModelInfo));
		obj.LoadModel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadModel(System.IntPtr L)
	{
		// Like InitParam, this dispatches only on count. Two values call the ModelInfo overload,
		// and three values call the string-and-float overload.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
			CALTAVIA.ModelInfo arg0 = (CALTAVIA.ModelInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ModelInfo));
			obj.LoadModel(arg0);
			return 0;
		}
		else if (count == 3)
		{
			CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			obj.LoadModel(arg0, arg1);
			return 0;
		}
		else
		{
			// Any other count is reported as a Lua error that names LoadModel.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Fight.CharacterView.LoadModel");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadModel__String_Single(System.IntPtr L)
	{
		// This direct entry for the string-and-float overload always expects three values, the
		// instance included.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.LoadModel(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadChildModel(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// LoadChildModel and LoadWeapon each take one typed object from index 2: a ModelInfo and a
		// ConfRoleWeapon respectively.
		CALTAVIA.ModelInfo arg0 = (CALTAVIA.ModelInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ModelInfo));
		obj.LoadChildModel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadWeapon(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		CALTAVIA.ConfRoleWeapon arg0 = (CALTAVIA.ConfRoleWeapon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfRoleWeapon));
		obj.LoadWeapon(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartTransform(System.IntPtr L)
	{
		// StartTransform needs three stack values: the instance, a ModelInfo and a TempList of
		// ModelInfo objects.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		CALTAVIA.ModelInfo arg0 = (CALTAVIA.ModelInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ModelInfo));
		CALTAVIA.TempList<CALTAVIA.ModelInfo> arg1 = (CALTAVIA.TempList<CALTAVIA.ModelInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.TempList<CALTAVIA.ModelInfo>));
		obj.StartTransform(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.StopTransform();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBunldeLoadOperation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The list is fetched as the interface type IList of IBundleLoadOperation. Nothing is
		// pushed back, so the script can observe the result of GetBunldeLoadOperation only through
		// that list object.
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		obj.GetBunldeLoadOperation(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelLayer(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The layer number is truncated to int and forwarded. The wrapper performs no range check.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetModelLayer(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCollider(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The two collider values are read in stack order, index 2 and then index 3, and both are
		// narrowed to float.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetCollider(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRootName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetRootName(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPosition(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		UnityEngine.Vector3 o = obj.GetPosition();
		// The Vector3 from GetPosition is pushed through the Vector3 overload of Push.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGFXActionSpeed(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		// The bool that SetGFXActionSpeed returns is pushed as the single Lua result.
		bool o = obj.SetGFXActionSpeed(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModel(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		Unique.Model o = obj.GetModel();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayGFX(System.IntPtr L)
	{
		// PlayGFX takes six stack values in this order: the instance, a string, two floats, a
		// string and a bool. The IGFX it returns is pushed as userdata.
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		Unique.IGFX o = obj.PlayGFX(arg0,arg1,arg2,arg3,arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySFX(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// PlaySFX, StopSFX and SetStatue forward directly. Only PlaySFX takes a value, a string
		// from index 2.
		obj.PlaySFX(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopSFX(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.StopSFX();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSFXRTPCValue(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// This value stays a double, unlike the float casts elsewhere, so the Lua number reaches
		// SetSFXRTPCValue without narrowing.
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 2);
		obj.SetSFXRTPCValue(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatue(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.SetStatue();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsShowFootGfx(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The foot-effect state is returned to Lua as a bool.
		bool o = obj.IsShowFootGfx();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeFootGfx(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The effect type is converted from a number like the other enums, and the second value is
		// narrowed to float.
		CALTAVIA.GfxEffectType arg0 = (CALTAVIA.GfxEffectType)(int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.ChangeFootGfx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFootGfx(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// LoadFootGfx and UnloadFootGfx take only the instance.
		obj.LoadFootGfx();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadFootGfx(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.UnloadFootGfx();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadGfxAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The action is named by a string. LoadGfxAction returns nothing to Lua.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.LoadGfxAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadAllActions(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.UnloadAllActions();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.StopAction();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanStopCurrentAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The bool returned by CanStopCurrentAction is pushed as the result. StopAction above
		// takes only the instance.
		bool o = obj.CanStopCurrentAction();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPlayingAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// IsPlayingAction checks the action named by the string at index 2 and returns a bool.
		bool o = obj.IsPlayingAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGFXActionLength(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The action length comes back as a float, and Push turns it into a Lua number.
		float o = obj.GetGFXActionLength(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayGFXAction(System.IntPtr L)
	{
		// PlayGFXAction takes a name and two floats and returns a bool to the script.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		bool o = obj.PlayGFXAction(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayGFXActionWithStartTime(System.IntPtr L)
	{
		// The start-time variants read a name and then three floats from indexes 3, 4 and 5, in
		// that order. Neither variant returns anything to Lua.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.PlayGFXActionWithStartTime(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayNoGfxActionWithStartTime(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.PlayNoGfxActionWithStartTime(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pose(System.IntPtr L)
	{
		// Pose takes a name and one float.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.Pose(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBonePostion(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The bone is named by a string. Its position comes back as a Vector3 value.
		UnityEngine.Vector3 o = obj.GetBonePostion(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoneTransformObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The bone's ITransformObject is pushed as userdata.
		Unique.ITransformObject o = obj.GetBoneTransformObject(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActionTimeScale(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The time scale is narrowed to float and forwarded without any range check.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetActionTimeScale(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoneLocalPosition(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// GetBoneLocalPosition mirrors GetBonePostion and returns a Vector3.
		UnityEngine.Vector3 o = obj.GetBoneLocalPosition(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelShader(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// GetUnityObject fetches a UnityEngine.Shader from index 2 for SetModelShader.
		UnityEngine.Shader arg0 = (UnityEngine.Shader)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Shader));
		obj.SetModelShader(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelProperty__String_Single(System.IntPtr L)
	{
		// This direct float overload skips the type checks that the SetModelProperty dispatcher
		// performs.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetModelProperty(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelProperty(System.IntPtr L)
	{
		// Every SetModelProperty overload takes three stack values, so the count alone cannot
		// choose one. Each branch also checks the Lua types at indexes 1 to 3, and the first
		// branch that matches wins.
		int count = LuaDLL.lua_gettop(L);

		// A Lua table given as the value is read as a Vector4 here. A script that wants the Color
		// overload with a table can call SetModelProperty__String_Color directly.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Fight.CharacterView), typeof(string), typeof(LuaInterface.LuaTable)))
		{
			CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.Vector4 arg1 = LuaScriptMgr.GetVector4(L, 3);
			obj.SetModelProperty(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Fight.CharacterView), typeof(string), typeof(string)))
		{
			CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			obj.SetModelProperty(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Fight.CharacterView), typeof(string), typeof(CALTAVIA.FFColor)))
		{
			CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			CALTAVIA.FFColor arg1 = (CALTAVIA.FFColor)LuaScriptMgr.GetLuaObject(L, 3);
			obj.SetModelProperty(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Fight.CharacterView), typeof(string), typeof(System.Single)))
		{
			CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			obj.SetModelProperty(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Fight.CharacterView), typeof(string), typeof(LuaInterface.LuaTable)))
		{
			CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 3);
			obj.SetModelProperty(arg0, arg1);
			return 0;
		}
		else
		{
			// Three values in any other type combination, or a count other than 3, are reported as
			// a Lua error that names SetModelProperty.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Fight.CharacterView.SetModelProperty");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelProperty__String_Color(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// GetColor reads the color from the value at index 3 without the dispatcher's type tests.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 3);
		obj.SetModelProperty(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelProperty__String_FFColor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Here FFColor is fetched through GetNetObject with a type argument, unlike the plain
		// GetLuaObject cast in the dispatcher.
		CALTAVIA.FFColor arg1 = (CALTAVIA.FFColor)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFColor));
		obj.SetModelProperty(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelProperty__String_Vector4(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// This direct Vector4 overload matches the dispatcher's first branch but skips its type
		// check.
		UnityEngine.Vector4 arg1 = LuaScriptMgr.GetVector4(L, 3);
		obj.SetModelProperty(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelProperty__String_String(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetModelProperty(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetShader(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// ResetShader takes only the instance.
		obj.ResetShader();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsVisibleByAnyCamera(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The camera-visibility result is pushed as a bool.
		bool o = obj.IsVisibleByAnyCamera();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _ShowShell(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// _ShowShell and _HideShell take only the instance and forward directly.
		obj._ShowShell();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _HideShell(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj._HideShell();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPauseTick(System.IntPtr L)
	{
		// OnPauseTick and OnResumeTick forward directly. The wrapper keeps no pause state of its
		// own and does not pair the two calls.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.OnPauseTick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResumeTick(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj.OnResumeTick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _SetModelMainTexture(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The main texture is named by a string from index 2.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj._SetModelMainTexture(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _ResetModelLayer(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj._ResetModelLayer();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _SetModelRimColor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The rim color is read with GetColor from index 2. The _Reset callbacks below take no
		// value and only forward.
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		obj._SetModelRimColor(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _SetModelRimPower(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// Rim power and rim size each take one float from index 2.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj._SetModelRimPower(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _SetModelRimSize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj._SetModelRimSize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _ResetModelMainTexture(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj._ResetModelMainTexture();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _ResetModelRimColor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj._ResetModelRimColor();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _ResetModelRimPower(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj._ResetModelRimPower();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _ResetModelRimSize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj._ResetModelRimSize();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _ResetModelShader(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		obj._ResetModelShader();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _FireDissolve(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// Each dissolve callback passes one float from index 2 to the matching CharacterView
		// member.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj._FireDissolve(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _ThunderDissolve(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj._ThunderDissolve(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _PoisonDissolve(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj._PoisonDissolve(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Silhouette(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// Silhouette takes only the instance.
		obj.Silhouette();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleasePool(System.IntPtr L)
	{
		// ReleasePool is static on CharacterView, so the count check expects zero arguments.
		// Calling it with colon syntax on an instance adds the instance as an argument and fails
		// the check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Fight.CharacterView.ReleasePool();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.CharacterView obj = (CALTAVIA.Fight.CharacterView)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.CharacterView");
		// The flag is read as a bool from index 2 and forwarded to EnableAction.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnableAction(arg0);
		return 0;
	}

	/// <summary>
	/// Holds the cached System.Type for CharacterView, which GetClassType pushes to Lua.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Fight.CharacterView);
}
