/*
 * Makes members of Client.Character.Character callable from Lua scripts as static callbacks that
 * native code invokes through the LuaCSFunction delegate. Most callbacks follow one pattern: check
 * how many values are on the Lua stack, read the target character from slot 1, convert the
 * remaining slots to C# values, call the matching member, then push any result and return how many
 * values were pushed. No state is kept between calls; all input and output passes through the Lua
 * stack handed in as L. GetVariableValue and GetCurrentHP instead choose among member overloads by
 * stack height, and set_Render serves a property assignment rather than a method call.
 */
using System;
using LuaInterface;

public partial class Client_Character_CharacterWrap
{
	/// <summary>
	/// Setter for the Render property, reached when a script assigns character.Render = value; it
	/// does no argument-count check because a property assignment always supplies the object, the
	/// key and the value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Render(IntPtr L)
	{
		// Slot 1 is read as a plain object and cast afterwards, so a nil slot gives null and
		// reaches the check below.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Character character = (Client.Character.Character)obj;

		// A null target is reported through NilTargetError with the member name Render so the
		// script sees which assignment failed.
		if (character == null)
		{
			LuaScriptMgr.NilTargetError(L, "Render");
		}

		// Slot 3 holds the assigned value because a setter reached through the __newindex
		// metamethod receives (object, key, value); slot 2 is the key string and is not read.
		character.Render = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Expects self, an index and a string on the stack, in that order, and returns no values to
	/// Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The (int) cast truncates the Lua number toward zero, so an index of 2.9 becomes 2 and
		// -0.5 becomes 0.
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		string action = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetAction(index, action);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetVoice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		string voice = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetVoice(index, voice);
		return 0;
	}

