using System;

namespace CALTAVIA
{
    /// <summary>
    /// One shared instance of T per process, made on first read of Instance (T may keep its
    /// constructor private).
    /// </summary>
    public class Singleton<T> where T : class
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = (T)Activator.CreateInstance(typeof(T), true);
                }
                return _instance;
            }
        }
    }
}
