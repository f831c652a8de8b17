/*
 * Connects a UI list item to a Lua table. Assigning LuaInstance looks up the table's
 * OnItemDataUpdated, OnClick and OnPress functions once. Later data updates, NGUI click messages
 * and NGUI press messages are forwarded to those functions, with the table passed as the first
 * argument so the Lua side receives it as self.
 */
using UnityEngine;
using LuaInterface;

namespace CALTAVIA.Unity
{
    [RequireComponent(typeof(GUIUniversalView))]
    public class GUIUniversalListItem : UIListItem
    {
        private object luaInstance;
        private GUIUniversalView view;

        //lua接口函数
        private LuaFunction onClick;
        private LuaFunction onPress;
        private LuaInterface.LuaFunction onItemDataUpdated;

        public object LuaInstance
        {
            get { return luaInstance; }
            set
            {
                luaInstance = value;
                OnSetLuaInstance();
            }
        }

        /// <summary>
        /// Caches the view on first call; RequireComponent keeps a GUIUniversalView on the same
        /// object.
        /// </summary>
        public UIResource GetResources()
        {
            if(view == null)
                view = GetComponent<GUIUniversalView>();
            return view.resources;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            if (onItemDataUpdated != null) onItemDataUpdated.Call(luaInstance, i, d);
        }

        /// <summary>
        /// Runs on every LuaInstance assignment. The lookups happen only when the value is a
        /// LuaTable, and a missing key yields null, so that handler is skipped.
        /// </summary>
        private void OnSetLuaInstance()
        {
            if (luaInstance is LuaTable)
            {
                var luaTable = luaInstance as LuaTable;
                onItemDataUpdated = luaTable["OnItemDataUpdated"] as LuaFunction;
                onClick = luaTable["OnClick"] as LuaFunction;
                onPress = luaTable["OnPress"] as LuaFunction;
            }
        }

        void OnClick()
        {
            if (onClick != null) onClick.Call(luaInstance);
        }

        void OnPress(bool press)
        {
            if (onPress != null) onPress.Call(luaInstance, press);
        }
    }
}
