/*
 * Static callbacks that let Lua scripts call the fight-related methods of
 * Client.Character.Character. Each callback checks the argument count, reads the character from
 * stack slot 1, and reads any further arguments from slots 2 and up. It then calls the instance
 * method of the same name, pushes any result back, and returns how many values it pushed. Lua's
 * calling convention uses that count, so getters return 1 and void calls return 0.
 */
using System;
using LuaInterface;

public partial class Client_Character_CharacterWrap {
	/// <summary>
	/// The expected count of 3 includes the character itself, followed by the Skill in slot 2 and
	/// the ISkillReceiver in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TargetInSkillRange(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// If GetNetObject returns an object of another type, the explicit cast throws
		// InvalidCastException before the range check runs.
		CALTAVIA.Fight.Skill arg0 = (CALTAVIA.Fight.Skill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.Skill));
		CALTAVIA.Fight.ISkillReceiver arg1 = (CALTAVIA.Fight.ISkillReceiver)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Fight.ISkillReceiver));
		bool o = obj.TargetInSkillRange(arg0, arg1);
		// The single boolean answer is pushed, which is why the callback returns 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Called from Lua with only the character, so the expected count is 1; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPauseTick(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.OnPauseTick();
		return 0;
	}

	/// <summary>
	/// Mirrors OnPauseTick, and Lua scripts are expected to pair the two calls around a pause.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResumeTick(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.OnResumeTick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTimeScale(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Lua numbers arrive as double and are narrowed to float, so digits beyond float precision
		// are dropped, for example 0.1 becomes 0.100000001.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetTimeScale(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDamageFactor(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The float is pushed back as a Lua number, widening to double without loss.
		float o = obj.GetDamageFactor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCaptainGrade(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The integer grade is pushed as a Lua number.
		int o = obj.GetCaptainGrade();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStar(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int o = obj.GetStar();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Setter paired with GetDamageFactor and narrowed to float the same way as SetTimeScale, so a
	/// later read may differ slightly from the double Lua passed in.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDamageFactor(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetDamageFactor(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHurtFactor(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float o = obj.GetHurtFactor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Setter paired with GetHurtFactor, taking a count of 2 for the character plus the new factor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHurtFactor(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetHurtFactor(arg0);
		return 0;
	}

	/// <summary>
	/// Takes no arguments beyond the character and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetHitLayer(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ResetHitLayer();
		return 0;
	}

	/// <summary>
	/// This and the following Is* callbacks form one group of predicates, each taking only the
	/// character and pushing exactly one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHero(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsHero();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAvatar(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsAvatar();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsBoss(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsBoss();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNPC(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsNPC();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEidolon(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsEidolon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Like the other predicates, the answer comes entirely from the character's own
	/// IsHostPlayerHero method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHostPlayerHero(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.IsHostPlayerHero();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Runs the character's debug drawing and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DebugDraw(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.DebugDraw();
		return 0;
	}

	/// <summary>
	/// Static Type handle for Client.Character.Character, held by the wrap class.
	/// </summary>
	static Type classType = typeof(Client.Character.Character);
}
