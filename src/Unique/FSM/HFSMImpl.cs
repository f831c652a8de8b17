using System.Collections.Generic;

namespace Unique.FSM
{
    /// <summary>
    /// The hierarchy half of a layered state machine: its layer, parent and child machines. An
    /// event is handled by each machine whose layer it names (or by all, for AnyLayer), going down
    /// through the children; RaiseEvent hands it to the top of the hierarchy first.
    /// </summary>
    public abstract class HFSMImpl
    {
        public IHFSM Parent { get; set; }
        public List<IHFSM> Children { get; set; }
        public LayerTag Layer { get; set; }

        protected HFSMImpl(LayerTag layer)
        {
            Layer = layer;
            Children = new List<IHFSM>();
        }

        public abstract bool Finited { get; }

        protected abstract bool DoEventImpl(LayerEvent e);

        protected abstract void _StopImpl();

        public void RaiseEvent(LayerEvent e)
        {
            if (Parent != null) Parent.RaiseEvent(e);
            else DoEvent(e);
        }

        public bool DoEvent(LayerEvent e)
        {
            bool done = false;
            if (e.Layer.layers == null || e.Layer.CheckEquals(Layer))
                done = DoEventImpl(e);
            for (int i = 0; i < Children.Count; ++i)
                done |= Children[i].DoEvent(e);
            return done;
        }

        public void AddChild(IHFSM child)
        {
            Children.Add(child);
        }

        public void RemoveChild(LayerTag layer)
        {
            for (int i = Children.Count - 1; i >= 0; --i)
            {
                if (Children[i].Layer.CheckEquals(layer))
                {
                    Children[i].Stop();
                    Children.RemoveAt(i);
                }
            }
        }

        public void RemoveALLChildren()
        {
            for (int i = 0; i < Children.Count; ++i) Children[i].Stop();
            Children.Clear();
        }

        /// <summary>Stops the children first, then this machine's own part.</summary>
        public void Stop()
        {
            for (int i = 0; i < Children.Count; ++i) Children[i].Stop();
            _StopImpl();
        }
    }
}
