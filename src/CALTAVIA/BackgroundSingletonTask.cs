/*
 * Keeps one shared instance of T per closed generic type, created once through CreateInstance and
 * read through Instance. SendIfOnline passes a protocol to NetworkMan's SendIfOnline.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class BackgroundSingletonTask<T> : NetworkTask where T : new()
    {
        private static T instance;

        public static T Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// fail if instance is not null
        /// </summary>
        /// <returns></returns>
        public static T CreateInstance()
        {
            // Global.Assert checks that no instance exists yet before a new one is stored.
            Global.Assert(instance == null);
            instance = new T();
            return instance;
        }

        protected void SendIfOnline(LANRAREL.IO.Protocol p)
        {
            Bean<NetworkMan>.Instance.SendIfOnline(p);
        }
    }
}
