/*
 * A named policy holding a set of allowed protocol types and a timeout, kept in a static
 * name-to-State map that Import can replace.
 */
using System;
using System.Collections.Generic;



namespace LANRAREL.IO
{
	public sealed class State
	{
		private long timeout;
        private static Dictionary<string, State> map = new Dictionary<string, State>();
        public static void Import(Dictionary<string, State> m)
        {
            // Import replaces the map when one is given, and the field starts as an empty map
            // when it is declared.
            if (m != null)
                map = m;
        }

        private HashSet<int> set = new HashSet<int>();
		public State(long t)
		{
			timeout = t;
		}

		internal State(State _s)
		{
			try
			{
				set = new HashSet<int>(_s.set);
			}
			catch (Exception e)
			{
                CALTAVIA.LogMan.Warning("State.ctor: {0}" , e);
			}
			timeout = _s.timeout;
		}

		public void AddProtocolType(int type)
		{
            set.Add(type);
		}

		internal bool TypePolicy(int type)
		{
            return set.Contains(type);
		}

		/// <summary>
		/// A negative timeout means no limit; otherwise t must be below it, so timeout 30 accepts
		/// 29 but not 30.
		/// </summary>
		internal bool TimePolicy(long t)
		{
			return timeout < 0 || t < timeout;
		}

		public static State Get(string name)
		{
            State state;
            // The name is upper-cased before lookup, so map keys must be stored in upper case to
            // be found.
            if (map.TryGetValue(name.ToUpper(), out state))
            {
                return state;
            }
            return null;
		}
	}
}
