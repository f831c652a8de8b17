using System;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// The named objects a Lua-driven window, view or list item is given in the editor; the Lua
    /// side looks them up by key (LuaGameAPI.GetControl).
    /// </summary>
    [Serializable]
    public class UIResource
    {
        public UIResourceComponentItem[] componentItems;
    }

    /// <summary>
    /// One named object: the key Lua asks for, the object, and the name of its type.
    /// </summary>
    [Serializable]
    public class UIResourceComponentItem
    {
        public string key;
        public UnityEngine.Object value;
        public string typeName;
    }
}
