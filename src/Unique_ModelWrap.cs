/*
 * Exposes Unique.Model to Lua scripts through the LuaInterface binding layer. Register builds one
 * table of method callbacks and one of field accessors and hands both to LuaScriptMgr.RegisterLib
 * under the name "Unique.Model", with Unique.ResourceGameObject given as the base type. Each
 * method callback reads its receiver from Lua stack slot 1 and its arguments from the slots after
 * it, converts them to .NET types, calls the matching Model member, pushes any result and returns
 * how many values it pushed. Overloaded members get two kinds of entry point: a dispatcher that
 * picks a branch by argument count and runtime types, and suffixed entry points that bind one
 * overload directly. Field setters read the new value from slot 3, and instance accessors check
 * the receiver for nil before using it.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and the cached classType, so no Model state lives here. Every call
/// acts on the object passed in from Lua.
/// </summary>
public class Unique_ModelWrap
{
	/// <summary>
	/// Registers the bindings on the Lua state L, and scripts cannot reach Unique.Model or its New
	/// constructor until this has run. The strings in both tables are the names Lua code uses, so
	/// renaming an entry changes the script API even if the C# method keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each LuaMethod pairs a script-visible name with a static callback below. Both a
		// dispatcher name such as AddGFXAction and suffixed names such as AddGFXAction__String are
		// listed. Scripts can either let the dispatcher choose an overload from runtime types, or
		// call one overload directly and skip the type tests. "New" maps to _CreateUnique_Model.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsPlayingAnimationClip", IsPlayingAnimationClip),
			new LuaMethod("PlayAnimationClip", PlayAnimationClip),
			new LuaMethod("StopAnimation", StopAnimation),
			new LuaMethod("HasAnimationClip", HasAnimationClip),
			new LuaMethod("AddAnimationClip", AddAnimationClip),
			new LuaMethod("GetAnimationClipLength", GetAnimationClipLength),
			new LuaMethod("GetAnimationClipRemainTime", GetAnimationClipRemainTime),
			new LuaMethod("LoadAnimationClip", LoadAnimationClip),
			new LuaMethod("UnloadAnimationClips", UnloadAnimationClips),
			new LuaMethod("SetAnimationSpeed", SetAnimationSpeed),
			new LuaMethod("SetAnimationCullingType", SetAnimationCullingType),
			new LuaMethod("ResetAnimatorTrigger", ResetAnimatorTrigger),
			new LuaMethod("IsAnimatorStateInfoName", IsAnimatorStateInfoName),
			new LuaMethod("PlayAnimatorState", PlayAnimatorState),
			new LuaMethod("SetAnimatorStateBoolProperty", SetAnimatorStateBoolProperty),
			new LuaMethod("IsPlayingGFXAction", IsPlayingGFXAction),
			new LuaMethod("PlayGfxActionWithoutGfx", PlayGfxActionWithoutGfx),
			new LuaMethod("IsGfxActionLoop", IsGfxActionLoop),
			new LuaMethod("PlayGFXAction", PlayGFXAction),
			new LuaMethod("StopGFXAction", StopGFXAction),
			new LuaMethod("CreateFootStepGFXAction", CreateFootStepGFXAction),
			new LuaMethod("DestroyFootStepGFXAction", DestroyFootStepGFXAction),
			new LuaMethod("IsGFXAction", IsGFXAction),
			new LuaMethod("AddGFXAction", AddGFXAction),
			new LuaMethod("RemoveGFXAction", RemoveGFXAction),
			new LuaMethod("CanStopGFXAction", CanStopGFXAction),
			new LuaMethod("GetGFXActionLength", GetGFXActionLength),
			new LuaMethod("GetGFXActionRemainTime", GetGFXActionRemainTime),
			new LuaMethod("SetGFXActionSpeed", SetGFXActionSpeed),
			new LuaMethod("Load", Load),
			new LuaMethod("LoadWithoutCreatePool", LoadWithoutCreatePool),
			new LuaMethod("Pose", Pose),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("TickReubild", TickReubild),
			new LuaMethod("Tick", Tick),
			new LuaMethod("HasBone", HasBone),
			new LuaMethod("GetBonePostion", GetBonePostion),
			new LuaMethod("GetBoneTransformObject", GetBoneTransformObject),
			new LuaMethod("GetBoneLocalPosition", GetBoneLocalPosition),
			new LuaMethod("GetBoneRotation", GetBoneRotation),
			new LuaMethod("GetBone", GetBone),
			new LuaMethod("SetBone", SetBone),
			new LuaMethod("SetBoneVisible", SetBoneVisible),
			new LuaMethod("AttachSkinnedChild", AttachSkinnedChild),
			new LuaMethod("AttachToRoot", AttachToRoot),
			new LuaMethod("AttachChildToBone", AttachChildToBone),
			new LuaMethod("AttachObject", AttachObject),
			new LuaMethod("SetMaterialProperty", SetMaterialProperty),
			new LuaMethod("ResetMainTexture", ResetMainTexture),
			new LuaMethod("ResetRimColor", ResetRimColor),
			new LuaMethod("ResetOutlineColor", ResetOutlineColor),
			new LuaMethod("ResetOutlineWidth", ResetOutlineWidth),
			new LuaMethod("HightlightFadeInOrOut", HightlightFadeInOrOut),
			new LuaMethod("ResetRimPower", ResetRimPower),
			new LuaMethod("ResetRimSize", ResetRimSize),
			new LuaMethod("SetMaterialShader", SetMaterialShader),
			new LuaMethod("ResetMaterialProperty", ResetMaterialProperty),
			new LuaMethod("ResetMaterialShader", ResetMaterialShader),
			new LuaMethod("IsVisibleByAnyCamera", IsVisibleByAnyCamera),
			new LuaMethod("EnableAnimation", EnableAnimation),
			new LuaMethod("LockVisible", LockVisible),
			new LuaMethod("ReleaseLockVisible", ReleaseLockVisible),
			new LuaMethod("Pause", Pause),
			new LuaMethod("Resume", Resume),
			new LuaMethod("EnableShell", EnableShell),
			new LuaMethod("DisableShell", DisableShell),
			new LuaMethod("AddGFXAction__String", AddGFXAction__String),
			new LuaMethod("AddGFXAction__GFXActionData", AddGFXAction__GFXActionData),
			new LuaMethod("AttachToRoot__TransformObject", AttachToRoot__TransformObject),
			new LuaMethod("AttachToRoot__Transform", AttachToRoot__Transform),
			new LuaMethod("SetMaterialProperty__String_Int32", SetMaterialProperty__String_Int32),
			new LuaMethod("SetMaterialProperty__String_Single", SetMaterialProperty__String_Single),
			new LuaMethod("SetMaterialProperty__String_Color", SetMaterialProperty__String_Color),
			new LuaMethod("SetMaterialProperty__String_Vector4", SetMaterialProperty__String_Vector4),
			new LuaMethod("SetMaterialProperty__String_Matrix4x4", SetMaterialProperty__String_Matrix4x4),
			new LuaMethod("SetMaterialProperty__String_String", SetMaterialProperty__String_String),
			new LuaMethod("SetMaterialProperty__String_Texture", SetMaterialProperty__String_Texture),
			new LuaMethod("New", _CreateUnique_Model),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField gives a getter and a setter, and a null setter, as for Info, IsSkinned and
		// DEBUG_Animation, registers the field with no setter callback. UseConsoleFadeTime and
		// FadeTime are static on Model, so their accessors ignore the receiver; the rest act on
		// the instance in slot 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("UseConsoleFadeTime", get_UseConsoleFadeTime, set_UseConsoleFadeTime),
			new LuaField("FadeTime", get_FadeTime, set_FadeTime),
			new LuaField("OnRebuild", get_OnRebuild, set_OnRebuild),
			new LuaField("ActionTimeScale", get_ActionTimeScale, set_ActionTimeScale),
			new LuaField("Info", get_Info, null),
			new LuaField("IsSkinned", get_IsSkinned, null),
			new LuaField("DEBUG_Animation", get_DEBUG_Animation, null),
			new LuaField("Visible", get_Visible, set_Visible),
		};

		// Registers both tables under the Lua name "Unique.Model", tied to typeof(Unique.Model),
		// and passes typeof(Unique.ResourceGameObject) as the base type of the class.
		LuaScriptMgr.RegisterLib(L, "Unique.Model", typeof(Unique.Model), regs, fields, typeof(Unique.ResourceGameObject));
	}

	/// <summary>
	/// The attribute marks each callback as callable from native Lua code under ahead-of-time
	/// compiled Mono, which needs static methods with this marker to build native entry points.
	/// This callback is the constructor: it takes exactly one argument, a number cast to
	/// ResourceGameObjectTag, and pushes the new Model as its one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnique_Model(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack; the branch below reads the tag from
		// slot 1, so New is called with the tag alone and no receiver.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The Lua number is cast straight to the enum. A fractional value is truncated toward
			// zero first, so 3.9 becomes 3, and the cast itself accepts a number that matches no
			// named member.
			Unique.ResourceGameObjectTag arg0 = (Unique.ResourceGameObjectTag)LuaScriptMgr.GetNumber(L, 1);
			Unique.Model obj = new Unique.Model(arg0);
			// PushObject wraps the new Model for Lua so later method calls can recover it from
			// slot 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any other count, such as zero or two arguments, reaches luaL_error, which raises a Lua
		// error. The return after it exists only to satisfy the C# signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.Model.New");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type cached in classType. It reads no arguments, so extra values on the
	/// stack are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static getter: returns the class-wide flag without reading slot 1, so the result is the same
	/// whichever Model it is read through.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseConsoleFadeTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, Unique.Model.UseConsoleFadeTime);
		return 1;
	}

	/// <summary>
	/// Static getter for the shared fade time. set_FadeTime writes the same static member, so one
	/// setting applies to every Model.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FadeTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, Unique.Model.FadeTime);
		return 1;
	}

	/// <summary>
	/// Instance getter: GetLuaObject resolves slot 1 and the cast turns it into a Model. A receiver
	/// of another type fails at the cast, and a null result reaches NilTargetError, which reports
	/// the field name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRebuild(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Model obj = (Unique.Model)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRebuild");

		// Pushes the current delegate. If it was set from a Lua function, this is the C# closure
		// built in set_OnRebuild, not the original Lua function.
		LuaScriptMgr.Push(L, obj.OnRebuild);
		return 1;
	}

	/// <summary>
	/// Same receiver check as the other instance getters; the float is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActionTimeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Model obj = (Unique.Model)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ActionTimeScale");

		LuaScriptMgr.Push(L, obj.ActionTimeScale);
		return 1;
	}

	/// <summary>
	/// Info is read-only from Lua because Register gives it no setter. It is pushed with PushValue
	/// rather than Push or PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Model obj = (Unique.Model)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Info");

		LuaScriptMgr.PushValue(L, obj.Info);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua; the boolean is pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSkinned(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Model obj = (Unique.Model)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsSkinned");

		LuaScriptMgr.Push(L, obj.IsSkinned);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua, since its LuaField has a null setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEBUG_Animation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Model obj = (Unique.Model)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DEBUG_Animation");

		LuaScriptMgr.Push(L, obj.DEBUG_Animation);
		return 1;
	}

	/// <summary>
	/// Getter half of the Visible field; set_Visible writes the same instance property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Model obj = (Unique.Model)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Visible");

		LuaScriptMgr.Push(L, obj.Visible);
		return 1;
	}

	/// <summary>
	/// Setters read the new value from slot 3, past the target and key slots of the assignment
	/// call, and this static setter never looks at slot 1. It pushes nothing, so it returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseConsoleFadeTime(IntPtr L)
	{
		Unique.Model.UseConsoleFadeTime = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FadeTime(IntPtr L)
	{
		// The Lua number is narrowed from double to float, so it is rounded to float precision;
		// for example, 0.1 is stored as the nearest float.
		Unique.Model.FadeTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Accepts either a .NET Action&lt;Model&gt; or a Lua function as the OnRebuild callback. The
	/// assignment replaces any previous handler rather than adding to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRebuild(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Model obj = (Unique.Model)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRebuild");

		// lua_type tells the two input forms apart before any conversion is attempted.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Anything other than a Lua function is converted with GetNetObject against
			// Action<Model> and cast to that delegate type.
			obj.OnRebuild = (Action<Unique.Model>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<Unique.Model>));
		}
		else
		{
			// ToLuaFunction keeps a reference to the Lua function, so the closure below can still
			// call it after this setter returns.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures both func and the state L from this setter call, so every
			// rebuild notification pushes onto that same Lua state.
			obj.OnRebuild = (param0) =>
			{
				// BeginPCall returns a stack marker, the Model is pushed as the single argument,
				// PCall(top, 1) runs the call with that one argument, and EndPCall(top) restores
				// the stack to the marker.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	/// <summary>
	/// Instance setter: checks the receiver in slot 1, then narrows the number in slot 3 to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActionTimeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Model obj = (Unique.Model)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ActionTimeScale");

		obj.ActionTimeScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// The receiver check runs first, so a nil target reports the field name before slot 3 is read
	/// as the new visibility.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Model obj = (Unique.Model)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Visible");

		obj.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Method callbacks share one shape. CheckArgsCount requires the exact count including the
	/// receiver (two here: the model and a clip name). GetNetObjectSelf reads slot 1 and names
	/// Unique.Model in its error, and the return value is the number of results pushed. Scripts
	/// call with colon syntax so the model lands in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPlayingAnimationClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsPlayingAnimationClip(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Needs exactly six stack values: the model, a clip name, three numbers narrowed to float, and
	/// a number cast to UnityEngine.PlayMode. Five values, for example leaving out the play mode,
	/// fail the count check rather than falling back to a default.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAnimationClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		// The double is truncated when cast to the enum, so 1.0 and 1.5 select the same PlayMode
		// value.
		UnityEngine.PlayMode arg4 = (UnityEngine.PlayMode)LuaScriptMgr.GetNumber(L, 6);
		bool o = obj.PlayAnimationClip(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes the model and a clip name and pushes nothing, so Lua receives no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.StopAnimation(arg0);
		return 0;
	}

	/// <summary>
	/// Returns the Model's boolean answer for the named clip as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasAnimationClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.HasAnimationClip(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 must hold a UnityEngine.AnimationClip, read with GetUnityObject; slot 3 supplies the
	/// name passed as the second argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAnimationClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		UnityEngine.AnimationClip arg0 = (UnityEngine.AnimationClip)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AnimationClip));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		bool o = obj.AddAnimationClip(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the float length from Model as a Lua number; the name in slot 2 is passed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAnimationClipLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float o = obj.GetAnimationClipLength(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same two-value shape as GetAnimationClipLength, with the float result becoming a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAnimationClipRemainTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float o = obj.GetAnimationClipRemainTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The IBundleLoadOperation returned by Model goes out through PushObject, so Lua gets a handle
	/// to that operation object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAnimationClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Unity.IBundleLoadOperation o = obj.LoadAnimationClip(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the receiver, and CheckArgsCount(L, 1) rejects any extra argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadAnimationClips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.UnloadAnimationClips();
		return 0;
	}

	/// <summary>
	/// Reads a clip name and a speed narrowed to float, then pushes the boolean returned by Model.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAnimationSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.SetAnimationSpeed(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The number in slot 2 is cast to UnityEngine.AnimationCullingType; the cast itself accepts
	/// any integral value, including ones with no named member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAnimationCullingType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		UnityEngine.AnimationCullingType arg0 = (UnityEngine.AnimationCullingType)LuaScriptMgr.GetNumber(L, 2);
		obj.SetAnimationCullingType(arg0);
		return 0;
	}

	/// <summary>
	/// Passes the trigger name from slot 2 and returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetAnimatorTrigger(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ResetAnimatorTrigger(arg0);
		return 0;
	}

	/// <summary>
	/// Two values, the model and a state name; pushes Model's boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAnimatorStateInfoName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsAnimatorStateInfoName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as IsAnimatorStateInfoName, but calls PlayAnimatorState and pushes its boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAnimatorState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.PlayAnimatorState(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Three values: the model, a property name, and a boolean read with GetBoolean. Nothing is
	/// returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAnimatorStateBoolProperty(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetAnimatorStateBoolProperty(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Action name from slot 2; pushes Model's boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPlayingGFXAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsPlayingGFXAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Five values: the model, an action name and three numbers narrowed to float. Unlike
	/// PlayGFXAction there is no play-mode argument, so passing six values fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayGfxActionWithoutGfx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		bool o = obj.PlayGfxActionWithoutGfx(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Action name from slot 2; pushes Model's boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGfxActionLoop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsGfxActionLoop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same six-value layout as PlayAnimationClip: a name, three floats, then a number cast to
	/// PlayMode. The Model's boolean result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayGFXAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		UnityEngine.PlayMode arg4 = (UnityEngine.PlayMode)LuaScriptMgr.GetNumber(L, 6);
		bool o = obj.PlayGFXAction(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Three values: the model, an action name, and a boolean passed as the second argument of
	/// StopGFXAction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopGFXAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.StopGFXAction(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Two strings follow the model in slots 2 and 3 and are passed in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFootStepGFXAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.CreateFootStepGFXAction(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes one name after the model and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyFootStepGFXAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DestroyFootStepGFXAction(arg0);
		return 0;
	}

	/// <summary>
	/// Action name from slot 2; pushes Model's boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGFXAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsGFXAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct entry for the string overload: exactly two values, with slot 2 read by GetLuaString
	/// and no runtime type test like the dispatcher's.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddGFXAction__String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.AddGFXAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Picks an overload at run time. With two values it first tests for a GFXActionData in slot 2,
	/// then for a string, and the first CheckTypes match wins. Any other input raises a Lua error
	/// naming Unique.Model.AddGFXAction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddGFXAction(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(Unique.GFXActionData)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			// GetLuaObject plus a cast is enough here because CheckTypes has already matched slot
			// 2 against GFXActionData.
			Unique.GFXActionData arg0 = (Unique.GFXActionData)LuaScriptMgr.GetLuaObject(L, 2);
			bool o = obj.AddGFXAction(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(string)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			// This branch reads slot 2 with GetString, while the suffixed entry point uses
			// GetLuaString.
			string arg0 = LuaScriptMgr.GetString(L, 2);
			bool o = obj.AddGFXAction(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.Model.AddGFXAction");
		return 0;
	}

	/// <summary>
	/// Direct entry for the GFXActionData overload, converting slot 2 with GetNetObject against
	/// that type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddGFXAction__GFXActionData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		Unique.GFXActionData arg0 = (Unique.GFXActionData)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.GFXActionData));
		bool o = obj.AddGFXAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Action name from slot 2; pushes the boolean returned by RemoveGFXAction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveGFXAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.RemoveGFXAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Action name from slot 2; pushes Model's boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanStopGFXAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.CanStopGFXAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the float length Model reports for the named action.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGFXActionLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float o = obj.GetGFXActionLength(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same two-value shape as GetGFXActionLength, pushing a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGFXActionRemainTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float o = obj.GetGFXActionRemainTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads an action name and a speed narrowed to float, then pushes Model's boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGFXActionSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.SetGFXActionSpeed(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Three values: the model, a CALTAVIA.ModelInfo converted with GetNetObject, and a boolean.
	/// Load returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		CALTAVIA.ModelInfo arg0 = (CALTAVIA.ModelInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ModelInfo));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.Load(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Same argument layout as Load; only the Model method called differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadWithoutCreatePool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		CALTAVIA.ModelInfo arg0 = (CALTAVIA.ModelInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ModelInfo));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.LoadWithoutCreatePool(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Reads a name and a number narrowed to float, then pushes the boolean from Model.Pose.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.Pose(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the receiver and calls Model.Destroy; this callback does nothing else to the Lua
	/// value in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.Destroy();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver; the Lua name matches the C# method name exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TickReubild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.TickReubild();
		return 0;
	}

	/// <summary>
	/// Passes the number in slot 2 to Model.Tick as a float; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Tick(arg0);
		return 0;
	}

	/// <summary>
	/// Bone name from slot 2; pushes Model's boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasBone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.HasBone(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes a UnityEngine.Vector3 through the Push overload for that type; the Lua name keeps the
	/// spelling GetBonePostion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBonePostion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector3 o = obj.GetBonePostion(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The ITransformObject goes out through PushObject, so Lua holds a reference to the object
	/// Model returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoneTransformObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		Unique.ITransformObject o = obj.GetBoneTransformObject(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Bone name from slot 2; the Vector3 result is pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoneLocalPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector3 o = obj.GetBoneLocalPosition(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Bone name from slot 2; the UnityEngine.Quaternion result is pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoneRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Quaternion o = obj.GetBoneRotation(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Bone name from slot 2; the UnityEngine.Transform result is pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform o = obj.GetBone(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 3 must be a UnityEngine.Transform, read with GetUnityObject, and is passed along with
	/// the bone name from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		obj.SetBone(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Three values: the model, a bone name, and a boolean read with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBoneVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetBoneVisible(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Slot 2 is converted with GetNetObject against Unique.ResourceGameObject before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachSkinnedChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		Unique.ResourceGameObject arg0 = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.ResourceGameObject));
		obj.AttachSkinnedChild(arg0);
		return 0;
	}

	/// <summary>
	/// Direct entry for the TransformObject overload, converting slot 2 with GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachToRoot__TransformObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		Unique.TransformObject arg0 = (Unique.TransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.TransformObject));
		obj.AttachToRoot(arg0);
		return 0;
	}

	/// <summary>
	/// Two-value dispatcher: a UnityEngine.Transform in slot 2 is tested before a
	/// Unique.TransformObject, and the first match calls that AttachToRoot overload. No match
	/// raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachToRoot(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(UnityEngine.Transform)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			obj.AttachToRoot(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(Unique.TransformObject)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			Unique.TransformObject arg0 = (Unique.TransformObject)LuaScriptMgr.GetLuaObject(L, 2);
			obj.AttachToRoot(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.Model.AttachToRoot");
		return 0;
	}

	/// <summary>
	/// Direct entry for the Transform overload, reading slot 2 with GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachToRoot__Transform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.AttachToRoot(arg0);
		return 0;
	}

	/// <summary>
	/// The TransformObject comes in slot 2 and the bone name in slot 3, the reverse of SetBone's
	/// name-then-transform layout.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachChildToBone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		Unique.TransformObject arg0 = (Unique.TransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.TransformObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.AttachChildToBone(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Seven values: the model, a name, a Transform, two XYZBool objects converted with
	/// GetNetObject, a boolean, and a number narrowed to float, passed to AttachObject in that
	/// order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		Unique.Scripts.XYZBool arg2 = (Unique.Scripts.XYZBool)LuaScriptMgr.GetNetObject(L, 4, typeof(Unique.Scripts.XYZBool));
		Unique.Scripts.XYZBool arg3 = (Unique.Scripts.XYZBool)LuaScriptMgr.GetNetObject(L, 5, typeof(Unique.Scripts.XYZBool));
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
		obj.AttachObject(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	/// <summary>
	/// Direct int overload: the Lua number is cast to int, which truncates toward zero, so 2.9
	/// passes 2 and -2.9 passes -2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaterialProperty__String_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetMaterialProperty(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// With three values it tests slot 3 in a fixed order: Matrix4x4, string, Texture, float, then
	/// LuaTable, and the first CheckTypes match picks the overload. The int overload is not among
	/// these branches, so callers reach it through SetMaterialProperty__String_Int32.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaterialProperty(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(string), typeof(UnityEngine.Matrix4x4)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.Matrix4x4 arg1 = (UnityEngine.Matrix4x4)LuaScriptMgr.GetLuaObject(L, 3);
			obj.SetMaterialProperty(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(string), typeof(string)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			obj.SetMaterialProperty(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(string), typeof(UnityEngine.Texture)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.Texture arg1 = (UnityEngine.Texture)LuaScriptMgr.GetLuaObject(L, 3);
			obj.SetMaterialProperty(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(string), typeof(float)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// lua_tonumber reads slot 3 directly because CheckTypes has already matched it as a
			// number; the double is then narrowed to float.
			float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			obj.SetMaterialProperty(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(string), typeof(LuaInterface.LuaTable)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// A Lua table in slot 3 is read as a UnityEngine.Color through GetColor.
			UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 3);
			obj.SetMaterialProperty(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.Model), typeof(string), typeof(LuaInterface.LuaTable)))
		{
			Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.Vector4 arg1 = LuaScriptMgr.GetVector4(L, 3);
			obj.SetMaterialProperty(arg0, arg1);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.Model.SetMaterialProperty");
		return 0;
	}

	/// <summary>
	/// Direct float overload: GetNumber reads slot 3 and the result is narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaterialProperty__String_Single(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetMaterialProperty(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct Color overload, converting slot 3 with GetColor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaterialProperty__String_Color(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 3);
		obj.SetMaterialProperty(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct Vector4 overload, converting slot 3 with GetVector4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaterialProperty__String_Vector4(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector4 arg1 = LuaScriptMgr.GetVector4(L, 3);
		obj.SetMaterialProperty(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Direct Matrix4x4 overload: GetNetObject converts slot 3 and the cast unboxes the struct.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaterialProperty__String_Matrix4x4(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Matrix4x4 arg1 = (UnityEngine.Matrix4x4)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Matrix4x4));
		obj.SetMaterialProperty(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Both the property name and the value are strings read with GetLuaString, selecting the
	/// string overload by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaterialProperty__String_String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetMaterialProperty(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Slot 3 is read with GetUnityObject as a UnityEngine.Texture.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaterialProperty__String_Texture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Texture arg1 = (UnityEngine.Texture)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Texture));
		obj.SetMaterialProperty(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The reset callbacks take only the receiver and push nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetMainTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.ResetMainTexture();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetRimColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.ResetRimColor();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetOutlineColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.ResetOutlineColor();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetOutlineWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.ResetOutlineWidth();
		return 0;
	}

	/// <summary>
	/// The number comes first in slot 2 and the boolean in slot 3, matching the parameter order of
	/// Model.HightlightFadeInOrOut.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HightlightFadeInOrOut(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.HightlightFadeInOrOut(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetRimPower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.ResetRimPower();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetRimSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.ResetRimSize();
		return 0;
	}

	/// <summary>
	/// Slot 2 must hold a UnityEngine.Shader, read with GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaterialShader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		UnityEngine.Shader arg0 = (UnityEngine.Shader)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Shader));
		obj.SetMaterialShader(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetMaterialProperty(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.ResetMaterialProperty();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetMaterialShader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.ResetMaterialShader();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes Model's boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsVisibleByAnyCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		bool o = obj.IsVisibleByAnyCamera();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The boolean in slot 2 is passed straight to EnableAnimation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnableAnimation(arg0);
		return 0;
	}

	/// <summary>
	/// Two booleans in slots 2 and 3 are passed in that order. ReleaseLockVisible takes no
	/// arguments beyond the receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LockVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.LockVisible(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseLockVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.ReleaseLockVisible();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing; Resume has the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.Pause();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Resume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.Resume();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing; DisableShell has the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableShell(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.EnableShell();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableShell(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Model obj = (Unique.Model)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Model");
		obj.DisableShell();
		return 0;
	}

	/// <summary>
	/// Set once when the class is initialized and reused by every GetClassType call.
	/// </summary>
	static Type classType = typeof(Unique.Model);
}
