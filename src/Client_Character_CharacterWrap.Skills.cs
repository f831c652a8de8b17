/*
 * Exposes methods of Client.Character.Character to Lua as static callbacks that the Lua runtime
 * calls with a raw state pointer. Each callback follows the same path: check the argument count,
 * read the character from stack slot 1, read the remaining arguments from slot 2 upward with the
 * matching converter, call the character's method, and push any result back. The integer each
 * returns is how many values it left on the Lua stack: 0 for void calls and 1 for calls with a
 * result. CreateSkill and CreatePassiveSkill pick an overload by counting stack slots, while their
 * suffixed twins bind one overload directly. PutPassiveSkillEventToAll is the one static call, so
 * it has no self slot.
 */
using System;
using LuaInterface;

public partial class Client_Character_CharacterWrap
{
	/// <summary>
	/// The attribute and the static signature let the native Lua runtime call this through a plain
	/// function pointer, which ahead-of-time compiled Mono builds need for native-to-managed
	/// callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayGFX(IntPtr L)
	{
		// CheckArgsCount demands exactly this many stack slots, counting the character itself, so
		// six slots means the character plus five arguments.
		LuaScriptMgr.CheckArgsCount(L, 6);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// GetNumber yields a Lua number that is narrowed to float here, so a value such as 0.1
		// becomes the nearest float, not the exact double.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		// The returned effect handle is pushed with PushObject so Lua can hold on to it, and
		// return 1 tells Lua one value is on the stack.
		Unique.IGFX o = obj.PlayGFX(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySFX(IntPtr L)
	{
		// Two slots: the character and the sound name string from slot 2; nothing is returned to
		// Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.PlaySFX(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopSFX(IntPtr L)
	{
		// StopSFX takes no arguments besides the character, so exactly one slot is required.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.StopSFX();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearProcessor(IntPtr L)
	{
		// Like the other Clear and Reset bindings below, only the character slot is read, and
		// these calls return nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ClearProcessor();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearSkillProcessor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ClearSkillProcessor();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearOnlyOnlySkillProcessor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ClearOnlyOnlySkillProcessor();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// GetArrayNumber converts the Lua array in slot 2 into an int[] before it is passed to the
		// character.
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		obj.ClearSkills(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearPassiveSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Same array conversion as ClearSkills, but the array goes to ClearPassiveSkills.
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		obj.ClearPassiveSkills(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearEffectProcessor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ClearEffectProcessor();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearBuffProcessor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ClearBuffProcessor();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetProcessor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ResetProcessor();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetAllProcessorExceptBuff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ResetAllProcessorExceptBuff();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateSkill__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The (int) cast truncates toward zero, so a Lua value of 101.9 becomes 101 and -1.5
		// becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CreateSkill(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateSkill(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which includes the character in
		// slot 1. One skill argument therefore gives 2, and two arguments give 3.
		int count = LuaDLL.lua_gettop(L);

		// Two slots select CreateSkill(int); for example, character:CreateSkill(5) from Lua
		// arrives with count 2.
		if (count == 2)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.CreateSkill(arg0);
			return 0;
		}
		else if (count == 3)
		{
			// Three slots select the two-integer overload, with both numbers truncated to int.
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.CreateSkill(arg0, arg1);
			return 0;
		}

		// Any other count, such as a call with no id (count 1), raises a Lua error naming the
		// method. The return that follows gives C# a value on every path.
		LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.CreateSkill");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateSkill__Int32_Int32(IntPtr L)
	{
		// Fixed binding of the two-integer overload, so exactly three slots are required.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CreateSkill(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreatePassiveSkill__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CreatePassiveSkill(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreatePassiveSkill(IntPtr L)
	{
		// Same dispatch as CreateSkill: the slot count, which includes the character, chooses
		// between the one- and two-integer overloads of CreatePassiveSkill.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.CreatePassiveSkill(arg0);
			return 0;
		}
		else if (count == 3)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.CreatePassiveSkill(arg0, arg1);
			return 0;
		}

		// Counts other than 2 or 3 end in this Lua error.
		LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.CreatePassiveSkill");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreatePassiveSkill__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CreatePassiveSkill(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroySkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The id is truncated to int before it reaches DestroySkill; DestroyPassiveSkill below
		// does the same for DestroyPassiveSkill.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.DestroySkill(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyPassiveSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.DestroyPassiveSkill(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanCastSkill__ISkill_ISkillReceiver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Unlike CastSkill, which takes an id, this overload needs the skill object itself in slot
		// 2 and a receiver object in slot 3. Both are read by their declared type with
		// GetNetObject.
		CALTAVIA.Fight.ISkill arg0 = (CALTAVIA.Fight.ISkill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.ISkill));
		CALTAVIA.Fight.ISkillReceiver arg1 = (CALTAVIA.Fight.ISkillReceiver)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Fight.ISkillReceiver));
		CALTAVIA.FFResult o = obj.CanCastSkill(arg0, arg1);
		// The FFResult is pushed with Push, so Lua gets exactly one value back.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CastSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Here the skill is named by an integer id, while the target is still a receiver object,
		// read from slot 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Fight.ISkillReceiver arg1 = (CALTAVIA.Fight.ISkillReceiver)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Fight.ISkillReceiver));
		CALTAVIA.FFResult o = obj.CastSkill(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InterruptSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetBoolean reads slot 3 as the flag passed to InterruptSkill along with the skill id.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.InterruptSkill(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Fight.Skill o = obj.GetSkill(arg0);
		// The skill is pushed with PushObject; whatever GetSkill returns for an unknown id is
		// passed to Lua unchanged.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPassiveSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Fight.PassiveSkill o = obj.GetPassiveSkill(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillProcessor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The four processor getters take only the character and push the processor object it
		// returns, giving Lua a reference to that object.
		CALTAVIA.Fight.SkillProcessor o = obj.GetSkillProcessor();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuffProcessor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.BuffProcessor o = obj.GetBuffProcessor();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEffectProcessor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.EffectProcessor o = obj.GetEffectProcessor();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHaloProcessor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.HaloProcessor o = obj.GetHaloProcessor();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int o = obj.GetID();
		// A plain integer result is pushed with Push, unlike the object getters above.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActorType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int o = obj.GetActorType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCampType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.EffectCampType o = obj.GetCampType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActorPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FFVector3 o = obj.GetActorPosition();
		// Position and rotation are pushed with PushValue rather than PushObject; they are the
		// only two results in this file sent that way.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActorRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FFRotation1 o = obj.GetActorRotation();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActorRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float o = obj.GetActorRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillAttackSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The three speed getters each take no argument beyond the character and push one float.
		float o = obj.GetSkillAttackSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillCastSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float o = obj.GetSkillCastSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillCoolSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float o = obj.GetSkillCoolSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillReceiverCollection(IntPtr L)
	{
		// Six slots: the character, an integer, an area type, two floats and a receiver
		// collection.
		LuaScriptMgr.CheckArgsCount(L, 6);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The Lua number is truncated to int and then cast to the enum. C# does not check that the
		// integer names a defined member, so an out-of-range value passes through as is.
		CALTAVIA.EffectAreaType arg1 = (CALTAVIA.EffectAreaType)(int)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		// The collection is a C# object that Lua already holds, fetched by type from slot 6.
		System.Collections.Generic.ICollection<CALTAVIA.Fight.ISkillReceiver> arg4 = (System.Collections.Generic.ICollection<CALTAVIA.Fight.ISkillReceiver>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Collections.Generic.ICollection<CALTAVIA.Fight.ISkillReceiver>));
		obj.SkillReceiverCollection(arg0, arg1, arg2, arg3, arg4);
		// Nothing is pushed, so Lua gets no return value; any outcome has to be read from the
		// collection it passed in slot 6.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEffectingSkillID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int o = obj.GetEffectingSkillID();
		// This returns an integer through Push, while GetEffectingSkill below returns a skill
		// object through PushObject.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEffectingSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.Skill o = obj.GetEffectingSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSkillCast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// OnSkillCast, OnSkillEffectHit and OnSkillFinished each forward a skill object from slot
		// 2 into the character and return nothing to Lua.
		CALTAVIA.Fight.ISkill arg0 = (CALTAVIA.Fight.ISkill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.ISkill));
		obj.OnSkillCast(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSkillEffectHit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.ISkill arg0 = (CALTAVIA.Fight.ISkill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.ISkill));
		// The effect data in slot 3 is another C# object, read by its declared type.
		CALTAVIA.Fight.EffectData arg1 = (CALTAVIA.Fight.EffectData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Fight.EffectData));
		obj.OnSkillEffectHit(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSkillFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.ISkill arg0 = (CALTAVIA.Fight.ISkill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.ISkill));
		// The boolean in slot 3 is passed with the skill to OnSkillFinished.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.OnSkillFinished(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanReceiveEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Here the other party is an ISkillCaster rather than a receiver, and the bool answer is
		// pushed back as one value.
		CALTAVIA.Fight.ISkillCaster arg0 = (CALTAVIA.Fight.ISkillCaster)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.ISkillCaster));
		CALTAVIA.Fight.EffectData arg1 = (CALTAVIA.Fight.EffectData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Fight.EffectData));
		bool o = obj.CanReceiveEffect(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetElementType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.HeroElement o = obj.GetElementType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PutPassiveSkillEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The event type arrives as a Lua number, truncated to int and cast to the enum without a
		// range check. The event parameters come as a C# object from slot 3.
		CALTAVIA.PassiveSkillEventType arg0 = (CALTAVIA.PassiveSkillEventType)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Fight.SkillEventParam arg1 = (CALTAVIA.Fight.SkillEventParam)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Fight.SkillEventParam));
		obj.PutPassiveSkillEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PutPassiveSkillEventToAll(IntPtr L)
	{
		// This is a static method, so no character occupies slot 1. The three arguments sit in
		// slots 1 to 3, and the count check is 3 for three arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.PassiveSkillEventType arg0 = (CALTAVIA.PassiveSkillEventType)(int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Called on the class rather than an instance, so no GetNetObjectSelf lookup happens in
		// this binding.
		Client.Character.Character.PutPassiveSkillEventToAll(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeginMonoShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// BeginMonoShow is the only binding here that produces a TickableLock, and EndMonoShow
		// reads one back from slot 2. Lua therefore has to keep the pushed value to pass it on
		// later.
		CALTAVIA.Fight.TickableLock o = obj.BeginMonoShow();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndMonoShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Slot 2 must hold a TickableLock object, such as the one an earlier BeginMonoShow call
		// pushed.
		CALTAVIA.Fight.TickableLock arg0 = (CALTAVIA.Fight.TickableLock)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.TickableLock));
		obj.EndMonoShow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInMonoShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsInMonoShow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddToMonoShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Slot 2 must hold an IStageTickable object, which is handed to AddToMonoShow; nothing is
		// returned.
		CALTAVIA.Fight.IStageTickable arg0 = (CALTAVIA.Fight.IStageTickable)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.IStageTickable));
		obj.AddToMonoShow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNormalAttackSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Both the argument and the result are integers, the argument truncated from a Lua number
		// and the result pushed with Push.
		int o = obj.GetNormalAttackSkill(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNextNormalAttackSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int o = obj.GetNextNormalAttackSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CastNormalAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.ISkillReceiver arg0 = (CALTAVIA.Fight.ISkillReceiver)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.ISkillReceiver));
		// This is a void call: the receiver object from slot 2 goes to CastNormalAttack, and
		// nothing comes back to Lua.
		obj.CastNormalAttack(arg0);
		return 0;
	}

	/// <summary>
	/// This is the second CanCastSkill overload, bound under its own suffixed name. It takes a
	/// ConfSkillAI object in slot 2 and pushes a bool rather than an FFResult.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanCastSkill__ConfSkillAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// GetNetObject fetches slot 2 by its declared type before the cast.
		CALTAVIA.ConfSkillAI arg0 = (CALTAVIA.ConfSkillAI)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfSkillAI));
		bool o = obj.CanCastSkill(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
