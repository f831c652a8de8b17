/*
 * Lets C# objects that Lua sees carry extra Lua-side fields, through a proxy metatable and a
 * registry table of extension values. Objects are keyed by integer index in the translator. An odd
 * index names the extended view of the entry one below it, which is either the object or an
 * ExtClassProxy wrapping it. Its extra fields sit in the extendObjects table under that odd index.
 * Init must run before any of the callbacks, since it builds the metatable, registers the global C
 * helpers the metatable's Lua chunks call and creates extendObjects. Reads try the extension table
 * first and writes try a setter on the object's metatable chain first; __gc turns proxies weak,
 * and Cleanup later drops proxies whose Target is null together with their extension entries.
 */
namespace CALTAVIA.Game {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using LANRAREL;
    using LANRAREL.IO;
    using LANRAREL.Common;
    using UnityEngine;
    using LuaInterface;
    using CALTAVIA.Unity;
    
    public class ExtClass {
        public const string ExtClassProxyMetatable = "luaNet_extClassMetatable";
        /// <summary>
        /// C# full type name to the Lua class name passed to _CreateExtendValue; HasExtendedClass
        /// also adds derived type names here, copying their base's value.
        /// </summary>
        private static Dictionary<string, string> extendedClassMap = new Dictionary<string, string>(StringComparer.Ordinal);
        /// <summary>
        /// Sub classes map their full name to itself, so _CreateExtendValue receives the C# name as
        /// the class name.
        /// </summary>
        private static Dictionary<string, string> extendedSubClassMap = new Dictionary<string, string>(StringComparer.Ordinal);
        /// <summary>
        /// Caches full names that HasExtendedClass has already found to have no registered type
        /// anywhere in their base chain, so the walk is not repeated.
        /// </summary>
        private static HashSet<string> excludeMap = new HashSet<string>(StringComparer.Ordinal);
        /// <summary>
        /// Reused by Cleanup as scratch space and cleared at its start, so nothing is kept between
        /// calls.
        /// </summary>
        private static Queue<ExtClassProxy> garbageList = new Queue<ExtClassProxy>();
        /// <summary>
        /// Looks the name up in the extension table first; only a nil result there falls through to
        /// the plain object's own metatable __index, so an extension field with the same name hides
        /// a C# member.
        /// </summary>
        private const string ExtendClassIndexFunction = @"
            local function index(obj, name)
                local extvalue = get_extclass_extend_value(obj)
                if extvalue then
                    local r = extvalue[name]
                    if type(r) ~= ""nil"" then return r end
                end
                local nakedvalue = get_extclass_naked_value(obj)
                if nakedvalue then
                    local meta = getmetatable(nakedvalue)
                    if meta then
                        return meta.__index(nakedvalue, name)
                    end
                end
            end
            return index";
        /// <summary>
        /// If extclass_new_index finds a setter on the plain object's metatable chain, the C# side
        /// gets the value; otherwise it is stored in the extension table. When neither exists the
        /// assignment is dropped silently.
        /// </summary>
        private const string ExtendClassNewIndexFunction = @"
            local function newindex(obj, name, value)
                local nakedvalue = get_extclass_naked_value(obj)
                if nakedvalue and extclass_new_index(nakedvalue, name, value) then
                    return
                end
                local extvalue = get_extclass_extend_value(obj)
                if extvalue then
                    extvalue[name] = value
                    return
                end
            end
            return newindex";
                
        /// <summary>
        /// Registry reference to the extendObjects table, which maps odd indexes to extension
        /// values; it is set by Init and read by most callbacks.
        /// </summary>
        private static int extendObjectsRef;

