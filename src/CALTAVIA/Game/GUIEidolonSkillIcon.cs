/*
 * Holds the sprite and collider references for a skill icon, with no behaviour.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonSkillIcon : CALTAVIA.Unity.GUIView
    {
        [SerializeField] private UISprite   iconSprite;
        [SerializeField] private Collider   iconCollider;
    }
}
