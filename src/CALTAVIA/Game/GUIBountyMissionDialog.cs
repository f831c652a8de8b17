/*
 * Holds references to a dialog's description label and to its confirm and cancel buttons with
 * their labels; it has no behavior of its own.
 */
using CALTAVIA.Unity;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace CALTAVIA.Game
{
    public class GUIBountyMissionDialog : GUIView
    {
        public UILabel descriptLabel;
        public UIButton ensureButton;
        public UILabel ensureButtonLabel;
        public UIButton cancleButton;
        public UILabel cancleButtonLabel;
    }
}
