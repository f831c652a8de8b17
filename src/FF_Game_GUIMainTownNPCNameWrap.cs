/*
 * Exposes one UI component type to Lua scripts. Register builds a table of callable methods and a
 * table of readable and writable fields, then hands both to LuaScriptMgr under the Lua name
 * FF.Game.GUIMainTownNPCName, with MonoBehaviour as the base type. Every callback receives the
 * same IntPtr handle and pulls its arguments off the Lua stack by position. It converts them to C#
 * types, calls into the component and returns how many values it pushed back. Field accessors
 * fetch the object from stack slot 1 and name the field when the target is null, while methods
 * check the argument count and fetch self through GetUnityObjectSelf.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no per-instance state; every member is static, and apart from the cached classType at the
/// end, each one works only on values passed through the Lua stack.
/// </summary>
public class FF_Game_GUIMainTownNPCNameWrap
{
	/// <summary>
	/// The strings in each entry are the names Lua code uses, so renaming one breaks every script
	/// calling it, even though the C# method it points at is unchanged.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each LuaMethod maps a Lua-visible name to a static callback. "New" points at a stub that
		// always raises an error, "GetClassType" returns the System.Type of the wrapped class, and
		// "__eq" is Lua's equality metamethod name, so a == b between two such objects in Lua is
		// routed to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("SetNPC", SetNPC),
			new LuaMethod("SetWormhole", SetWormhole),
			new LuaMethod("SetPet", SetPet),
			new LuaMethod("SetPlayer", SetPlayer),
			new LuaMethod("ShowChatData", ShowChatData),
			new LuaMethod("ResetPlayName", ResetPlayName),
			new LuaMethod("ResetPlayFaction", ResetPlayFaction),
			new LuaMethod("ResetPlayTitle", ResetPlayTitle),
			new LuaMethod("ResetRankingPlayTitle", ResetRankingPlayTitle),
			new LuaMethod("ResetRankingPlayerTitle", ResetRankingPlayerTitle),
			new LuaMethod("ResetNPCIcon", ResetNPCIcon),
			new LuaMethod("LateTick", LateTick),
			new LuaMethod("RefreshNPCTitle", RefreshNPCTitle),
			new LuaMethod("SetEmojiSprite", SetEmojiSprite),
			new LuaMethod("New", _CreateFF_Game_GUIMainTownNPCName),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each LuaField pairs a getter and a setter for one public member of the wrapped
		// component. Every field listed has both, so scripts can replace any of these references
		// at run time, for example pointing npcName at a different label.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("prototypeChat", get_prototypeChat, set_prototypeChat),
			new LuaField("prototypeNPCModule", get_prototypeNPCModule, set_prototypeNPCModule),
			new LuaField("prototypeTitleModel", get_prototypeTitleModel, set_prototypeTitleModel),
			new LuaField("prototypeBattle", get_prototypeBattle, set_prototypeBattle),
			new LuaField("emojiSprite", get_emojiSprite, set_emojiSprite),
			new LuaField("goChatRoot", get_goChatRoot, set_goChatRoot),
			new LuaField("npcName", get_npcName, set_npcName),
			new LuaField("npcIcon", get_npcIcon, set_npcIcon),
			new LuaField("goNPCTitle", get_goNPCTitle, set_goNPCTitle),
			new LuaField("goNPCModuleRoot", get_goNPCModuleRoot, set_goNPCModuleRoot),
			new LuaField("playerName", get_playerName, set_playerName),
			new LuaField("playerIcon", get_playerIcon, set_playerIcon),
			new LuaField("friendFlag", get_friendFlag, set_friendFlag),
			new LuaField("goFactionName", get_goFactionName, set_goFactionName),
			new LuaField("factionNameLabel", get_factionNameLabel, set_factionNameLabel),
			new LuaField("goPlayerTitle", get_goPlayerTitle, set_goPlayerTitle),
			new LuaField("goBattleRoot", get_goBattleRoot, set_goBattleRoot),
			new LuaField("goWormholeTitle", get_goWormholeTitle, set_goWormholeTitle),
			new LuaField("goPet", get_goPet, set_goPet),
			new LuaField("lbPetOwner", get_lbPetOwner, set_lbPetOwner),
			new LuaField("lbPetName", get_lbPetName, set_lbPetName),
			new LuaField("target", get_target, set_target),
		};

		// The Lua-side name is a string separate from the C# type. The same literal is repeated in
		// every GetUnityObjectSelf call below, so a rename must change all of them together.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIMainTownNPCName", typeof(CALTAVIA.Game.GUIMainTownNPCName), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	
	/// <summary>
	/// The attribute marks a static method as a native callback, which ahead-of-time platforms such
	/// as IL2CPP need before the method can be handed to the Lua runtime as a function pointer;
	/// each callback in this file carries it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_GUIMainTownNPCName(IntPtr L)
	{
		// In standard Lua, luaL_error raises an error and does not return, so a script calling New
		// fails with this message and cannot create instances through this table. The return
		// statement only satisfies the int signature.
		LuaDLL.luaL_error(L, "FF.Game.GUIMainTownNPCName class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType instead of evaluating typeof on every call; one value is
		// pushed, hence the result 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	/// <summary>
	/// The getters all follow this one pattern: read the object at stack slot 1, cast it to the
	/// component type, check it, and push the field value as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_prototypeChat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast, not an as-conversion. A Lua value wrapping some other C# type
		// throws InvalidCastException here, while an empty slot gives null and reaches the check
		// below.
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		// NilTargetError receives the field name, so the resulting Lua error names which access
		// failed; for example, reading prototypeChat through a nil reference mentions
		// prototypeChat.
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "prototypeChat");
		}
		
		LuaScriptMgr.Push(L, obj.prototypeChat);
		// Returns 1 because exactly one value was pushed onto the stack for the caller.
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_prototypeNPCModule(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "prototypeNPCModule");
		}
		
		LuaScriptMgr.Push(L, obj.prototypeNPCModule);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_prototypeTitleModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "prototypeTitleModel");
		}
		
		LuaScriptMgr.Push(L, obj.prototypeTitleModel);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_prototypeBattle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "prototypeBattle");
		}
		
		LuaScriptMgr.Push(L, obj.prototypeBattle);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_emojiSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "emojiSprite");
		}
		
		// Push is chosen by the field's compile-time type, so changing a field's declared type can
		// quietly route its value through a different Push overload without any edit here.
		LuaScriptMgr.Push(L, obj.emojiSprite);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_goChatRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goChatRoot");
		}
		
		LuaScriptMgr.Push(L, obj.goChatRoot);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_npcName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "npcName");
		}
		
		LuaScriptMgr.Push(L, obj.npcName);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_npcIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "npcIcon");
		}
		
		LuaScriptMgr.Push(L, obj.npcIcon);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_goNPCTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goNPCTitle");
		}
		
		LuaScriptMgr.Push(L, obj.goNPCTitle);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_goNPCModuleRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goNPCModuleRoot");
		}
		
		LuaScriptMgr.Push(L, obj.goNPCModuleRoot);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_playerName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "playerName");
		}
		
		LuaScriptMgr.Push(L, obj.playerName);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_playerIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "playerIcon");
		}
		
		LuaScriptMgr.Push(L, obj.playerIcon);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_friendFlag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "friendFlag");
		}
		
		// friendFlag is a GameObject reference, as its setter's cast shows, not a bool, so Lua
		// receives an object here rather than true or false.
		LuaScriptMgr.Push(L, obj.friendFlag);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_goFactionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goFactionName");
		}
		
		LuaScriptMgr.Push(L, obj.goFactionName);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_factionNameLabel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "factionNameLabel");
		}
		
		LuaScriptMgr.Push(L, obj.factionNameLabel);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_goPlayerTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goPlayerTitle");
		}
		
		// This field's type is UITransformStatus rather than GameObject, as the matching setter
		// shows; Push is again picked by that static type.
		LuaScriptMgr.Push(L, obj.goPlayerTitle);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_goBattleRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goBattleRoot");
		}
		
		LuaScriptMgr.Push(L, obj.goBattleRoot);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_goWormholeTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goWormholeTitle");
		}
		
		LuaScriptMgr.Push(L, obj.goWormholeTitle);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_goPet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goPet");
		}
		
		LuaScriptMgr.Push(L, obj.goPet);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_lbPetOwner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "lbPetOwner");
		}
		
		LuaScriptMgr.Push(L, obj.lbPetOwner);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_lbPetName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "lbPetName");
		}
		
		LuaScriptMgr.Push(L, obj.lbPetName);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "target");
		}
		
		// Uses PushObject instead of Push, matching set_target, which reads through GetNetObject
		// rather than GetUnityObject, because target holds a Client.Character.Character.
		LuaScriptMgr.PushObject(L, obj.target);
		return 1;
	}
	
	/// <summary>
	/// The setters share the getters' lookup and null check, then read the new value from stack
	/// slot 3; slot 2 is never read. They return 0 because nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_prototypeChat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "prototypeChat");
		}
		
		// GetUnityObject receives the expected type, and the result is cast to that same type; if
		// the typeof argument and the cast were ever made to differ, the cast could throw after
		// the lookup succeeds.
		obj.prototypeChat = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_prototypeNPCModule(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "prototypeNPCModule");
		}
		
		obj.prototypeNPCModule = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_prototypeTitleModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "prototypeTitleModel");
		}
		
		obj.prototypeTitleModel = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_prototypeBattle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "prototypeBattle");
		}
		
		obj.prototypeBattle = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_emojiSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "emojiSprite");
		}
		
		// emojiSprite, npcIcon and playerIcon expect a UISprite component, so a script must pass
		// the sprite component itself rather than the game object that carries it.
		obj.emojiSprite = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_goChatRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goChatRoot");
		}
		
		obj.goChatRoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_npcName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "npcName");
		}
		
		// The label fields (npcName, playerName, factionNameLabel, lbPetOwner and lbPetName) all
		// use this same typed lookup with UILabel.
		obj.npcName = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_npcIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "npcIcon");
		}
		
		obj.npcIcon = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_goNPCTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goNPCTitle");
		}
		
		obj.goNPCTitle = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_goNPCModuleRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goNPCModuleRoot");
		}
		
		obj.goNPCModuleRoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_playerName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "playerName");
		}
		
		obj.playerName = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_playerIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "playerIcon");
		}
		
		obj.playerIcon = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_friendFlag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "friendFlag");
		}
		
		// Although the name suggests a flag, the value assigned is a GameObject read through the
		// typed lookup.
		obj.friendFlag = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_goFactionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goFactionName");
		}
		
		obj.goFactionName = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_factionNameLabel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "factionNameLabel");
		}
		
		obj.factionNameLabel = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_goPlayerTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goPlayerTitle");
		}
		
		// This is the only setter that expects UITransformStatus. It shares the go prefix with the
		// GameObject fields, but a script must pass that component type here.
		obj.goPlayerTitle = (CALTAVIA.Unity.UITransformStatus)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.UITransformStatus));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_goBattleRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goBattleRoot");
		}
		
		obj.goBattleRoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_goWormholeTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goWormholeTitle");
		}
		
		obj.goWormholeTitle = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_goPet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "goPet");
		}
		
		obj.goPet = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lbPetOwner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "lbPetOwner");
		}
		
		obj.lbPetOwner = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lbPetName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "lbPetName");
		}
		
		obj.lbPetName = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)o;
		
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "target");
		}
		
		// GetNetObject reads a plain C# object instead of a Unity one. The same call reads every
		// non-Unity argument in the methods below, such as characters, units and PlayerInfo.
		obj.target = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.Character));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		// CheckArgsCount counts self, so 1 means a call with no further arguments, as in
		// comp:Destroy() with Lua's colon syntax.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf fetches slot 1 as the component and is given the registered Lua type
		// name, which identifies the type when the slot holds the wrong thing.
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		obj.Destroy();
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetNPC(IntPtr L)
	{
		// Four slots: self, then a Character, a string and a Vector3 in slots 2 to 4, in the order
		// the script passes them, e.g. comp:SetNPC(ch, s, v).
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Vector3 is a struct, so SetNPC receives its own copy and later changes to the Lua-side
		// vector do not reach it.
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
		obj.SetNPC(arg0, arg1, arg2);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetWormhole(IntPtr L)
	{
		// Two slots: self and a WormholeUnit read at slot 2 through GetNetObject.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		Unique.StageUnits.WormholeUnit arg0 = (Unique.StageUnits.WormholeUnit)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.StageUnits.WormholeUnit));
		obj.SetWormhole(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetPet(IntPtr L)
	{
		// Same shape as SetWormhole, with a PetUnit expected at slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		Client.StageUnits.PetUnit arg0 = (Client.StageUnits.PetUnit)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.StageUnits.PetUnit));
		obj.SetPet(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetPlayer(IntPtr L)
	{
		// Mirrors SetNPC's layout exactly but expects a Hero at slot 2, so only the first argument
		// differs between the two calls.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		Client.Character.Hero arg0 = (Client.Character.Hero)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Hero));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
		obj.SetPlayer(arg0, arg1, arg2);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowChatData(IntPtr L)
	{
		// Both strings are passed in stack order, slot 2 first; swapping them in the Lua call
		// swaps them in the C# call.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ShowChatData(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetPlayName(IntPtr L)
	{
		// ResetPlayName, ResetPlayFaction and ResetPlayTitle share one layout: a Player at slot 2
		// and a bool at slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		Client.Character.Player arg0 = (Client.Character.Player)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Player));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ResetPlayName(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetPlayFaction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		Client.Character.Player arg0 = (Client.Character.Player)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Player));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ResetPlayFaction(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetPlayTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		Client.Character.Player arg0 = (Client.Character.Player)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Player));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ResetPlayTitle(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetRankingPlayTitle(IntPtr L)
	{
		// Takes a PlayerInfo object, while ResetRankingPlayerTitle just below takes a number; the
		// two Lua names differ by one word, so a script that confuses them passes the wrong type.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.PlayerInfo));
		obj.ResetRankingPlayTitle(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetRankingPlayerTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		// Lua numbers arrive as double, and the cast truncates toward zero, so 3.9 becomes 3 and
		// -1.5 becomes -1. A value outside int range gives an unspecified result in the default
		// unchecked context.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ResetRankingPlayerTitle(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetNPCIcon(IntPtr L)
	{
		// A string at slot 2 and a bool at slot 3, read in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ResetNPCIcon(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LateTick(IntPtr L)
	{
		// LateTick is exposed as an ordinary method, so a script must call it with its float and
		// bool; nothing in this file invokes it each frame.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		// The double from Lua is narrowed to float, keeping only about seven significant digits.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.LateTick(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshNPCTitle(IntPtr L)
	{
		// Two slots: self and a Vector3 at slot 2, copied like SetNPC's position.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.RefreshNPCTitle(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetEmojiSprite(IntPtr L)
	{
		// Two slots: self and one string at slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIMainTownNPCName obj = (CALTAVIA.Game.GUIMainTownNPCName)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIMainTownNPCName");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetEmojiSprite(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Backs the __eq metamethod registered above and expects exactly the two operands Lua
		// compares.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are converted with as, so any value that is not a UnityEngine.Object
		// becomes null instead of throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object overloads ==: it compares by instance and treats a destroyed object
		// as null. So two destroyed components compare true, as do two non-Unity values, which
		// both became null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		// Returns 1 for the single bool pushed as the comparison result.
		return 1;
	}
	/// <summary>
	/// Static field initialisers run before the field's first read, so GetClassType always pushes a
	/// set value.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIMainTownNPCName);
}
