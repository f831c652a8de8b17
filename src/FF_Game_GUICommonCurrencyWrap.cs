/*
 * Makes the GUICommonCurrency window usable from Lua scripts. Register passes a table of methods
 * and a table of fields to LuaScriptMgr.RegisterLib under the Lua name
 * "FF.Game.GUICommonCurrency", with GUIWindow as the base type. Each entry is a static callback
 * taking L. It reads its arguments off the Lua stack, forwards them to the C# object or a static
 * array, pushes any result, and returns how many values it pushed. Instance fields get both a
 * getter and a setter, and both find the target window in stack slot 1. The static Layout arrays
 * and Command are read-only because no setter is registered for them. Scripts can reach none of
 * these members until Register has run against their Lua state.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Holds only static callbacks plus the cached classType, so no per-window state lives here; each
/// call works on the window it finds on the stack.
/// </summary>
public class FF_Game_GUICommonCurrencyWrap
{
	/// <summary>
	/// Call once per Lua state during startup; every callback below becomes reachable from scripts
	/// only through the two tables built here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each string is the key scripts use, so renaming one breaks existing Lua callers. "New"
		// points at a callback that only raises an error, and "__eq" installs the equality
		// metamethod defined at the end of the class.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RefreshInfoTitle", RefreshInfoTitle),
			new LuaMethod("GetButton", GetButton),
			new LuaMethod("DoTutorialStep", DoTutorialStep),
			new LuaMethod("New", _CreateFF_Game_GUICommonCurrency),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null third argument registers no setter, which makes all the Layout arrays and Command
		// read-only from Lua. The first seven entries take setters because they are plain instance
		// references.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("titleLabel", get_titleLabel, set_titleLabel),
			new LuaField("titleIcon", get_titleIcon, set_titleIcon),
			new LuaField("btnTitleInfo", get_btnTitleInfo, set_btnTitleInfo),
			new LuaField("currency", get_currency, set_currency),
			new LuaField("btnBack", get_btnBack, set_btnBack),
			new LuaField("infoRoot", get_infoRoot, set_infoRoot),
			new LuaField("rollMsg", get_rollMsg, set_rollMsg),
			new LuaField("LayoutNone", get_LayoutNone, null),
			new LuaField("LayoutRemoteFightPower", get_LayoutRemoteFightPower, null),
			new LuaField("LayoutCash", get_LayoutCash, null),
			new LuaField("LayoutFactionMoneyAndCash", get_LayoutFactionMoneyAndCash, null),
			new LuaField("LayoutMoneyAndCash", get_LayoutMoneyAndCash, null),
			new LuaField("LayoutGemCoinAndCash", get_LayoutGemCoinAndCash, null),
			new LuaField("LayoutMysteryAndCash", get_LayoutMysteryAndCash, null),
			new LuaField("LayoutTowerMoneyAndCash", get_LayoutTowerMoneyAndCash, null),
			new LuaField("LayoutFactionTech", get_LayoutFactionTech, null),
			new LuaField("LayoutEidolonActCoin", get_LayoutEidolonActCoin, null),
			new LuaField("LayoutCrossServerAndCash", get_LayoutCrossServerAndCash, null),
			new LuaField("LayoutFactionMoneyAndTechPointAndCash", get_LayoutFactionMoneyAndTechPointAndCash, null),
			new LuaField("LayoutStaminaSpirit", get_LayoutStaminaSpirit, null),
			new LuaField("LayoutCrystalTransport", get_LayoutCrystalTransport, null),
			new LuaField("LayoutDefaultStamina", get_LayoutDefaultStamina, null),
			new LuaField("LayoutStaminaSpiritMoneyAndCash", get_LayoutStaminaSpiritMoneyAndCash, null),
			new LuaField("LayoutArenaMoneyAndCash", get_LayoutArenaMoneyAndCash, null),
			new LuaField("LayoutDefault", get_LayoutDefault, null),
			new LuaField("LayoutWorldBoss", get_LayoutWorldBoss, null),
			new LuaField("LayoutFightPower_FactionMoney_Gold_Cash", get_LayoutFightPower_FactionMoney_Gold_Cash, null),
			new LuaField("LayoutTeamDungeon", get_LayoutTeamDungeon, null),
			new LuaField("LayoutFaction", get_LayoutFaction, null),
			new LuaField("LayoutTournamentCurrency", get_LayoutTournamentCurrency, null),
			new LuaField("LayoutSuperWeaponCurrency", get_LayoutSuperWeaponCurrency, null),
			new LuaField("LayoutTopArenaMain", get_LayoutTopArenaMain, null),
			new LuaField("LayoutTopArenaSelectVS", get_LayoutTopArenaSelectVS, null),
			new LuaField("LayoutStock", get_LayoutStock, null),
			new LuaField("LayoutSummonCoin", get_LayoutSummonCoin, null),
			new LuaField("LayoutServerBattle", get_LayoutServerBattle, null),
			new LuaField("LayoutPetShop", get_LayoutPetShop, null),
			new LuaField("LayoutTopTournament", get_LayoutTopTournament, null),
			new LuaField("Command", get_Command, null),
		};

		// The first string is the name scripts address the class by, and the final argument names
		// GUIWindow as the base type for this registration.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUICommonCurrency", typeof(CALTAVIA.Game.GUICommonCurrency), regs, fields, typeof(CALTAVIA.Unity.GUIWindow));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUICommonCurrency(IntPtr L)
	{
		// Windows cannot be built from Lua, so FF.Game.GUICommonCurrency.New() ends in a script
		// error. luaL_error raises the error and does not return, so the return below is not
		// reached.
		LuaDLL.luaL_error(L, "FF.Game.GUICommonCurrency class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType, so scripts get the C# Type object for GUICommonCurrency and
		// not an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleLabel(IntPtr L)
	{
		// A field read such as win.titleLabel calls the index handler with the table or userdata
		// in slot 1 and the key in slot 2. Only slot 1 is needed because this callback is already
		// bound to one field. A non-null object of another type would fail the cast below with
		// InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		// A nil or unresolved target is reported through NilTargetError, naming the field so the
		// script error points at the failing access.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titleLabel");
		LuaScriptMgr.Push(L, obj.titleLabel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titleIcon");
		LuaScriptMgr.Push(L, obj.titleIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_btnTitleInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "btnTitleInfo");
		LuaScriptMgr.Push(L, obj.btnTitleInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currency(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "currency");
		LuaScriptMgr.Push(L, obj.currency);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_btnBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "btnBack");
		LuaScriptMgr.Push(L, obj.btnBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_infoRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "infoRoot");
		LuaScriptMgr.Push(L, obj.infoRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rollMsg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rollMsg");
		LuaScriptMgr.Push(L, obj.rollMsg);
		return 1;
	}

	/// <summary>
	/// The Layout getters are static. They never read slot 1, so they work on the class table
	/// itself, for example FF.Game.GUICommonCurrency.LayoutCash.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutNone(IntPtr L)
	{
		// The static array is read at each access, so a new array assigned on the C# side shows up
		// on the next Lua read. A null array is passed straight to PushArray.
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutNone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutRemoteFightPower(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutRemoteFightPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutFactionMoneyAndCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutFactionMoneyAndCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutMoneyAndCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutMoneyAndCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutGemCoinAndCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutGemCoinAndCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutMysteryAndCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutMysteryAndCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutTowerMoneyAndCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutTowerMoneyAndCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutFactionTech(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutFactionTech);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutEidolonActCoin(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutEidolonActCoin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutCrossServerAndCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutCrossServerAndCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutFactionMoneyAndTechPointAndCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutFactionMoneyAndTechPointAndCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutStaminaSpirit(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutStaminaSpirit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutCrystalTransport(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutCrystalTransport);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutDefaultStamina(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutDefaultStamina);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutStaminaSpiritMoneyAndCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutStaminaSpiritMoneyAndCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutArenaMoneyAndCash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutArenaMoneyAndCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutDefault(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutDefault);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutWorldBoss(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutWorldBoss);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutFightPower_FactionMoney_Gold_Cash(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutFightPower_FactionMoney_Gold_Cash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutTeamDungeon(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutTeamDungeon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutFaction(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutFaction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutTournamentCurrency(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutTournamentCurrency);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutSuperWeaponCurrency(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutSuperWeaponCurrency);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutTopArenaMain(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutTopArenaMain);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutTopArenaSelectVS(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutTopArenaSelectVS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutStock(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutStock);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutSummonCoin(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutSummonCoin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutServerBattle(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutServerBattle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutPetShop(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutPetShop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutTopTournament(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, CALTAVIA.Game.GUICommonCurrency.LayoutTopTournament);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Command(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Command");
		// Command is pushed with PushObject and not the typed Push used for the other instance
		// fields, so it reaches Lua as a general object.
		LuaScriptMgr.PushObject(L, obj.Command);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleLabel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titleLabel");
		// An assignment such as win.titleLabel = lbl calls the newindex handler with window, key
		// and value in slots 1, 2 and 3, which is why every setter reads slot 3. The value must be
		// a UILabel, or the cast will fail.
		obj.titleLabel = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titleIcon");
		// Expects a UISprite, and the same slot-3 rule applies.
		obj.titleIcon = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_btnTitleInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "btnTitleInfo");
		// btnTitleInfo holds a whole GameObject, unlike btnBack below, which holds a component.
		obj.btnTitleInfo = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currency(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "currency");
		// The value is cast to UILayoutView, so a script must pass that component and not the
		// GameObject that carries it.
		obj.currency = (CALTAVIA.Unity.UILayoutView)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.UILayoutView));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_btnBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "btnBack");
		// btnBack is typed as Collider, so a script must assign the collider component; the
		// GameObject that carries it would fail the cast.
		obj.btnBack = (Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(Collider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_infoRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "infoRoot");
		obj.infoRoot = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rollMsg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rollMsg");
		// The value is cast to GUIRollMessage, so a script must assign that component.
		obj.rollMsg = (CALTAVIA.Game.GUIRollMessage)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIRollMessage));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshInfoTitle(IntPtr L)
	{
		// Two values are expected: the window, which a colon call win:RefreshInfoTitle("text")
		// puts in slot 1, and the string in slot 2. Calling with a dot and no self shifts the
		// arguments and gives the wrong count.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unlike the field getters, methods resolve self through GetUnityObjectSelf and pass the
		// Lua class name.
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICommonCurrency");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RefreshInfoTitle(arg0);
		// Returning 0 tells Lua that no results were pushed, so the call evaluates to nothing.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetButton(IntPtr L)
	{
		// Three slots are needed: self, a string and a number. For example, win:GetButton("name",
		// 1) fills slots 1, 2 and 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICommonCurrency");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Lua numbers arrive as double, and the int cast truncates toward zero, so 2.7 becomes 2
		// and -1.5 becomes -1.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		GameObject o = obj.GetButton(arg0, arg1);
		// The GameObject is pushed as returned, whatever GetButton produced, and the 1 below
		// reports that single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoTutorialStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUICommonCurrency obj = (CALTAVIA.Game.GUICommonCurrency)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUICommonCurrency");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Same argument layout and truncation as GetButton. The call returns nothing, so no result
		// is pushed.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DoTutorialStep(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns any value that is not a UnityEngine.Object into null instead of
		// throwing, so comparing a window with a plain table reads both sides as far as that side
		// is concerned.
		Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as Object;
		Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as Object;
		// This uses UnityEngine.Object's overloaded ==, so a destroyed window compares equal to
		// null. Two destroyed windows, or a destroyed window and any non-Unity value, therefore
		// give true.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Initialized once when the class is first used and read by GetClassType, so every call pushes
	/// the same Type instance.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUICommonCurrency);
}
