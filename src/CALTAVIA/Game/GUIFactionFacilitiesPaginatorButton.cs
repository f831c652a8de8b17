using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// One page button of the faction facilities paginator: a click (NGUI's OnClick message) is
    /// passed on through Clicked, and Active shows the selected mark of the page now shown.
    /// </summary>
    public class GUIFactionFacilitiesPaginatorButton : MonoBehaviour
    {
        public event EventHandler Clicked;

        [SerializeField]
        private GameObject activeMark;

        private bool active;

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                activeMark.SetActiveEx(value);
            }
        }

        void OnClick()
        {
            if (Clicked != null) Clicked(this, EventArgs.Empty);
        }
    }
}
