/*
 * Declares a GUIView whose only addition is a serialized UIResource field.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class GUIUniversalView : GUIView
    {
        public UIResource resources = new UIResource();
    }
}
