/*
 * Exposes the Unity component CALTAVIA.Game.GUIModel to Lua scripts under the name
 * FF.Game.GUIModel. Register hands LuaScriptMgr two tables: one binds Lua method names to static
 * callbacks, the other binds field names to getter and setter pairs. It must therefore run on a
 * Lua state before any script touches the type. Most callbacks take their target component from
 * stack slot 1 and their arguments from the slots after it, convert them to C# types and forward
 * them to the component. Each callback returns how many values it pushed back. AddModel chooses
 * among the component's overloads by checking argument count and types at run time, while each
 * suffixed AddModel__ entry reaches one overload directly.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Holds no instance state: every member is static, and classType is the only stored value the
/// callbacks share.
/// </summary>
public class FF_Game_GUIModelWrap
{
	/// <summary>
	/// L must be a live Lua state; both tables are built here and passed together in a single
	/// RegisterLib call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each string is the name a script calls, and it maps to the callback beside it. "New"
		// maps to a callback that always raises an error, "GetClassType" returns the C# Type, and
		// "__eq" supplies Lua's equality metamethod. Renaming an entry changes what scripts must
		// write, but the C# side stays the same.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Awake", Awake),
			new LuaMethod("SetRootPosition", SetRootPosition),
			new LuaMethod("OnDestroy", OnDestroy),
			new LuaMethod("SetCamera", SetCamera),
			new LuaMethod("Release", Release),
			new LuaMethod("AddModel", AddModel),
			new LuaMethod("AddGfx", AddGfx),
			new LuaMethod("ClearGFX", ClearGFX),
			new LuaMethod("PlayAction", PlayAction),
			new LuaMethod("IsPlayingAction", IsPlayingAction),
			new LuaMethod("SetPosition", SetPosition),
			new LuaMethod("SetRotation", SetRotation),
			new LuaMethod("SetScale", SetScale),
			new LuaMethod("SetLightEnable", SetLightEnable),
			new LuaMethod("HideGameObject", HideGameObject),
			new LuaMethod("DisableChildScript", DisableChildScript),
			new LuaMethod("AddNpc", AddNpc),
			new LuaMethod("GetModel", GetModel),
			new LuaMethod("AddModel__String", AddModel__String),
			new LuaMethod("AddModel__String_LuaFunction", AddModel__String_LuaFunction),
			new LuaMethod("AddModel__Model", AddModel__Model),
			new LuaMethod("AddModel__Int32_LuaFunction", AddModel__Int32_LuaFunction),
			new LuaMethod("New", _CreateFF_Game_GUIModel),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Every field listed has both a getter and a setter, so each one is readable and
		// assignable from Lua; the getter runs on a read and the setter on an assignment.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("textureWidth", get_textureWidth, set_textureWidth),
			new LuaField("textureHeight", get_textureHeight, set_textureHeight),
			new LuaField("uiTexture", get_uiTexture, set_uiTexture),
			new LuaField("cameraOffset", get_cameraOffset, set_cameraOffset),
			new LuaField("cameraFOV", get_cameraFOV, set_cameraFOV),
			new LuaField("cameraRot", get_cameraRot, set_cameraRot),
			new LuaField("dragSpeed", get_dragSpeed, set_dragSpeed),
			new LuaField("dragableX", get_dragableX, set_dragableX),
			new LuaField("dragableY", get_dragableY, set_dragableY),
			new LuaField("dragRegion", get_dragRegion, set_dragRegion),
			new LuaField("staticBundle", get_staticBundle, set_staticBundle),
			new LuaField("bundle", get_bundle, set_bundle),
			new LuaField("rootRotation", get_rootRotation, set_rootRotation),
			new LuaField("lights", get_lights, set_lights),
		};

		// Ties the Lua name to typeof(CALTAVIA.Game.GUIModel), the same type stored in classType,
		// and names MonoBehaviour as the base type for the registered library.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIModel", typeof(CALTAVIA.Game.GUIModel), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua code calls back into, which
	/// ahead-of-time platforms such as iOS require for such methods.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIModel(IntPtr L)
	{
		// Scripts cannot create instances: calling New raises a Lua error with this message, so a
		// script must obtain a GUIModel that already exists on a GameObject.
		LuaDLL.luaL_error(L, "FF.Game.GUIModel class does not have a constructor function");
		// luaL_error does not return normally; this return exists only because C# requires every
		// path to yield a value.
		return 0;
	}

	/// <summary>
	/// Set once when the class is first used and pushed by GetClassType; it must stay the same type
	/// that Register binds.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIModel);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes exactly one value, the Type object, so Lua code can pass it wherever a C# type is
		// expected, for example to DisableChildScript.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pattern shared by the get_ callbacks: slot 1 holds the GUIModel, the field's current value
	/// is pushed, and the returned 1 tells Lua that one result is on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textureWidth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		// When slot 1 holds no GUIModel, NilTargetError reports an error that names the field
		// being read.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "textureWidth");

		// The int is pushed as a Lua number.
		LuaScriptMgr.Push(L, obj.textureWidth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textureHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "textureHeight");

		LuaScriptMgr.Push(L, obj.textureHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uiTexture(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "uiTexture");

		LuaScriptMgr.Push(L, obj.uiTexture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cameraOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cameraOffset");

		// A Vector3 goes back through the Vector3 overload of Push.
		LuaScriptMgr.Push(L, obj.cameraOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cameraFOV(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cameraFOV");

		LuaScriptMgr.Push(L, obj.cameraFOV);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cameraRot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cameraRot");

		LuaScriptMgr.Push(L, obj.cameraRot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dragSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragSpeed");

		LuaScriptMgr.Push(L, obj.dragSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dragableX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragableX");

		LuaScriptMgr.Push(L, obj.dragableX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dragableY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragableY");

		LuaScriptMgr.Push(L, obj.dragableY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dragRegion(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragRegion");

		LuaScriptMgr.Push(L, obj.dragRegion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_staticBundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "staticBundle");

		LuaScriptMgr.Push(L, obj.staticBundle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bundle");

		LuaScriptMgr.Push(L, obj.bundle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rootRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rootRotation");

		LuaScriptMgr.Push(L, obj.rootRotation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lights(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "lights");

		// lights is an array, so this getter alone uses PushArray instead of Push.
		LuaScriptMgr.PushArray(L, obj.lights);
		return 1;
	}

	/// <summary>
	/// Pattern shared by the set_ callbacks: slot 1 holds the GUIModel and the new value is read
	/// from slot 3, not slot 2. Nothing is pushed, so 0 is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textureWidth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "textureWidth");

		// Lua numbers are doubles, and the int cast truncates toward zero: assigning 255.9 stores
		// 255, and -1.5 stores -1.
		obj.textureWidth = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textureHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "textureHeight");

		obj.textureHeight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uiTexture(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "uiTexture");

		// Unity object values are fetched with GetUnityObject and the expected type, UITexture
		// here, then cast to that type.
		obj.uiTexture = (UITexture)LuaScriptMgr.GetUnityObject(L, 3, typeof(UITexture));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cameraOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cameraOffset");

		obj.cameraOffset = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cameraFOV(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cameraFOV");

		// The float cast narrows the Lua double, so a value such as 0.1 is stored as the nearest
		// float.
		obj.cameraFOV = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cameraRot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cameraRot");

		obj.cameraRot = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dragSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragSpeed");

		obj.dragSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dragableX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragableX");

		// The Lua value at slot 3 is read as a bool through GetBoolean.
		obj.dragableX = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dragableY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragableY");

		obj.dragableY = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dragRegion(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "dragRegion");

		// Same Unity-object route as uiTexture, with Collider as the expected type.
		obj.dragRegion = (Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(Collider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_staticBundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "staticBundle");

		obj.staticBundle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "bundle");

		// The bundle name is read as a string from slot 3.
		obj.bundle = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rootRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rootRotation");

		obj.rootRotation = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lights(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "lights");

		// GetArrayObject<Light> turns the Lua value at slot 3 into the Light array stored on the
		// component.
		obj.lights = LuaScriptMgr.GetArrayObject<Light>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Awake(IntPtr L)
	{
		// Pattern for the method callbacks: CheckArgsCount counts the component itself, so a check
		// for 1 means Awake takes no further arguments. GetUnityObjectSelf fetches slot 1, with
		// FF.Game.GUIModel as the type name it uses.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		obj.Awake();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRootPosition(IntPtr L)
	{
		// Two slots: the component, then one Vector3 at slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.SetRootPosition(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		obj.OnDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamera(IntPtr L)
	{
		// Slots 2 and 3 are both read as Vector3 and slot 4 as a float. Because both vectors share
		// a type, swapping them in a script call goes unnoticed here.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.SetCamera(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Release(IntPtr L)
	{
		// Takes no arguments beyond the component.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		obj.Release();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddModel__String(IntPtr L)
	{
		// Always calls the string overload with no type dispatch, reading slot 2 through
		// GetLuaString.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.AddModel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddModel(IntPtr L)
	{
		// lua_gettop counts every value on the stack, the component included, so a call passing
		// one argument after the component sees a count of 2.
		int count = LuaDLL.lua_gettop(L);

		// Branches are tried from top to bottom, and the first one whose count and CheckTypes both
		// match wins. CheckTypes starts at slot 1, so each list covers the component as well as
		// the arguments. For example, a call with a number and a function has count 3 and reaches
		// the int branch before the string one.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIModel), typeof(Unique.Model)))
		{
			CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
			// A Unique.Model argument is passed to the overload that takes a model.
			Unique.Model arg0 = (Unique.Model)LuaScriptMgr.GetLuaObject(L, 2);
			obj.AddModel(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIModel), typeof(string)))
		{
			CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			obj.AddModel(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIModel), typeof(int), typeof(LuaFunction)))
		{
			CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
			// lua_tonumber reads the raw number and the cast truncates it, so 2.7 becomes 2.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			// ToLuaFunction wraps the function at slot 3 so the component can keep it and call it
			// later.
			LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.AddModel(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIModel), typeof(string), typeof(LuaFunction)))
		{
			CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.AddModel(arg0, arg1);
			return 0;
		}
		else
		{
			// Any other combination ends here with a Lua error, for example a call with nothing
			// after the component, or a table as the sole argument.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIModel.AddModel");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddModel__String_LuaFunction(IntPtr L)
	{
		// Three slots: the component, a string and a Lua function, which together reach the
		// string-and-callback overload without dispatch.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.AddModel(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddModel__Model(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		// GetNetObject with the expected type fetches the plain C# object at slot 2, unlike the
		// Unity-object reads used for the component.
		Unique.Model arg0 = (Unique.Model)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.Model));
		obj.AddModel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddModel__Int32_LuaFunction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		// The number at slot 2 is truncated to an int before the integer-and-callback overload
		// runs.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.AddModel(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddGfx(IntPtr L)
	{
		// Four slots: two strings, then a number truncated to an int.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.AddGfx(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearGFX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		// The single argument is a number cast to int; 3.8 becomes 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ClearGFX(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAction(IntPtr L)
	{
		// Three slots: a string, then a number truncated to an int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.PlayAction(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPlayingAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The component's bool result goes back as a Lua boolean, hence the return of 1.
		bool o = obj.IsPlayingAction(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition(IntPtr L)
	{
		// Five slots: an int, then three floats, each narrowed from a Lua double; 1.9 at slot 2
		// becomes 1.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.SetPosition(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		// Same slot layout and conversions as SetPosition: an int, then three floats.
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.SetRotation(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScale(IntPtr L)
	{
		// Three slots: an int, then a float.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetScale(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLightEnable(IntPtr L)
	{
		// Three slots: an int, then a bool read through GetBoolean.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetLightEnable(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideGameObject(IntPtr L)
	{
		// Three slots: an int, then a string.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.HideGameObject(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableChildScript(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetTypeObject reads slot 3 as a System.Type, the kind of value GetClassType pushes.
		Type arg1 = LuaScriptMgr.GetTypeObject(L, 3);
		obj.DisableChildScript(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddNpc(IntPtr L)
	{
		// A single numeric argument, truncated to an int.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddNpc(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIModel obj = (CALTAVIA.Game.GUIModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIModel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Unique.Model o = obj.GetModel(arg0);
		// PushObject hands the returned Unique.Model to Lua as an object reference; the 1 reports
		// that one result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Bound to __eq, so Lua's == between two such values arrives here with both operands on
		// the stack.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for any value that is not a UnityEngine.Object instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, which treats a destroyed object as equal
		// to null. Two operands that are not Unity objects both become null and compare true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
