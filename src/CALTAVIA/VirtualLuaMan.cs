/*
 * Routes Lua function calls, byte-buffer conversion, marshalling of Lua-extended classes and
 * extended field reads through a singleton to an IVirtualLuaMan supplied by Init. Until an
 * implementation is set, each method returns a default instead of failing: null for objects and
 * arrays, false for booleans, 0 for numbers, and nothing for UpdateExtendedProtocols. Callers
 * therefore cannot tell a missing implementation apart from a real null, false or 0 result.
 * LuaFunctionParam<T> holds primitive arguments in a reusable holder object, while other values
 * pass through as they are.
 */
using System;

using LANRAREL.Common;
using LANRAREL.IO;
using UnityEngine;

namespace CALTAVIA
{
    public class LuaFunctionParam<T> : ILuaFunctionParam
    {
        /// <summary>
        /// For primitive T, param is reused when it is already a LuaFunctionParam&lt;T&gt;, and
        /// otherwise a new holder is made. The value is then stored in it and the holder is
        /// returned. SetParam(null, 3) makes a holder with 3, and passing that holder back with 4
        /// changes the same object. Non-primitive T, including string and decimal, returns v and
        /// ignores param.
        /// </summary>
        public static object SetParam(object param,T v) {
            System.Type t = typeof(T);
            if (t.IsPrimitive) {
                // A holder of another element type, such as LuaFunctionParam<long> when T is int,
                // fails this test and is replaced.
                if ( !(param is LuaFunctionParam<T>)) param = new LuaFunctionParam<T>();
                (param as LuaFunctionParam<T>).value = v;
                return param;
            } else {
                return  v;
            }
        }

        public T value;
    }

    public class VirtualLuaMan : Singleton<VirtualLuaMan> {
        /// <summary>
        /// Stays null until Init runs; every forwarding method checks it first.
        /// </summary>
        private IVirtualLuaMan impl;
        /// <summary>
        /// Can be called again to swap implementations; passing null restores the default returns.
        /// </summary>
        public void Init(IVirtualLuaMan impl)
        {
            this.impl = impl;
        }

        #region CallStaticLuaFunc

        /// <summary>
        /// Without an implementation the result is null and not an empty array, so callers must
        /// check before indexing.
        /// </summary>
        public object[] CallStaticLuaFunc(String clazz, String func, params object[] args) {
            if (impl != null) return impl.CallStaticLuaFunc(clazz, func, args);
            return null;
        }

        public object ByteBufferToStringBuffer(byte[] buffer)
        {
            if (impl != null) return impl.ByteBufferToStringBuffer(buffer);
            return null;
        }

        public bool CallStaticLuaFuncAndReturnBoolean(String clazz, String func, params object[] args)
        {
            if (impl != null) return impl.CallStaticLuaFuncAndReturnBoolean(clazz, func, args);
            return false;
        }

        public object CallStaticLuaFuncAndReturnObject(String clazz, String func, params object[] args)
        {
            if (impl != null) return impl.CallStaticLuaFuncAndReturnObject(clazz, func, args);
            return null;
        }

        /// <summary>
        /// The fallback 0 looks the same as a Lua function that really returned 0.
        /// </summary>
        public double CallStaticLuaFuncAndReturnNumber(String clazz, String method, params object[] objs)
        {
            if (impl != null) return impl.CallStaticLuaFuncAndReturnNumber(clazz, method, objs);
            return 0;
        }

        public long CallStaticLuaFuncAndReturnInt64(String clazz, String method, params object[] objs)
        {
            if (impl != null) return impl.CallStaticLuaFuncAndReturnInt64(clazz, method, objs);
            return 0;
        }
        #endregion

        #region Marshal/Unmarshal LuaExtendMethod

        /// <summary>
        /// Both unmarshal overloads and the marshal method report false when no implementation is
        /// set, the same value they return on failure.
        /// </summary>
        public bool UnmarshalExtendClass(LANRAREL.Common.MarshalData data, String fieldname, LANRAREL.Common.OctetsStream os, LANRAREL.Common.ProtocolVar protocolVar)
        {
            if (impl != null) return impl.UnmarshalExtendClass(data, fieldname, os, protocolVar);
            return false;
        }

        public bool UnmarshalExtendClass(LANRAREL.Common.MarshalData data, LANRAREL.Common.OctetsStream os)
        {
            if (impl != null) return impl.UnmarshalExtendClass(data, os);
            return false;
        }

        public bool MarshalExtendClass(LANRAREL.Common.MarshalData data, string fieldname, LANRAREL.Common.OctetsStream os)
        {
            if (impl != null) return impl.MarshalExtendClass(data, fieldname, os);
            return false;
        }
        #endregion 

        #region CallLuaExtendMethod
        /// <summary>
        /// Extended methods are called on a target object instead of a named class; otherwise they
        /// follow the same fallbacks as the static calls.
        /// </summary>
        public object[] CallLuaExtendMethod(System.Object target, String method, params object[] objs)
        {
            if (impl != null) return impl.CallLuaExtendMethod(target, method, objs);
            return null;
        }

        public double CallLuaExtendMethodAndReturnNumber(System.Object target, String method, params object[] objs)
        {
            if (impl != null) return impl.CallLuaExtendMethodAndReturnNumber(target, method, objs);
            return 0;
        }

        public long CallLuaExtendMethodAndReturnInt64(System.Object target, String method, params object[] objs) 
        {
            if (impl != null) return impl.CallLuaExtendMethodAndReturnInt64(target, method, objs);
            return 0;
        }

        /// <summary>
        /// Unsigned 64-bit variant, falling back to 0 like the other numeric calls.
        /// </summary>
        public ulong CallLuaExtendMethodAndReturnUInt64(System.Object target, String method, params object[] objs) 
        {
            if (impl != null) return impl.CallLuaExtendMethodAndReturnUInt64(target, method, objs);
            return 0;
        }

        public bool CallLuaExtendMethodAndReturnBoolean(System.Object target, String method, params object[] objs)
        {
            if (impl != null) return impl.CallLuaExtendMethodAndReturnBoolean(target, method, objs);
            return false;
        }

        public object CallLuaExtendMethodAndReturnObject(System.Object target, String method, params object[] objs)
        {
            if (impl != null) return impl.CallLuaExtendMethodAndReturnObject(target, method, objs);
            return null;
        }

        #endregion 

        /// <summary>
        /// Returns null both when no implementation is set and when the implementation finds
        /// nothing.
        /// </summary>
        public object GetLuaExtendField(System.Object target, String field)
        {
            if (impl != null) return impl.GetLuaExtendField(target, field);
            return null;
        }

        /// <summary>
        /// Does nothing before Init.
        /// </summary>
        public void UpdateExtendedProtocols()
        {
            if (impl != null) impl.UpdateExtendedProtocols();
        }
    }
}
