/*
 * Exposes ResourceGameObject to Lua. Register builds a method table and a field table of static
 * callbacks and passes both to LuaScriptMgr.RegisterLib under "Unique.ResourceGameObject", with
 * TransformObject as the base type. Each callback reads its arguments from the Lua stack of L,
 * converts them to .NET values, calls the matching member of the wrapped object, and returns the
 * number of results it pushed back. Instance methods take the object in stack slot 1, so Lua calls
 * them with colon syntax. Field setters read the new value from slot 3, after the object and the
 * key.
 */
using System;
using LuaInterface;

public class Unique_ResourceGameObjectWrap
{
	/// <summary>
	/// Cached Type that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(Unique.ResourceGameObject);

	public static void Register(IntPtr L)
	{
		// Lua-visible names map to callbacks here. Load, Load__String_PrefabQuality and
		// Load__GameObject all end in ResourceGameObject.Load: the first picks an overload by
		// argument count, and the other two each fix one overload. "New" maps to the constructor
		// wrapper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("PlaySFX", PlaySFX),
			new LuaMethod("StopSFX", StopSFX),
			new LuaMethod("SetSFXRTPCValue", SetSFXRTPCValue),
			new LuaMethod("Load", Load),
			new LuaMethod("LoadWithoutCreatePool", LoadWithoutCreatePool),
			new LuaMethod("Unload", Unload),
			new LuaMethod("SetResourceGameObjectActive", SetResourceGameObjectActive),
			new LuaMethod("IsResourceGameObjectActive", IsResourceGameObjectActive),
			new LuaMethod("GetChildTransform", GetChildTransform),
			new LuaMethod("SetLayer", SetLayer),
			new LuaMethod("GetLayer", GetLayer),
			new LuaMethod("ResetLayer", ResetLayer),
			new LuaMethod("Load__String_PrefabQuality", Load__String_PrefabQuality),
			new LuaMethod("Load__GameObject", Load__GameObject),
			new LuaMethod("New", _CreateUnique_ResourceGameObject),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Fields with a null setter are read-only from Lua. OnPostProcess is static on
		// ResourceGameObject, so its getter and setter never read the object slot.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnPostProcess", get_OnPostProcess, set_OnPostProcess),
			new LuaField("Tag", get_Tag, set_Tag),
			new LuaField("Bundle", get_Bundle, set_Bundle),
			new LuaField("IsLoaded", get_IsLoaded, null),
			new LuaField("IsLoading", get_IsLoading, null),
			new LuaField("BundleLoadOperation", get_BundleLoadOperation, null),
		};

