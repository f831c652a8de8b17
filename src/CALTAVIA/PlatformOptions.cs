/*
 * Holds Lua garbage-collection settings as static fields, and Init picks the background GC power
 * from the system memory tier that Os reports.
 */
using UnityEngine;
using CALTAVIA.Unity;


namespace CALTAVIA
{
    /// <summary>
    /// 平台的更详细的相关选项。
    /// </summary>
    public class PlatformOptions
    {
        public static bool luaGCOnUnloadWindow = false;
        public static bool luaGCBackground = true;
        public static int luaGCBackgroundPower = 10;

        public static void Init()
        {
            InitLuaGC();
        }

        static void InitLuaGC()
        {
            luaGCOnUnloadWindow = false;
            luaGCBackground = true;
            // The super-limited check comes first so it wins: super-limited memory gives 20,
            // limited gives 10, otherwise 5. Until Init runs, the field initializers apply.
            if (Os.IsSuperLimitedSystemMemory)
            {
                luaGCBackgroundPower = 20;
            }
            else if (Os.IsLimitedSystemMemory)
            {
                luaGCBackgroundPower = 10;
            }
            else // enough memory
            {
                luaGCBackgroundPower = 5;
            }
        }
    }
}
