/*
 * Lets a Lua table take over the callbacks of a layout view item. Assigning LuaInstance looks up
 * five named functions on the table and caches them. Each overridden callback calls its Lua
 * function with the instance as the first argument. It falls back to the base implementation when
 * the function is missing or returns false, so Lua replaces the default behaviour only by
 * returning true.
 */
using UnityEngine;
using LuaInterface;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 通用Item逻辑对象
    /// </summary>
    public class UIUniversalLayoutViewItem : UILayoutViewItem
    {
        LuaInterface.LuaFunction onItemDataUpdated;
        LuaInterface.LuaFunction onItemRefresh;
        LuaInterface.LuaFunction onItemSelect;
        LuaInterface.LuaFunction onItemClick;
        LuaInterface.LuaFunction onItemDisabled;
        /// <summary>
        /// Passed as the first argument to every cached Lua function.
        /// </summary>
        object luaInstance;

        public UIResource resources = new UIResource();

        public object LuaInstance
        {
            get { return luaInstance; }
            set
            {
                luaInstance = value;
                // Assigning a value refreshes the cached functions.
                OnSetLuaInstance();
            }
        }

        void OnSetLuaInstance()
        {
            // A value that is not a LuaTable leaves the functions cached by the previous
            // assignment in place.
            if (luaInstance is LuaTable)
            {
                var table = this.luaInstance as LuaTable;
                // A table entry that is not a LuaFunction becomes null, so that callback uses the
                // base behaviour.
                onItemRefresh = table["OnItemRefresh"] as LuaFunction;
                onItemDataUpdated = table["OnItemDataUpdated"] as LuaFunction;
                onItemSelect = table["OnItemSelect"] as LuaFunction;
                onItemClick = table["OnItemClick"] as LuaFunction;
                onItemDisabled = table["OnItemDisabled"] as LuaFunction;
            }
        }

        protected override void OnItemRefresh(int i, object d)
        {
            // If Lua OnItemRefresh returns true, base is skipped; if it returns false, base runs
            // after Lua.
            if (onItemRefresh == null || !onItemRefresh.CallAndReturnBoolean(luaInstance, i, d))
            {
                base.OnItemRefresh(i, d);
            }
        }

        protected override void OnItemDataUpdated(int i, object d)
        {
            if (onItemDataUpdated == null || !onItemDataUpdated.CallAndReturnBoolean(luaInstance, i, d))
            {
                base.OnItemDataUpdated(i, d);
            }
        }

        protected override void OnItemSelect(bool select, bool init)
        {
            if (onItemSelect == null || !onItemSelect.CallAndReturnBoolean(luaInstance, select, init))
            {
                base.OnItemSelect(select, init);
            }
        }

        protected override void OnItemClick()
        {
            // The click callback passes only the instance, with no extra arguments.
            if (onItemClick == null || !onItemClick.CallAndReturnBoolean(luaInstance))
            {
                base.OnItemClick();
            }
        }

        protected override void OnItemDisabled(bool disable)
        {
            if (onItemDisabled == null || !onItemDisabled.CallAndReturnBoolean(luaInstance, disable))
            {
                base.OnItemDisabled(disable);
            }
        }
    }
}
