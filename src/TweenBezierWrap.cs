/*
 * Exposes the TweenBezier MonoBehaviour to Lua as a table named TweenBezier, following the same
 * pattern as the alpha wrapper. Register lists the instance methods and the time, controlPoints
 * and controlTransforms accessors, and each callback unpacks the Lua stack, forwards the call to
 * the component and pushes what it returns. Instance methods check the total argument count,
 * including self, then take the component itself from slot 1 via GetUnityObjectSelf. Control
 * points can be supplied either as Vector3 positions or as Transforms, and the list-valued fields
 * cross between Lua and C# as whole lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

public class TweenBezierWrap
{
	public static void Register(IntPtr L)
	{
		// The 'New' entry raises a Lua error instead of constructing anything, so scripts use
		// components obtained elsewhere. 'GetClassType' pushes the cached System.Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsMoving", IsMoving),
			new LuaMethod("IsBezier", IsBezier),
			new LuaMethod("AddControlPoint", AddControlPoint),
			new LuaMethod("AddControlTransform", AddControlTransform),
			new LuaMethod("AddControlVector3", AddControlVector3),
			new LuaMethod("ClearControlTransform", ClearControlTransform),
			new LuaMethod("ClearControlVector3", ClearControlVector3),
			new LuaMethod("SetControlPoints", SetControlPoints),
			new LuaMethod("StartTween", StartTween),
			new LuaMethod("IsFinished", IsFinished),
			new LuaMethod("MoveStep", MoveStep),
			new LuaMethod("GetCurveLength", GetCurveLength),
			new LuaMethod("New", _CreateTweenBezier),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("time", get_time, set_time),
			new LuaField("controlPoints", get_controlPoints, set_controlPoints),
			new LuaField("controlTransforms", get_controlTransforms, set_controlTransforms),
		};

		// MonoBehaviour is passed as the parent type here, where the alpha wrapper passes
		// UITweener.
		LuaScriptMgr.RegisterLib(L, "TweenBezier", typeof(TweenBezier), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTweenBezier(IntPtr L)
	{
		LuaDLL.luaL_error(L, "TweenBezier class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(TweenBezier);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenBezier obj = (TweenBezier)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "time");
		LuaScriptMgr.Push(L, obj.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_controlPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenBezier obj = (TweenBezier)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "controlPoints");
		// PushList hands the whole controlPoints list to Lua, so the script receives the list in
		// one value.
		LuaScriptMgr.PushList(L, obj.controlPoints);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_controlTransforms(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenBezier obj = (TweenBezier)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "controlTransforms");
		LuaScriptMgr.PushList(L, obj.controlTransforms);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenBezier obj = (TweenBezier)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "time");
		obj.time = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_controlPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenBezier obj = (TweenBezier)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "controlPoints");
		// This replaces the component's entire list with the List<Vector3> read from slot 3,
		// rather than editing the existing list in place.
		obj.controlPoints = (List<Vector3>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<Vector3>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_controlTransforms(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TweenBezier obj = (TweenBezier)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "controlTransforms");
		obj.controlTransforms = (List<Transform>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<Transform>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMoving(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		// The query methods IsMoving, IsBezier and IsFinished each push their bool as the one
		// result and return 1.
		bool o = obj.IsMoving();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsBezier(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		bool o = obj.IsBezier();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddControlPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		// AddControlPoint and AddControlVector3 both take a Vector3 from slot 2; which list each
		// one fills is decided inside TweenBezier.
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.AddControlPoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddControlTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		// Slot 2 is read as a Transform through GetUnityObject, and the explicit cast throws if an
		// object of another type comes back.
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		obj.AddControlTransform(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddControlVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.AddControlVector3(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearControlTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		obj.ClearControlTransform();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearControlVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		obj.ClearControlVector3();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetControlPoints(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		// Any IEnumerable<Vector3> is accepted from slot 2, so a List<Vector3> read from the
		// controlPoints field can be passed straight back.
		IEnumerable<Vector3> arg0 = (IEnumerable<Vector3>)LuaScriptMgr.GetNetObject(L, 2, typeof(IEnumerable<Vector3>));
		obj.SetControlPoints(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartTween(IntPtr L)
	{
		// Five slots are required: the component, two numbers narrowed to float and two booleans,
		// passed to StartTween in that order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.StartTween(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		bool o = obj.IsFinished();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// The number in slot 2 is narrowed to float, and the Vector3 returned by MoveStep is
		// pushed as the single result.
		Vector3 o = obj.MoveStep(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurveLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TweenBezier obj = (TweenBezier)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TweenBezier");
		// The cast truncates the Lua number toward zero before GetCurveLength sees it, so 2.9
		// becomes 2 and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float o = obj.GetCurveLength(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// As in the alpha wrapper, 'as Object' maps non-Unity values to null, so comparing two
		// plain Lua values yields true. Under Unity's == operator, a destroyed component equals
		// null.
		Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as Object;
		Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
