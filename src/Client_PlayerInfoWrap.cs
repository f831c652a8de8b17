/*
 * Exposes Client.PlayerInfo to Lua scripts. Register builds a table of callable methods and a
 * table of property accessors and passes both to LuaScriptMgr.RegisterLib under the name
 * "Client.PlayerInfo"; nothing here is reachable from Lua until that runs. Every callback receives
 * the Lua state, reads its arguments by stack position, calls into a PlayerInfo instance or its
 * static members, and returns how many values it pushed back. Property getters and setters find
 * the target object in slot 1, and setters read the new value from slot 3. Overloaded C# methods
 * appear twice: once under the plain name, which picks an overload by checking argument types at
 * runtime, and again under suffixed names that are bound to exactly one signature.
 */
using System;
using LuaInterface;
using CALTAVIA;
using Client;
using LANRAREL;
using LANRAREL.Realm;
using System.Collections.Generic;

/// <summary>
/// Holds only static callbacks and the cached type; it keeps no per-object state, so every call
/// works on whatever PlayerInfo the Lua stack supplies.
/// </summary>
public class Client_PlayerInfoWrap
{
	/// <summary>
	/// Call once per Lua state before scripts touch Client.PlayerInfo. It registers the methods,
	/// the constructor (exposed as "New"), the type query and the property accessors in one call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua-visible names paired with callbacks. Plain names such as "GetModelPath" choose
		// between a static and an instance overload by argument types. Suffixed names such as
		// "GetModelPath__Int32" skip that check and always call one fixed overload. "New" maps to
		// the constructor dispatcher.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PutOffFeatures", PutOffFeatures),
			new LuaMethod("PutOnFeatures", PutOnFeatures),
			new LuaMethod("Set", Set),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("GetModelPath", GetModelPath),
			new LuaMethod("GetFaceModelPath", GetFaceModelPath),
			new LuaMethod("GetFaceMorpherDataPath", GetFaceMorpherDataPath),
			new LuaMethod("GetHairModelPath", GetHairModelPath),
			new LuaMethod("GetFaceModelPath__Boolean", GetFaceModelPath__Boolean),
			new LuaMethod("GetFaceMorpherDataPath__Boolean", GetFaceMorpherDataPath__Boolean),
			new LuaMethod("GetModelPath__Int32", GetModelPath__Int32),
			new LuaMethod("GetFaceModelPath__Int32_Boolean", GetFaceModelPath__Int32_Boolean),
			new LuaMethod("GetHairModelPath__Int32", GetHairModelPath__Int32),
			new LuaMethod("GetFaceMorpherDataPath__Int32_Boolean", GetFaceMorpherDataPath__Int32_Boolean),
			new LuaMethod("New", _CreateClient_PlayerInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua property name with a getter and a setter. IsHost, RoleID and
		// GenderInt have a null setter, so Lua can read them but has no setter callback to assign
		// them through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("playerId", get_playerId, set_playerId),
			new LuaField("Level", get_Level, set_Level),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("TitleId", get_TitleId, set_TitleId),
			new LuaField("FactionName", get_FactionName, set_FactionName),
			new LuaField("Gender", get_Gender, set_Gender),
			new LuaField("HeroUpStars", get_HeroUpStars, set_HeroUpStars),
			new LuaField("VipLevel", get_VipLevel, set_VipLevel),
			new LuaField("IsRobot", get_IsRobot, set_IsRobot),
			new LuaField("currentFightRoleInfo", get_currentFightRoleInfo, set_currentFightRoleInfo),
			new LuaField("cacheSuperWeaponFeatureId", get_cacheSuperWeaponFeatureId, set_cacheSuperWeaponFeatureId),
			new LuaField("features", get_features, set_features),
			new LuaField("IsHost", get_IsHost, null),
			new LuaField("RoleID", get_RoleID, null),
			new LuaField("PetName", get_PetName, set_PetName),
			new LuaField("PetId", get_PetId, set_PetId),
			new LuaField("PetStar", get_PetStar, set_PetStar),
			new LuaField("PetLevel", get_PetLevel, set_PetLevel),
			new LuaField("CareerId", get_CareerId, set_CareerId),
			new LuaField("HeroId", get_HeroId, set_HeroId),
			new LuaField("GenderInt", get_GenderInt, null),
			new LuaField("FaceStyle", get_FaceStyle, set_FaceStyle),
			new LuaField("ClothStyle", get_ClothStyle, set_ClothStyle),
			new LuaField("HairStyle", get_HairStyle, set_HairStyle),
			new LuaField("HairColorID", get_HairColorID, set_HairColorID),
			new LuaField("SkinColorID", get_SkinColorID, set_SkinColorID),
			new LuaField("VoiceId", get_VoiceId, set_VoiceId),
		};

