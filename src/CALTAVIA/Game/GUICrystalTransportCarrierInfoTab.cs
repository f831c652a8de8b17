/*
 * A tab button for the carrier info panel. It writes one text into two labels, toggles a selection
 * marker object, and turns its own collider on or off so that clicks can be blocked.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportCarrierInfoTab : GUIView
    {
        public Collider selfCollider;
        public UILabel text1;
        public UILabel text2;
        public GameObject selected;

        public void SetText(string text)
        {
            text1.SetTextEx(text);
            text2.SetTextEx(text);
        }
        public void SetSelected(bool select)
        {
            selected.SetActiveEx(select);
        }

        public void SetColliderEnabled(bool enable)
        {
            selfCollider.SetEnabledEx(enable);
        }
    }
}
