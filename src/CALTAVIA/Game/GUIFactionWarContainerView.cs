using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// A faction war view made of like rows (items, set on the prefab); Init lets the view set up
    /// its rows once.
    /// </summary>
    public abstract class GUIFactionWarContainerView : GUIView
    {
        public List<GUIView> items = new List<GUIView>();

        public void Init()
        {
            OnInit();
        }

        protected virtual void OnInit()
        {
        }
    }
}