        public static void Init(IntPtr luaState) {
            // The metatable stays on top of the stack while the fields below are added with rawset
            // at -3, that is [metatable, key, value].
            LuaDLL.luaL_newmetatable(luaState, ExtClassProxyMetatable);
            
            // cache
            LuaDLL.lua_pushstring(luaState, "cache");
            LuaDLL.lua_newtable(luaState);
            LuaDLL.lua_rawset(luaState, -3);

            // __luanet
            LuaDLL.lua_pushlightuserdata(luaState, LuaDLL.luanet_gettag());
            LuaDLL.lua_pushnumber(luaState, 1);
            LuaDLL.lua_rawset(luaState, -3);
            
            // __index
            LuaDLL.lua_pushstring(luaState, "__index");
            // luaL_dostring runs the chunk and leaves the returned function on the stack as the
            // value for __index. The get_extclass_* globals it uses are looked up when the
            // function runs, so registering them later in this method is fine.
            LuaDLL.luaL_dostring(luaState, ExtendClassIndexFunction);
            LuaDLL.lua_rawset(luaState, -3);

            // __gc
            LuaDLL.lua_pushstring(luaState, "__gc");
            LuaDLL.lua_pushstdcallcfunction(luaState, collectObject);
            LuaDLL.lua_rawset(luaState, -3);
            
            // __tostring
            LuaDLL.lua_pushstring(luaState, "__tostring");
            LuaDLL.lua_pushstdcallcfunction(luaState, toString);
            LuaDLL.lua_rawset(luaState, -3);
            
            // __newindex
            LuaDLL.lua_pushstring(luaState, "__newindex");
            LuaDLL.luaL_dostring(luaState, ExtendClassNewIndexFunction);
            LuaDLL.lua_rawset(luaState, -3);
            
            // pop
            LuaDLL.lua_settop(luaState, -2);

            LuaDLL.lua_pushstdcallcfunction(luaState, getExtclassNakedValue);
            LuaDLL.lua_setglobal(luaState, "get_extclass_naked_value");

            LuaDLL.lua_pushstdcallcfunction(luaState, getExtclassExtendValue);
            LuaDLL.lua_setglobal(luaState, "get_extclass_extend_value");

            LuaDLL.lua_pushstdcallcfunction(luaState, extClassNewIndex);
            LuaDLL.lua_setglobal(luaState, "extclass_new_index");

            LuaDLL.lua_pushstdcallcfunction(luaState, printDebug);
            LuaDLL.lua_setglobal(luaState, "print_debug");

            LuaDLL.lua_pushstdcallcfunction(luaState, getExtendObjects);
            LuaDLL.lua_setglobal(luaState, "get_extend_objects");

            LuaDLL.lua_pushstdcallcfunction(luaState, toIndex);
            LuaDLL.lua_setglobal(luaState, "to_index");
            
            // Stack becomes [name, table, table]; luaL_ref pops one copy into a numeric reference,
            // and settable then stores the other under "luaNet_extendObjects" in the registry,
            // leaving the stack as it was.
            LuaDLL.lua_pushstring(luaState, "luaNet_extendObjects");
            LuaDLL.lua_newtable(luaState);
            LuaDLL.lua_pushvalue(luaState, -1);
            extendObjectsRef = LuaDLL.luaL_ref(luaState, LuaIndexes.LUA_REGISTRYINDEX);
            LuaDLL.lua_settable(luaState, LuaIndexes.LUA_REGISTRYINDEX);
        }
        
