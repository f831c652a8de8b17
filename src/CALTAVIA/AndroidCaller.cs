/*
 * Calls methods on the current Android activity through Unity's Java bridge. The first call that
 * needs them looks up the UnityPlayer class and its currentActivity object, stores both in static
 * fields, and every later call reuses them. Off Android, the two Call methods do nothing or return
 * default(T). CallGetJavaObject and GetJavaField throw NotImplementedException instead.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    public class AndroidCaller
    {
        #region For Lua

        /// <summary>
        /// Set once when the class is initialized, and checked first by every public method, so no
        /// Java class is ever created off Android.
        /// </summary>
        public static readonly bool IsImplemented = Application.platform == RuntimePlatform.Android;

        /// <summary>
        /// Shared state filled by InitIfNeed; the two fields below stay null until the first call
        /// made on Android.
        /// </summary>
        static bool inited = false;
        static AndroidJavaClass ClassUnityPlayer;
        static AndroidJavaObject currentActivity;

        static void InitIfNeed()
        {
            if (inited)
                return;

            // Each lookup is timed under its own profiler label, nested inside the overall init
            // probe.
            using (var probe = new OProfiler("AndroidCaller init"))
            {
                inited = true;

                using (var p = new OProfiler("new class"))
                {
                    ClassUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                }

                using (var p = new OProfiler("get static"))
                {
                    currentActivity = ClassUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                }
            }
        }

        public static void Call(string methodName, params object[] args)
        {
            if (!IsImplemented)
                return;

            InitIfNeed();
            currentActivity.Call(methodName, args);
        }

        public static T Call<T>(string methodName, params object[] args)
        {
            if (!IsImplemented)
                return default(T);

            InitIfNeed();
            return currentActivity.Call<T>(methodName, args);
        }

        public static object CallGetJavaObject(string methodName, params object[] args)
        {
            if (!IsImplemented)
                throw new NotImplementedException("not implemented");

            InitIfNeed();
            var javaObj = currentActivity.Call<AndroidJavaObject>(methodName, args);
            // A zero raw pointer means the Java side returned no object, so callers get a plain
            // null rather than an empty wrapper.
            if(javaObj.GetRawObject() == IntPtr.Zero)
                return null;
            return javaObj;
        }

        public static T GetJavaField<T>(object obj, string fieldName)
        {
            if (!IsImplemented)
                throw new NotImplementedException("not implemented");

            // Takes object so that a value returned by CallGetJavaObject can be passed back in;
            // null or any other type is rejected with the type name in the message.
            var javaObj = obj as AndroidJavaObject;
            if (javaObj == null)
                throw new ArgumentException(string.Format("obj {0} is not a AndroidJavaObject", obj==null?"null":obj.GetType().Name));

            return javaObj.Get<T>(fieldName);
        }
        #endregion
    }
}
