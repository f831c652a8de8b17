/*
 * Holds three colliders, a new-item indicator and a page number for a page button; it has no logic
 * of its own.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIPageListBtn : GUIView
    {
        public UnityEngine.Collider buttonCollider;
        public UnityEngine.Collider buttonColliderEquipment;
        public UnityEngine.Collider buttonColliderTreasure;
        public UINewIndicator indicator;
        public int page;
    }
}
