/*
 * Exposes SmartCamera to Lua scripts by registering a library of static callbacks under the name
 * "Unique.Cameras.SmartCamera", with TransformObject given as its base type. Each callback reads
 * its receiver from Lua stack slot 1 and converts the remaining slots into C# values. It then
 * calls the matching SmartCamera member and pushes any result back, returning the count of pushed
 * values as the Lua C API expects. Property access runs through paired get_ and set_ callbacks
 * listed in a field table, and methods run through a method table. Within this class, Register is
 * the only place the callbacks are attached to Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// Static-only bridge that holds no per-camera state. Each call works only on the object and
/// arguments on the Lua stack at that moment, plus the cached Type in classType.
/// </summary>
public class Unique_Cameras_SmartCameraWrap
{
	/// <summary>
	/// Builds the method and field tables and hands them to LuaScriptMgr.RegisterLib. The string in
	/// each LuaMethod or LuaField is the key Lua code uses, so renaming a C# callback leaves
	/// scripts unaffected, while changing a string breaks scripts that call the old name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua names map one to one onto callbacks, with three exceptions. "New" points at
		// _CreateUnique_Cameras_SmartCamera. "Damping" dispatches on argument count, while the
		// suffixed Damping name always takes the six-argument overload. A new callback below is
		// unreachable from Lua until it is listed here.
		LuaMethod[] m_Methods = new LuaMethod[]
		{
			new LuaMethod("SetCameraNearClipPlane", SetCameraNearClipPlane),
			new LuaMethod("SetCameraFarClipPlane", SetCameraFarClipPlane),
			new LuaMethod("SetCameraFieldOfView", SetCameraFieldOfView),
			new LuaMethod("ScreenPointToRay", ScreenPointToRay),
			new LuaMethod("ScreenToWorldPoint", ScreenToWorldPoint),
			new LuaMethod("WorldToViewportPoint", WorldToViewportPoint),
			new LuaMethod("WorldToScreenPoint", WorldToScreenPoint),
			new LuaMethod("IsInView", IsInView),
			new LuaMethod("Init", Init),
			new LuaMethod("InitImageEffectsInternal", InitImageEffectsInternal),
			new LuaMethod("DestroyResourceResidue", DestroyResourceResidue),
			new LuaMethod("Tick", Tick),
			new LuaMethod("UpdateTransformImmediately", UpdateTransformImmediately),
			new LuaMethod("SetCamera", SetCamera),
			new LuaMethod("ActiveSecondCamera", ActiveSecondCamera),
			new LuaMethod("DeactiveSecondCamera", DeactiveSecondCamera),
			new LuaMethod("ResetSecondCameraDistance", ResetSecondCameraDistance),
			new LuaMethod("GetCamera", GetCamera),
			new LuaMethod("SetColorCorrectionGrayScale", SetColorCorrectionGrayScale),
			new LuaMethod("PushColorCorrectionOverlay", PushColorCorrectionOverlay),
			new LuaMethod("PopColorCorrectionOverlay", PopColorCorrectionOverlay),
			new LuaMethod("SetColorCorrectionOverlay", SetColorCorrectionOverlay),
			new LuaMethod("EnableColorCorrection", EnableColorCorrection),
			new LuaMethod("RadialBlur", RadialBlur),
			new LuaMethod("GetRadialBlurAmount", GetRadialBlurAmount),
			new LuaMethod("NegativeColor", NegativeColor),
			new LuaMethod("ResetColorCorrection", ResetColorCorrection),
			new LuaMethod("ResetRadialBlur", ResetRadialBlur),
			new LuaMethod("ResetNegativeColor", ResetNegativeColor),
			new LuaMethod("InvertColor", InvertColor),
			new LuaMethod("ResetInvertColor", ResetInvertColor),
			new LuaMethod("SetDarken", SetDarken),
			new LuaMethod("ShowUIOverlayCamera", ShowUIOverlayCamera),
			new LuaMethod("Damping", Damping),
			new LuaMethod("AdditionDamping", AdditionDamping),
			new LuaMethod("Stay", Stay),
			new LuaMethod("_TickDamping", _TickDamping),
			new LuaMethod("GetFollowTarget", GetFollowTarget),
			new LuaMethod("FollowHostLeader", FollowHostLeader),
			new LuaMethod("FollowTarget", FollowTarget),
			new LuaMethod("PointIsVisble", PointIsVisble),
			new LuaMethod("SetFollowTarget", SetFollowTarget),
			new LuaMethod("DelayedFollowTarget", DelayedFollowTarget),
			new LuaMethod("SideScrolling", SideScrolling),
			new LuaMethod("Zoom", Zoom),
			new LuaMethod("ZoomExit", ZoomExit),
			new LuaMethod("ChangeZoomDirection", ChangeZoomDirection),
			new LuaMethod("SetFOV", SetFOV),
			new LuaMethod("GetFOV", GetFOV),
			new LuaMethod("SetNear", SetNear),
			new LuaMethod("GetNear", GetNear),
			new LuaMethod("SetFar", SetFar),
			new LuaMethod("GetFar", GetFar),
			new LuaMethod("GetFollowDistance", GetFollowDistance),
			new LuaMethod("GetFollowRelativePosition", GetFollowRelativePosition),
			new LuaMethod("GetFollowRelativeRotation", GetFollowRelativeRotation),
			new LuaMethod("SetFollowDistance", SetFollowDistance),
			new LuaMethod("SetFollowRelativePosition", SetFollowRelativePosition),
			new LuaMethod("SetFollowRelativeRotation", SetFollowRelativeRotation),
			new LuaMethod("SetCameraPose", SetCameraPose),
			new LuaMethod("RedefineSmoothTime", RedefineSmoothTime),
			new LuaMethod("SetSmoothPosition", SetSmoothPosition),
			new LuaMethod("SetSmoothRotation", SetSmoothRotation),
			new LuaMethod("SetSmoothCurve", SetSmoothCurve),
			new LuaMethod("FollowTargetAlongFixedAxis", FollowTargetAlongFixedAxis),
			new LuaMethod("PushBloomData", PushBloomData),
			new LuaMethod("PopBloomData", PopBloomData),
			new LuaMethod("SetBloom", SetBloom),
			new LuaMethod("EnableBloom", EnableBloom),
			new LuaMethod("IsStealingShow", IsStealingShow),
			new LuaMethod("IsFollowTarget", IsFollowTarget),
			new LuaMethod("TickFollowTarget", TickFollowTarget),
			new LuaMethod("RefreshStageCamera", RefreshStageCamera),
			new LuaMethod("Damping__Single_Single_Single_Vector3_Single_Boolean", Damping__Single_Single_Single_Vector3_Single_Boolean),
			new LuaMethod("New", _CreateUnique_Cameras_SmartCamera),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with an optional setter. UI_BLACK, Instance, ZoomContent,
		// CullModeEnable, IsDamping and FSM are given a null setter, so this class registers no
		// write path for them. Getters and setters read different stack slots, so a new entry
		// needs callbacks written in the same style as those below.
		LuaField[] m_Fields = new LuaField[]
		{
			new LuaField("CheckSceneCollision", get_CheckSceneCollision, set_CheckSceneCollision),
			new LuaField("UI_BLACK", get_UI_BLACK, null),
			new LuaField("Instance", get_Instance, null),
			new LuaField("BackgroundColor", get_BackgroundColor, set_BackgroundColor),
			new LuaField("DampingFactor", get_DampingFactor, set_DampingFactor),
			new LuaField("DampingAmplitude", get_DampingAmplitude, set_DampingAmplitude),
			new LuaField("DampingFrequency", get_DampingFrequency, set_DampingFrequency),
			new LuaField("DampingDirection", get_DampingDirection, set_DampingDirection),
			new LuaField("DampingRandom", get_DampingRandom, set_DampingRandom),
			new LuaField("FollowSmoothTime", get_FollowSmoothTime, set_FollowSmoothTime),
			new LuaField("ZoomContent", get_ZoomContent, null),
			new LuaField("AudioListenerOffset", get_AudioListenerOffset, set_AudioListenerOffset),
			new LuaField("CullModeEnable", get_CullModeEnable, null),
			new LuaField("IsDamping", get_IsDamping, null),
			new LuaField("FSM", get_FSM, null),
			new LuaField("Visible", get_Visible, set_Visible),
			new LuaField("FollowRelativeTargetPosition", get_FollowRelativeTargetPosition, set_FollowRelativeTargetPosition),
			new LuaField("FollowRelativeTargetRotation", get_FollowRelativeTargetRotation, set_FollowRelativeTargetRotation),
		};

		// The library name string is the path Lua code uses to reach the class, and the last
		// argument passes TransformObject as the base type. Both arrays are fully built before
		// this call.
		LuaScriptMgr.RegisterLib(L, "Unique.Cameras.SmartCamera", typeof(Unique.Cameras.SmartCamera), m_Methods, m_Fields, typeof(Unique.TransformObject));
	}

	/// <summary>
	/// MonoPInvokeCallback marks each callback as callable from native Lua code, which Mono
	/// ahead-of-time compilation needs for static methods handed over as native function pointers.
	/// This one backs the "New" entry and always raises a Lua error. As a result, scripts reach
	/// SmartCamera objects only through values handed to them, such as the Instance getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnique_Cameras_SmartCamera(IntPtr L)
	{
		// No results are pushed, and the zero return satisfies the C# signature.
		LuaDLL.luaL_error(L, "Unique.Cameras.SmartCamera class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Evaluated once as a static, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(Unique.Cameras.SmartCamera);

	/// <summary>
	/// Reads nothing from the stack and pushes exactly one value, the SmartCamera Type, hence the
	/// return of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern shared by the instance properties below: read the object from slot 1, cast it
	/// to SmartCamera, check for null, then push the property as the single result. A non-null
	/// object of another type makes the cast throw InvalidCastException. A nil slot casts to null
	/// and goes to NilTargetError, which is given the property name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CheckSceneCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		// The string here only labels the error report, so it should stay equal to the property
		// being read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CheckSceneCollision");
		LuaScriptMgr.Push(L, obj.CheckSceneCollision);
		return 1;
	}

	/// <summary>
	/// Static property: no receiver is read from the stack, so the pushed value does not depend on
	/// what sits in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_BLACK(IntPtr L)
	{
		LuaScriptMgr.Push(L, Unique.Cameras.SmartCamera.UI_BLACK);
		return 1;
	}

	/// <summary>
	/// Also static. Pushes whatever SmartCamera.Instance holds at call time through PushObject, the
	/// same call used for FSM and the follow target, rather than the Push overloads used for the
	/// plain properties.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, Unique.Cameras.SmartCamera.Instance);
		return 1;
	}

	/// <summary>
	/// BackgroundColor goes out through the Push overload matching its type and comes back in
	/// through GetColor in set_BackgroundColor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BackgroundColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BackgroundColor");
		LuaScriptMgr.Push(L, obj.BackgroundColor);
		return 1;
	}

	/// <summary>
	/// DampingFactor, DampingAmplitude and DampingFrequency are pushed as numbers, but their
	/// setters narrow incoming Lua doubles to float. A value read back can therefore differ
	/// slightly from what a script wrote: 0.1 comes back as about 0.100000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DampingFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingFactor");
		LuaScriptMgr.Push(L, obj.DampingFactor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DampingAmplitude(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingAmplitude");
		LuaScriptMgr.Push(L, obj.DampingAmplitude);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DampingFrequency(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingFrequency");
		LuaScriptMgr.Push(L, obj.DampingFrequency);
		return 1;
	}

	/// <summary>
	/// DampingDirection round-trips as a Vector3, pushed here and read back with GetVector3 in its
	/// setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DampingDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingDirection");
		LuaScriptMgr.Push(L, obj.DampingDirection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DampingRandom(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingRandom");
		LuaScriptMgr.Push(L, obj.DampingRandom);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FollowSmoothTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FollowSmoothTime");
		LuaScriptMgr.Push(L, obj.FollowSmoothTime);
		return 1;
	}

	/// <summary>
	/// ZoomContent is pushed with PushValue instead of Push or PushObject, and it is registered
	/// without a setter, so scripts can read it but this class offers no way to assign it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZoomContent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ZoomContent");
		LuaScriptMgr.PushValue(L, obj.ZoomContent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AudioListenerOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AudioListenerOffset");
		LuaScriptMgr.Push(L, obj.AudioListenerOffset);
		return 1;
	}

	/// <summary>
	/// CullModeEnable and IsDamping are read-only from Lua, because the field table registers no
	/// setter for either.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CullModeEnable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CullModeEnable");
		LuaScriptMgr.Push(L, obj.CullModeEnable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDamping(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsDamping");
		LuaScriptMgr.Push(L, obj.IsDamping);
		return 1;
	}

	/// <summary>
	/// FSM is pushed with PushObject and registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FSM(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FSM");
		LuaScriptMgr.PushObject(L, obj.FSM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Visible");
		LuaScriptMgr.Push(L, obj.Visible);
		return 1;
	}

	/// <summary>
	/// FollowRelativeTargetPosition and FollowRelativeTargetRotation are flags, not vectors,
	/// because their setters read GetBoolean. For Vector3 and Quaternion values, scripts call
	/// GetFollowRelativePosition and GetFollowRelativeRotation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FollowRelativeTargetPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FollowRelativeTargetPosition");
		LuaScriptMgr.Push(L, obj.FollowRelativeTargetPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FollowRelativeTargetRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FollowRelativeTargetRotation");
		LuaScriptMgr.Push(L, obj.FollowRelativeTargetRotation);
		return 1;
	}

	/// <summary>
	/// Setter pattern for every writable property: receiver from slot 1, new value from slot 3,
	/// slot 2 never read. This matches the table, key, value order Lua gives a __newindex handler.
	/// Each setter pushes nothing and returns 0, telling Lua the assignment produced no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CheckSceneCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CheckSceneCollision");
		// GetBoolean does the Lua-to-bool conversion, and the setter adds no checks of its own.
		obj.CheckSceneCollision = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BackgroundColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BackgroundColor");
		// BackgroundColor is the only Color-typed writable property. It is read with GetColor, the
		// same helper SetColorCorrectionOverlay and NegativeColor use for their arguments.
		obj.BackgroundColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DampingFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingFactor");
		// The cast narrows the Lua double to float. A double beyond float range, such as 1e40,
		// becomes float infinity instead of failing.
		obj.DampingFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DampingAmplitude(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingAmplitude");
		obj.DampingAmplitude = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DampingFrequency(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingFrequency");
		obj.DampingFrequency = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DampingDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingDirection");
		// GetVector3 reads slot 3 here; the method callbacks use the same helper for their Vector3
		// arguments from slot 2 onward.
		obj.DampingDirection = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DampingRandom(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DampingRandom");
		obj.DampingRandom = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FollowSmoothTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FollowSmoothTime");
		// FollowSmoothTime is stored as given, and zero or negative values are not rejected here.
		obj.FollowSmoothTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AudioListenerOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AudioListenerOffset");
		// AudioListenerOffset takes a single number, not a vector: slot 3 is read with GetNumber
		// and narrowed to float.
		obj.AudioListenerOffset = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Visible");
		obj.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FollowRelativeTargetPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FollowRelativeTargetPosition");
		obj.FollowRelativeTargetPosition = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FollowRelativeTargetRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FollowRelativeTargetRotation");
		obj.FollowRelativeTargetRotation = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Method pattern: CheckArgsCount counts the receiver, so 2 here means the camera plus one
	/// number. GetNetObjectSelf takes the receiver from slot 1 by type name, and arguments follow
	/// from slot 2. Callbacks with no return value report 0 results, while those returning a value
	/// push it and return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraNearClipPlane(IntPtr L)
	{
		// A call with the wrong number of stack values is caught by this count check before the
		// camera is touched. This includes forgetting the argument, or calling with Lua dot syntax
		// so no receiver is passed.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		// As with the property setters, the Lua double is narrowed to float before it reaches the
		// camera.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCameraNearClipPlane(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraFarClipPlane(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCameraFarClipPlane(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraFieldOfView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCameraFieldOfView(arg0);
		return 0;
	}

	/// <summary>
	/// The screen and world conversions that follow each take one Vector3 from slot 2 and push one
	/// converted result, so all of them check for exactly two stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScreenPointToRay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Ray o = obj.ScreenPointToRay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScreenToWorldPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 o = obj.ScreenToWorldPoint(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldToViewportPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 o = obj.WorldToViewportPoint(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldToScreenPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 o = obj.WorldToScreenPoint(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// IsInView pushes its bool as the only result, hence return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		bool o = obj.IsInView(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Init, InitImageEffectsInternal and DestroyResourceResidue take only the receiver, so each
	/// checks for one stack value. The wrapper enforces no order between them; any needed order
	/// rests with the camera and the scripts calling it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitImageEffectsInternal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.InitImageEffectsInternal();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyResourceResidue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.DestroyResourceResidue();
		return 0;
	}

	/// <summary>
	/// Tick forwards one number from slot 2 as a float. Nothing in this wrapper calls it on its
	/// own, so it runs only when a script invokes it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Tick(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateTransformImmediately(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.UpdateTransformImmediately();
		return 0;
	}

	/// <summary>
	/// SetCamera takes a Camera from slot 2 through GetUnityObject, which is given the Camera type.
	/// The result is cast again, so any value of another type that gets through fails with
	/// InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Camera));
		obj.SetCamera(arg0);
		return 0;
	}

	/// <summary>
	/// ActiveSecondCamera and ResetSecondCameraDistance each take one number narrowed to float.
	/// DeactiveSecondCamera takes none, so its count is 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ActiveSecondCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.ActiveSecondCamera(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeactiveSecondCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.DeactiveSecondCamera();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetSecondCameraDistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.ResetSecondCameraDistance(arg0);
		return 0;
	}

	/// <summary>
	/// GetCamera pushes the returned Camera as its single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Camera o = obj.GetCamera();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// SetColorCorrectionGrayScale takes one number narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetColorCorrectionGrayScale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetColorCorrectionGrayScale(arg0);
		return 0;
	}

	/// <summary>
	/// PushColorCorrectionOverlay and PopColorCorrectionOverlay take only the receiver. The wrapper
	/// keeps no tally of pushes and pops, so balancing them is left to the camera and its Lua
	/// callers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PushColorCorrectionOverlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.PushColorCorrectionOverlay();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PopColorCorrectionOverlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.PopColorCorrectionOverlay();
		return 0;
	}

	/// <summary>
	/// The overlay colour arrives through GetColor from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetColorCorrectionOverlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		obj.SetColorCorrectionOverlay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableColorCorrection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnableColorCorrection(arg0);
		return 0;
	}

	/// <summary>
	/// RadialBlur needs three stack values: the receiver, a Vector2 from slot 2 and a float from
	/// slot 3. Swapping the two Lua arguments sends the wrong kinds of values to GetVector2 and
	/// GetNumber.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RadialBlur(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.RadialBlur(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// GetRadialBlurAmount pushes one float, which reaches Lua as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRadialBlurAmount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float o = obj.GetRadialBlurAmount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// NegativeColor takes a Color, while ResetNegativeColor, ResetColorCorrection and
	/// ResetRadialBlur take nothing beyond the receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NegativeColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		obj.NegativeColor(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetColorCorrection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.ResetColorCorrection();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetRadialBlur(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.ResetRadialBlur();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetNegativeColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.ResetNegativeColor();
		return 0;
	}

	/// <summary>
	/// InvertColor takes a float, unlike NegativeColor, which takes a Color.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InvertColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.InvertColor(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetInvertColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.ResetInvertColor();
		return 0;
	}

	/// <summary>
	/// SetDarken and ShowUIOverlayCamera each take a single boolean from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDarken(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetDarken(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowUIOverlayCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ShowUIOverlayCamera(arg0);
		return 0;
	}

	/// <summary>
	/// Overload dispatcher: it reads the count with lua_gettop instead of CheckArgsCount and picks
	/// an overload by that count alone. One value, the receiver, calls the parameterless Damping,
	/// and seven values call the six-argument form. Any other count, for example 4, raises "invalid
	/// arguments". Argument types play no part in the choice.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Damping(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The count includes the receiver, so a Lua call obj:Damping() arrives with count 1.
		if (count == 1)
		{
			Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
			obj.Damping();
			return 0;
		}
		else if (count == 7)
		{
			// Seven values are the receiver plus six arguments in the order float, float, float,
			// Vector3, float, bool, read from slots 2 through 7.
			Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
			bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
			obj.Damping(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}

		// Reached for every count other than 1 and 7; the zero return only satisfies the
		// signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.Cameras.SmartCamera.Damping");
		return 0;
	}

	/// <summary>
	/// Explicit entry for the six-argument Damping. Unlike the dispatcher, it validates the count
	/// with CheckArgsCount, so scripts that always pass all six values can call it by this name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Damping__Single_Single_Single_Vector3_Single_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
		obj.Damping(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdditionDamping(IntPtr L)
	{
		// Nine values: the receiver plus eight arguments. The first is an int, slots 3 to 8 follow
		// the six-argument Damping layout, and an extra float sits at slot 9.
		LuaScriptMgr.CheckArgsCount(L, 9);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		// The int cast truncates toward zero, so a Lua value of 2.9 becomes 2 and -1.5 becomes -1.
		// Numbers outside int range give an unspecified result under C#'s unchecked conversion.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		UnityEngine.Vector3 arg4 = LuaScriptMgr.GetVector3(L, 6);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
		bool arg6 = LuaScriptMgr.GetBoolean(L, 8);
		float arg7 = (float)LuaScriptMgr.GetNumber(L, 9);
		obj.AdditionDamping(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		return 0;
	}

	/// <summary>
	/// Stay takes no arguments and pushes its bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		bool o = obj.Stay();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// _TickDamping is registered like the other methods, so Lua can call it directly with one
	/// number, narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _TickDamping(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj._TickDamping(arg0);
		return 0;
	}

	/// <summary>
	/// GetFollowTarget returns an ITransformObject and pushes it with PushObject, so Lua receives
	/// whichever concrete object implements that interface.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFollowTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		Unique.ITransformObject o = obj.GetFollowTarget();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// FollowHostLeader takes one boolean from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FollowHostLeader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.FollowHostLeader(arg0);
		return 0;
	}

	/// <summary>
	/// FollowTarget reads an ITransformObject from slot 2 through GetNetObject with the interface
	/// type, then a boolean from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FollowTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		// The cast requires the object to implement ITransformObject; one that does not fails here
		// with InvalidCastException.
		Unique.ITransformObject arg0 = (Unique.ITransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.ITransformObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.FollowTarget(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Lua must call this using the exact registered spelling PointIsVisble. It pushes a bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PointIsVisble(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		bool o = obj.PointIsVisble(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// SetFollowTarget takes just the target. FollowTarget, DelayedFollowTarget and SideScrolling
	/// read the same ITransformObject from slot 2 but differ in the arguments that follow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFollowTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		Unique.ITransformObject arg0 = (Unique.ITransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.ITransformObject));
		obj.SetFollowTarget(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelayedFollowTarget(IntPtr L)
	{
		// Four values: the receiver, the target, then two numbers from slots 3 and 4, each
		// narrowed to float and passed in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		Unique.ITransformObject arg0 = (Unique.ITransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.ITransformObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.DelayedFollowTarget(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SideScrolling(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		Unique.ITransformObject arg0 = (Unique.ITransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.ITransformObject));
		obj.SideScrolling(arg0);
		return 0;
	}

	/// <summary>
	/// Zoom reads a ZoomPose object from slot 2, a float from slot 3 and a boolean from slot 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Zoom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		Unique.Cameras.ZoomPose arg0 = (Unique.Cameras.ZoomPose)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.Cameras.ZoomPose));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.Zoom(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ZoomExit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.ZoomExit();
		return 0;
	}

	/// <summary>
	/// ChangeZoomDirection returns a bool, which is pushed as its single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeZoomDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		// The enum comes from a Lua number: the double is truncated to int and cast with no range
		// check. So 1.7 becomes value 1, and a number matching no named member still yields an
		// enum value.
		Unique.Cameras.ZoomTargetDirection arg0 = (Unique.Cameras.ZoomTargetDirection)(int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool o = obj.ChangeZoomDirection(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// SetFOV, SetNear, SetFar and SetFollowDistance each take two numbers, both narrowed to float.
	/// Their Get counterparts take only the receiver and push one float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFOV(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetFOV(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFOV(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float o = obj.GetFOV();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetNear(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float o = obj.GetNear();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetFar(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float o = obj.GetFar();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFollowDistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float o = obj.GetFollowDistance();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetFollowRelativePosition pushes a Vector3 and GetFollowRelativeRotation pushes a
	/// Quaternion. Their setters take that value plus a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFollowRelativePosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 o = obj.GetFollowRelativePosition();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFollowRelativeRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Quaternion o = obj.GetFollowRelativeRotation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFollowDistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetFollowDistance(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFollowRelativePosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetFollowRelativePosition(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The Quaternion comes from GetQuaternion reading slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFollowRelativeRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Quaternion arg0 = LuaScriptMgr.GetQuaternion(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetFollowRelativeRotation(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// SetCameraPose takes the receiver, an int from slot 2, a CameraPose object from slot 3 and a
	/// float from slot 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraPose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		// Same truncation as the other int arguments: 3.0 and 3.99 both arrive as 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Metadata.CameraPose arg1 = (Metadata.CameraPose)LuaScriptMgr.GetNetObject(L, 3, typeof(Metadata.CameraPose));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.SetCameraPose(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// RedefineSmoothTime forwards one float. SetSmoothPosition and SetSmoothRotation take a
	/// Vector3 and a Quaternion respectively.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RedefineSmoothTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.RedefineSmoothTime(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSmoothPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.SetSmoothPosition(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSmoothRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Quaternion arg0 = LuaScriptMgr.GetQuaternion(L, 2);
		obj.SetSmoothRotation(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSmoothCurve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		// Same number-to-enum path as ChangeZoomDirection: truncation to int, then an unchecked
		// cast.
		CALTAVIA.Unity.Curve arg0 = (CALTAVIA.Unity.Curve)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetSmoothCurve(arg0);
		return 0;
	}

	/// <summary>
	/// The boolean comes first, then two Vector3 values from slots 3 and 4. Both vectors are read
	/// the same way, so swapped Lua arguments go unnoticed and simply arrive in the wrong
	/// parameters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FollowTargetAlongFixedAxis(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
		obj.FollowTargetAlongFixedAxis(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// PushBloomData and PopBloomData take only the receiver. The wrapper does no pairing, so
	/// matched pushes and pops are up to callers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PushBloomData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.PushBloomData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PopBloomData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		obj.PopBloomData();
		return 0;
	}

	/// <summary>
	/// SetBloom takes a BloomMetadata object from slot 2, and EnableBloom takes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBloom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		Metadata.BloomMetadata arg0 = (Metadata.BloomMetadata)LuaScriptMgr.GetNetObject(L, 2, typeof(Metadata.BloomMetadata));
		obj.SetBloom(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableBloom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnableBloom(arg0);
		return 0;
	}

	/// <summary>
	/// IsStealingShow takes two Vector3 values from slots 2 and 3 and pushes one bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsStealingShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		bool o = obj.IsStealingShow(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// IsFollowTarget takes nothing beyond the receiver and pushes a bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFollowTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		bool o = obj.IsFollowTarget();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Five values: the receiver, then a float, a Vector3, a Quaternion and a float read from slots
	/// 2 to 5, in the order TickFollowTarget receives them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TickFollowTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.TickFollowTarget(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// RefreshStageCamera takes a CameraMetadata object from slot 2, fetched and cast the same way
	/// as the other object arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshStageCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.Cameras.SmartCamera obj = (Unique.Cameras.SmartCamera)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.Cameras.SmartCamera");
		Metadata.CameraMetadata arg0 = (Metadata.CameraMetadata)LuaScriptMgr.GetNetObject(L, 2, typeof(Metadata.CameraMetadata));
		obj.RefreshStageCamera(arg0);
		return 0;
	}
}
