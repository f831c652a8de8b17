/*
 * Exposes state queries and actions of Client.Character.Character to Lua scripts through static
 * functions that follow the Lua C function protocol. Each function takes the Lua state pointer and
 * checks how many values the caller left on the stack. It then resolves the character from index
 * 1, which is the self of a colon call, and reads any further arguments from index 2 onward. It
 * calls the matching character method and pushes any result back. The returned int is the number
 * of values handed back to Lua: 1 for queries and 0 for actions. A few functions pick an overload
 * by stack count instead of demanding a fixed count, and the two names with a double underscore
 * pin one overload.
 */
using System;
using LuaInterface;

public partial class Client_Character_CharacterWrap
{
	/// <summary>
	/// A Lua call such as ch:IsRooted() leaves only the character on the stack, so the fixed count
	/// is 1. The attribute marks the static method as a native callback, which ahead-of-time Mono
	/// targets need so that Lua can call back into managed code.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsRooted(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Index 1 holds the receiver; it is resolved to the managed object and cast to Character.
		// If that yields null, the method call on the next line throws NullReferenceException.
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsRooted();
		// Push puts a Lua boolean on the stack, and returning 1 tells Lua to take exactly that one
		// value as the call's result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same one-value pattern as IsRooted, forwarding the born-state query and pushing its boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsBorn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsBorn();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsDead(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsDead();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsRevive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsRevive();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Calls the character's IsDisapper query. The spelling differs from the Disappear action
	/// further down, so a search for one name will not find the other.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsDisapper(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsDisapper();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsRolling(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsRolling();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsGettingUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsGettingUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsFlying(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsFlying();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Chooses an overload by the number of stack values, not by their types. One value calls the
	/// parameterless query, two values pass a control type, and any other count raises a Lua error.
	/// For example, ch:IsControlled(2) leaves two values, so the second branch runs with
	/// ControlType 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsControlled(IntPtr L)
	{
		// lua_gettop returns the index of the top slot, which equals the argument count including
		// self.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			bool o = obj.IsControlled();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			// The Lua number arrives as a double, and the explicit enum cast truncates toward
			// zero, so 2.9 becomes ControlType 2. Nothing here checks that the result is a defined
			// member of the enum.
			CALTAVIA.ControlType arg0 = (CALTAVIA.ControlType)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.IsControlled(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other count, such as a dot call with no self or a call with extra arguments, is
			// reported to the script as an error naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.IsControlled");
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsAction();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsHit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsHit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsCastSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsCastSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Three overloads share this entry and are picked only by count. The result type differs: the
	/// one- and two-value forms push a boolean, while the three-value form pushes an FFResult, so a
	/// script must know which form it called.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CanCastSkill(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			bool o = obj.CanCastSkill();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			// With two values, the second is read as a ConfSkillAI. Argument types play no part in
			// choosing the branch, so a lone ISkill argument still lands here.
			CALTAVIA.ConfSkillAI arg0 = (CALTAVIA.ConfSkillAI)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfSkillAI));
			bool o = obj.CanCastSkill(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			CALTAVIA.Fight.ISkill arg0 = (CALTAVIA.Fight.ISkill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.ISkill));
			CALTAVIA.Fight.ISkillReceiver arg1 = (CALTAVIA.Fight.ISkillReceiver)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Fight.ISkillReceiver));
			// This branch returns the richer FFResult from the skill-and-receiver overload rather
			// than a boolean.
			CALTAVIA.FFResult o = obj.CanCastSkill(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.CanCastSkill");
			return 0;
		}
	}

	/// <summary>
	/// Fixed-count twin of the two-value branch of IsControlled. It demands exactly self plus a
	/// control type and calls the same overload, so a script can reach it without going through the
	/// count dispatch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsControlled__ControlType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.ControlType arg0 = (CALTAVIA.ControlType)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsControlled(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsActive();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Action wrappers like this one push nothing and return 0, so a Lua call to them yields no
	/// values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Appear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.Appear();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Idle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.Idle();
		return 0;
	}

	/// <summary>
	/// Count 3 is self, an FFVector3 object at index 2 and a number at index 3. The number is
	/// narrowed from double to float, so digits beyond float precision are lost.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Rotate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.Rotate(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes only self and returns nothing; Disappear and Rooted below follow the same shape.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Born(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.Born();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Disappear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.Disappear();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Rooted(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.Rooted();
		return 0;
	}

	/// <summary>
	/// Count 2 is self plus a FlyEffectData object at index 2, which the script must pass as an
	/// object of that type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Fly(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.FlyEffectData arg0 = (CALTAVIA.Fight.FlyEffectData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.FlyEffectData));
		obj.Fly(arg0);
		return 0;
	}

	/// <summary>
	/// The integer is cast from the Lua double by truncation toward zero: 7.8 becomes 7, and -1.5
	/// becomes -1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BeKilled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.BeKilled(arg0);
		return 0;
	}

	/// <summary>
	/// Same self-plus-integer layout and truncation as BeKilled.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnSummonTimeout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnSummonTimeout(arg0);
		return 0;
	}

	/// <summary>
	/// Reads the control type with the same double-to-enum truncation as IsControlled, then applies
	/// it to the character.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Control(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.ControlType arg0 = (CALTAVIA.ControlType)LuaScriptMgr.GetNumber(L, 2);
		obj.Control(arg0);
		return 0;
	}

	/// <summary>
	/// Count dispatch as in IsControlled, but with no result. One value calls the parameterless
	/// overload, two values pass a DamageInfo object, and both branches return 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BeAttacked(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			obj.BeAttacked();
			return 0;
		}
		else if (count == 2)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			CALTAVIA.Fight.DamageInfo arg0 = (CALTAVIA.Fight.DamageInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.DamageInfo));
			obj.BeAttacked(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.BeAttacked");
			return 0;
		}
	}

	/// <summary>
	/// Fixed-count twin of the two-value BeAttacked branch. It requires exactly self and a
	/// DamageInfo.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BeAttacked__DamageInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.DamageInfo arg0 = (CALTAVIA.Fight.DamageInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.DamageInfo));
		obj.BeAttacked(arg0);
		return 0;
	}

	/// <summary>
	/// Count 3: self, a string at index 2 read with GetLuaString, and a boolean at index 3, passed
	/// in that order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.PlayAction(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Identical argument layout to PlayAction; only the character method called differs. Any
	/// change to how the arguments are read should be mirrored in both.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayActionQueued(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.PlayActionQueued(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Count 2 is self plus an action name; the boolean answer from the character is pushed as the
	/// single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsPlayingAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsPlayingAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Six stack values: self, a string, three numbers narrowed to float, and a boolean. For
	/// ch:PlayAnimation("run", 1, 0.25, 0, false), "run" becomes arg0, the numbers become arg1 to
	/// arg3, false becomes arg4, and the boolean the character returns is pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		bool o = obj.PlayAnimation(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.StopAction();
		return 0;
	}

	/// <summary>
	/// Count 5: self, a string, two booleans, then a number narrowed to float. The booleans come
	/// before the number here, unlike in PlayAnimation, so argument order must match exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayAttackAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		bool o = obj.PlayAttackAction(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Self plus one number, narrowed to float before it is passed on.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetMoveSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetMoveSpeed(arg0);
		return 0;
	}

	/// <summary>
	/// The float length for the named action is pushed back and widens to a Lua number without
	/// loss.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetActionLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float o = obj.GetActionLength(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HasAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.HasAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The layer arrives as a Lua number and is truncated toward zero to an int; ResetModelLayer
	/// below takes only self.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetModelLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetModelLayer(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ResetModelLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ResetModelLayer();
		return 0;
	}

	/// <summary>
	/// Takes only self and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitActions(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.InitActions();
		return 0;
	}

	/// <summary>
	/// The three Start*Dissolve wrappers share one layout, self plus one number narrowed to float,
	/// and differ only in the character method they call. StopDissolve takes just self.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StartFireDissolve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.StartFireDissolve(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StartThunderDissolve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.StartThunderDissolve(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StartPoisonDissolve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.StartPoisonDissolve(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopDissolve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.StopDissolve();
		return 0;
	}

	/// <summary>
	/// Count 4: self, an NPCPresentTemplate object, then two booleans passed in stack order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Transformation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		Metadata.NPCPresentTemplate arg0 = (Metadata.NPCPresentTemplate)LuaScriptMgr.GetNetObject(L, 2, typeof(Metadata.NPCPresentTemplate));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.Transformation(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Calls StopTranformationWhenRevive under that exact spelling, which differs from
	/// StopTransformation below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopTranformationWhenRevive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.StopTranformationWhenRevive();
		return 0;
	}

	/// <summary>
	/// Count 3: self and two booleans, passed to the character in stack order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopTransformation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.StopTransformation(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards the IsTransformating query under that spelling and pushes its boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsTransformating(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsTransformating();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the GfxEffectType value the character returns as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFootGfx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.GfxEffectType o = obj.GetFootGfx();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the float size as one Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFootGfxSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float o = obj.GetFootGfxSize();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetActionSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float o = obj.GetActionSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The id is read with the dedicated GetPlayerId helper rather than GetNetObject, so its Lua
	/// form is whatever that helper accepts. GetServerID below returns it with Push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetServerID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		obj.SetServerID(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetServerID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.PlayerId o = obj.GetServerID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Six values: self, an integer truncated from the Lua number, a string, two floats, and a
	/// string. The returned IGFX is an interface reference, so it goes out through PushObject
	/// rather than a value push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayBuffGFX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		Unique.IGFX o = obj.PlayBuffGFX(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshBuffVisibility(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.RefreshBuffVisibility();
		return 0;
	}

	/// <summary>
	/// Shares its layout with PlayChangeHpGFXSFX and PlayGFXSFX: self, a string, two floats, and
	/// two strings. Each of the three returns an IGFX through PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayHitGFXSFX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		Unique.IGFX o = obj.PlayHitGFXSFX(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same layout and push as PlayHitGFXSFX, forwarding to the character's PlayChangeHpGFXSFX.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayChangeHpGFXSFX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		Unique.IGFX o = obj.PlayChangeHpGFXSFX(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same layout and push as PlayHitGFXSFX, forwarding to the character's PlayGFXSFX.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayGFXSFX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		Unique.IGFX o = obj.PlayGFXSFX(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
