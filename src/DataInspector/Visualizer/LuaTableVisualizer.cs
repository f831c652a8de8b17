using System.Collections.Generic;
using LuaInterface;

namespace DataInspector.Visualizer
{
    /// <summary>
    /// A Lua table as a keyed collection: its keys in the order Lua's next gives them.
    /// </summary>
    public class LuaTableVisualizer : CollectionVisualizerBase
    {
        public override int Size(object collection)
        {
            return (collection as LuaTable).Count;
        }

        public override object[] Keys(object collection)
        {
            Dictionary<object, object> entries = (collection as LuaTable).ToDictionary();
            var keys = new object[entries.Count];
            entries.Keys.CopyTo(keys, 0);
            return keys;
        }

        public override object Get(object collection, object key)
        {
            return (collection as LuaTable)[key];
        }

        public override void Set(object collection, object key, object value)
        {
            (collection as LuaTable)[key] = value;
        }
    }
}
