using System;
using LuaInterface;

public partial class Client_Character_CharacterWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute lets native Lua call this static method under
	/// ahead-of-time compilation. Every entry point here keeps this attribute and the static
	/// LuaCSFunction signature.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateClient_Character_Character(IntPtr L)
	{
		// The constructor is chosen by argument count alone. Only exactly five Lua arguments reach
		// the constructor, and any other count raises a Lua error naming
		// Client.Character.Character.New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 5)
		{
			// Arguments are read from fixed stack slots 1 to 5, so Lua callers must pass them in
			// this order.
			CALTAVIA.Fight.FightCore arg0 = (CALTAVIA.Fight.FightCore)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Fight.FightCore));
			// Lua numbers come back as double, and the int cast truncates toward zero. For
			// example, 3.7 becomes 3 and -2.5 becomes -2.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg2 = LuaScriptMgr.GetLuaString(L, 3);
			Client.Character.DataCharacterSkin arg3 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetNetObject(L, 4, typeof(Client.Character.DataCharacterSkin));
			bool arg4 = LuaScriptMgr.GetBoolean(L, 5);
			Client.Character.Character obj = new Client.Character.Character(arg0, arg1, arg2, arg3, arg4);
			// The new character goes to Lua as an object reference, and the return value of 1
			// tells Lua that one result was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.New");
			// Returning 0 here means no results were pushed for Lua to read.
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// This pushes the wrapped class type rather than an instance, so it needs no self argument
		// on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RotateTime(IntPtr L)
	{
		// RotateTime is static, so this getter ignores any Lua arguments and reads no target.
		LuaScriptMgr.Push(L, Client.Character.Character.RotateTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_G(IntPtr L)
	{
		// G is static, so no target is read here, the same as for RotateTime.
		LuaScriptMgr.Push(L, Client.Character.Character.G);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasExteralForce(IntPtr L)
	{
		// Slot 1 holds the receiver of a colon call such as char:HasExteralForce or a field access
		// on the character userdata. Every instance getter below reads its target this way.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "HasExteralForce");

		LuaScriptMgr.Push(L, o.HasExteralForce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ExteralVelocity(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "ExteralVelocity");

		// Vector-like values use PushValue instead of Push or PushObject. Keep the same push kind
		// here and in the pos, Position, Rotation, EulerAngles and FearTargetPosition getters if
		// their types change.
		LuaScriptMgr.PushValue(L, o.ExteralVelocity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeverDie(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NeverDie");

		LuaScriptMgr.Push(L, o.NeverDie);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NowDeathPosture(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NowDeathPosture");

		// The enum is pushed as its integer value, so Lua scripts compare plain numbers.
		// Reordering or renumbering the enum members changes what scripts see.
		LuaScriptMgr.Push(L, (int)o.NowDeathPosture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stageUnit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "stageUnit");

		// stageUnit is pushed as an object, so Lua holds a reference to that object.
		LuaScriptMgr.PushObject(L, o.stageUnit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IgnoreCollider(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IgnoreCollider");

		LuaScriptMgr.Push(L, o.IgnoreCollider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pos(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "pos");

		// pos and Position are separate members and each is exposed on its own. Scripts can read
		// either one.
		LuaScriptMgr.PushValue(L, o.pos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scale(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "scale");

		// scale goes through plain Push, not PushValue, unlike pos and the other vector getters.
		LuaScriptMgr.Push(L, o.scale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "hit");

		// hit, gravity and vis are pushed with PushObject, so Lua receives them as userdata.
		LuaScriptMgr.PushObject(L, o.hit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gravity(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "gravity");

		LuaScriptMgr.PushObject(L, o.gravity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "vis");

		LuaScriptMgr.PushObject(L, o.vis);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsInTown(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsInTown");

		LuaScriptMgr.Push(L, o.IsInTown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_destroyed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "destroyed");

		// This reports the destroyed flag as stored, so scripts can check it before using other
		// members.
		LuaScriptMgr.Push(L, o.destroyed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "name");

		LuaScriptMgr.Push(L, o.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StandMoveAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "StandMoveAction");

		// The action getters from here through VictoryAction all use plain Push. Scripts receive
		// each action value as stored on the character.
		LuaScriptMgr.Push(L, o.StandMoveAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StandTownAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "StandTownAction");

		LuaScriptMgr.Push(L, o.StandTownAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BornAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "BornAction");

		LuaScriptMgr.Push(L, o.BornAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StandAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "StandAction");

		LuaScriptMgr.Push(L, o.StandAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MoveAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "MoveAction");

		LuaScriptMgr.Push(L, o.MoveAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DeadAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DeadAction");

		LuaScriptMgr.Push(L, o.DeadAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DisapperAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DisapperAction");

		LuaScriptMgr.Push(L, o.DisapperAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DamageAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DamageAction");

		LuaScriptMgr.Push(L, o.DamageAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FlyAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "FlyAction");

		LuaScriptMgr.Push(L, o.FlyAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GetUpAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "GetUpAction");

		LuaScriptMgr.Push(L, o.GetUpAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DizzyAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DizzyAction");

		LuaScriptMgr.Push(L, o.DizzyAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "SelectAction");

		LuaScriptMgr.Push(L, o.SelectAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_WeakAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "WeakAction");

		LuaScriptMgr.Push(L, o.WeakAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VictoryAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "VictoryAction");

		LuaScriptMgr.Push(L, o.VictoryAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DeadTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DeadTime");

		LuaScriptMgr.Push(L, o.DeadTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DeadBodySink(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DeadBodySink");

		LuaScriptMgr.Push(L, o.DeadBodySink);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AttackSection(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "AttackSection");

		LuaScriptMgr.Push(L, o.AttackSection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Hatred(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Hatred");

		LuaScriptMgr.Push(L, o.Hatred);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MoveSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "MoveSpeed");

		LuaScriptMgr.Push(L, o.MoveSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AngularSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "AngularSpeed");

		LuaScriptMgr.Push(L, o.AngularSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "ID");

		LuaScriptMgr.Push(L, o.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Camp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Camp");

		// Camp is pushed as an int, the same way as NowDeathPosture. Lua code that tests camps
		// depends on the enum's numeric values.
		LuaScriptMgr.Push(L, (int)o.Camp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BodyShape(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "BodyShape");

		LuaScriptMgr.Push(L, o.BodyShape);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Targetable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Targetable");

		LuaScriptMgr.Push(L, o.Targetable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NotDamageable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NotDamageable");

		LuaScriptMgr.Push(L, o.NotDamageable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StageNotDamagable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "StageNotDamagable");

		LuaScriptMgr.Push(L, o.StageNotDamagable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NotHealable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NotHealable");

		LuaScriptMgr.Push(L, o.NotHealable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsDizzy(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsDizzy");

		LuaScriptMgr.Push(L, o.IsDizzy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsFreeze(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsFreeze");

		LuaScriptMgr.Push(L, o.IsFreeze);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsConfusion(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsConfusion");

		LuaScriptMgr.Push(L, o.IsConfusion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsStun(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsStun");

		LuaScriptMgr.Push(L, o.IsStun);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsSilence(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsSilence");

		LuaScriptMgr.Push(L, o.IsSilence);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsElectrification(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsElectrification");

		LuaScriptMgr.Push(L, o.IsElectrification);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsWeaknessBreak(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsWeaknessBreak");

		LuaScriptMgr.Push(L, o.IsWeaknessBreak);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FearTargetPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "FearTargetPosition");

		// The position is pushed with PushValue like the other vector getters. It is read whether
		// or not IsFear is set, so scripts should check IsFear to decide whether the value
		// applies.
		LuaScriptMgr.PushValue(L, o.FearTargetPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsFear(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsFear");

		LuaScriptMgr.Push(L, o.IsFear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsShield(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsShield");

		// IsShield is exposed separately from IsWeakShieldEnabled and IsStrongShieldEnabled, and
		// scripts read all three independently.
		LuaScriptMgr.Push(L, o.IsShield);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsWeakShieldEnabled(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsWeakShieldEnabled");

		LuaScriptMgr.Push(L, o.IsWeakShieldEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsStrongShieldEnabled(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsStrongShieldEnabled");

		LuaScriptMgr.Push(L, o.IsStrongShieldEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsBeControlled(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsBeControlled");

		LuaScriptMgr.Push(L, o.IsBeControlled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsShadow(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsShadow");

		LuaScriptMgr.Push(L, o.IsShadow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TargetIndicatorIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "TargetIndicatorIndex");

		LuaScriptMgr.Push(L, o.TargetIndicatorIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AISearchForShadowUnit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "AISearchForShadowUnit");

		LuaScriptMgr.Push(L, o.AISearchForShadowUnit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NearDeath(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NearDeath");

		LuaScriptMgr.Push(L, o.NearDeath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TransformPresent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "TransformPresent");

		// TransformPresent and Skin are pushed with PushObject, so Lua gets references to these
		// objects.
		LuaScriptMgr.PushObject(L, o.TransformPresent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Skin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Skin");

		LuaScriptMgr.PushObject(L, o.Skin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasCollisionAgent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "HasCollisionAgent");

		LuaScriptMgr.Push(L, o.HasCollisionAgent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CollidedWithOtherCharacter(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "CollidedWithOtherCharacter");

		LuaScriptMgr.Push(L, o.CollidedWithOtherCharacter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SkinWidth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "SkinWidth");

		LuaScriptMgr.Push(L, o.SkinWidth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Position(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Position");

		LuaScriptMgr.PushValue(L, o.Position);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Rotation(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Rotation");

		// Rotation and EulerAngles are exposed side by side, and both use PushValue.
		LuaScriptMgr.PushValue(L, o.Rotation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EulerAngles(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "EulerAngles");

		// This is the last getter in the wrapper. Any property added to Character needs its own
		// getter in this same pattern before Lua can see it.
		LuaScriptMgr.PushValue(L, o.EulerAngles);
		return 1;
	}
}