		LuaScriptMgr.RegisterLib(L, "Unique.ResourceGameObject", typeof(Unique.ResourceGameObject), regs, fields, typeof(Unique.TransformObject));
	}

	/// <summary>
	/// Backs Lua's New and accepts exactly one argument, the tag. Any other count raises a Lua
	/// error through luaL_error, which does not return normally, so the trailing return 0 gives Lua
	/// no value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateUnique_ResourceGameObject(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The tag arrives as a Lua number and is truncated to int before the enum cast, e.g.
			// New(3.9) builds the object with tag 3.
			Unique.ResourceGameObjectTag tag = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 1);
			Unique.ResourceGameObject obj = new Unique.ResourceGameObject(tag);
			LuaScriptMgr.PushObject(L,obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Unique.ResourceGameObject.New");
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
	static int get_OnPostProcess(IntPtr L)
	{
		LuaScriptMgr.Push(L, (System.Delegate)Unique.ResourceGameObject.OnPostProcess);
		return 1;
	}

	/// <summary>
	/// Enums cross to Lua as integers, so the tag is pushed as its int value; set_Tag applies the
	/// reverse cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Tag(IntPtr L)
	{
		// Field getters get the object from slot 1, and NilTargetError reports a nil target by the
		// field's name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Tag");
		LuaScriptMgr.Push(L, (int)obj.Tag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Bundle");
		LuaScriptMgr.Push(L, obj.Bundle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLoaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsLoaded");
		LuaScriptMgr.Push(L, obj.IsLoaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLoading(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsLoading");
		LuaScriptMgr.Push(L, obj.IsLoading);
		return 1;
	}

	/// <summary>
	/// PushObject hands Lua the load operation as an object reference, the same call New uses for
	/// the new instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BundleLoadOperation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BundleLoadOperation");
		LuaScriptMgr.PushObject(L, obj.BundleLoadOperation);
		return 1;
	}

	/// <summary>
	/// The value in slot 3 replaces the static handler shared by every instance. A value that is
	/// not a Lua function is converted back to an Action&lt;ResourceGameObject&gt;, which covers a
	/// delegate read earlier through get_OnPostProcess. A Lua function is wrapped in a new Action
	/// instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPostProcess(IntPtr L)
	{
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 Unique.ResourceGameObject.OnPostProcess = (System.Action<Unique.ResourceGameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<Unique.ResourceGameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper saves the stack top, pushes the ResourceGameObject as the only argument,
			// calls the Lua function in protected mode with one argument, and restores the stack.
			// It uses the L captured when the setter ran.
			Unique.ResourceGameObject.OnPostProcess = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Tag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Tag");
		// Truncated to int before the enum cast, e.g. 2.0 becomes tag 2.
		obj.Tag = (Unique.ResourceGameObjectTag)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Bundle");
		obj.Bundle = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// The count check expects only the object; GetNetObjectSelf fetches slot 1 as the named type
	/// before Destroy runs on it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		obj.Destroy();
		return 0;
	}

	/// <summary>
	/// Takes the object and an effect name from slot 2 and returns the bool from PlaySFX to Lua as
	/// one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySFX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		string sfxName = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.PlaySFX(sfxName);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopSFX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		obj.StopSFX();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSFXRTPCValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		// The Lua number is read as a double and passed on unchanged.
		double value = (double)LuaScriptMgr.GetNumber(L, 2);
		obj.SetSFXRTPCValue(value);
		return 0;
	}

	/// <summary>
	/// Fixed-overload entry for Load by asset name and quality, so Lua can skip the count dispatch.
	/// It needs three stack slots including the object. Quality is cast through int to the enum,
	/// e.g. 1.0 becomes quality value 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load__String_PrefabQuality(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		string assetName = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.PrefabQuality quality = (CALTAVIA.PrefabQuality)(int)LuaScriptMgr.GetNumber(L, 3);
		obj.Load(assetName, quality);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		// The stack size counts the object too: 2 means obj:Load(gameObject), and 3 means
		// obj:Load(name, quality). For example obj:Load("a", 1) gives a count of 3 and takes the
		// name path. Any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
			// GetUnityObject reads slot 2 as a GameObject.
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.Load(go);
			return 0;
		}
		else if (count == 3)
		{
			Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
			string assetName = LuaScriptMgr.GetLuaString(L, 2);
			CALTAVIA.PrefabQuality quality = (CALTAVIA.PrefabQuality)(int)LuaScriptMgr.GetNumber(L, 3);
			obj.Load(assetName, quality);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Unique.ResourceGameObject.Load");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadWithoutCreatePool(IntPtr L)
	{
		// Passes on the bundle name from slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		string abName = LuaScriptMgr.GetLuaString(L, 2);
		obj.LoadWithoutCreatePool(abName);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load__GameObject(IntPtr L)
	{
		// Fixed-overload entry for Load with a GameObject, the same path as Load with two stack
		// slots.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.Load(go);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unload(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		obj.Unload();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetResourceGameObjectActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		// Slot 2 is read as a Lua boolean and passed straight to SetResourceGameObjectActive.
		bool isActive = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetResourceGameObjectActive(isActive);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsResourceGameObjectActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		bool o = obj.IsResourceGameObjectActive();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChildTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		string childName = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform o = obj.GetChildTransform(childName);
		// The Transform is upcast to UnityEngine.Object so that Push takes its Unity-object
		// overload. Lua gets whatever GetChildTransform returns for the name.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		// The layer number is truncated to int, e.g. 8.5 becomes 8.
		int layer = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetLayer(layer);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		// The layer is pushed as a Lua number.
		int o = obj.GetLayer();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetLayer(IntPtr L)
	{
		// Takes no value from Lua, only the object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.ResourceGameObject obj = (Unique.ResourceGameObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.ResourceGameObject");
		obj.ResetLayer();
		return 0;
	}
}
