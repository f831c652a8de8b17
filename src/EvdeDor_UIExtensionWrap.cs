/*
 * Exposes the static helpers of CALTAVIA.Unity.UIExtension to Lua as the library
 * FF.Unity.UIExtension. Register builds a table that pairs Lua names with static callbacks and
 * passes it to LuaScriptMgr.RegisterLib. Each callback receives the Lua state and reads its
 * arguments from the Lua stack by 1-based position. It converts them to the C# parameter types,
 * calls the matching UIExtension method, pushes any result and returns how many values it left for
 * Lua. An overloaded C# method gets two kinds of entry: a plain name that picks an overload from
 * the argument count and runtime types, and a suffixed name that goes straight to one overload.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance state, and every member is static. The only field is classType, read by
/// GetClassType. Lua therefore never needs an instance, and its New entry refuses to build one.
/// </summary>
public class EvdeDor_UIExtensionWrap
{
	/// <summary>
	/// Must be called with the Lua state before any Lua code looks up FF.Unity.UIExtension, because
	/// the table filled here is what Lua finds under that name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua uses with a callback. Plain names such as SetTextEx go to
		// dispatchers that choose an overload at run time. Names with a double underscore and
		// parameter types, such as SetTextEx__UILabel_Object_Color, bind one overload directly and
		// skip the CheckTypes tests. A new C# overload needs a suffixed wrapper, an entry here
		// and, if the plain name should reach it, a branch in that dispatcher.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetTextEx", SetTextEx),
			new LuaMethod("SetLocalTextEx", SetLocalTextEx),
			new LuaMethod("SetLocalTextWithShadow", SetLocalTextWithShadow),
			new LuaMethod("SetDefaultTextEx", SetDefaultTextEx),
			new LuaMethod("SetSliderStepEx", SetSliderStepEx),
			new LuaMethod("SetStatusEx", SetStatusEx),
			new LuaMethod("SetSliderValueEx", SetSliderValueEx),
			new LuaMethod("SetSliderTweenValueEx", SetSliderTweenValueEx),
			new LuaMethod("SetActiveByModuleEx", SetActiveByModuleEx),
			new LuaMethod("GetActiveSelfEx", GetActiveSelfEx),
			new LuaMethod("SetEnabledEx", SetEnabledEx),
			new LuaMethod("SetButtonLabelEx", SetButtonLabelEx),
			new LuaMethod("SetButtonEnabledEx", SetButtonEnabledEx),
			new LuaMethod("SetTextureUIUnifiedIconEx", SetTextureUIUnifiedIconEx),
			new LuaMethod("SetSpriteEx", SetSpriteEx),
			new LuaMethod("SetSpriteAtlasEx", SetSpriteAtlasEx),
			new LuaMethod("SetDisplayIconStatusEx", SetDisplayIconStatusEx),
			new LuaMethod("SetNumEx", SetNumEx),
			new LuaMethod("GetTransFormEx", GetTransFormEx),
			new LuaMethod("GetTextEx", GetTextEx),
			new LuaMethod("GetComponentInChildrenEx", GetComponentInChildrenEx),
			new LuaMethod("SetButtonScaleEnableEx", SetButtonScaleEnableEx),
			new LuaMethod("SetTransparentTextureEx", SetTransparentTextureEx),
			new LuaMethod("SetTextureEx", SetTextureEx),
			new LuaMethod("GetTextureEx", GetTextureEx),
			new LuaMethod("SetOnFinishedEx", SetOnFinishedEx),
			new LuaMethod("RemoveOnFinishedEx", RemoveOnFinishedEx),
			new LuaMethod("SetTextEx__UILabel_Object", SetTextEx__UILabel_Object),
			new LuaMethod("SetTextEx__UILabel_Object_Color", SetTextEx__UILabel_Object_Color),
			new LuaMethod("SetTextEx__GameObject_Object", SetTextEx__GameObject_Object),
			new LuaMethod("SetTextEx__UIButton_Object", SetTextEx__UIButton_Object),
			new LuaMethod("SetTextEx__UIInput_Object", SetTextEx__UIInput_Object),
			new LuaMethod("SetActiveByModuleEx__Component_ModuleName", SetActiveByModuleEx__Component_ModuleName),
			new LuaMethod("SetActiveByModuleEx__GameObject_ModuleName", SetActiveByModuleEx__GameObject_ModuleName),
			new LuaMethod("GetActiveSelfEx__Component", GetActiveSelfEx__Component),
			new LuaMethod("GetActiveSelfEx__UIWidget", GetActiveSelfEx__UIWidget),
			new LuaMethod("SetEnabledEx__Collider_Boolean", SetEnabledEx__Collider_Boolean),
			new LuaMethod("SetEnabledEx__UITweener_Boolean", SetEnabledEx__UITweener_Boolean),
			new LuaMethod("SetEnabledEx__UIWidget_Boolean", SetEnabledEx__UIWidget_Boolean),
			new LuaMethod("SetButtonEnabledEx__GameObject_Boolean", SetButtonEnabledEx__GameObject_Boolean),
			new LuaMethod("SetButtonEnabledEx__Collider_Boolean", SetButtonEnabledEx__Collider_Boolean),
			new LuaMethod("SetEnabledEx__UIButton_Boolean", SetEnabledEx__UIButton_Boolean),
			new LuaMethod("SetEnabledEx__UIImageButton_Boolean", SetEnabledEx__UIImageButton_Boolean),
			new LuaMethod("SetSpriteEx__UISprite_String", SetSpriteEx__UISprite_String),
			new LuaMethod("SetSpriteEx__UISprite_String_String", SetSpriteEx__UISprite_String_String),
			new LuaMethod("GetTransFormEx__GameObject", GetTransFormEx__GameObject),
			new LuaMethod("GetTransFormEx__Component", GetTransFormEx__Component),
			new LuaMethod("GetTransFormEx__GameObjectArray_Int32", GetTransFormEx__GameObjectArray_Int32),
			new LuaMethod("GetTransFormEx__ComponentArray_Int32", GetTransFormEx__ComponentArray_Int32),
			new LuaMethod("SetButtonScaleEnableEx__GameObject_Boolean", SetButtonScaleEnableEx__GameObject_Boolean),
			new LuaMethod("SetButtonScaleEnableEx__Collider_Boolean", SetButtonScaleEnableEx__Collider_Boolean),
			new LuaMethod("New", _CreateEvdeDor_UIExtension),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Lua scripts use this name, not the C# namespace. Each dispatcher's error message repeats
		// it, so renaming the library means changing those strings as well.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIExtension", regs);
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua code calls through a LuaCSFunction
	/// pointer, which ahead-of-time compiled platforms require. Every callback below carries it for
	/// the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIExtension(IntPtr L)
	{
		// Bound as New, so a Lua call to FF.Unity.UIExtension.New always ends in this error. The
		// library offers only static functions.
		LuaDLL.luaL_error(L, "FF.Unity.UIExtension class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type held in classType and returns 1, the number of values it leaves
		// on the Lua stack for the caller.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextEx__UILabel_Object(IntPtr L)
	{
		// The count check comes first, so a call with any argument count other than 2 is rejected
		// before any stack slot is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Position 1 is read through GetUnityObject with UILabel as the expected type. The cast
		// then treats the returned object as a UILabel.
		UILabel arg0 = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
		// GetVarObject reads the second value without a fixed type. Numbers, strings and objects
		// all reach the System.Object parameter, and SetTextEx decides what to do with them.
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1);
		// Returns 0 because the setter leaves no result for Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextEx(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, and together with CheckTypes it
		// chooses the overload. Branches are tried in order, and the first match wins.
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes tests the values from position 1 onward against the listed types. With 2
		// arguments, UIButton, UIInput, GameObject and UILabel are tried in that order. A
		// 2-argument call whose first value fits none of them falls through to the error, because
		// the 3-argument branch never sees it.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIButton), typeof(System.Object)))
		{
			// GetLuaObject is called without an expected type here; it relies on the CheckTypes
			// test above having already matched one.
			UIButton arg0 = (UIButton)LuaScriptMgr.GetLuaObject(L, 1);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIInput), typeof(System.Object)))
		{
			UIInput arg0 = (UIInput)LuaScriptMgr.GetLuaObject(L, 1);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Object)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UILabel), typeof(System.Object)))
		{
			// UILabel is tested last among the 2-argument forms, so any value that passed an
			// earlier test never reaches this branch.
			UILabel arg0 = (UILabel)LuaScriptMgr.GetLuaObject(L, 1);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			// Every 3-argument call lands here with no CheckTypes guard. The UILabel type given to
			// GetUnityObject and the GetColor read are the only checks on its values. Example:
			// SetTextEx(label, "hi", color) reaches this branch, while SetTextEx(label, "hi") was
			// taken by the UILabel test above.
			UILabel arg0 = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			UnityEngine.Color arg2 = LuaScriptMgr.GetColor(L, 3);
			CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Reached for counts other than 2 or 3, and for 2-argument calls whose first value
			// matched no listed type. luaL_error raises a Lua error that carries this message.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIExtension.SetTextEx");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLocalTextEx(IntPtr L)
	{
		// Takes a label and an untyped value, like SetTextEx, but forwards to SetLocalTextEx. That
		// method has a single C# form, so no dispatcher is needed.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UILabel arg0 = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.Unity.UIExtension.SetLocalTextEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLocalTextWithShadow(IntPtr L)
	{
		// Has the same argument shape as SetLocalTextEx; only the UIExtension method it calls
		// differs.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UILabel arg0 = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.Unity.UIExtension.SetLocalTextWithShadow(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextEx__UILabel_Object_Color(IntPtr L)
	{
		// Direct route to the label-plus-colour overload. GetColor reads the Lua value at position
		// 3 into a UnityEngine.Color.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UILabel arg0 = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		UnityEngine.Color arg2 = LuaScriptMgr.GetColor(L, 3);
		CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextEx__GameObject_Object(IntPtr L)
	{
		// This suffixed form and the UIButton and UIInput forms below reach the same overloads as
		// the dispatcher's branches but skip CheckTypes. A wrong value at position 1 is therefore
		// met only by the typed GetUnityObject read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextEx__UIButton_Object(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIButton arg0 = (UIButton)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIButton));
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextEx__UIInput_Object(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIInput arg0 = (UIInput)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIInput));
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.Unity.UIExtension.SetTextEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDefaultTextEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes the same two arguments as the text setters but calls SetDefaultTextEx on an input;
		// position 2 stays untyped.
		UIInput arg0 = (UIInput)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIInput));
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.Unity.UIExtension.SetDefaultTextEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSliderStepEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UISlider arg0 = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
		// The Lua number is cast to int, which truncates toward zero. For example, 4.9 becomes 4
		// and -1.5 becomes -1, so any fraction is lost before UIExtension sees the step.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UIExtension.SetSliderStepEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStatusEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The second argument is passed as a plain int, truncated the same way, and its meaning is
		// left to SetStatusEx.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UIExtension.SetStatusEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSliderValueEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UISlider arg0 = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
		// Lua numbers arrive as double and are narrowed to float here. A value such as 0.1
		// therefore reaches the slider as the nearest float.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UIExtension.SetSliderValueEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSliderTweenValueEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UISlider arg0 = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
		// Both numbers are narrowed to float in stack order. Position 2 becomes the second C#
		// argument and position 3 the third, so swapping them in Lua swaps their roles.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Unity.UIExtension.SetSliderTweenValueEx(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActiveByModuleEx__Component_ModuleName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		// The enum is read as a number and cast. A fraction is truncated first, so 3.7 arrives as
		// value 3, and the cast does not check that the result names a defined ModuleName member.
		CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UIExtension.SetActiveByModuleEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActiveByModuleEx(IntPtr L)
	{
		// Two forms share this name. GameObject is tried before Component, and the first matching
		// branch wins.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(CALTAVIA.ModuleName)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			// CheckTypes accepted the ModuleName slot, but the value is still read with GetNumber.
			// Lua therefore passes the enum's numeric value.
			CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Unity.UIExtension.SetActiveByModuleEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(CALTAVIA.ModuleName)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Unity.UIExtension.SetActiveByModuleEx(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised for any count other than 2, and for a first value that is neither a
			// GameObject nor a Component.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIExtension.SetActiveByModuleEx");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActiveByModuleEx__GameObject_ModuleName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Skips the type tests and goes straight to the GameObject overload.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.ModuleName arg1 = (CALTAVIA.ModuleName)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UIExtension.SetActiveByModuleEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActiveSelfEx__Component(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		// The C# bool is pushed as a Lua boolean, and returning 1 tells Lua that one result is
		// waiting.
		System.Boolean o = CALTAVIA.Unity.UIExtension.GetActiveSelfEx(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActiveSelfEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// UIWidget is tested before Component. Because the first match wins, moving the Component
		// test up would send any value that passes both tests to the Component overload.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIWidget)))
		{
			UIWidget arg0 = (UIWidget)LuaScriptMgr.GetLuaObject(L, 1);
			System.Boolean o = CALTAVIA.Unity.UIExtension.GetActiveSelfEx(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			System.Boolean o = CALTAVIA.Unity.UIExtension.GetActiveSelfEx(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Raised for any count other than 1, or for a value that is neither a UIWidget nor a
			// Component.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIExtension.GetActiveSelfEx");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActiveSelfEx__UIWidget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIWidget arg0 = (UIWidget)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIWidget));
		System.Boolean o = CALTAVIA.Unity.UIExtension.GetActiveSelfEx(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnabledEx__Collider_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		// GetBoolean is the typed read used by the suffixed wrappers. The dispatchers instead use
		// lua_toboolean after CheckTypes has matched bool.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnabledEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Five overloads share this name. UIButton and UIImageButton are tested before UIWidget,
		// and UIWidget before Collider and UITweener. Moving a test up would capture any value
		// that also passes a test meant for a later branch.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIButton), typeof(bool)))
		{
			UIButton arg0 = (UIButton)LuaScriptMgr.GetLuaObject(L, 1);
			// lua_toboolean treats every Lua value except false and nil as true. Here CheckTypes
			// has already required bool at position 2.
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIImageButton), typeof(bool)))
		{
			UIImageButton arg0 = (UIImageButton)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIWidget), typeof(bool)))
		{
			UIWidget arg0 = (UIWidget)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Collider), typeof(bool)))
		{
			UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UITweener), typeof(bool)))
		{
			UITweener arg0 = (UITweener)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised when the count is not 2 or when position 1 matches none of the five types.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIExtension.SetEnabledEx");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnabledEx__UITweener_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UITweener arg0 = (UITweener)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITweener));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnabledEx__UIWidget_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIWidget arg0 = (UIWidget)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIWidget));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonLabelEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// SetButtonLabelEx takes a Collider, not a label component, plus a Lua string, and it has
		// a single C# form.
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Unity.UIExtension.SetButtonLabelEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonEnabledEx__GameObject_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIExtension.SetButtonEnabledEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonEnabledEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Collider is tested before GameObject, and each leads to its own SetButtonEnabledEx
		// overload.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Collider), typeof(bool)))
		{
			UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIExtension.SetButtonEnabledEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(bool)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIExtension.SetButtonEnabledEx(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIExtension.SetButtonEnabledEx");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonEnabledEx__Collider_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIExtension.SetButtonEnabledEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnabledEx__UIButton_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIButton arg0 = (UIButton)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIButton));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnabledEx__UIImageButton_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIImageButton arg0 = (UIImageButton)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIImageButton));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIExtension.SetEnabledEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextureUIUnifiedIconEx(IntPtr L)
	{
		// Exactly four arguments: the texture widget, two strings, and a callback slot for an
		// action that takes two Texture2D values.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UITexture arg0 = (UITexture)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITexture));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		// Starts as null; one of the two branches below fills it.
		Action<UnityEngine.Texture2D, UnityEngine.Texture2D> arg3 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

		// A value that is not a Lua function is read as a .NET delegate of this exact Action type,
		// so a delegate already held on the C# side can be passed through Lua.
		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			arg3 = (Action<UnityEngine.Texture2D, UnityEngine.Texture2D>)LuaScriptMgr.GetNetObject(L, 4, typeof(Action<UnityEngine.Texture2D, UnityEngine.Texture2D>));
		}
		else
		{
			// A Lua function is wrapped in a closure so UIExtension can invoke it as an ordinary
			// Action. The closure keeps func and the state L, so whenever it fires, even after
			// this call has returned, it runs against that same Lua state.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg3 = (param0, param1) =>
			{
				// BeginPCall records the stack top. The two textures are then pushed, PCall runs
				// the function with those 2 arguments, and EndPCall is given the recorded top so
				// it can restore the stack.
				int top = func.BeginPCall();
				// The cast to UnityEngine.Object selects the Push form for Unity objects, and both
				// textures go through it.
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				LuaScriptMgr.Push(L, (UnityEngine.Object)param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		// Returns 0; any result reaches Lua only through the callback.
		CALTAVIA.Unity.UIExtension.SetTextureUIUnifiedIconEx(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpriteEx__UISprite_String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UISprite arg0 = (UISprite)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Unity.UIExtension.SetSpriteEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpriteEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Chooses by count alone, with no CheckTypes. Two arguments give a sprite and one string,
		// and three give a sprite and two strings. The typed reads are the only check on the
		// values.
		if (count == 2)
		{
			UISprite arg0 = (UISprite)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite));
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			CALTAVIA.Unity.UIExtension.SetSpriteEx(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			UISprite arg0 = (UISprite)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite));
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			string arg2 = LuaScriptMgr.GetLuaString(L, 3);
			CALTAVIA.Unity.UIExtension.SetSpriteEx(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Raised for any count other than 2 or 3.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIExtension.SetSpriteEx");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpriteEx__UISprite_String_String(IntPtr L)
	{
		// Direct route to the three-argument form; the strings keep their Lua order as the second
		// and third C# arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UISprite arg0 = (UISprite)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Unity.UIExtension.SetSpriteEx(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpriteAtlasEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UISprite arg0 = (UISprite)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite));
		// Both positions hold Unity objects, and the atlas at position 2 is read with its own
		// expected type.
		UIAtlas arg1 = (UIAtlas)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIAtlas));
		CALTAVIA.Unity.UIExtension.SetSpriteAtlasEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDisplayIconStatusEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIWidget arg0 = (UIWidget)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIWidget));
		// DisplayIconStatus arrives as a number and is cast to the enum with no check that the
		// value is a defined member.
		CALTAVIA.Game.DisplayIconStatus arg1 = (CALTAVIA.Game.DisplayIconStatus)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UIExtension.SetDisplayIconStatusEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNumEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UINewIndicator arg0 = (CALTAVIA.Game.UINewIndicator)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UINewIndicator));
		// The count is truncated toward zero, so 2.5 is passed as 2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UIExtension.SetNumEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTransFormEx__GameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.Transform o = CALTAVIA.Unity.UIExtension.GetTransFormEx(arg0);
		// The cast to UnityEngine.Object selects the Push form for Unity objects, so Lua receives
		// the Transform as an object reference.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTransFormEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Four forms share this name. With one argument, Component is tested before GameObject.
		// With two, Component[] is tested before GameObject[], each paired with an int index.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Transform o = CALTAVIA.Unity.UIExtension.GetTransFormEx(arg0);
			LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Transform o = CALTAVIA.Unity.UIExtension.GetTransFormEx(arg0);
			LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component[]), typeof(int)))
		{
			// GetArrayObject reads the Lua value at position 1 as an array of the given element
			// type.
			UnityEngine.Component[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Component>(L, 1);
			// The index is truncated to int, so 2.9 becomes 2. Whether it counts from 0 or 1 is up
			// to GetTransFormEx.
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			UnityEngine.Transform o = CALTAVIA.Unity.UIExtension.GetTransFormEx(arg0, arg1);
			LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject[]), typeof(int)))
		{
			UnityEngine.GameObject[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			UnityEngine.Transform o = CALTAVIA.Unity.UIExtension.GetTransFormEx(arg0, arg1);
			LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		else
		{
			// Raised for counts other than 1 or 2, or for values that match none of the four type
			// lists.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIExtension.GetTransFormEx");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTransFormEx__Component(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		UnityEngine.Transform o = CALTAVIA.Unity.UIExtension.GetTransFormEx(arg0);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTransFormEx__GameObjectArray_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Skips CheckTypes, so the typed array read and GetNumber are the only checks on the two
		// values.
		UnityEngine.GameObject[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Transform o = CALTAVIA.Unity.UIExtension.GetTransFormEx(arg0, arg1);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTransFormEx__ComponentArray_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Component>(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Transform o = CALTAVIA.Unity.UIExtension.GetTransFormEx(arg0, arg1);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTextEx(IntPtr L)
	{
		// Takes one label; the string returned by GetTextEx is pushed as a Lua string.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UILabel arg0 = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
		System.String o = CALTAVIA.Unity.UIExtension.GetTextEx(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentInChildrenEx(IntPtr L)
	{
		// Takes six arguments in a fixed order: the root object, the component type, two
		// ErrorBehaviour values and two flags.
		LuaScriptMgr.CheckArgsCount(L, 6);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetTypeObject reads a System.Type from position 2, such as one a Lua script obtained
		// from a GetClassType entry.
		System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 2);
		// Both ErrorBehaviour values arrive as numbers and are cast without a check for defined
		// members.
		CALTAVIA.ErrorBehaviour arg2 = (CALTAVIA.ErrorBehaviour)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.ErrorBehaviour arg3 = (CALTAVIA.ErrorBehaviour)LuaScriptMgr.GetNumber(L, 4);
		// Positions 5 and 6 become the last two C# parameters in the same order, so swapping them
		// in Lua swaps their roles.
		bool arg4 = LuaScriptMgr.GetBoolean(L, 5);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 6);
		UnityEngine.Component o = CALTAVIA.Unity.UIExtension.GetComponentInChildrenEx(arg0, arg1, arg2, arg3, arg4, arg5);
		// The component that is found is pushed as a Unity object, leaving one value for Lua.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonScaleEnableEx__GameObject_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIExtension.SetButtonScaleEnableEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonScaleEnableEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Collider is tested before GameObject; each leads to its own SetButtonScaleEnableEx
		// overload.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Collider), typeof(bool)))
		{
			UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIExtension.SetButtonScaleEnableEx(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(bool)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			CALTAVIA.Unity.UIExtension.SetButtonScaleEnableEx(arg0, arg1);
			return 0;
		}
		else
		{
			// Raised when the count is not 2 or when position 1 is neither a Collider nor a
			// GameObject.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Unity.UIExtension.SetButtonScaleEnableEx");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonScaleEnableEx__Collider_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Collider));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Unity.UIExtension.SetButtonScaleEnableEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTransparentTextureEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UITexture arg0 = (UITexture)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITexture));
		// The material at position 2 is read as a Unity object of type Material.
		UnityEngine.Material arg1 = (UnityEngine.Material)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Material));
		CALTAVIA.Unity.UIExtension.SetTransparentTextureEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextureEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UITexture arg0 = (UITexture)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITexture));
		// Unlike the icon loader, this takes a ready Texture object rather than strings and a
		// callback.
		UnityEngine.Texture arg1 = (UnityEngine.Texture)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Texture));
		CALTAVIA.Unity.UIExtension.SetTextureEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTextureEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UITexture arg0 = (UITexture)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITexture));
		UnityEngine.Texture o = CALTAVIA.Unity.UIExtension.GetTextureEx(arg0);
		// The texture returned by GetTextureEx is pushed as a Unity object.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnFinishedEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UITweener arg0 = (UITweener)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITweener));
		// The Lua function itself is handed to UIExtension rather than wrapped in a delegate, as
		// SetTextureUIUnifiedIconEx does. How and when it is called is left to SetOnFinishedEx.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Unity.UIExtension.SetOnFinishedEx(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveOnFinishedEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UITweener arg0 = (UITweener)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITweener));
		// Takes only the tweener; no function is passed to say what to remove.
		CALTAVIA.Unity.UIExtension.RemoveOnFinishedEx(arg0);
		return 0;
	}

	/// <summary>
	/// Read by GetClassType. It names the wrapped class CALTAVIA.Unity.UIExtension, not this
	/// wrapper.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.UIExtension);
}
