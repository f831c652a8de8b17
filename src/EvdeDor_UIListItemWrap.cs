/*
 * Exposes CALTAVIA.Unity.UIListItem to Lua under the name FF.Unity.UIListItem. Register builds a
 * table of method bindings and read-only field getters. It passes them to LuaScriptMgr.RegisterLib
 * with UnityEngine.MonoBehaviour as the base type, and it must run against a Lua state before
 * scripts use that name. Each binding reads its arguments from the Lua stack, with the item itself
 * at index 1. It then calls the matching C# member, pushes any result and returns how many values
 * it pushed.
 */
using LuaInterface;

public class EvdeDor_UIListItemWrap {
	/// <summary>
	/// Looked up once and handed back to Lua by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(CALTAVIA.Unity.UIListItem);
	
	public static void Register(System.IntPtr L) {
		// The "__eq" entry hooks Lua's equality metamethod, so comparing two wrapped items with ==
		// in Lua runs Lua_Eq instead of comparing userdata identity.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Init", Init),
			new LuaMethod("OnItemDataUpdated", OnItemDataUpdated),
			new LuaMethod("SetToggleChecked", SetToggleChecked),
			new LuaMethod("GetToggleValue", GetToggleValue),
			new LuaMethod("RetrieveToggleData", RetrieveToggleData),
			new LuaMethod("IsRightItemForData", IsRightItemForData),
			new LuaMethod("CheckMouse", CheckMouse),
			new LuaMethod("GetSubColliderUnderMouseInItem", GetSubColliderUnderMouseInItem),
			new LuaMethod("New", _CreateEvdeDor_UIListItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		// Every entry passes null as its setter, so these four properties can be read from Lua but
		// not assigned.
		LuaField[] fields = new LuaField[]{
			new LuaField("Widget", get_Widget, null),
			new LuaField("DynamicLayout", get_DynamicLayout, null),
			new LuaField("Height", get_Height, null),
			new LuaField("DataItem", get_DataItem, null),
		};
		
		// The Lua name differs from the C# namespace, so scripts must use FF.Unity.UIListItem and
		// not the CALTAVIA path.
		LuaScriptMgr.RegisterLib(L, "FF.Unity.UIListItem", typeof(CALTAVIA.Unity.UIListItem), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	
	/// <summary>
	/// Marks the static method as callable from native code, which ahead-of-time compiled platforms
	/// need for delegates handed to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_UIListItem(System.IntPtr L) {
		// New exists only to report this error, because the item is a MonoBehaviour and Unity
		// creates components by adding them to objects, not through constructors.
		LuaDLL.luaL_error(L, "FF.Unity.UIListItem class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Widget(System.IntPtr L) {
		// Property getters fetch index 1 with plain GetLuaObject and a direct cast, while the
		// method bindings below use GetUnityObjectSelf with the Lua type name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "Widget");
		LuaScriptMgr.Push(L, obj.Widget);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DynamicLayout(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "DynamicLayout");
		LuaScriptMgr.PushObject(L, obj.DynamicLayout);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Height(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "Height");
		LuaScriptMgr.Push(L, obj.Height);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DataItem(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "DataItem");
		LuaScriptMgr.PushObject(L, obj.DataItem);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(System.IntPtr L) {
		// The count includes self, so 2 means the item plus one IDataSetLayout argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListItem");
		CALTAVIA.Unity.IDataSetLayout arg0 = (CALTAVIA.Unity.IDataSetLayout)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IDataSetLayout));
		obj.Init(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnItemDataUpdated(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListItem");
		// The cast drops any fraction, so a Lua number such as 2.7 arrives as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetVarObject takes whatever Lua value sits at index 3 and passes it on as a plain
		// object, without a type check here.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.OnItemDataUpdated(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetToggleChecked(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListItem");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetToggleChecked(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetToggleValue(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListItem");
		bool o = obj.GetToggleValue();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RetrieveToggleData(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListItem");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		// The long result goes back to Lua as a number.
		long o = obj.RetrieveToggleData(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRightItemForData(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListItem");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj.IsRightItemForData(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckMouse(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListItem");
		bool o = obj.CheckMouse();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSubColliderUnderMouseInItem(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UIListItem obj = (CALTAVIA.Unity.UIListItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.UIListItem");
		// The collider is pushed as returned, so Lua receives whatever the item reports, including
		// no collider.
		UnityEngine.Collider o = obj.GetSubColliderUnderMouseInItem();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns values that aren't UnityEngine.Object into null. The == on the next
		// line is Unity's overloaded operator, so a destroyed object compares equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
