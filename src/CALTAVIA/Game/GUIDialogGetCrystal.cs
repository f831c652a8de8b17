/*
 * Window class that only holds serialized references to an item icon, three labels and an OK
 * collider; it adds no behavior to GUIWindow.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDialogGetCrystal : GUIWindow
    {
        public GUIItemNormal icon;
        public UILabel descLabel;
        public UILabel propertyLabel;
        public UILabel suitPropertyLabel;
        public Collider btnOk;
    }
}
