/*
 * Gives UnityEngine.Object a null-or-destroyed test that goes through Unity's overloaded equality,
 * not a plain reference check.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public static class ObjectExtension
    {
        public static bool IsNullOrDestroied(this UnityEngine.Object obj)
        {
            // unity 重载==表达式，该方法用于判断该引用是否为null，或者已经销毁
            bool result = obj == null;
            return result;
        }
    }
}