        /// <summary>
        /// Clears the registered type maps and releases the extendObjects reference; Init must run
        /// again before any callback uses extendObjectsRef.
        /// </summary>
        public static void Destroy(IntPtr L) {
            extendedClassMap.Clear();
            extendedSubClassMap.Clear();
            LuaDLL.lua_unref(L, extendObjectsRef);
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int extClassNewIndex(IntPtr luaState) {
            for (int n = LuaDLL.lua_getmetatable(luaState, 1); n != 0; n = LuaDLL.lua_getmetatable(luaState, -1)) {
                LuaDLL.lua_pushvalue(luaState, 2);
                LuaDLL.lua_rawget(luaState, -2);
                if (!LuaDLL.lua_isnil(luaState, -1)) {
                    LuaDLL.lua_rawgeti(luaState, -1, 2);
                    LuaDLL.lua_pushvalue(luaState, 1);
                    LuaDLL.lua_pushvalue(luaState, 2);
                    LuaDLL.lua_pushvalue(luaState, 3);
                    LuaDLL.lua_call(luaState, 3, 0);
                    LuaDLL.lua_pushboolean(luaState, true);
                    return 1;
                } else {
                    // Drops only the nil lookup and keeps the current metatable on top, so the
                    // next lua_getmetatable(-1) climbs one level.
                    LuaDLL.lua_pop(luaState, 1);
                }
            }
            // Discards every metatable pushed during the walk before pushing the result.
            LuaDLL.lua_settop(luaState, 3);
            LuaDLL.lua_pushboolean(luaState, false);
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int getExtclassNakedValue(IntPtr luaState) {
            int returncount = 0;
            ObjectTranslator translator = ObjectTranslator.FromState(luaState);
            int index = LuaDLL.luanet_rawnetobj(luaState, -1);
            // Rounds an odd extended index down to the plain one; for example 7 becomes 6, and 6
            // stays 6.
            index -= index%2;
            // Reuses the userdata already cached in the translator's weak table; only if it is
            // absent is a new one pushed from translator.objects.
            if (LuaDLL.tolua_pushudata(luaState, translator.weakTableRef, index)) {
                returncount = 1;
            } else {
                object obj;
                if (translator.objects.TryGetValue(index, out obj)) {
                    translator.PushNakedObject(luaState, obj, index);
                    returncount = 1;
                }
            }
            return returncount;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int getExtendObjects(IntPtr luaState) {
            LuaDLL.lua_getref(luaState, extendObjectsRef);
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int toString(IntPtr luaState) {
            ObjectTranslator translator = ObjectTranslator.FromState(luaState);
            int index = LuaDLL.luanet_rawnetobj(luaState, -1);
            int top = LuaDLL.lua_gettop(luaState);
            string str = null;
            if (index != -1) {
                object target;
                if (translator.objects.TryGetValue(index - (index%2), out target)) {
                    // A proxy is unwrapped so the text describes the wrapped object rather than
                    // the proxy.
                    target = target is ExtClassProxy ? (target as ExtClassProxy).Target : target;
                    if (target != null) {
                        // LuaProtocol objects are described by AppendTo instead of ToString.
                        if (target is LuaProtocol) {
                            LuaProtocol p = target as LuaProtocol;
                            StringBuilder sb = new StringBuilder();
                            p.AppendTo(sb);
                            str = sb.ToString();
                        } else {
                            str = target.ToString();
                        }
                    }
                    if (index % 2 == 1) {
                        LuaDLL.lua_getglobal(luaState, "tostring");
                        LuaDLL.lua_getref(luaState, extendObjectsRef);
                        LuaDLL.lua_pushinteger(luaState, index);
                        LuaDLL.lua_rawget(luaState, -2);
                        LuaDLL.lua_remove(luaState, -2);
                        LuaDLL.lua_call(luaState, 1, 1);
                        str += LuaDLL.lua_tostring(luaState, -1);
                    }
                }
            }
            // Restores the stack height saved on entry, dropping the tostring result and anything
            // else pushed above it.
            LuaDLL.lua_settop(luaState, top);
            if (str != null) LuaDLL.lua_pushstring(luaState, str); else LuaDLL.lua_pushstring(luaState, "null");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int getExtclassExtendValue(IntPtr luaState) {
            int returncount = 0;
            ObjectTranslator translator = ObjectTranslator.FromState(luaState);
            int index = LuaDLL.luanet_rawnetobj(luaState, -1);
            if (index > 0 && index%2 == 1) {
                LuaDLL.lua_getref(luaState, extendObjectsRef);
                LuaDLL.lua_pushinteger(luaState, index);
                LuaDLL.lua_rawget(luaState, -2);
                LuaDLL.lua_remove(luaState, -2);
                
                // 如果存在，应为old object，在初次赋值时会创建，直接返回就行
                if (LuaDLL.lua_isnil(luaState, -1) && translator.objects.ContainsKey(index - 1)) {
                    object obj = translator.objects[index - 1];
                    object target = obj is ExtClassProxy ? (obj as ExtClassProxy).Target : obj;
                    Type t = target.GetType();
                    string fullName = t.FullName; 
                    bool isSubClass = extendedSubClassMap.ContainsKey(fullName);
                    if (isSubClass || extendedClassMap.ContainsKey(fullName)) {
                        LuaDLL.lua_pop(luaState, 1);
                        // Calls _CreateExtendValue(extendObjects, index, className, plainObject)
                        // with all results kept; the single value returned to Lua is whatever is
                        // left on top.
                        LuaDLL.lua_getglobal(luaState, "_CreateExtendValue");
                        LuaDLL.lua_getref(luaState, extendObjectsRef);
                        LuaDLL.lua_pushinteger(luaState, index);
                        LuaDLL.lua_pushstring(luaState, isSubClass ? extendedSubClassMap[fullName] : extendedClassMap[fullName]);
                        translator.PushNakedObject(luaState, target, index - 1);
                        LuaDLL.lua_call(luaState, 4, -1);
                    } 
                } 
                returncount = 1;
            } 
            return returncount;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int collectObject(IntPtr luaState) {
            int udata = LuaDLL.luanet_rawnetobj(luaState, 1);
            if (udata > 0 && udata%2 == 1) {
                ObjectTranslator translator = ObjectTranslator.FromState(luaState);
                object obj;
                if (translator.objects.TryGetValue(udata - 1, out obj) && obj is ExtClassProxy) {
                    (obj as ExtClassProxy).SwitchToWeakReference();
                }
            }
            return 0;
        }
                        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int printDebug(IntPtr luaState) {
            string debug = LuaDLL.lua_tostring(luaState, 1);
            Debug.Log(debug);
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int toIndex(IntPtr luaState) {
            int udata = LuaDLL.luanet_rawnetobj(luaState, 1);
            LuaDLL.lua_pushinteger(luaState, udata);
            return 1;
        }

        public static void CreateSubClass(string csharpName) {
            // Dictionary.Add throws if the name is already registered.
            extendedSubClassMap.Add(csharpName, csharpName);
        }
        
        public static void CreateExtendedClass(string csharpName, string luaName) {
            extendedClassMap.Add(csharpName, luaName);
        }
        
        /// <summary>
        /// Answers whether the type or any base type below object is registered. A hit found
        /// through a base copies that base's entries under the derived name, so later exact-name
        /// checks (such as in Unmarshal and getExtclassExtendValue) see it directly. For example,
        /// if Derived : Base and Base maps to "LuaBase", then extendedClassMap["Derived"] becomes
        /// "LuaBase". Misses are cached in excludeMap.
        /// </summary>
        public static bool HasExtendedClass(Type type) {
            if (extendedClassMap.Count == 0 && extendedSubClassMap.Count == 0) return false;
            string fullName = type.FullName;
            if (excludeMap.Contains(fullName)) return false;
            if (extendedClassMap.ContainsKey(fullName) || extendedSubClassMap.ContainsKey(fullName)) return true;
            Type baseType = type.BaseType;
            if (baseType != null && baseType != typeof(object) && HasExtendedClass(baseType)) {
                string baseName = baseType.FullName;
                if (extendedClassMap.ContainsKey(baseName)) extendedClassMap[fullName] = extendedClassMap[baseName];
                if (extendedSubClassMap.ContainsKey(baseName)) extendedSubClassMap[fullName] = extendedSubClassMap[baseName];
                return true;
            }
            excludeMap.Add(fullName);
            return false;
        }

        public static bool HasExtendedClass(object obj) {
            return HasExtendedClass(obj.GetType());
        }

        public static bool UnmarshalExtendClass(MarshalData data, string fieldname, OctetsStream os, ProtocolVar protocolVar) {
            string fullname = data.GetType().FullName;
            // Only exact-name matches qualify, so a derived type counts only after
            // HasExtendedClass has copied its base's entry.
            if (extendedClassMap.ContainsKey(fullname) || extendedSubClassMap.ContainsKey(fullname)) {
                return MarshalEvent.UnmarshalExtendClass(data, fieldname, os, protocolVar);
            }
            return false;
        }

        public static bool UnmarshalExtendClass(MarshalData data, OctetsStream os) {
            return MarshalEvent.UnmarshalExtendClass(data, os);
        }

        public static bool MarshalExtendClass(MarshalData data, string fieldname, OctetsStream os) {
            string fullname = data.GetType().FullName;
            // Only extendedClassMap is checked here, so sub classes are not marshalled through Lua
            // by this method.
            if (extendedClassMap.ContainsKey(fullname)) {
                Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.NetworkMan", "MarshalExtendClass", data, fieldname, os);
                return true;
            }
            return false;
        }

        public static void Cleanup(LuaState luaState) {
            // Scans first and removes afterwards, so translator.objects is not changed while it is
            // being enumerated.
            using (FrameProfiler.Profile(Problem.Type.LuaGC, "extclass.cleanup")) {
                garbageList.Clear();
                ObjectTranslator translator = ObjectTranslator.FromState(luaState.L);
                foreach (var pair in translator.objects) {
                    if (pair.Value is ExtClassProxy) {
                        ExtClassProxy proxy = pair.Value as ExtClassProxy;
                        if (proxy.Target == null) garbageList.Enqueue(proxy);
                    }
                }
                if (garbageList.Count == 0) return;
                LuaDLL.lua_getref(luaState.L, extendObjectsRef);
                while (garbageList.Count > 0) {
                    ExtClassProxy proxy = garbageList.Dequeue();
                    // Proxies already missing from the back map are skipped, so a proxy is removed
                    // and recycled at most once.
                    if (translator.objectsBackMap.ContainsKey(proxy)) {
                        int udata = translator.objectsBackMap[proxy];
                        translator.objectsBackMap.Remove(proxy);
                        translator.objects.Remove(udata);
                        // The proxy's key is the even one, so its extension value sits at udata+1;
                        // setting that entry to nil in extendObjects lets Lua collect the
                        // extension table.
                        LuaDLL.lua_pushinteger(luaState.L, udata+1);
                        LuaDLL.lua_pushnil(luaState.L);
                        LuaDLL.lua_rawset(luaState.L, -3);
                        proxy.Recycle();
                    }
                }
                // Pops extendObjects, pushed only when there was something to remove, which is why
                // the early return above needs no pop.
                LuaDLL.lua_pop(luaState.L, 1);
            }
        }
        
        public static void UpdateExtendedProtocols() {
            MarshalEvent.UpdateExtendedProtocols();
        }

        /// <summary>
        /// Logs one "index target" line per proxy, then asks the Lua side to print its extension
        /// table.
        /// </summary>
        public static void PrintExtClassInfo() {
            IntPtr luaState = LuaScriptMgr.Instance.lua.L;
            ObjectTranslator translator = ObjectTranslator.FromState(luaState);
            string s = "";
            foreach (var pair in translator.objects) {
                if (pair.Value is ExtClassProxy) {
                    ExtClassProxy proxy = pair.Value as ExtClassProxy;
                    s += pair.Key + " " + proxy.Target + "\n";
                }
            }
            LogMan.Log(s);
            Bean<LuaMan>.Instance.CallStaticLuaFunc("Common.ExtClass", "PrintExtendObjects");
        }

        /// <summary>
        /// Moves the extension value from oldIndex to newIndex in extendObjects and clears the old
        /// slot. Equal indexes return early because clearing the old slot would erase the value
        /// just stored.
        /// </summary>
        public static void RelocateExtendValue(IntPtr luaState, int oldIndex, int newIndex) {
            if (oldIndex == newIndex) return;
            int top = LuaDLL.lua_gettop(luaState);
            LuaDLL.lua_getref(luaState, extendObjectsRef);
            LuaDLL.lua_pushinteger(luaState, oldIndex);
            LuaDLL.lua_rawget(luaState, -2);
            LuaDLL.lua_pushinteger(luaState, newIndex);
            // Stack is [table, value, newIndex, value], so rawset at -4 writes table[newIndex];
            // after it, [table, value] remains and the second rawset at -4 again targets the
            // table.
            LuaDLL.lua_pushvalue(luaState, -2);
            LuaDLL.lua_rawset(luaState, -4);
            LuaDLL.lua_pushinteger(luaState, oldIndex);
            LuaDLL.lua_pushnil(luaState);
            LuaDLL.lua_rawset(luaState, -4);
            LuaDLL.lua_settop(luaState, top);
        }
    }
}
