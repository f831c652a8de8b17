/*
 * Exposes Unique.TransformObject to Lua scripts through LuaScriptMgr. Register builds an array of
 * named C# callbacks and two field accessors, then hands them to RegisterLib under the name
 * "Unique.TransformObject". Every callback follows the same path: it reads the target from stack
 * slot 1, converts the remaining slots into C# values, calls the matching instance method, pushes
 * any result, and returns how many values it pushed. Plain names such as SetRotation choose an
 * overload by argument count, and by CheckTypes where two overloads take the same count. Names
 * with a double-underscore suffix bind exactly one overload and require an exact count. The static
 * classType field is shared state that only GetClassType reads.
 */
using System;
using Unique;
using LuaInterface;

public class Unique_TransformObjectWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script touches Unique.TransformObject. The name
	/// strings below are what Lua code calls, so renaming an entry changes the API that scripts see
	/// even though the C# callback stays the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Both plain and suffixed names are registered. Scripts can let the dispatcher choose, as
		// in SetPosition(v) or SetPosition(v, space). They can also call a fixed form such as
		// SetPosition__Vector3_Space, which skips the count and type dispatch and raises an
		// argument-count error on any mismatch.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("SetRootName", SetRootName),
			new LuaMethod("GetPosition", GetPosition),
			new LuaMethod("GetRotation", GetRotation),
			new LuaMethod("GetQuaternion", GetQuaternion),
			new LuaMethod("SetPosition", SetPosition),
			new LuaMethod("GetRight", GetRight),
			new LuaMethod("GetForward", GetForward),
			new LuaMethod("GetUp", GetUp),
			new LuaMethod("SetRotationH", SetRotationH),
			new LuaMethod("SetRotation", SetRotation),
			new LuaMethod("SetEulerAngles", SetEulerAngles),
			new LuaMethod("GetScale", GetScale),
			new LuaMethod("SetScale", SetScale),
			new LuaMethod("GetLocalToWorldMatrix", GetLocalToWorldMatrix),
			new LuaMethod("SetParent", SetParent),
			new LuaMethod("AttachChild", AttachChild),
			new LuaMethod("DetachChild", DetachChild),
			new LuaMethod("TranslateTo", TranslateTo),
			new LuaMethod("RotateTo", RotateTo),
			new LuaMethod("Tick", Tick),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("GetActive", GetActive),
			new LuaMethod("GetTransform", GetTransform),
			new LuaMethod("GetPosition__Space", GetPosition__Space),
			new LuaMethod("SetPosition__Vector3", SetPosition__Vector3),
			new LuaMethod("SetPosition__Vector3_Space", SetPosition__Vector3_Space),
			new LuaMethod("GetRotation__Space", GetRotation__Space),
			new LuaMethod("SetRotation__Vector3", SetRotation__Vector3),
			new LuaMethod("SetRotation__Vector3_Vector3", SetRotation__Vector3_Vector3),
			new LuaMethod("SetRotation__Quaternion_Space", SetRotation__Quaternion_Space),
			new LuaMethod("SetEulerAngles__Vector3", SetEulerAngles__Vector3),
			new LuaMethod("SetEulerAngles__Vector3_Space", SetEulerAngles__Vector3_Space),
			new LuaMethod("SetScale__Single", SetScale__Single),
			new LuaMethod("SetScale__Vector3", SetScale__Vector3),
			new LuaMethod("AttachChild__TransformObject", AttachChild__TransformObject),
			new LuaMethod("AttachChild__TransformObject_Vector3", AttachChild__TransformObject_Vector3),
			new LuaMethod("DetachChild__TransformObject", DetachChild__TransformObject),
			new LuaMethod("AttachChild__Transform", AttachChild__Transform),
			new LuaMethod("DetachChild__Transform", DetachChild__Transform),
			new LuaMethod("RotateTo__Vector3_Vector3_Single", RotateTo__Vector3_Vector3_Single),
			new LuaMethod("RotateTo__Quaternion_Single", RotateTo__Quaternion_Single),
			new LuaMethod("New", _CreateUnique_TransformObject),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field maps a name to a getter and a setter callback. IsDestroyed is given a null
		// setter, so scripts can read it but have no assignment path for it.
		LuaField[] fields = new LuaField[]{
			new LuaField("_UnityGameObject", get__UnityGameObject, set__UnityGameObject),
			new LuaField("IsDestroyed", get_IsDestroyed, null),
		};

		// The last argument, typeof(object), is the base type passed to RegisterLib. Both regs and
		// fields must be fully built before this call because they are passed as finished arrays.
		LuaScriptMgr.RegisterLib(L, "Unique.TransformObject", typeof(Unique.TransformObject), regs, fields, typeof(object));
	}

	/// <summary>
	/// Registered as New, so scripts call it without a self argument and the stack holds only the
	/// GameObject, which is why only a count of one is accepted. For New(go) the count is 1:
	/// GetUnityObject converts slot 1, the constructor wraps the GameObject, and the new object is
	/// pushed as the single result. New() or New(go, x) falls through to the error instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnique_TransformObject(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			Unique.TransformObject obj = new Unique.TransformObject(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// Any count other than one ends here. The message names the method as Lua sees it, so the
		// script author can tell which call was rejected.
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.New");
		return 0;
	}

	/// <summary>
	/// Pushes the Type held in the static classType field as its single result. It never reads the
	/// stack, so any arguments passed are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter that runs when a script reads obj._UnityGameObject. Slot 1 holds the wrapped object,
	/// and a nil target is reported through NilTargetError, with the field name, before the member
	/// is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__UnityGameObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "_UnityGameObject");

		LuaScriptMgr.Push(L, obj._UnityGameObject);
		return 1;
	}

	/// <summary>
	/// Read-only counterpart for IsDestroyed. It pushes the boolean exactly as the C# property
	/// reports it at the moment of the read; it caches nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDestroyed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsDestroyed");

		LuaScriptMgr.Push(L, obj.IsDestroyed);
		return 1;
	}

	/// <summary>
	/// Setter for _UnityGameObject. In a Lua field assignment the stack holds the object, the key
	/// and the new value, so the value is read from slot 3. Reading slot 2 would pick up the key
	/// string instead of the GameObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__UnityGameObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "_UnityGameObject");

		obj._UnityGameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Exact-count wrapper. obj:SetRootName(name) puts the object in slot 1 and the string in slot
	/// 2, so CheckArgsCount(L, 2) rejects a missing or extra argument before GetNetObjectSelf
	/// resolves the target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRootName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetRootName(arg0);
		return 0;
	}

	/// <summary>
	/// The result type depends on the argument count. With only the object, the parameterless
	/// overload returns a CALTAVIA.FFVector3, pushed with PushValue. With a Space as well, the
	/// overload returns a UnityEngine.Vector3, pushed with Push. So GetPosition() and
	/// GetPosition(space) hand scripts different kinds of value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPosition(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			CALTAVIA.FFVector3 ret = obj.GetPosition();
			LuaScriptMgr.PushValue(L, ret);
			return 1;
		}
		else if (count == 2)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			// Space arrives as a Lua number and is cast straight to the enum. In Unity's Space, 0
			// is World and 1 is Self, so GetPosition(1) asks for the Self variant. The number is
			// not range-checked here.
			UnityEngine.Space arg0 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Vector3 ret = obj.GetPosition(arg0);
			LuaScriptMgr.Push(L, ret);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.GetPosition");
		return 0;
	}

	/// <summary>
	/// Mirrors GetPosition. One slot yields a CALTAVIA.FFRotation1 via PushValue; two slots apply
	/// the same number-to-Space cast and yield a UnityEngine.Quaternion via Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRotation(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			CALTAVIA.FFRotation1 ret = obj.GetRotation();
			LuaScriptMgr.PushValue(L, ret);
			return 1;
		}
		else if (count == 2)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Space arg0 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Quaternion ret = obj.GetRotation(arg0);
			LuaScriptMgr.Push(L, ret);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.GetRotation");
		return 0;
	}

	/// <summary>
	/// Unlike GetRotation, this accepts only the object itself and always returns a
	/// UnityEngine.Quaternion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQuaternion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Quaternion o = obj.GetQuaternion();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Fixed form of the two-argument GetPosition branch. It returns the same Vector3, but fails on
	/// a wrong count instead of falling back to another overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPosition__Space(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Space arg0 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 o = obj.GetPosition(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition__Vector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.SetPosition(arg0);
		return 0;
	}

	/// <summary>
	/// Dispatches on count alone. Two slots call SetPosition(Vector3) and three call
	/// SetPosition(Vector3, Space). No CheckTypes runs first, so a value in slot 2 that is not a
	/// vector is left to GetVector3's conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.SetPosition(arg0);
			return 0;
		}
		else if (count == 3)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Space arg1 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 3);
			obj.SetPosition(arg0,arg1);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.SetPosition");
		return 0;
	}

	/// <summary>
	/// Fixed three-slot form. Slot 3 goes through the same unchecked number-to-Space cast as the
	/// dispatcher's three-slot branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition__Vector3_Space(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Space arg1 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 3);
		obj.SetPosition(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRotation__Space(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Space arg0 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Quaternion o = obj.GetRotation(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetRight and GetUp push a UnityEngine.Vector3 with Push, while GetForward pushes a
	/// CALTAVIA.FFVector3 with PushValue. The three direction getters therefore do not return the
	/// same kind of value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 o = obj.GetRight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetForward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		CALTAVIA.FFVector3 o = obj.GetForward();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 o = obj.GetUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards a single Vector3 to SetRotationH. No Space form or count-based variant is bound
	/// under this name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRotationH(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.SetRotationH(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRotation__Vector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.SetRotation(arg0);
		return 0;
	}

	/// <summary>
	/// A count of three is ambiguous because a Quaternion and a Vector3 both arrive as Lua tables,
	/// so slot 3 decides. A number (a Space) selects SetRotation(Quaternion, Space); a second table
	/// selects SetRotation(Vector3, Vector3). For obj:SetRotation(q, 0) the first CheckTypes
	/// matches. For obj:SetRotation(a, b) the first check fails on slot 3 and the second matches.
	/// Two slots always mean SetRotation(Vector3), with no type check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRotation(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.SetRotation(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.TransformObject), typeof(LuaInterface.LuaTable), typeof(UnityEngine.Space)))
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			// CheckTypes only confirmed that slot 2 is a table; GetQuaternion is what reads it as
			// a quaternion.
			UnityEngine.Quaternion arg0 = LuaScriptMgr.GetQuaternion(L, 2);
			UnityEngine.Space arg1 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 3);
			obj.SetRotation(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.TransformObject), typeof(LuaInterface.LuaTable), typeof(LuaInterface.LuaTable)))
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			obj.SetRotation(arg0,arg1);
			return 0;
		}
		
		// Reached for counts other than 2 or 3, or for a three-slot call whose third argument is
		// neither a number nor a table.
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.SetRotation");
		return 0;
	}

	/// <summary>
	/// Fixed form of the two-table branch. Because both slots are read as vectors here, no slot-3
	/// type test is needed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRotation__Vector3_Vector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		obj.SetRotation(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Fixed form of the Quaternion-plus-Space branch. Call it directly to avoid the dispatcher
	/// trying the table-table interpretation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRotation__Quaternion_Space(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Quaternion arg0 = LuaScriptMgr.GetQuaternion(L, 2);
		UnityEngine.Space arg1 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 3);
		obj.SetRotation(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEulerAngles__Vector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.SetEulerAngles(arg0);
		return 0;
	}

	/// <summary>
	/// Count-only dispatch, like SetPosition. Two slots call the single-Vector3 overload; three
	/// slots cast the number in slot 3 to a Space and pass it along.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEulerAngles(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.SetEulerAngles(arg0);
			return 0;
		}
		else if (count == 3)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Space arg1 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 3);
			obj.SetEulerAngles(arg0,arg1);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.SetEulerAngles");
		return 0;
	}

	/// <summary>
	/// Exact three-slot form of the Space branch above. It performs the same unchecked enum cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEulerAngles__Vector3_Space(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Space arg1 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 3);
		obj.SetEulerAngles(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Requires a Space and has no single-argument form. obj:GetScale() therefore fails the count
	/// check instead of defaulting to a space.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetScale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Space arg0 = (UnityEngine.Space)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 o = obj.GetScale(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScale__Single(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetScale(arg0);
		return 0;
	}

	/// <summary>
	/// Both branches take two slots, so CheckTypes separates them: a table in slot 2 is read as a
	/// Vector3, and a number as one float. The table test runs first. For obj:SetScale(2) it fails,
	/// and the float branch calls SetScale(2f); obj:SetScale(v) takes the first branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScale(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.TransformObject), typeof(LuaInterface.LuaTable)))
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.SetScale(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.TransformObject), typeof(float)))
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			// CheckTypes has already confirmed a number, so slot 2 is read directly with
			// lua_tonumber rather than through GetNumber. The double is then narrowed to float.
			float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
			obj.SetScale(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.SetScale");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScale__Vector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.SetScale(arg0);
		return 0;
	}

	/// <summary>
	/// The matrix is pushed with PushValue, like the CALTAVIA results, rather than with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLocalToWorldMatrix(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Matrix4x4 o = obj.GetLocalToWorldMatrix();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Both the Transform and the bool are required, and they are handed to SetParent unchanged and
	/// in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetParent(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Reads the child with GetNetObject and an explicit type, so a value in slot 2 that is not a
	/// Unique.TransformObject is rejected during conversion rather than by a dispatcher.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachChild__TransformObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		Unique.TransformObject arg0 = (Unique.TransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.TransformObject));
		obj.AttachChild(arg0);
		return 0;
	}

	/// <summary>
	/// Two-slot calls are split by CheckTypes on slot 2: a Unity Transform goes to
	/// AttachChild(Transform), and a Unique.TransformObject goes to AttachChild(TransformObject).
	/// Three slots skip the type checks and always mean a TransformObject plus a Vector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachChild(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.TransformObject), typeof(UnityEngine.Transform)))
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			// CheckTypes has already verified this slot, so the raw GetLuaObject result is cast
			// without a second conversion.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			obj.AttachChild(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.TransformObject), typeof(Unique.TransformObject)))
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			Unique.TransformObject arg0 = (Unique.TransformObject)LuaScriptMgr.GetLuaObject(L, 2);
			obj.AttachChild(arg0);
			return 0;
		}
		else if (count == 3)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			Unique.TransformObject arg0 = (Unique.TransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.TransformObject));
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			obj.AttachChild(arg0,arg1);
			return 0;
		}
		
		// Reached for counts other than 2 or 3, or for a two-slot call whose second argument is
		// neither kind of transform.
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.AttachChild");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachChild__TransformObject_Vector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		Unique.TransformObject arg0 = (Unique.TransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.TransformObject));
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		obj.AttachChild(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DetachChild__TransformObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		Unique.TransformObject arg0 = (Unique.TransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.TransformObject));
		obj.DetachChild(arg0);
		return 0;
	}

	/// <summary>
	/// Uses the same two-way CheckTypes split as AttachChild but has no three-slot branch, because
	/// DetachChild takes no offset vector.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DetachChild(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.TransformObject), typeof(UnityEngine.Transform)))
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			obj.DetachChild(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Unique.TransformObject), typeof(Unique.TransformObject)))
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			Unique.TransformObject arg0 = (Unique.TransformObject)LuaScriptMgr.GetLuaObject(L, 2);
			obj.DetachChild(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.DetachChild");
		return 0;
	}

	/// <summary>
	/// Suffixed form of the Transform branch. GetUnityObject converts slot 2 to a Transform and
	/// rejects other values during conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachChild__Transform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.AttachChild(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DetachChild__Transform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.DetachChild(arg0);
		return 0;
	}

	/// <summary>
	/// Accepts only three slots: a target Vector3 and one number. The Lua number is narrowed from
	/// double to float before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TranslateTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.TranslateTo(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RotateTo__Vector3_Vector3_Single(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.RotateTo(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Count alone picks the overload. Three slots mean a Quaternion target plus a float; four mean
	/// two Vector3 values plus a float. A three-slot call always reads slot 2 as a Quaternion, so a
	/// single Vector3 with one float is not a supported form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RotateTo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Quaternion arg0 = LuaScriptMgr.GetQuaternion(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			obj.RotateTo(arg0,arg1);
			return 0;
		}
		else if (count == 4)
		{
			Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			obj.RotateTo(arg0,arg1,arg2);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Unique.TransformObject.RotateTo");
		return 0;
	}

	/// <summary>
	/// Fixed three-slot form of the quaternion path. It converts slot 2 with GetQuaternion and
	/// narrows slot 3 to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RotateTo__Quaternion_Single(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Quaternion arg0 = LuaScriptMgr.GetQuaternion(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.RotateTo(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Passes a single float to Tick. The binding itself schedules nothing, so how often Tick runs
	/// depends entirely on the Lua caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Tick(arg0);
		return 0;
	}

	/// <summary>
	/// Calls Destroy with only the object on the stack. Nothing here removes the object from Lua,
	/// so scripts still hold the reference afterwards.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		obj.Destroy();
		return 0;
	}

	/// <summary>
	/// Converts slot 2 with GetBoolean and requires exactly the object plus that flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetActive(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the C# bool back as a Lua boolean, which is the counterpart of SetActive's argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		bool o = obj.GetActive();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the underlying Unity Transform. Scripts can pass it back to SetParent, or to the
	/// Transform branches of AttachChild and DetachChild.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.TransformObject obj = (Unique.TransformObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.TransformObject");
		UnityEngine.Transform o = obj.GetTransform();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static state shared by every GetClassType call. It is set once by the static initializer and
	/// never reassigned in this class.
	/// </summary>
	static Type classType = typeof(Unique.TransformObject);
}