		// Registers under the dotted name "Client.PlayerInfo" with object as the base type, so Lua
		// sees no inherited members beyond those of object.
		LuaScriptMgr.RegisterLib(L, "Client.PlayerInfo", typeof(Client.PlayerInfo), regs, fields, typeof(object));
	}

	/// <summary>
	/// Chooses a PlayerInfo constructor by argument count and type. The one-argument branches are
	/// tested in order and the first type match wins. Three arguments are always taken as a
	/// DataRoleRun plus two numbers, with no type check. Any other count, or a single argument that
	/// matches none of the listed types, ends in a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClient_PlayerInfo(IntPtr L)
	{
		// The stack height equals the number of arguments Lua passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Each one-argument branch pairs CheckTypes with GetNetObject for the same type, so the
		// cast that follows should succeed once the check has passed.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(FightRoleInfo)))
		{
			FightRoleInfo arg0 = (FightRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(FightRoleInfo));
			Client.PlayerInfo obj = new Client.PlayerInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(GPlayer)))
		{
			GPlayer arg0 = (GPlayer)LuaScriptMgr.GetNetObject(L, 1, typeof(GPlayer));
			Client.PlayerInfo obj = new Client.PlayerInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(GSimpleRoleInfo)))
		{
			GSimpleRoleInfo arg0 = (GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(GSimpleRoleInfo));
			Client.PlayerInfo obj = new Client.PlayerInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Client.PlayerInfo)))
		{
			Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(Client.PlayerInfo));
			// Builds a new PlayerInfo from an existing one; what the constructor copies is decided
			// inside PlayerInfo.
			Client.PlayerInfo obj = new Client.PlayerInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Int64)))
		{
			// Read with GetLong rather than GetNumber, so the constructor gets a 64-bit integer
			// instead of a double.
			Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			Client.PlayerInfo obj = new Client.PlayerInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable)))
		{
			PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
			Client.PlayerInfo obj = new Client.PlayerInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(ConfRoleCareer)))
		{
			ConfRoleCareer arg0 = (ConfRoleCareer)LuaScriptMgr.GetNetObject(L, 1, typeof(ConfRoleCareer));
			Client.PlayerInfo obj = new Client.PlayerInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			DataRoleRun arg0 = (DataRoleRun)LuaScriptMgr.GetNetObject(L, 1, typeof(DataRoleRun));
			Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			Client.PlayerInfo obj = new Client.PlayerInfo(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// No overload matched, so an error is reported to Lua and no constructed object is
			// pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.PlayerInfo.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType field rather than calling typeof on each request. It takes
		// no arguments and always returns one value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pattern shared by all getters: slot 1 holds the Lua-side object, it is cast to PlayerInfo,
	/// and NilTargetError is called with the property name when the cast yields null. The current
	/// value is then pushed and 1 is returned, meaning one result for Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast, so an object of an unrelated type in slot 1 throws InvalidCastException
		// instead of reaching the null check.
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "playerId");
		}

		// playerId goes through the general Push overload; how a PlayerId is represented in Lua is
		// decided by LuaScriptMgr.
		LuaScriptMgr.Push(L, obj.playerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Level");
		}

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Name");
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TitleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "TitleId");
		}

		LuaScriptMgr.Push(L, obj.TitleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FactionName");
		}

		LuaScriptMgr.Push(L, obj.FactionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Gender(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Gender");
		}

		// The enum is pushed as its integer value, so Lua sees a plain number; set_Gender converts
		// a number back into the enum.
		LuaScriptMgr.Push(L, (int)obj.Gender);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroUpStars(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HeroUpStars");
		}

		LuaScriptMgr.Push(L, obj.HeroUpStars);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "VipLevel");
		}

		LuaScriptMgr.Push(L, obj.VipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRobot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsRobot");
		}

		LuaScriptMgr.Push(L, obj.IsRobot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentFightRoleInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "currentFightRoleInfo");
		}

		// PushObject is used for reference-type members so Lua receives a userdata wrapping the C#
		// object instead of a converted value.
		LuaScriptMgr.PushObject(L, obj.currentFightRoleInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cacheSuperWeaponFeatureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "cacheSuperWeaponFeatureId");
		}

		LuaScriptMgr.Push(L, obj.cacheSuperWeaponFeatureId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_features(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "features");
		}

		// PushList handles the List<int>; set_features reads its value back through GetNetObject,
		// not through a list-specific reader.
		LuaScriptMgr.PushList(L, obj.features);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsHost");
		}

		// IsHost has no setter in the field table, so this getter is the only way Lua reaches it.
		LuaScriptMgr.Push(L, obj.IsHost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "RoleID");
		}

		LuaScriptMgr.Push(L, obj.RoleID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PetName");
		}

		LuaScriptMgr.Push(L, obj.PetName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PetId");
		}

		LuaScriptMgr.Push(L, obj.PetId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PetStar");
		}

		LuaScriptMgr.Push(L, obj.PetStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PetLevel");
		}

		LuaScriptMgr.Push(L, obj.PetLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CareerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CareerId");
		}

		LuaScriptMgr.Push(L, obj.CareerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HeroId");
		}

		LuaScriptMgr.Push(L, obj.HeroId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GenderInt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "GenderInt");
		}

		// GenderInt is read-only from Lua; to change gender, scripts assign Gender instead.
		LuaScriptMgr.Push(L, obj.GenderInt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FaceStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FaceStyle");
		}

		LuaScriptMgr.Push(L, obj.FaceStyle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClothStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ClothStyle");
		}

		LuaScriptMgr.Push(L, obj.ClothStyle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HairStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HairStyle");
		}

		LuaScriptMgr.Push(L, obj.HairStyle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HairColorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HairColorID");
		}

		LuaScriptMgr.Push(L, obj.HairColorID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkinColorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "SkinColorID");
		}

		LuaScriptMgr.Push(L, obj.SkinColorID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VoiceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "VoiceId");
		}

		LuaScriptMgr.Push(L, obj.VoiceId);
		return 1;
	}

	/// <summary>
	/// Pattern shared by all setters: slot 1 holds the target object and slot 3 the assigned value;
	/// slot 2 is not read. They return 0 because a Lua assignment produces no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "playerId");
		}

		// The value is converted with GetPlayerId, the same reader the constructor uses for its
		// table argument.
		obj.playerId = LuaScriptMgr.GetPlayerId(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Level");
		}

		// The Lua number is cast from double to int, so the fraction is dropped: assigning 12.7
		// stores 12.
		obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Name");
		}

		// GetString reads slot 3 as a string; what a non-string value yields is decided by
		// LuaScriptMgr.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TitleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "TitleId");
		}

		obj.TitleId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FactionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FactionName");
		}

		obj.FactionName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Gender(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Gender");
		}

		// The number is truncated to int and then cast to the enum. C# enum casts do not check the
		// range, so an integer that matches no Gender member is stored as that raw value.
		obj.Gender = (CALTAVIA.Gender)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroUpStars(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HeroUpStars");
		}

		obj.HeroUpStars = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "VipLevel");
		}

		obj.VipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRobot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsRobot");
		}

		// GetBoolean reads slot 3 as a C# bool; how a non-boolean Lua value is treated is decided
		// by LuaScriptMgr.
		obj.IsRobot = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currentFightRoleInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "currentFightRoleInfo");
		}

		// The value must be a userdata of type FightRoleInfo; GetNetObject is asked for that exact
		// type.
		obj.currentFightRoleInfo = (CALTAVIA.FightRoleInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FightRoleInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cacheSuperWeaponFeatureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "cacheSuperWeaponFeatureId");
		}

		// Truncated like the other numeric setters; for example 3.99 is stored as 3.
		obj.cacheSuperWeaponFeatureId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_features(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "features");
		}

		// The value is fetched as a List<int> object through GetNetObject, the general object
		// reader, and not through a list-specific conversion.
		obj.features = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PetName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PetName");
		}

		obj.PetName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PetId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PetId");
		}

		obj.PetId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PetStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PetStar");
		}

		obj.PetStar = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PetLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PetLevel");
		}

		obj.PetLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CareerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CareerId");
		}

		obj.CareerId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HeroId");
		}

		obj.HeroId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FaceStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FaceStyle");
		}

		obj.FaceStyle = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClothStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ClothStyle");
		}

		obj.ClothStyle = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HairStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HairStyle");
		}

		obj.HairStyle = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HairColorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HairColorID");
		}

		obj.HairColorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkinColorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "SkinColorID");
		}

		obj.SkinColorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VoiceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "VoiceId");
		}

		// Last of the setters; numeric properties from Level to VoiceId all use this same
		// GetNumber-and-truncate step.
		obj.VoiceId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Instance-only call: exactly one argument, the object itself, is allowed. GetNetObjectSelf
	/// fetches that receiver under the registered type name "Client.PlayerInfo".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PutOffFeatures(IntPtr L)
	{
		// Rejects any call with extra or missing arguments before the receiver is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
		obj.PutOffFeatures();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PutOnFeatures(IntPtr L)
	{
		// Mirrors PutOffFeatures: same argument check and receiver lookup, then the opposite
		// operation on the same object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
		obj.PutOnFeatures();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set(IntPtr L)
	{
		// Takes two arguments: the receiver in slot 1 and the PlayerInfo whose data is passed to
		// Set in slot 2. For example, a:Set(b) puts a in slot 1 and b in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
		Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.PlayerInfo));
		obj.Set(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Calls Dispose on the C# object; the Lua reference to it stays valid afterwards, and any
		// later behaviour depends on PlayerInfo.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// One Lua name for two overloads. A number in slot 1 calls the static GetModelPath(int); a
	/// PlayerInfo in slot 1 calls the instance GetModelPath(). For example,
	/// Client.PlayerInfo.GetModelPath(5) takes the first branch and info:GetModelPath() takes the
	/// second.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModelPath(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Int32)))
		{
			// Since CheckTypes has already confirmed the type, the number is read directly with
			// lua_tonumber and truncated to int.
			Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 1);
			System.String o = Client.PlayerInfo.GetModelPath(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Client.PlayerInfo)))
		{
			// The receiver is re-read with GetNetObjectSelf, the same lookup the plain instance
			// methods use.
			Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
			System.String o = obj.GetModelPath();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other argument count or type reports a Lua error and returns no path.
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.PlayerInfo.GetModelPath");
			return 0;
		}
	}

	/// <summary>
	/// Fixed instance signature: the receiver plus one bool. It uses the checked readers
	/// CheckArgsCount and GetBoolean instead of the type dispatch in GetFaceModelPath.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFaceModelPath__Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.String o = obj.GetFaceModelPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFaceModelPath(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes starting at slot 1 with two types checks slots 1 and 2 together, so both must
		// match before this branch runs.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Int32), typeof(bool)))
		{
			Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 1);
			// lua_toboolean is used directly because slot 2 has already passed the bool check.
			System.Boolean arg1 = LuaDLL.lua_toboolean(L, 2);
			System.String o = Client.PlayerInfo.GetFaceModelPath(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Client.PlayerInfo), typeof(bool)))
		{
			Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
			System.Boolean arg0 = LuaDLL.lua_toboolean(L, 2);
			System.String o = obj.GetFaceModelPath(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.PlayerInfo.GetFaceModelPath");
			return 0;
		}
	}

	/// <summary>
	/// Same shape as GetFaceModelPath__Boolean, but it calls GetFaceMorpherDataPath on the
	/// receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFaceMorpherDataPath__Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.String o = obj.GetFaceMorpherDataPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFaceMorpherDataPath(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Static overload first: a number in slot 1 and a bool in slot 2, for example (7, true),
		// call the static GetFaceMorpherDataPath(7, true).
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Int32), typeof(bool)))
		{
			Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 1);
			System.Boolean arg1 = LuaDLL.lua_toboolean(L, 2);
			System.String o = Client.PlayerInfo.GetFaceMorpherDataPath(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Client.PlayerInfo), typeof(bool)))
		{
			Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
			System.Boolean arg0 = LuaDLL.lua_toboolean(L, 2);
			System.String o = obj.GetFaceMorpherDataPath(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.PlayerInfo.GetFaceMorpherDataPath");
			return 0;
		}
	}

	/// <summary>
	/// Dispatches like GetModelPath: a number calls the static GetHairModelPath(int) and a
	/// PlayerInfo calls the instance version.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHairModelPath(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Int32)))
		{
			Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 1);
			System.String o = Client.PlayerInfo.GetHairModelPath(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Client.PlayerInfo)))
		{
			Client.PlayerInfo obj = (Client.PlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.PlayerInfo");
			System.String o = obj.GetHairModelPath();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.PlayerInfo.GetHairModelPath");
			return 0;
		}
	}

	/// <summary>
	/// Bypasses dispatch and always calls the static overload. A fractional number is truncated, so
	/// 5.6 asks for id 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModelPath__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.String o = Client.PlayerInfo.GetModelPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFaceModelPath__Int32_Boolean(IntPtr L)
	{
		// Exactly two arguments, a number and a bool, passed straight to the static
		// GetFaceModelPath.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.String o = Client.PlayerInfo.GetFaceModelPath(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHairModelPath__Int32(IntPtr L)
	{
		// Static-only counterpart of GetHairModelPath; an instance in slot 1 is not accepted here.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.String o = Client.PlayerInfo.GetHairModelPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFaceMorpherDataPath__Int32_Boolean(IntPtr L)
	{
		// Static-only counterpart of GetFaceMorpherDataPath; both slots are read with the checked
		// readers.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.String o = Client.PlayerInfo.GetFaceMorpherDataPath(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Cached Type object returned by GetClassType; it is the same type that Register passes to
	/// RegisterLib.
	/// </summary>
	static Type classType = typeof(Client.PlayerInfo);
}
