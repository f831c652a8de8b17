/*
 * Builds the shared data inspector and the root content it browses. Create registers visualizers
 * for object dictionaries and Lua tables. GetContent returns a nested dictionary grouping the
 * config types, the Lua global config table, and the loading and resource singletons.
 * ObjectDictionaryVisualizer lets the inspector list, read and write IObjectDictionary entries
 * through the collection visualizer interface.
 */
using System.Collections.Generic;
using LuaInterface;
using DataInspector;
using DataInspector.Visualizer;
using System.Reflection;
using CALTAVIA.Game;
using CALTAVIA.Unity;


namespace CALTAVIA
{
    /// <summary>
    /// 公用 inspector 创建者
    /// </summary>
    public static class InspectorSystem
    {
        /// <summary>
        /// ObjectDictionary 访问器
        /// </summary>
        private static readonly VisualizerBase objectDictionaryVisualizer = new ObjectDictionaryVisualizer();

        /// <summary>
        /// 创建
        /// </summary>
        /// <returns>Inspector</returns>
        public static Inspector Create()
        {
            var inspector = new Inspector();
            // The object dictionary visualizer is one static instance shared by every inspector,
            // while a new Lua table visualizer is created on each call.
            inspector.SetVisualizer(typeof(IObjectDictionary), objectDictionaryVisualizer);
            inspector.SetVisualizer(typeof(LuaTable), new LuaTableVisualizer());
            return inspector;
        }

        /// <summary>
        /// 获得检视内容
        /// </summary>
        /// <returns></returns>
        public static object GetContent()
        {
            // Reads LuaMan's non-public instance field named "lua" by reflection, only when the
            // manager exists and Lua is available. In any other case lua is null, and the
            // LuaConfig entry below becomes null.
            var lua = Bean<LuaMan>.Instance != null && Bean<LuaMan>.Instance.IsLuaAvailable
                ? Bean<LuaMan>.Instance.GetType().GetField("lua", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Bean<LuaMan>.Instance) as LuaState
                : null;

            // Built fresh on each call, so the singleton entries are whatever instances exist at
            // that moment, grouped under the "Configs" and "Load/Resource" keys.
            return new Dictionary<object, object>()
            {
                {
                    "Configs",
                    new Dictionary<object, object>()
                    {
                        { "Config", typeof(Config) },
                        { "AppConfig", typeof(AppConfig) },
                        { "Locale", typeof(Locale) },
                        { "LuaConfig", lua != null ? lua.GetTable("_G.Config") : null },
                    }
                },
                {
                    "Load/Resource",
                    new Dictionary<object, object>()
                    {
                        { "ResourceManAsync", Singleton<ResourceManAsync>.Instance },
                        { "BundleLoaderAsync", BundleLoaderAsync.Instance },
                        { "BundleDependency", Singleton<BundleDependency>.Instance },
                        { "BundleDependencyForMain", Singleton<BundleDependencyForMain>.Instance },
                        { "BundlePathMan", Singleton<BundlePathMan>.Instance },
                        { "PriorityPathMan", Singleton<PriorityPathMan>.Instance },
                        { "AtlasResourcesMan", AtlasResourcesMan.Instance },
                        { "AtlasSplitMan", AtlasSplitMan.Instance },
                        { "SpritePool", SpritePool.Instance },
                    }
                }
            };
        }
    }


    /// <summary>
    /// ObjectDictionary 数据可检视化
    /// </summary>
    public class ObjectDictionaryVisualizer : CollectionVisualizerBase
    {
        /// <summary>
        /// 获得元素长度
        /// </summary>
        /// <param name="collection">集合</param>
        /// <returns>长度</returns>
        public override int Size(object collection)
        {
            // The collection is cast with as, and its Count is used as the size reported to the
            // inspector.
            return (collection as IObjectDictionary).Count;
        }

        /// <summary>
        /// 获得键数组
        /// </summary>
        /// <param name="collection">集合</param>
        /// <returns>键数组</returns>
        public override object[] Keys(object collection)
        {
            // The key array is sized from Count and filled in enumeration order, so its length
            // always matches Size.
            var size = this.Size(collection);
            var keys = new object[size];
            var index = 0;
            foreach (var e in (collection as IObjectDictionary).Keys)
                keys[index++] = e;
            return keys;
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="collection">集合</param>
        /// <param name="key">键</param>
        /// <returns>值</returns>
        public override object Get(object collection, object key)
        {
            // Reads the value through the dictionary's own GetElem lookup; Set below writes
            // through SetElem in the same way.
            return (collection as IObjectDictionary).GetElem(key);
        }

        /// <summary>
        /// 写入数据
        /// </summary>
        /// <param name="collection">集合</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        public override void Set(object collection, object key, object value)
        {
            (collection as IObjectDictionary).SetElem(key, value);
        }

    }
}
