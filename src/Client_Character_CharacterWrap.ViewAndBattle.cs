/*
 * Exposes the battle, skill, view, bone and transform operations of Client.Character.Character to
 * Lua scripts as static callbacks of the LuaCSFunction shape. A Lua call puts the character object
 * at stack index 1 and its arguments after it. Each wrapper checks the stack size, converts the
 * values to C# types through LuaScriptMgr, calls the matching character method, and pushes any
 * result back. The int each wrapper returns tells Lua how many results were pushed: 0 for void
 * methods, 1 when a value comes back. GetCharacter is the one wrapper here that calls a static
 * method and takes an id instead of an object, and TweenRotationToTarget chooses between two
 * overloads by counting stack values.
 */
using System;
using LuaInterface;


public partial class Client_Character_CharacterWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks this static method so it can be handed to native Lua as a function
	/// pointer under ahead-of-time compilation. The method takes only the character, so the stack
	/// must hold exactly one value, and an extra argument from Lua fails the count check instead of
	/// being ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CastHealSkill(IntPtr L)
	{
		// In Lua the colon form obj:CastHealSkill() supplies the object as this single value. The
		// dot form with no arguments gives a count of 0 and fails here.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Index 1 is the receiver. The type name string names the class the Lua-side object is
		// expected to be.
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.CastHealSkill();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActiveSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// A single array result, so the wrapper reports exactly one return value.
		int[] o = obj.GetActiveSkills();
		// PushArray sends the whole int array back as one Lua value, which matches the count of 1
		// returned below.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActiveSkillAIConfs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Config objects go back the same way as the skill ids above: one pushed array, one
		// result.
		CALTAVIA.ConfSkillAI[] o = obj.GetActiveSkillAIConfs();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTransSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ClearTransSkills();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipTransSkills(IntPtr L)
	{
		// Six stack values are expected: the character, three int arrays at indices 2 to 4, and
		// two plain numbers at 5 and 6.
		LuaScriptMgr.CheckArgsCount(L, 6);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Each array argument is read from its own stack slot, in the order the character method
		// takes them.
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		int[] arg2 = LuaScriptMgr.GetArrayNumber<int>(L, 4);
		// Lua numbers arrive as doubles, and the cast truncates toward zero, so 2.9 becomes 2 and
		// -1.5 becomes -1, with no rounding or range check.
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		// The five converted values are passed in stack order, so swapping slots on the Lua side
		// swaps them here too.
		obj.EquipTransSkills(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearChangedSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ClearChangedSkills();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipChangedSkills(IntPtr L)
	{
		// This is the same layout as EquipTransSkills without the two trailing numbers: the
		// character plus three int arrays, four values in all.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		int[] arg2 = LuaScriptMgr.GetArrayNumber<int>(L, 4);
		obj.EquipChangedSkills(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReloadSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ReloadSkill();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowExtraSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ShowExtraSkills();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanStopCurrentAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The bool is pushed as a Lua boolean, giving one result.
		bool o = obj.CanStopCurrentAction();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReloadView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ReloadView();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.UnloadView();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateEmptyView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.CreateEmptyView();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Editor_InitModel(IntPtr L)
	{
		// Three values are expected: the character, a string at index 2 and a number at index 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Narrowing the Lua double to float can lose precision on large or finely fractional
		// values.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.Editor_InitModel(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Editor_InitView(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Non-primitive arguments come back from LuaScriptMgr as object and are cast to the
		// expected class. Here that is the template at index 2.
		Metadata.NPCPresentTemplate arg0 = (Metadata.NPCPresentTemplate)LuaScriptMgr.GetNetObject(L, 2, typeof(Metadata.NPCPresentTemplate));
		obj.Editor_InitView(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetName(IntPtr L)
	{
		// Two values are expected: the character and the new name string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetName(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.Destroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSimpleTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// PushObject is used for this reference-typed result, while the vector results further
		// down go through PushValue.
		Unique.ITransformObject o = obj.GetSimpleTransform();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStageUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The stage unit passed from Lua sits at index 2 and is cast to TransformableStageUnit
		// before being handed over.
		Unique.StageUnits.TransformableStageUnit arg0 = (Unique.StageUnits.TransformableStageUnit)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.StageUnits.TransformableStageUnit));
		obj.SetStageUnit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.HasModel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TweenRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// A rotation object at index 2 and a float at index 3 are expected, read the same way as
		// in TweenMoveRotation below.
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFRotation1));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.TweenRotation(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// This is the fixed-arity entry for the one-vector overload. Unlike TweenRotationToTarget
	/// below, it accepts only the two-value form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TweenRotationToTarget__FFVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		// The float the tween method returns is pushed as the one Lua result.
		float o = obj.TweenRotationToTarget(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This is the overload dispatcher. It reads the raw stack size instead of calling
	/// CheckArgsCount, because two different sizes are valid.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TweenRotationToTarget(IntPtr L)
	{
		// lua_gettop counts every stack value, including the character at index 1. So
		// obj:TweenRotationToTarget(v) gives 2 and obj:TweenRotationToTarget(v, 0.5, true) gives
		// 4.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			// For count 2, only the target vector is read and the one-argument overload is called.
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
			float o = obj.TweenRotationToTarget(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			// For count 4, the target vector, a number and a boolean are read, and the
			// three-argument overload is called.
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			float o = obj.TweenRotationToTarget(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Any other count ends here. For example, obj:TweenRotationToTarget(v, 0.5) gives 3 and
		// matches neither branch. luaL_error raises a Lua error and does not return normally, so
		// the return below only satisfies the compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.TweenRotationToTarget");
		return 0;
	}

	/// <summary>
	/// This is the fixed four-value entry for the three-argument overload, with the same
	/// conversions as the count == 4 branch above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TweenRotationToTarget__FFVector3_Single_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		float o = obj.TweenRotationToTarget(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TweenMoveRotation(IntPtr L)
	{
		// Three values are expected: the character, a rotation object and a float, which is
		// narrowed from the Lua double.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFRotation1));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		// Unlike TweenRotation above, this variant returns a float, which is pushed back as the
		// one result.
		float o = obj.TweenMoveRotation(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OverrideBaseHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The height arrives as a Lua double and is narrowed to float before the override is
		// applied.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.OverrideBaseHeight(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBonePostion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The bone name string from index 2 selects the bone. The vector result goes back through
		// PushValue, like the other two bone position getters below.
		CALTAVIA.FFVector3 o = obj.GetBonePostion(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoneRealPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// This getter takes the same single bone-name argument and pushes the same vector type as
		// GetBonePostion, but calls a different character method.
		CALTAVIA.FFVector3 o = obj.GetBoneRealPosition(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoneLocalPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Local position uses the same argument layout and push path as the two bone getters
		// above.
		CALTAVIA.FFVector3 o = obj.GetBoneLocalPosition(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Enable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The Lua number is truncated to int and then cast to the flag enum. C# enum casts accept
		// any int, so a number with no named member passes through unchanged.
		CALTAVIA.Fight.CharacterViewFlag arg0 = (CALTAVIA.Fight.CharacterViewFlag)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.Enable(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Disable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// This uses the same number-to-enum conversion as Enable, for the flag to switch off.
		CALTAVIA.Fight.CharacterViewFlag arg0 = (CALTAVIA.Fight.CharacterViewFlag)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.Disable(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The flag is converted the same way as in Enable and Disable, and the boolean at index 3
		// chooses on or off.
		CALTAVIA.Fight.CharacterViewFlag arg0 = (CALTAVIA.Fight.CharacterViewFlag)(int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetEnable(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeFootGfx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The effect type enum is built the same way, by truncating to int and then casting.
		CALTAVIA.GfxEffectType arg0 = (CALTAVIA.GfxEffectType)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeFootGfx(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Three values are expected: a pose name string at index 2 and a number at index 3, which
		// is narrowed to float.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.Pose(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsOffBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsOffBattle();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GoOffBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// A Lua boolean at index 2 is read with GetBoolean and passed as the only argument.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.GoOffBattle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppearOnBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.AppearOnBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The int layer is pushed back as a Lua number.
		int o = obj.GetLayer();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PhysicsMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The movement vector at index 2 is cast from object to FFVector3 before the move.
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		obj.PhysicsMove(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int KillImmediately(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.KillImmediately();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The per-tick time value from Lua is narrowed to float. A script driving Tick by hand
		// passes it here, next to the character at index 1.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Tick(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTicking(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The bool state is pushed back as one result, as in IsAITicking below.
		bool o = obj.IsTicking();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAITicking(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsAITicking();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDeath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.CheckDeath();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCharacter(IntPtr L)
	{
		// This static lookup has no receiver. Index 1 holds the id, so Lua calls it with dot
		// syntax and a single number.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Truncation means 7.0 and 7.9 both look up id 7.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Client.Character.Character o = Client.Character.Character.GetCharacter(arg0);
		// Whatever the static lookup returns is pushed as one object result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAsTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The boolean at index 2 sets the flag that IsAsTarget reads back through its own wrapper.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetAsTarget(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAsTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsAsTarget();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTransferFirepowerTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// This setter takes the same boolean argument as SetAsTarget, paired with its getter
		// IsTransferFirepowerTarget.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetTransferFirepowerTarget(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTransferFirepowerTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsTransferFirepowerTarget();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsWeakness(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsWeakness();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWeakness(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The rate at index 2 is narrowed from double to float before the setter runs.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetWeakness(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWeaknessInvoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The boolean at index 2 is passed straight through.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetWeaknessInvoke(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WeaknessHurtRate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The float result is pushed as a single Lua number, as is the remaining value in the next
		// wrapper.
		float o = obj.WeaknessHurtRate();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WeaknessRemain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float o = obj.WeaknessRemain();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLastAttacker(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// An int id is returned to Lua as a number. GetCharacter above accepts a number of this
		// kind.
		int o = obj.GetLastAttacker();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetKiller(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The Lua number is truncated to int before it is stored as the killer id.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetKiller(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDeathDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The direction vector goes back through PushValue, like the bone positions.
		CALTAVIA.FFVector3 o = obj.GetDeathDirection();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDeathFlyDistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Distance and time in the next wrapper both come back as single float results.
		float o = obj.GetDeathFlyDistance();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDeathFlyTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float o = obj.GetDeathFlyTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDeathAttackerAssistant(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The bool is pushed as a Lua boolean, giving one result.
		bool o = obj.IsDeathAttackerAssistant();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIconSpriteName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The sprite name string is pushed back as one Lua string result.
		string o = obj.GetIconSpriteName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
