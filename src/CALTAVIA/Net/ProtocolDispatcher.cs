/*
 * Routes protocol objects to handlers by their protocol type number: Register appends handlers to
 * a per-type list, so a handler registered twice runs twice, and Dispatch calls every handler for
 * p's type in registration order.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.IO;


namespace CALTAVIA.Net
{
    class ProtocolDispatcher
    {
        public void Register(int type, System.Action<Protocol> handler) {
            if (!handlers.ContainsKey(type))
            {
                List<System.Action<Protocol>> handlerList = new List<System.Action<Protocol>>(1);
                handlerList.Add(handler);
                handlers.Add(type, handlerList);
            }
            else
            {
                handlers[type].Add(handler);
            }
        }

        public bool Dispatch(Protocol p)
        {
            Global.Assert(p != null);
            bool dispatched = false;
            if (handlers.ContainsKey(p.GetProtocolType()))
            {
                List<System.Action<Protocol>> handlerList = handlers[p.GetProtocolType()];
                for (int i = 0; i < handlerList.Count; ++i)
                {
                    dispatched = true;
                    handlerList[i](p);
                }
            } 
            // False means no handler list exists for the type.
            return dispatched;
        }

        private readonly Dictionary<int, List<System.Action<Protocol>>> handlers = new Dictionary<int, List<System.Action<Protocol>>>();
    }
}