	/// <summary>
	/// Reads self and an index, and returns the action string stored under that index as one Lua
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		string action = obj.GetAction(index);
		// Returning 1 tells Lua that exactly one result, the pushed string, sits on top of the
		// stack.
		LuaScriptMgr.Push(L, action);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVoice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		string voice = obj.GetVoice(index);
		LuaScriptMgr.Push(L, voice);
		return 1;
	}

	/// <summary>
	/// Slot 2 must hold a DamageInfo object already bridged to Lua; the typeof argument names the
	/// type GetNetObject expects there.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Damage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.DamageInfo damageInfo = (CALTAVIA.Fight.DamageInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.DamageInfo));
		// The boolean returned by Damage becomes the script's single return value.
		bool o = obj.Damage(damageInfo);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as Damage but with a HealInfo in slot 2, and nothing is returned to the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Heal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.Fight.HealInfo healInfo = (CALTAVIA.Fight.HealInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.HealInfo));
		obj.Heal(healInfo);
		return 0;
	}

	/// <summary>
	/// The autoHeal flag from slot 2 is converted with GetBoolean and handed to
	/// RebuildCharacterData unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RebuildCharacterData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool autoHeal = LuaScriptMgr.GetBoolean(L, 2);
		obj.RebuildCharacterData(autoHeal);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RandAISearchForShadowUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.RandAISearchForShadowUnit();
		return 0;
	}

	/// <summary>
	/// Returns the base-data object to Lua by reference through PushObject, so the script receives
	/// the object itself rather than a table of its fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCharacterBaseData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		Client.Character.CharacterBaseData character = obj.GetCharacterBaseData();
		LuaScriptMgr.PushObject(L, character);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCharacterData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		Client.Character.CharacterData data = obj.GetCharacterData();
		LuaScriptMgr.PushObject(L, data);
		return 1;
	}

	/// <summary>
	/// Takes only self and returns the boolean from HPIsZero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HPIsZero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool o = obj.HPIsZero();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetAttackTimer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ResetAttackTimer();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ExceedAttackTimer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ExceedAttackTimer();
		return 0;
	}

	/// <summary>
	/// Returns the level as a Lua number; the int widens without loss.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int l = obj.GetLevel();
		LuaScriptMgr.Push(L, l);
		return 1;
	}

    /// <summary>
    /// Reads slot 2 as a Lua number and sends it to the double overload of SetHP; its body is
    /// identical to SetHP below, so both names take the same double path.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetHP__Double(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
        // GetNumber already yields a double, so this cast does not change the value.
        double hp = (double)LuaScriptMgr.GetNumber(L, 2);
        obj.SetHP(hp);
        return 0;
    }

    /// <summary>
    /// Default SetHP entry point, converting the argument the same way as SetHP__Double.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetHP(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
        double hp = (double)LuaScriptMgr.GetNumber(L, 2);
        obj.SetHP(hp);
        return 0;
    }

    /// <summary>
    /// Uses GetLong instead of GetNumber, so the argument is a long and the compiler binds the long
    /// overload of SetHP.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetHP__Int64(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
        // Because hp is a long here, the call below resolves differently from the two double
        // variants above even though the member name is the same.
        long hp = LuaScriptMgr.GetLong(L, 2);
        obj.SetHP(hp);
        return 0;
    }

	/// <summary>
	/// Stack order is self, a FightPowerSuppressData object, then the healHP flag, matching the
	/// count of three.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ApplyFightPowerSuppressData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FightPowerSuppressData data = (CALTAVIA.FightPowerSuppressData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FightPowerSuppressData));
		bool healHP = LuaScriptMgr.GetBoolean(L, 3);
		obj.ApplyFightPowerSuppressData(data, healHP);
		return 0;
	}

    /// <summary>
    /// Reads the change amount as a long through GetLong and returns the long result of
    /// ChangeHealthPointValue to the script.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ChangeHealthPointValue(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
        long v = LuaScriptMgr.GetLong(L, 2);
        long result = obj.ChangeHealthPointValue(v);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

	/// <summary>
	/// Takes self and one number and returns nothing; the number is narrowed before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeShield(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Narrowing double to float keeps only about seven significant digits, so 0.1 arrives as
		// the nearest float, about 0.100000001.
		float value = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeShield(value);
		return 0;
	}

	/// <summary>
	/// Needs four stack values: self, attribute type number, change amount and a time value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeAttributeValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The enum is built from the truncated number without any range check, so any integer,
		// including one that names no RealAttributeType member, is passed on.
		CALTAVIA.RealAttributeType attributeType = (CALTAVIA.RealAttributeType)(int)LuaScriptMgr.GetNumber(L, 2);
		double value = (double)LuaScriptMgr.GetNumber(L, 3);
		// The time value is narrowed to float while the change amount stays a double.
		float time = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.ChangeAttributeValue(attributeType, value, time);
		return 0;
	}

	/// <summary>
	/// Same attribute conversion as ChangeAttributeValue, but takes no time argument, hence three
	/// stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeAttributeAbsoluteValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.RealAttributeType attributeType = (CALTAVIA.RealAttributeType)(int)LuaScriptMgr.GetNumber(L, 2);
		double value = (double)LuaScriptMgr.GetNumber(L, 3);
		obj.ChangeAttributeAbsoluteValue(attributeType, value);
		return 0;
	}

	/// <summary>
	/// Three stack values: self, attribute type number and a scale percent.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeAttributeRelativeValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.RealAttributeType attributeType = (CALTAVIA.RealAttributeType)(int)LuaScriptMgr.GetNumber(L, 2);
		// The scale percent is narrowed to float, unlike the double value in the absolute variant.
		float scalePercent = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.ChangeAttributeRelativeValue(attributeType, scalePercent);
		return 0;
	}

	/// <summary>
	/// Returns the attribute value as a double; slot 2 is turned into a RealAttributeType by
	/// truncating it to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAttributeValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.RealAttributeType attributeType = (CALTAVIA.RealAttributeType)(int)LuaScriptMgr.GetNumber(L, 2);
		double d = obj.GetAttributeValue(attributeType);
		LuaScriptMgr.Push(L, d);
		return 1;
	}

	/// <summary>
	/// Explicit string-key variant; it always reads slot 2 as a string, with no overload choice.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVariableValue__String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		string key = LuaScriptMgr.GetLuaString(L, 2);
		double d = obj.GetVariableValue(key);
		LuaScriptMgr.Push(L, d);
		return 1;
	}

	/// <summary>
	/// Serves both GetVariableValue overloads under one Lua name by counting stack values instead
	/// of calling CheckArgsCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVariableValue(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is self plus the
		// arguments.
		int count = LuaDLL.lua_gettop(L);

		// Two values means obj:GetVariableValue(key), with slot 2 read as a string.
		if (count == 2)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			string key = LuaScriptMgr.GetLuaString(L, 2);
			double d = obj.GetVariableValue(key);
			LuaScriptMgr.Push(L, d);
			return 1;
		}
		else if (count == 3)
		{
			// Three values means obj:GetVariableValue(attribute, isEnhanced), the same overload
			// that GetVariableValue__RealAttributeType_Boolean calls.
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			CALTAVIA.RealAttributeType index = (CALTAVIA.RealAttributeType)(int)LuaScriptMgr.GetNumber(L, 2);
			bool isEnhanced = LuaScriptMgr.GetBoolean(L, 3);
			double d = obj.GetVariableValue(index, isEnhanced);
			LuaScriptMgr.Push(L, d);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 only
			// completes the C# method.
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.GetVariableValue");
			return 0;
		}
	}

	/// <summary>
	/// Returns the AttributeVariable for the truncated attribute number as a bridged object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAttributeVariable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.RealAttributeType index = (CALTAVIA.RealAttributeType)(int)LuaScriptMgr.GetNumber(L, 2);
		Unique.AttributeVariable variable = obj.GetAttributeVariable(index);
		LuaScriptMgr.PushObject(L, variable);
		return 1;
	}

	/// <summary>
	/// Explicit flag variant of GetCurrentHP; it always uses the double overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentHP__Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool includeShield = LuaScriptMgr.GetBoolean(L, 2);
		double d = obj.GetCurrentHP(includeShield);
		LuaScriptMgr.Push(L, d);
		return 1;
	}

	/// <summary>
	/// Chooses the GetCurrentHP overload by stack height, so the Lua result type depends on how the
	/// script calls it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentHP(IntPtr L)
	{
		// For example, obj:GetCurrentHP() gives a count of 1 and obj:GetCurrentHP(true) gives a
		// count of 2.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			// With only self, the parameterless overload returns a long, and the long is pushed.
			long d = obj.GetCurrentHP();
			LuaScriptMgr.Push(L, d);
			return 1;
		}
		else if (count == 2)
		{
			Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
			bool includeShield = LuaScriptMgr.GetBoolean(L, 2);
			// With the extra flag, the overload that takes includeShield returns a double, and the
			// double is pushed.
			double d = obj.GetCurrentHP(includeShield);
			LuaScriptMgr.Push(L, d);
			return 1;
		}
		else
		{
			// Any other count, such as 0 or 3, is rejected with this message naming the member.
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.GetCurrentHP");
			return 0;
		}
	}

	/// <summary>
	/// Returns the maximum HP as a double with no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHPMax(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		double hp = obj.GetHPMax();
		LuaScriptMgr.Push(L, hp);
		return 1;
	}

	/// <summary>
	/// Explicit attribute-and-flag variant that requires exactly three stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVariableValue__RealAttributeType_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.RealAttributeType index = (CALTAVIA.RealAttributeType)(int)LuaScriptMgr.GetNumber(L, 2);
		bool isEnhanced = LuaScriptMgr.GetBoolean(L, 3);
		double d = obj.GetVariableValue(index, isEnhanced);
		LuaScriptMgr.Push(L, d);
		return 1;
	}

	/// <summary>
	/// Queries one status; slot 2 is truncated to int and cast to StatusType without a range check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.StatusType status = (CALTAVIA.StatusType)(int)LuaScriptMgr.GetNumber(L, 2);
		bool b = obj.GetStatus(status);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Stack order is self, status number and the flag that is passed as isSet.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.StatusType status = (CALTAVIA.StatusType)(int)LuaScriptMgr.GetNumber(L, 2);
		bool isSet = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetStatus(status, isSet);
		return 0;
	}

	/// <summary>
	/// Three values, like SetStatus, but the flag is passed to ResetStatus as isReset.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.StatusType status = (CALTAVIA.StatusType)(int)LuaScriptMgr.GetNumber(L, 2);
		bool isReset = LuaScriptMgr.GetBoolean(L, 3);
		obj.ResetStatus(status, isReset);
		return 0;
	}

	/// <summary>
	/// Returns the float value for a StatusValueType built from the truncated slot 2 number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStatusValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.StatusValueType status = (CALTAVIA.StatusValueType)(int)LuaScriptMgr.GetNumber(L, 2);
		float value = obj.GetStatusValue(status);
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	/// <summary>
	/// The value in slot 3 is narrowed to float before it is stored through SetStatusValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetStatusValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.StatusValueType status = (CALTAVIA.StatusValueType)(int)LuaScriptMgr.GetNumber(L, 2);
		float value = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetStatusValue(status, value);
		return 0;
	}

	/// <summary>
	/// Resistance types stay plain ints here rather than being cast to an enum, so 3.7 arrives as
	/// 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEffectResistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int resistanceType = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = obj.GetEffectResistance(resistanceType);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Adds one resistance type; nothing is returned to the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddEffectResistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int resistanceType = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddEffectResistance(resistanceType);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveEffectResistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int resistanceType = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveEffectResistance(resistanceType);
		return 0;
	}

	/// <summary>
	/// Returns whether the character resists the given buff type, read as a truncated int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBuffTypeResistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int buffType = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = obj.GetBuffTypeResistance(buffType);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Stack order is self, the buff type number and the isResistant flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBuffTypeResistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		int buffType = (int)LuaScriptMgr.GetNumber(L, 2);
		bool isResistant = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetBuffTypeResistance(buffType, isResistant);
		return 0;
	}

	/// <summary>
	/// Advances the character data by a time delta taken from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TickCharacterData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// The delta is narrowed to float before it reaches TickCharacterData.
		float delta = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.TickCharacterData(delta);
		return 0;
	}

	/// <summary>
	/// Returns the float from GetTitleHeight as one Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTitleHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		float tileHeight = obj.GetTitleHeight();
		LuaScriptMgr.Push(L, tileHeight);
		return 1;
	}

	/// <summary>
	/// Returns the CharacterFSM object through PushObject, so the script receives the object rather
	/// than a copy of its fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DebugGetFSM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		Client.Character.CharacterFSM fSM = obj.DebugGetFSM();
		LuaScriptMgr.PushObject(L, fSM);
		return 1;
	}

	/// <summary>
	/// Calls Reset with no arguments beyond self and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetFSM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.ResetFSM();
		return 0;
	}

	/// <summary>
	/// Sends one FSM event and returns the boolean that InputFSMEvent gives back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InputFSMEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		// Slot 2 must already be a bridged CharacterFSMEvent object; a plain Lua number or table
		// cannot be cast to it.
		Client.Character.CharacterFSMEvent n = (Client.Character.CharacterFSMEvent)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.CharacterFSMEvent));
		bool b = obj.InputFSMEvent(n);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Returns the current FSM state type to the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFSMState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		Client.Character.CharacterFSMStateType fSMState = obj.GetFSMState();
		// Casting to System.Enum makes overload resolution see an Enum argument rather than the
		// concrete state type.
		LuaScriptMgr.Push(L, (Enum)fSMState);
		return 1;
	}

	/// <summary>
	/// Slot 2 holds the target position as a bridged FFVector3 object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetNavigationMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FFVector3 targetPosition = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		obj.SetNavigationMove(targetPosition);
		return 0;
	}

	/// <summary>
	/// Starts manual movement; the direction is supplied by a separate SetManuallyMoveDirection
	/// call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartManuallyMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.StartManuallyMove();
		return 0;
	}

	/// <summary>
	/// Slot 2 holds the direction as a bridged FFRotation1 object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetManuallyMoveDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FFRotation1 direction = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFRotation1));
		obj.SetManuallyMoveDirection(direction);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopManuallyMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.StopManuallyMove();
		return 0;
	}

	/// <summary>
	/// Takes only self and calls StopMove, which is a separate member from StopManuallyMove.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		obj.StopMove();
		return 0;
	}

	/// <summary>
	/// Returns the boolean from IsManuallyMoving.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsManuallyMoving(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool b = obj.IsManuallyMoving();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Returns the current manual move direction to the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetManuallyMoveDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		CALTAVIA.FFRotation1 rotation = obj.GetManuallyMoveDirection();
		// The rotation is pushed through PushValue, not PushObject as for the object results
		// above.
		LuaScriptMgr.PushValue(L, rotation);
		return 1;
	}

	/// <summary>
	/// IsStand and IsMoving below each return one boolean and take no arguments beyond self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsStand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool b = obj.IsStand();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsMoving(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Character obj = (Client.Character.Character)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Character");
		bool b = obj.IsMoving();
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
