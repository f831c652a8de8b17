/*
 * Exposes members of Client.Character.Character to Lua as static LuaCSFunction callbacks: get_
 * functions read a member and push it, and set_ functions read a new value and assign it. Each
 * callback takes the Lua state pointer, fetches the target object from stack slot 1, casts it to
 * Character and checks it for null before using it. Getters push one value and return 1; setters
 * read the new value from slot 3, matching the object, key, value order of a Lua assignment
 * handler, and return 0. The callbacks share no state and depend on no call order beyond the
 * target being on the stack.
 */
using System;
using LuaInterface;

public partial class Client_Character_CharacterWrap
{
	/// <summary>
	/// MonoPInvokeCallback with the LuaCSFunction delegate type lets this static method be handed
	/// to native Lua code as a function pointer, which ahead-of-time compiled runtimes require;
	/// every callback in this class carries the same attribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Forward(IntPtr L)
	{
		// Slot 1 holds the object the Lua code indexed, as in c.Forward, and GetLuaObject reads it
		// from that slot as a managed object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast, not 'as': a non-null object of another type throws InvalidCastException
		// here, before the null check, so only nil or a real Character reaches the next line.
		Client.Character.Character obj = (Client.Character.Character)o;
		// The member name goes to NilTargetError together with the state, so a nil target is
		// reported against the member Lua tried to read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Forward");
		// Forward, Right and Center go through PushValue while the other getters use Push; keep to
		// the same helper when adding a getter for a member of the same type.
		LuaScriptMgr.PushValue(L, obj.Forward);
		// Returning 1 tells Lua that one result was left on the stack; the count must match what
		// was pushed, or Lua takes the wrong value as the result.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Right(IntPtr L)
	{
		// Every getter repeats this fetch, cast and null-check sequence; only the member that is
		// read and the push helper differ.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Right");
		LuaScriptMgr.PushValue(L, obj.Right);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Center(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Center");
		LuaScriptMgr.PushValue(L, obj.Center);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Height");
		// Height, Radius, HitRadius and VisualRadius are pushed as they are; no unit or scale
		// conversion happens on the way to Lua.
		LuaScriptMgr.Push(L, obj.Height);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Radius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Radius");
		LuaScriptMgr.Push(L, obj.Radius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HitRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HitRadius");
		LuaScriptMgr.Push(L, obj.HitRadius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VisualRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VisualRadius");
		LuaScriptMgr.Push(L, obj.VisualRadius);
		return 1;
	}

	/// <summary>
	/// Visible is the only member in this class with both a getter and a setter, so Lua can both
	/// read it here and write it through set_Visible.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Visible");
		LuaScriptMgr.Push(L, obj.Visible);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Render(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Render");
		LuaScriptMgr.Push(L, obj.Render);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetStuck(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GetStuck");
		LuaScriptMgr.Push(L, obj.GetStuck);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceTag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ResourceTag");
		// The cast to int means Lua receives a plain number, not a name; Lua code comparing it
		// must use the numeric codes, e.g. a tag whose underlying value is 3 arrives as 3.
		LuaScriptMgr.Push(L, (int)obj.ResourceTag);
		return 1;
	}

	/// <summary>
	/// Setters take the new value from slot 3 because a Lua assignment handler receives the object,
	/// the key and the value, in that order, in slots 1 to 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasExteralForce(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasExteralForce");
		// GetBoolean reads slot 3 as a C# bool, and the setter writes it straight through with no
		// validation in this wrapper.
		obj.HasExteralForce = LuaScriptMgr.GetBoolean(L, 3);
		// Returning 0 leaves no results for Lua, which is the expected count for an assignment.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ExteralVelocity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExteralVelocity");
		// GetNetObject is given typeof(FFVector3) as the expected type, and the returned object is
		// then cast, so anything that comes back as another type fails at this cast.
		obj.ExteralVelocity = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NeverDie(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NeverDie");
		obj.NeverDie = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NowDeathPosture(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NowDeathPosture");
		// The Lua number is cast straight to the DeathPosture enum: fractions are truncated toward
		// zero (2.7 gives 2), and a number with no matching enum member is still stored, because
		// C# enum casts do not range-check.
		obj.NowDeathPosture = (CALTAVIA.DeathPosture)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_stageUnit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "stageUnit");
		// stageUnit, hit, gravity and vis take managed objects from slot 3 through GetNetObject,
		// so the Lua side has to pass a C# object of that type rather than a number or a string.
		obj.stageUnit = (Unique.StageUnits.StageUnit)LuaScriptMgr.GetNetObject(L, 3, typeof(Unique.StageUnits.StageUnit));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IgnoreCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IgnoreCollider");
		obj.IgnoreCollider = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "pos");
		// pos and Position are separate setters that write separate members; Lua keys are
		// case-sensitive, so c.pos and c.Position reach different code.
		obj.pos = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "scale");
		// The Lua number is narrowed to float, so values are rounded to float precision (0.1 is
		// stored as the nearest float); scale here and Scale further down are different members.
		obj.scale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hit");
		// Hit is a type nested in Character, so the expected-type argument and the cast both use
		// its nested name.
		obj.hit = (Client.Character.Character.Hit)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.Character.Hit));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gravity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "gravity");
		obj.gravity = (Client.Character.Character.Gravity)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.Character.Gravity));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vis(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "vis");
		obj.vis = (Client.Character.Character.VisibleProp)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.Character.VisibleProp));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsInTown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsInTown");
		obj.IsInTown = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_destroyed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destroyed");
		// Writing destroyed from Lua only assigns the member; nothing in this callback releases
		// the object or removes it from the Lua stack.
		obj.destroyed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		// GetString reads slot 3 as text, and the name is stored exactly as given, with no
		// trimming or checking.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StandMoveAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StandMoveAction");
		// The action setters from StandMoveAction through VictoryAction all share this shape: a
		// string from slot 3 assigned unchanged, with no validation in this wrapper.
		obj.StandMoveAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StandTownAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StandTownAction");
		obj.StandTownAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BornAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BornAction");
		obj.BornAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StandAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StandAction");
		obj.StandAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoveAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MoveAction");
		obj.MoveAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeadAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DeadAction");
		obj.DeadAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DisapperAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DisapperAction");
		obj.DisapperAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DamageAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DamageAction");
		obj.DamageAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FlyAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FlyAction");
		obj.FlyAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GetUpAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GetUpAction");
		obj.GetUpAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DizzyAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DizzyAction");
		obj.DizzyAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SelectAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SelectAction");
		obj.SelectAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeakAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "WeakAction");
		obj.WeakAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VictoryAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VictoryAction");
		obj.VictoryAction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AttackSection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AttackSection");
		// (int) truncates toward zero: 2.9 becomes 2 and -1.5 becomes -1, so Lua callers should
		// pass whole numbers for AttackSection.
		obj.AttackSection = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MoveSpeed");
		// MoveSpeed and AngularSpeed accept any number, zero and negative values included, because
		// no range check is made before the assignment.
		obj.MoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AngularSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AngularSpeed");
		obj.AngularSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ID");
		// ID goes through the same truncating int cast, so 12.0 and 12.9 both set 12; this
		// callback does not check whether another character already has the ID.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Camp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Camp");
		// Camp is cast to EffectCampType in the same way as NowDeathPosture, so a number outside
		// the enum's members is stored without error and a fraction is truncated first.
		obj.Camp = (CALTAVIA.EffectCampType)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NotDamageable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NotDamageable");
		// NotDamageable and StageNotDamagable are separate flags, and each is written only by its
		// own setter; setting one through this wrapper leaves the other unchanged.
		obj.NotDamageable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StageNotDamagable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StageNotDamagable");
		obj.StageNotDamagable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NotHealable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NotHealable");
		obj.NotHealable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsDizzy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsDizzy");
		// The status flags from IsDizzy through IsWeaknessBreak are each written independently;
		// setting one through this wrapper does not clear or touch the others.
		obj.IsDizzy = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFreeze(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsFreeze");
		obj.IsFreeze = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsConfusion(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsConfusion");
		obj.IsConfusion = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsStun(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsStun");
		obj.IsStun = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSilence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsSilence");
		obj.IsSilence = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsElectrification(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsElectrification");
		obj.IsElectrification = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsWeaknessBreak(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsWeaknessBreak");
		obj.IsWeaknessBreak = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FearTargetPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FearTargetPosition");
		// FearTargetPosition is assigned independently of IsFear; Lua sets the two through
		// separate assignments, and neither setter here writes the other.
		obj.FearTargetPosition = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsFear");
		obj.IsFear = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShadow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsShadow");
		obj.IsShadow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetIndicatorIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TargetIndicatorIndex");
		// TargetIndicatorIndex uses the truncating int cast as well; a negative Lua number stays
		// negative, so -1 is stored as -1.
		obj.TargetIndicatorIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CollidedWithOtherCharacter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CollidedWithOtherCharacter");
		// Lua can set this flag directly, and nothing in this callback ties the assigned value to
		// a collision test.
		obj.CollidedWithOtherCharacter = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Position(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Position");
		// Position takes an FFVector3 object from slot 3 like pos does, but it writes the Position
		// member.
		obj.Position = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Rotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Rotation");
		// Rotation expects an FFRotation1 object, while EulerAngles below takes an FFVector3; the
		// two members are assigned independently from Lua.
		obj.Rotation = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFRotation1));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EulerAngles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EulerAngles");
		obj.EulerAngles = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Scale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Scale");
		// Scale is narrowed to float like scale above, but it writes the capital-S member.
		obj.Scale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HitLayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HitLayer");
		// HitLayer goes through the truncating int cast, so a value such as 3.5 sets 3.
		obj.HitLayer = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HitWithOthers(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HitWithOthers");
		obj.HitWithOthers = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasGravity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasGravity");
		// HasGravity is a bool flag, separate from the gravity object that set_gravity assigns.
		obj.HasGravity = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character obj = (Client.Character.Character)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Visible");
		// This is the write counterpart of get_Visible: an assignment to Visible from Lua lands
		// here, while a read of Visible goes to get_Visible.
		obj.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

}
